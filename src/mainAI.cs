/*
 * Runs the main menu screen. Awake subscribes ChangeCoin to the coin-change event. Start then
 * shows a banner when GamePref allows ads, resets the snake body count to 1, syncs audio and
 * language, fills the coin label and plays the intro through InitScene. The intro fades a black
 * panel out after a death, or clears it at once otherwise; then the logo for the current language
 * slides and fades in, the first three buttons scale in and the tip starts pulsing. A new best
 * score may raise mDuanIndex and push DuanShowScene after half a second, and Update swaps the tip
 * sprite every 5.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class mainAI : MonoBehaviour
{
    /// <summary>
    /// Only element 0 is used; its parent is the container ChangeChinese activates when English is
    /// shown.
    /// </summary>
    [SerializeField]
    private GameObject[] mEnglishLogo;
    /// <summary>
    /// Same use as mEnglishLogo, for the Chinese setting.
    /// </summary>
    [SerializeField]
    private GameObject[] mChineseLogo;

    /// <summary>
    /// Indices 0 to 2 are scaled in by InitScene, 0 also pulses, and 2 shows the audio sprite, so
    /// at least three entries are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] mButtonGameObjects;

    [SerializeField]
    private Text mCoinnumber;

    /// <summary>
    /// Index 0 while audio is on, index 1 while it is off.
    /// </summary>
    [SerializeField]
    private Sprite[] mAudioImages;

    /// <summary>
    /// Index 0 is faded to a dim backdrop colour; index 1 is the tip image whose sprite rotates and
    /// whose colour pulses.
    /// </summary>
    [SerializeField]
    private GameObject[] mMainSceneTipe;
    /// <summary>
    /// Needs at least three sprites, because ChangeMainSceneTipe picks one by mTime % 3; index 0 is
    /// the first one shown.
    /// </summary>
    [SerializeField]
    private Sprite[] mMainSceneChineseTipeSprites;
    /// <summary>
    /// English counterpart of the Chinese list, with the same three-sprite need.
    /// </summary>
    [SerializeField]
    private Sprite[] mMainSceneEngthTipeSprites;

    /// <summary>
    /// Its Image is the black cover that is faded out after a death.
    /// </summary>
    [SerializeField]
    private GameObject mMainScenePanel;

    /// <summary>
    /// Seconds gathered since the last tip change.
    /// </summary>
    float mTimer = 0;
    /// <summary>
    /// Count of tip changes so far, read modulo 3.
    /// </summary>
    int mTime = 0;

    void Awake()
    {
        // Subscribed in Awake so the label follows coin changes raised while this menu is alive.
        DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
    }

    void Start()
    {
        // The banner is only requested when GamePref says ads are on.
        if (GamePref.sInstance.mHaveAds)
            DDAd.sInstance.BannerAdShow(true);
        // The snake body count is put back to 1 on each menu start.
        GamePref.sInstance.mSnakeBodyCount = 1;
        ShowAudioState();
        // Runs before InitScene, so the container of the current language's logo is active and the
        // tip has its first sprite when the intro tweens begin.
        ChangeChinese();
        // ChangeCoin ignores its argument, so null is enough for the first fill.
        ChangeCoin(null);
        InitScene();
    }

    void Update()
    {
        mTimer += Time.deltaTime;
        // The timer resets to 0 rather than subtracting 5.3, so the last frame's overshoot is
        // dropped. At about 60 frames per second, a change comes after roughly 319 frames. mTime
        // values 1, 2 and 3 then pick sprites 1, 2 and 0.
        if (mTimer > 5.3f)
        {
            mTimer = 0;
            mTime++;
            ChangeMainSceneTipe(mTime);
        }
    }

    private void InitScene() 
    {
        // The oil tip flag is cleared on every menu entry.
        GamePref.sInstance.mHaveShowOilTipe = false;

        // The death flag is consumed here, so a later menu entry without a new death takes the
        // plain branch.
        if (GamePref.sInstance.mHaveDeath)
        {
            GamePref.sInstance.mHaveDeath = false;
            // Made opaque black first so the two-second fade starts from a full cover.
            mMainScenePanel.GetComponent<Image>().color = new Color(0, 0, 0, 1);
            // The whole intro and the best-score check wait inside this callback, so nothing else
            // appears until the fade ends.
            mMainScenePanel.GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), 2.0f).OnComplete(() => 
            {
                if (GamePref.sInstance.mIsShowChinese)
                {
                    mChineseLogo[0].transform.DOLocalMoveY(0, 1.0f);
                    mChineseLogo[0].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).OnComplete(() =>
                    {
                        // Only buttons 0 to 2 are scaled in, over half a second each.
                        for (int indesx = 0; indesx < 3; indesx++)
                        {
                            if (indesx == 0)
                            {
                                mMainSceneTipe[0].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.23921569f), 1.0f);
                                // Button 0 is chained: when its scale-in ends it swings between 1
                                // and 1.2 forever. At the same moment, tip 1 starts a yoyo between
                                // its current colour and opaque white.
                                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
                                {
                                    mButtonGameObjects[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                    mMainSceneTipe[1].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                });
                            }
                            else
                                mButtonGameObjects[indesx].transform.DOScale(new Vector3(1, 1, 1), 0.5f);
                        }
                    });

                }
                else
                {
                    // English logo path, identical to the Chinese one apart from which logo is
                    // animated.
                    mEnglishLogo[0].transform.DOLocalMoveY(0, 1.0f);
                    mEnglishLogo[0].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).OnComplete(() =>
                    {
                        for (int indesx = 0; indesx < 3; indesx++)
                        {
                            if (indesx == 0)
                            {
                                mMainSceneTipe[0].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.23921569f), 1.0f);
                                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
                                {
                                    mButtonGameObjects[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                    mMainSceneTipe[1].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                });
                            }
                            else
                                mButtonGameObjects[indesx].transform.DOScale(new Vector3(1, 1, 1), 0.5f);
                        }
                    });
                }
                // Tiers are tested from mDuan7 down, and the first threshold the score exceeds
                // wins. Example: a score above mDuan3 but above none of mDuan4 to mDuan7 picks
                // tier 3. With mDuanIndex at 1, it becomes 3 and DuanShowScene is pushed 0.5 s
                // later; with mDuanIndex already 3 or higher, nothing is pushed.
                if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
                {
                    if (GamePref.sInstance.mNowScore > GameData.mDuan7)
                    {
                        if (GamePref.sInstance.mDuanIndex < 7)
                        {
                            GamePref.sInstance.mDuanIndex = 7;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan6)
                    {
                        if (GamePref.sInstance.mDuanIndex < 6)
                        {
                            GamePref.sInstance.mDuanIndex = 6;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan5)
                    {
                        if (GamePref.sInstance.mDuanIndex < 5)
                        {
                            GamePref.sInstance.mDuanIndex = 5;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan4)
                    {
                        if (GamePref.sInstance.mDuanIndex < 4)
                        {
                            GamePref.sInstance.mDuanIndex = 4;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan3)
                    {
                        if (GamePref.sInstance.mDuanIndex < 3)
                        {
                            GamePref.sInstance.mDuanIndex = 3;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan2)
                    {
                        if (GamePref.sInstance.mDuanIndex < 2)
                        {
                            GamePref.sInstance.mDuanIndex = 2;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else if (GamePref.sInstance.mNowScore > GameData.mDuan1)
                    {
                        if (GamePref.sInstance.mDuanIndex < 1)
                        {
                            GamePref.sInstance.mDuanIndex = 1;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    else
                    {
                        // Below every threshold the tier is 0, which only fires when mDuanIndex is
                        // still negative.
                        if (GamePref.sInstance.mDuanIndex < 0)
                        {
                            GamePref.sInstance.mDuanIndex = 0;
                            _DDDelayExtention.DelayCall(this, 0.5f, () =>
                            {
                                DDLoadLevel.PushScene("DuanShowScene");
                            });
                        }
                    }
                    // The best score is replaced whether or not a tier was raised, so re-entering
                    // the menu with the same score skips this block.
                    GamePref.sInstance.mBestScore = GamePref.sInstance.mNowScore;
                }
            });
        }
        else
        {
            // Without a death the panel is cleared at once and the intro starts on this frame.
            mMainScenePanel.GetComponent<Image>().color = new Color(0, 0, 0, 0);

            if (GamePref.sInstance.mIsShowChinese)
            {
                mChineseLogo[0].transform.DOLocalMoveY(0, 1.0f);
                mChineseLogo[0].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).OnComplete(() =>
                {
                    for (int indesx = 0; indesx < 3; indesx++)
                    {
                        if (indesx == 0)
                        {
                            mMainSceneTipe[0].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.23921569f), 1.0f);
                            mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
                            {
                                mButtonGameObjects[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                mMainSceneTipe[1].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).SetLoops(-1, LoopType.Yoyo);
                            });
                        }
                        else
                            mButtonGameObjects[indesx].transform.DOScale(new Vector3(1, 1, 1), 0.5f);
                    }
                });

            }
            else
            {
                mEnglishLogo[0].transform.DOLocalMoveY(0, 1.0f);
                mEnglishLogo[0].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).OnComplete(() =>
                {
                    for (int indesx = 0; indesx < 3; indesx++)
                    {
                        if (indesx == 0)
                        {
                            mMainSceneTipe[0].GetComponent<Image>().DOColor(new Color(0, 0, 0, 0.23921569f), 1.0f);
                            mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 0.5f).OnComplete(() =>
                            {
                                mButtonGameObjects[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
                                mMainSceneTipe[1].GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1.0f).SetLoops(-1, LoopType.Yoyo);
                            });
                        }
                        else
                            mButtonGameObjects[indesx].transform.DOScale(new Vector3(1, 1, 1), 0.5f);
                    }
                });
            }

            // Here the tier check runs right away, so DuanShowScene can be pushed half a second
            // after Start while the logo is still moving.
            if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
            {
                if (GamePref.sInstance.mNowScore > GameData.mDuan7)
                {
                    if (GamePref.sInstance.mDuanIndex < 7)
                    {
                        GamePref.sInstance.mDuanIndex = 7;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan6)
                {
                    if (GamePref.sInstance.mDuanIndex < 6)
                    {
                        GamePref.sInstance.mDuanIndex = 6;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan5)
                {
                    if (GamePref.sInstance.mDuanIndex < 5)
                    {
                        GamePref.sInstance.mDuanIndex = 5;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan4)
                {
                    if (GamePref.sInstance.mDuanIndex < 4)
                    {
                        GamePref.sInstance.mDuanIndex = 4;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan3)
                {
                    if (GamePref.sInstance.mDuanIndex < 3)
                    {
                        GamePref.sInstance.mDuanIndex = 3;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan2)
                {
                    if (GamePref.sInstance.mDuanIndex < 2)
                    {
                        GamePref.sInstance.mDuanIndex = 2;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else if (GamePref.sInstance.mNowScore > GameData.mDuan1)
                {
                    if (GamePref.sInstance.mDuanIndex < 1)
                    {
                        GamePref.sInstance.mDuanIndex = 1;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                else
                {
                    if (GamePref.sInstance.mDuanIndex < 0)
                    {
                        GamePref.sInstance.mDuanIndex = 0;
                        _DDDelayExtention.DelayCall(this, 0.5f, () =>
                        {
                            DDLoadLevel.PushScene("DuanShowScene");
                        });
                    }
                }
                // As above, the best score follows the current score after the tier check.
                GamePref.sInstance.mBestScore = GamePref.sInstance.mNowScore;
            }
        }
       
    }

    /// <summary>
    /// Reads GamePref's audio flag, then both plays or stops the background audio and sets button
    /// 2's sprite to match.
    /// </summary>
    public void ShowAudioState() 
    {
        if (GamePref.sInstance.mIsPlayAudio)
        {
            GamePool.PlayBackGroundAudio背景音乐();
            mButtonGameObjects[2].GetComponent<Image>().sprite = mAudioImages[0];
        }
        else
        {
            GamePool.StopBackGroundAudio背景音乐();
            mButtonGameObjects[2].GetComponent<Image>().sprite = mAudioImages[1];
        }
    }

    /// <summary>
    /// Event handler for coin changes; it ignores data and shows the shared coin count.
    /// </summary>
    public void ChangeCoin(object data) 
    {   
        mCoinnumber.text = GamePref.sInstance.mCoinCount.ToString();
    }

    /// <summary>
    /// Activates only the logo container for the current language and resets the tip to its first
    /// sprite at native size.
    /// </summary>
    void ChangeChinese() 
    {
        if (GamePref.sInstance.mIsShowChinese)
        {
            mChineseLogo[0].transform.parent.gameObject.SetActive(true);
            mMainSceneTipe[1].GetComponent<Image>().sprite = mMainSceneChineseTipeSprites[0];
            mMainSceneTipe[1].GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mEnglishLogo[0].transform.parent.gameObject.SetActive(true);
            mMainSceneTipe[1].GetComponent<Image>().sprite = mMainSceneEngthTipeSprites[0];
            mMainSceneTipe[1].GetComponent<Image>().SetNativeSize();
        }
    }

    /// <summary>
    /// The parameter hides the mTime field, but Update passes that field, so the two agree.
    /// SetNativeSize follows each swap so the image takes each sprite's own size.
    /// </summary>
    void ChangeMainSceneTipe(int mTime) 
    {   
        if (GamePref.sInstance.mIsShowChinese)
        {
            mMainSceneTipe[1].GetComponent<Image>().sprite = mMainSceneChineseTipeSprites[mTime % 3];
            mMainSceneTipe[1].GetComponent<Image>().SetNativeSize();
        }
        else
        {
            mMainSceneTipe[1].GetComponent<Image>().sprite = mMainSceneEngthTipeSprites[mTime % 3];
            mMainSceneTipe[1].GetComponent<Image>().SetNativeSize();
        }
    }
}
