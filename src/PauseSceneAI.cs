/*
 * Drives the pause overlay. Start syncs the audio button sprite with GamePref's audio flag, shows
 * the shared coin count and scales every button to full size, after which the first button pulses
 * without end. HideScene sets the shared game state back to PlayGame, lets the
 * GameSceneBgTreeEnvironment object run CamerMove when one exists, and pops this scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class PauseSceneAI : MonoBehaviour
{
    /// <summary>
    /// Order matters: index 0 gets the endless pulse and index 3 holds the audio sprite, so at
    /// least four buttons are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] mButtonGameObjects;

    [SerializeField]
    private Sprite[] mAudioImages;

    [SerializeField]
    private Text mCoinNumber;

    // Use this for initialization  
    void Start()
    {
        InitScene();
    }

    // Update is called once per frame  
    void Update()
    {

    }
    private void InitScene()
    {
        ShowAudioButtonImageState();
        mCoinNumber.text = GamePref.sInstance.mCoinCount.ToString();

        for (int index = 0; index < mButtonGameObjects.Length; index++)
        {
            if (index == 0)
            {
                mButtonGameObjects[0].transform.DOScale(new Vector3(1, 1, 1), 1.0f).OnComplete(() =>
                {
                    // Starts only after the first one-second scale ends, then swings between 1 and
                    // 1.2 each second forever.
                    mButtonGameObjects[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f).SetLoops(-1, LoopType.Yoyo);
                });
            }
            else
            {
                mButtonGameObjects[index].transform.DOScale(new Vector3(1, 1, 1), 1.0f);
            }
        }
    }

    public void HideScene()
    {
        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
        GameObject mGameSceneBgTreeEnvironment = GameObject.Find("GameSceneBgTreeEnvironment");
        if (mGameSceneBgTreeEnvironment != null)
        {
            mGameSceneBgTreeEnvironment.GetComponent<GameSceneBgTreeEnvironment>().CamerMove();
        }
        DDLoadLevel.PopScene();
    }

    /// <summary>
    /// Unlike ShowAudioButtonImageState, this also starts or stops the background audio.
    /// </summary>
    public void ShowAudioState()
    {
        if (GamePref.sInstance.mIsPlayAudio)
        {
            GamePool.PlayBackGroundAudio背景音乐();
            mButtonGameObjects[3].GetComponent<Image>().sprite = mAudioImages[0];
        }
        else
        {
            GamePool.StopBackGroundAudio背景音乐();
            mButtonGameObjects[3].GetComponent<Image>().sprite = mAudioImages[1];
        }
    }

    private void ShowAudioButtonImageState() 
    {
        if (GamePref.sInstance.mIsPlayAudio)
        {
            mButtonGameObjects[3].GetComponent<Image>().sprite = mAudioImages[0];
        }
        else
        {
            mButtonGameObjects[3].GetComponent<Image>().sprite = mAudioImages[1];
        }
    }
}
