/*
 * Routes presses and releases of the tilt and slide UI buttons into shared game state. Both
 * handlers act only while GamePref reports PlayGame and pick their behaviour by this GameObject's
 * name, so one script serves every button and an unmatched name does nothing. A tilt press sets
 * exactly one of the left and right flags. A slide press runs only when no slide is in progress,
 * marks one as started and calls the head's SnakeController through the root SnakeParent object.
 * During a first play with time stopped, a press resumes time.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

public class TiltButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTiltButtonDown()
    {
        if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame)
        {
            RENLAVO.DDLog.Log(gameObject.name);
            if (gameObject.name == "LeftTiltButton" || gameObject.name == "LeftTiltButton1")
            {
                // First-play check: a press resumes time only when it is fully stopped, leaving
                // any other time scale alone.
                if (GamePref.sInstance.mIsFirstPlay && Time.timeScale == 0)
                {
                    Time.timeScale = 1;
                }
                GamePref.sInstance.mIsLeftTiltButtonClick = true;
                GamePref.sInstance.mIsRightTiltButtonClick = false;
            }
            else if (gameObject.name == "RightTiltButton" || gameObject.name == "RightTiltButton1")
            {
                if (GamePref.sInstance.mIsFirstPlay && Time.timeScale == 0)
                {
                    Time.timeScale = 1;
                }
                GamePref.sInstance.mIsLeftTiltButtonClick = false;
                GamePref.sInstance.mIsRightTiltButtonClick = true;
            }
            else if (gameObject.name == "GameSceneUpSlideButton" || gameObject.name == "UpSlideButton1")
            {
                // mSlideType acts as a lock: a second slide press is ignored until something
                // outside this script sets it back to None, as SnakeParent does in Start and
                // Resurrection.
                if (GamePref.sInstance.mSlideType == GamePref.SlideType.None)
                {
                    if (GamePref.sInstance.mIsFirstPlay && Time.timeScale == 0)
                    {
                        Time.timeScale = 1;
                    }
                    GamePref.sInstance.mSlideType = GamePref.SlideType.SlideState;
                    // Needs a root object named SnakeParent with a SnakeParent component and a
                    // head at index 0.
                    GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().UpSlideFunction();
                }
                else
                {
                    return;
                }
            }
            else if (gameObject.name == "GameSceneLeftSlideButton" || gameObject.name == "LeftSlideButton1")
            {
                if (GamePref.sInstance.mSlideType == GamePref.SlideType.None)
                {
                    GamePref.sInstance.mSlideType = GamePref.SlideType.SlideState;
                    GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().LeftSlideFunction();
                    // Left and right slides resume time after starting the slide and also stop
                    // this button from receiving raycasts, so it takes no further presses.
                    if (GamePref.sInstance.mIsFirstPlay && Time.timeScale == 0)
                    {
                        Time.timeScale = 1;
                        GetComponent<Image>().raycastTarget = false;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (gameObject.name == "GameSceneRightSlideButton" || gameObject.name == "RightSlideButton1")
            {
                if (GamePref.sInstance.mSlideType == GamePref.SlideType.None)
                {
                    GamePref.sInstance.mSlideType = GamePref.SlideType.SlideState;
                    GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().RightSlideFunction();
                    if (GamePref.sInstance.mIsFirstPlay && Time.timeScale == 0)
                    {
                        Time.timeScale = 1;
                        GetComponent<Image>().raycastTarget = false;
                    }
                }
                else
                {
                    return;
                }
            }
        }
    }

    public void OnTiltButtonUp()
    {
        if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame)
        {
            // Only the buttons ending in 1 clear the tilt flags on release and set the head's
            // mIsTiltClick; releasing the other tilt buttons leaves their flag set.
            if (gameObject.name == "LeftTiltButton1" || gameObject.name == "RightTiltButton1")
            {
                GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().mIsTiltClick = true;
                GamePref.sInstance.mIsLeftTiltButtonClick = false;
                GamePref.sInstance.mIsRightTiltButtonClick = false;
            }
        }
    }
}
