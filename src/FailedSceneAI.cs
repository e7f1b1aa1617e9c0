/*
 * Drives the death screen. Start fills in the score labels for the chosen language, then InitScene
 * marks the player dead and tweens in one of two offers: a coin-paid resurrection, or a
 * three-second countdown when coins fall short of the cost. Update runs that countdown once
 * InitScene's tween arms it, draining an image fill and lowering the label each second, then hides
 * the offer at zero. HideScene pops this scene and resurrects the snake, while ShowAudioState and
 * ShowMask are public hooks for the audio button and a fade to black.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RENLAVO;

public class FailedSceneAI : MonoBehaviour
{
    [SerializeField]
    GameObject[] mChineseLogo;
    [SerializeField]
    GameObject[] mEnglishLogo;
    [SerializeField]
    GameObject[] mButtonGameObjects;
    [SerializeField]
    GameObject mResurrectionCoinIcon;
    [SerializeField]
    Text mTimer;
    [SerializeField]
    Text mResurrectionCoinNumber;
    [SerializeField]
    Text[] mScoreTexts;
    [SerializeField]
    Sprite[] mAudioImages;
    [SerializeField]
    GameObject mFailedSceneTimerSlider;

    /// <summary>
    /// Gates the countdown; it turns on only when the button-0 tween finishes in the short-of-coins
    /// branch of InitScene.
    /// </summary>
    bool mIsTimer;
    /// <summary>
    /// mMaxTimer holds the seconds left and is decremented in place. mSubTimer keeps the starting
    /// value (3) as the fill denominator.
    /// </summary>
    float mMaxTimer = 3;
    float mtimer;
    float mSubTimer;
    [SerializeField]
    GameObject mMask;//死亡屏幕给一个遮盖功能



    void Start()
    {
        mSubTimer = mMaxTimer;
        ChangeChinese();
        InitScene();
    }

    void Update()
    {
        if (mIsTimer)
        {
            mtimer += Time.deltaTime;

            // Fill is the share of the whole countdown still left. For example, with 2 seconds
            // left and mtimer at 0.5: (2 - 0.5) / 3 = 0.5. It therefore drains smoothly from 1 to
            // 0 across the ticks, and the else branch keeps it from going negative.
            if ((mMaxTimer - mtimer) / (mSubTimer * 1f) > 0)
            {
                mFailedSceneTimerSlider.GetComponent<Image>().fillAmount = (mMaxTimer - mtimer) / (mSubTimer * 1f);
            }
            else
            {
                mFailedSceneTimerSlider.GetComponent<Image>().fillAmount = 0;
            }

            // One tick per elapsed second. mtimer resets to 0 rather than subtracting 1, so that
            // frame's overshoot is dropped.
            if (mtimer > 1)
            {
                mtimer = 0;
                mMaxTimer--;
                mTimer.text = mMaxTimer + "";
                // At zero the countdown stops, and a one-second DelayCall then hides the timer,
                // the slider and the buttons' parent.
                if (mMaxTimer == 0)
                {
                    mIsTimer = false;
                    this.DelayCall(1, () =>
                    {
                        mTimer.transform.parent.gameObject.SetActive(false);
                        mFailedSceneTimerSlider.transform.parent.gameObject.SetActive(false);
                        mButtonGameObjects[0].transform.parent.gameObject.SetActive(false);
                    });
                }
            }
        }
        // K triggers the same resurrection path as HideScene.
        if (Input.GetKeyDown(KeyCode.K))
        {
            HideScene();
        }
    }

    void InitScene()
    {
        // Flags the death in the shared GamePref before any UI is built.
        GamePref.sInstance.mHaveDeath = true;//设置是否死亡
        mIsTimer = false;
        mtimer = 0;
        ShowAudioButtonImageState();//显示声音的按钮图片
        if (GamePref.sInstance.mIsShowChinese)
        {
            // With enough coins to pay, the cost is shown with the coin icon and there is no
            // countdown. Equal counts qualify, e.g. 10 coins against a cost of 10.
            if (GamePref.sInstance.mCoinCount >= GamePref.sInstance.mResurrectionCoinCount)
            {
                mChineseLogo[2].SetActive(true);
                mResurrectionCoinIcon.SetActive(true);
                mResurrectionCoinNumber.transform.parent.gameObject.SetActive(true);
                mResurrectionCoinNumber.text = GamePref.sInstance.mResurrectionCoinCount.ToString();
                mChineseLogo[2].transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
                mResurrectionCoinIcon.transform.DOScale(new Vector3(1, 1, 1), 1);
                mResurrectionCoinNumber.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);
                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 1);
            }
            else
            {
                mChineseLogo[2].SetActive(true);
                mTimer.text = mMaxTimer + "";
                mTimer.transform.parent.gameObject.SetActive(true);
                mFailedSceneTimerSlider.transform.parent.gameObject.SetActive(true);
                mChineseLogo[2].transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
                mTimer.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);
                mFailedSceneTimerSlider.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);

                // Only this branch arms the countdown, and only after button 0's one-second scale
                // finishes, so the three seconds start once the button is fully shown.
                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 1).OnComplete(() =>
                {
                    mIsTimer = true;
                    mFailedSceneTimerSlider.GetComponent<Image>().fillAmount = 1;
                });
            }
                
            // Half a second after the one-second tweens, logo 3 appears and its color pulses
            // toward transparent white and back indefinitely (-1 loops, yoyo).
            this.DelayCall(1.5f, () =>
            {
                mChineseLogo[3].SetActive(true);
                mChineseLogo[3].GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo);
            });
        }
        else
        {
            // Mirrors the Chinese branch, using mEnglishLogo instead.
            if (GamePref.sInstance.mCoinCount >= GamePref.sInstance.mResurrectionCoinCount)
            {
                mEnglishLogo[2].SetActive(true);
                mResurrectionCoinIcon.SetActive(true);
                mResurrectionCoinNumber.transform.parent.gameObject.SetActive(true);
                mResurrectionCoinNumber.text = GamePref.sInstance.mResurrectionCoinCount.ToString();
                mEnglishLogo[2].transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
                mResurrectionCoinIcon.transform.DOScale(new Vector3(1, 1, 1), 1);
                mResurrectionCoinNumber.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);
                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 1);
            }
            else
            {
                mEnglishLogo[2].SetActive(true);
                mTimer.text = mMaxTimer + "";
                mTimer.transform.parent.gameObject.SetActive(true);
                mFailedSceneTimerSlider.transform.parent.gameObject.SetActive(true);
                mEnglishLogo[2].transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
                mTimer.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);
                mFailedSceneTimerSlider.transform.parent.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1);
                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 1).OnComplete(() =>
                {
                    mIsTimer = true;
                    mFailedSceneTimerSlider.GetComponent<Image>().fillAmount = 1;
                });
            }

            this.DelayCall(1.5f, () =>
            {
                mEnglishLogo[3].SetActive(true);
                mEnglishLogo[3].GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo);
            });
        }
        // Buttons 1 and 2 scale in for every language and coin case; button 0 was handled above.
        for (int i = 1; i < 3; i++)
        {
            mButtonGameObjects[i].transform.DOScale(new Vector3(1, 1, 1), 1);
        }
    }

    public void HideScene()
    {
        // Pops this scene first, then calls Resurrection on the SnakeParent component of the
        // object at /SnakeParent.
        DDLoadLevel.PopScene(1);
        GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().Resurrection();
    }

    /// <summary>
    /// Unlike ShowAudioButtonImageState, this also starts or stops the background music. Sprite 0
    /// marks audio on, sprite 1 off.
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

    void ShowAudioButtonImageState()
    {
        if (GamePref.sInstance.mIsPlayAudio)
        {
            mButtonGameObjects[2].GetComponent<Image>().sprite = mAudioImages[0];
        }
        else
        {
            mButtonGameObjects[2].GetComponent<Image>().sprite = mAudioImages[1];
        }
    }

    void ChangeChinese()
    {
        // The Chinese layout uses score texts 2 and 3 with no unit; the English one uses 0 and 1
        // with an "m" suffix.
        if (GamePref.sInstance.mIsShowChinese)
        {
            mChineseLogo[0].SetActive(true);
            mChineseLogo[1].SetActive(true);
            mChineseLogo[4].SetActive(true);
            mChineseLogo[5].SetActive(true);
            mScoreTexts[2].transform.parent.gameObject.SetActive(true);
            mScoreTexts[2].text = GamePref.sInstance.mNowScore + "";
            mScoreTexts[3].transform.parent.gameObject.SetActive(true);
            // Shows the higher of the current and stored best; e.g. now 120 against best 90 shows
            // 120. GamePref's best itself is not updated here.
            if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
            {
                mScoreTexts[3].text = GamePref.sInstance.mNowScore + "";
            }
            else
            {
                mScoreTexts[3].text = GamePref.sInstance.mBestScore + "";
            }
        }
        else
        {
            mEnglishLogo[0].SetActive(true);
            mEnglishLogo[1].SetActive(true);
            mScoreTexts[0].transform.parent.gameObject.SetActive(true);
            mScoreTexts[0].text = GamePref.sInstance.mNowScore + "m";
            mScoreTexts[1].transform.parent.gameObject.SetActive(true);
            if (GamePref.sInstance.mNowScore > GamePref.sInstance.mBestScore)
            {
                mScoreTexts[1].text = GamePref.sInstance.mNowScore + "m";
            }
            else
            {
                mScoreTexts[1].text = GamePref.sInstance.mBestScore + "m";
            }
        }
    }
    public void ShowMask()
    {
        // Fades the mask to opaque black over half a second.
        mMask.GetComponent<Image>().DOColor(new Color(0, 0, 0,1), 0.5f);
    }
}
