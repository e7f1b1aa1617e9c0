/*
 * Drives the player snake's head on every physics step. On a "common" track it moves the head's
 * parent straight forward. On a "special" track it interpolates position and rotation between
 * consecutive points of a path list on a fixed per-point timer. Trigger contacts handle pickups
 * (coins, fuel, food that adds a body segment), obstacles that cut segments or end the run,
 * hand-offs between track groups, and first-play tutorial pauses. The up, left and right swipe
 * handlers either hop in place or cast a throwing probe whose LineCtrl reports a landing point;
 * they then tween-jump onto that track and splice its points into the path list. Shared state
 * lives in the GamePref singleton, and the path list is mirrored in MapController, so each add or
 * removal here is matched by the same call there.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using RENLAVO;
using UnityEngine.UI;
using System.Reflection;
using System;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SnakeController : MonoBehaviour
{
    /// <summary>
    /// World units per second for the forward Translate used on common tracks and when the snake
    /// runs past the last special-track point; the head's parent and the camera parent both move by
    /// it in that case.
    /// </summary>
    public float mMoveSpeed;
    /// <summary>
    /// Index into mSpecialTrackPath of the point being approached. The special-track interpolation
    /// reads points [mPathIndex - 1] and [mPathIndex], so it has to stay at least 1 while moving on
    /// a special track; it starts at 5.
    /// </summary>
    private int mPathIndex = 5;
    /// <summary>
    /// 特殊轨道行走点
    /// </summary>
    List<Transform> mSpecialTrackPath = new List<Transform>();
    /// <summary>
    /// 蛇是否移动
    /// </summary>
    public bool mIsMove;
    /// <summary>
    /// Current reference MapGroup object, assigned through SetReferenceTrack. Its track type picks
    /// common or special movement, and its end trigger and its forward group's start trigger are
    /// switched off and on around jumps and deaths.
    /// </summary>
    private GameObject mTrack;
    [SerializeField]
    private GameObject mCamera;
    /// <summary>
    /// Raised when a swipe animation starts and lowered when it lands or when SetIsMove is called.
    /// </summary>
    private bool mIsSnakePlayAnimation;
    /// <summary>
    /// 蛇身体数量文本
    /// </summary>
    [SerializeField]
    private TextMesh mSnakeBodyCount;
    /// <summary>
    /// Seconds accumulated toward the next special-track point. FixedUpdate subtracts
    /// mSnakeMoveTime rather than zeroing it, so leftover time carries into the next interval;
    /// swipes and hits reset it to 0, and SetTimer sets it from outside.
    /// </summary>
    private float mTimer;
    /// <summary>
    /// Static, so it is shared by every instance. The W debug key adds a segment at most once per
    /// rendered frame, because FixedUpdate can run several times in one frame while GetKeyDown
    /// stays true for that whole frame.
    /// </summary>
    static int lastFrameCount = 0;
    /// <summary>
    /// 蛇进行跳跃的起始位置
    /// </summary>
    private int mBeginJumpPathIndex;
    /// <summary>
    /// 是否正在使用跳跃的方式
    /// </summary>
    private bool mIsUseJump;
    /// <summary>
    /// Lowered when an up-swipe jump starts and raised again when it lands.
    /// </summary>
    private bool mIsJumpEnd = true;
    /// <summary>
    /// Camera object taken from SnakeParent; on special tracks its local Z angle is eased toward
    /// mCameraRatationZ to roll the view with left and right input.
    /// </summary>
    private GameObject mSnakeCamera;
    /// <summary>
    /// 开始上滑时蛇的Y
    /// </summary>
    private float mBeginJumpY;
    /// <summary>
    /// Raised by SetReferenceTrack. On the next special-track point step, FixedUpdate uses it to
    /// drop the previous track's points from the front of both path lists once the index has moved
    /// past them, then lowers it.
    /// </summary>
    bool mIsSetReferenceTrack;
    /// <summary>
    /// Returned by GetIsShowSnake; starts true and is not changed in this class.
    /// </summary>
    bool mIsShowSnake = true;
    /// <summary>
    /// Length of mSpecialTrackPath just before the most recent AddSpecialTrackPath appended new
    /// points. It is the number of older points that FixedUpdate removes from the front once the
    /// snake has moved more than one point past them.
    /// </summary>
    int mSpecialTrackPathCount;
    /// <summary>
    /// Set when the snake touches a track-joining trigger. A later landing consumes it (sets it
    /// back to false) instead of re-enabling the old track's end trigger, which was already
    /// switched off by that joining trigger.
    /// </summary>
    bool mIsTriggerStartbox;
    /// <summary>
    /// True while a tutorial finger prompt is on screen; landings and tilt release check it before
    /// hiding the prompt.
    /// </summary>
    bool mIsShowGuide;
    /// <summary>
    /// Tutorial finger image from GameSceneAI. Its scale tweens carry id 200, so DOTween.Pause(200)
    /// stops them before it is hidden.
    /// </summary>
    GameObject mFingerGuide;
    [SerializeField]
    GameObject mGameSceneDuanTipe;
    /// <summary>
    /// Public flag raised from outside. On first play with the guide showing, the snake moving with
    /// neither direction held while this is set hides the finger guide; the right-tilt-complete
    /// tutorial tag clears it.
    /// </summary>
    public bool mIsTiltClick;
    /// <summary>
    /// Cleared by the right-turn tag and restored by the turn-complete tag; while false,
    /// LeftSlideFunction only resets the slide type.
    /// </summary>
    bool mIsCanJumpLeft = true;
    /// <summary>
    /// Cleared by the left-turn tag and restored by the turn-complete tag; while false,
    /// RightSlideFunction only resets the slide type.
    /// </summary>
    bool mIsCanJumpRight = true;
    /// <summary>
    /// 相机绕着Z轴转的角度
    /// </summary>
    float mCameraRatationZ;
    /// <summary>
    /// Time.time stamp taken whenever the camera roll target is set.
    /// </summary>
    float mCameraRatationZTime;
    public Text testText;
    /// <summary>
    /// True from the start of a swipe until its landing or death. An obstacle hit reads it: a fixed
    /// obstacle kills either way, but a breakable one removes cubes from the struck one onward when
    /// jumping, instead of from the end of the stack.
    /// </summary>
    bool mIsSnakeJump;
    /// <summary>
    /// Raised while the snake runs straight past the last special-track point. It is cleared as
    /// soon as a later step finds a next point, and FixedUpdate ends the run when this stays set
    /// for more than 10 seconds of accumulated step time.
    /// </summary>
    bool mIsProbablyDeath;
    /// <summary>
    /// Seconds the possible-death state has lasted; reset to 0 when the countdown fires.
    /// </summary>
    float mIsProbablyDeathTimer;
    static Action io;

    /// <summary>
    /// Wires up references from the hierarchy: this head sits under a mover parent, which sits
    /// under an object carrying SnakeParent. It then picks the first region's start group as the
    /// reference track.
    /// </summary>
    void Start()
    {
        // The camera is looked up as a sibling named "Camera" under the head's parent.
        mCamera = transform.parent.Find("Camera").gameObject;
        mFingerGuide = transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetFingerGuide();
        mSnakeBodyCount = transform.Find("SnakeBodyCount").GetComponent<TextMesh>();
        // The starting reference is startGroup of regionList[0]; SetReferenceTrack also raises
        // mIsSetReferenceTrack, which the first special-track step clears.
        SetReferenceTrack(transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().regionList[0].GetComponent<MapRegion>().startGroup.gameObject);
        // A special start group seeds its points into MapController's list and this one. The local
        // list is empty before this, so mSpecialTrackPathCount becomes 0 and the first trim step
        // just lowers the flag without removing anything.
        if (mTrack.GetComponent<MapGroup>().GetTrackType() == TrackType.Special)
        {
            //特殊轨道行走
            transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
            AddSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
            // Logs the fifth point, so pointArr has to hold at least five entries here or this
            // throws; mPathIndex also starts at 5.
            DDLog.Log(mTrack.GetComponent<MapGroup>().pointArr[4].position);
        }
        mSnakeCamera = transform.parent.parent.GetComponent<SnakeParent>().GetSnakeCamera();
        // Puts the starting body counter on the TextMesh label.
        ShowSnakeBody();
    }
    /// <summary>
    /// Left input is the left arrow key or the on-screen left tilt flag kept in GamePref;
    /// FixedUpdate clears the tilt flags whenever the game is not in PlayGame.
    /// </summary>
    private bool IsLeft()
    {
        return Input.GetKey(KeyCode.LeftArrow) || GamePref.sInstance.mIsLeftTiltButtonClick;
    }
    /// <summary>
    /// Mirror of IsLeft for the right arrow key and the right tilt flag.
    /// </summary>
    private bool IsRight()
    {
        return Input.GetKey(KeyCode.RightArrow) || GamePref.sInstance.mIsRightTiltButtonClick;
    }
    /// <summary>
    /// Runs a debug grow key, then, in PlayGame with mIsMove set, the possible-death countdown,
    /// movement for the current track type and the camera roll. It then records follow positions
    /// for body segments whenever the state is PlayGame, even if the head is not moving.
    /// </summary>
    void FixedUpdate()
    {
        // Debug: W adds a segment. If the GamePref body counter is at most the number of segment
        // objects, segment [counter - 1] spawns the follower; for example, counter 3 with 5
        // objects extends [2]. Otherwise the last object does. The counter then goes up by one and
        // the label refreshes.
        if (Input.GetKeyDown(KeyCode.W))
        {
            if (lastFrameCount != Time.frameCount)
            {
                lastFrameCount = Time.frameCount;
                int mSnakeCount = transform.parent.parent.GetComponent<SnakeParent>().GetSnake().Count;
                if (GamePref.sInstance.mSnakeBodyCount <= mSnakeCount)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[GamePref.sInstance.mSnakeBodyCount - 1].transform.parent.GetComponent<SnakeFollow>().CreatFollowSnake();
                }
                else
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[mSnakeCount - 1].transform.parent.GetComponent<SnakeFollow>().CreatFollowSnake();
                }
                GamePref.sInstance.mSnakeBodyCount++;
                ShowSnakeBody();
            }
        }
        // Outside PlayGame the head does not move, and the tilt flags are cleared so stale button
        // presses do not carry into the next run.
        if (GamePref.sInstance.mGameState == GamePref.GameState.PlayGame)
        {
            if (mIsMove)
            {
                //碰撞到死亡trigger 暂时开关处理
                if (mIsProbablyDeath)
                {
                    // Time.deltaTime read inside FixedUpdate is the fixed step, so this adds up
                    // physics time; crossing 10 seconds triggers the game-over sequence below.
                    mIsProbablyDeathTimer += Time.deltaTime;
                    if (mIsProbablyDeathTimer > 10)
                    {
                        mIsProbablyDeath = false;
                        mIsProbablyDeathTimer = 0;
                        DDLog.Log("碰撞到死亡标签，死亡");
                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                        // Reset to 1, the lowest index the point interpolation can read from.
                        mPathIndex = 1;
                        GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
                        if (mTreeEnvironmentScriptInit != null)
                        {
                            mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
                        }

                        // Death sequence shared by several paths: cut every segment, hide the game
                        // UI and tween the camera's saturation to 0.
                        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                        SnakeDeathCameraEffect(0);
                        bool isHaveFailedScene = true;
                        // Scans loaded scenes for one named "Failed". The flag stays true only
                        // when none is loaded, so the scene is pushed once even if several death
                        // paths fire.
                        for (int i = 0; i < SceneManager.sceneCount; i++)
                        {
                            if (SceneManager.GetSceneAt(i).name == "Failed")
                            {
                                isHaveFailedScene = false;
                                break;
                            }
                        }
                        if (isHaveFailedScene)
                        {
                            DDLoadLevel.PushScene("Failed");
                        }
                        // Gravity on and a single 250-unit force along the head's forward (default
                        // ForceMode.Force), so the head tumbles; after one second DelayCall turns
                        // gravity off and zeroes velocity to freeze it.
                        transform.GetComponent<Rigidbody>().useGravity = true;
                        transform.GetComponent<Rigidbody>().AddForce(transform.forward * 250);
                        this.DelayCall(1f, () =>
                        {
                            transform.GetComponent<Rigidbody>().useGravity = false;
                            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        });
                    }
                }
                if (mTrack.GetComponent<MapGroup>().GetTrackType() == TrackType.Common)
                {
                    //模型倾斜
                    if (IsLeft())
                    {
                        // On common tracks the lateral offset snaps straight to
                        // -mSnakeMoveLeftRightDis, +mSnakeMoveLeftRightDis or 0 from the held
                        // input, with no tween.
                        transform.localPosition = new Vector3(-GameData.mSnakeMoveLeftRightDis, 0, 0);
                    }
                    else if (IsRight())
                    {
                        transform.localPosition = new Vector3(GameData.mSnakeMoveLeftRightDis, 0, 0);
                    }
                    else
                    {
                        transform.localPosition = new Vector3(0, 0, 0);
                    }
                    //一般轨道行走
                    if (transform.parent.position.z > (mTrack.GetComponent<MapGroup>().endPos.z + mTrack.transform.parent.GetComponent<MapRegion>().start.z) && mTrack.GetComponent<MapGroup>().forward == null)
                    {
                        // Reached when the parent's world z is beyond the group's endPos.z offset
                        // by its region's start.z and the group has no forward group. For example,
                        // endPos.z 40 and region start z 100 end the run past z 140. mIsMove goes
                        // false so this fires once, and "Failed" is pushed without the scene check
                        // used elsewhere.
                        mIsMove = false;
                        DDLog.Log("死亡");
                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                        DDLoadLevel.PushScene("Failed");
                        transform.GetComponent<Rigidbody>().useGravity = true;
                        transform.GetComponent<Rigidbody>().AddForce(Vector3.forward * 250);
                        this.DelayCall(1f, () =>
                        {
                            transform.GetComponent<Rigidbody>().useGravity = false;
                            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        });
                    }
                    else
                    {
                        //没走到终点前进入下一段轨道的起点
                        if (mTrack.GetComponent<MapGroup>().forward != null)
                        {
                            // Hand-off: while the parent's z lies inside the forward group's
                            // [startPos.z, endPos.z] window, each offset by that group's region
                            // start.z, the reference moves to the forward group. Being inside the
                            // window on later steps does not re-trigger it, because mTrack then is
                            // the forward group and its own forward is tested instead.
                            if (transform.parent.position.z >= (mTrack.GetComponent<MapGroup>().forward.startPos.z + mTrack.GetComponent<MapGroup>().forward.gameObject.transform.parent.GetComponent<MapRegion>().start.z))
                            {
                                if (transform.parent.position.z <= (mTrack.GetComponent<MapGroup>().forward.endPos.z + mTrack.GetComponent<MapGroup>().forward.gameObject.transform.parent.GetComponent<MapRegion>().start.z))
                                {
                                    SetReferenceTrack(mTrack.GetComponent<MapGroup>().forward.gameObject);
                                }
                            }
                        }
                        // Translate defaults to Space.Self, so the parent moves along its own
                        // forward axis at mMoveSpeed per second.
                        transform.parent.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                    }
                }
                else
                {
                    //特殊轨道
                    mTimer += Time.deltaTime;
                    // Special track: each time mTimer passes mSnakeMoveTime the index steps one
                    // point and the remainder is kept. For example, a move time of 0.125 with a
                    // timer of 0.13 leaves 0.005 and moves to the next point.
                    if (mTimer > GamePref.sInstance.mSnakeMoveTime)
                    {
                        mTimer -= GamePref.sInstance.mSnakeMoveTime;
                        mPathIndex++;
                        // Trim after a reference change. Once mPathIndex is more than one past the
                        // old count, those old points are removed from the front of both lists and
                        // the index shifts down by the same amount. For example, old count 8 with
                        // 6 appended gives 14 points; at index 10 (10 - 8 = 2 > 1) eight are
                        // removed and the index becomes 2, the same point as before.
                        if (mIsSetReferenceTrack)
                        {
                            if (mSpecialTrackPathCount > 0)
                            {
                                if (mPathIndex - mSpecialTrackPathCount > 1)
                                {
                                    mIsSetReferenceTrack = false;
                                    var mapController = transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>();
                                    for (int i = 0; i < mSpecialTrackPathCount; i++)
                                    {
                                        mSpecialTrackPath.RemoveAt(0);
                                        mapController.mSpecialTrackPath.RemoveAt(0);
                                    }
                                    mPathIndex -= mSpecialTrackPathCount;
                                    mSpecialTrackPathCount = 0;
                                }
                            }
                            else
                            {
                                mIsSetReferenceTrack = false;
                            }
                        }
                        // A point step ends any jump-relative rotation blend, so later steps lerp
                        // rotation from the previous point again.
                        mIsUseJump = false;
                        mBeginJumpPathIndex = 0;
                        // Clamp to the last point. There is no next point there, so the branches
                        // below switch to straight forward running and flag possible death.
                        if (mPathIndex > mSpecialTrackPath.Count - 1)
                        {
                            mPathIndex = mSpecialTrackPath.Count - 1;
                        }
                    }

                    // Left held on a special track: target camera roll is -15 degrees. The lateral
                    // offset gets a 0.2 s tween to -mSnakeMoveLeftRightDis unless x already equals
                    // that exactly; in that case it is simply re-set.
                    if (IsLeft())
                    {
                        mCameraRatationZ = -15;
                        mCameraRatationZTime = Time.time;
                        if (transform.localPosition.x == -GameData.mSnakeMoveLeftRightDis)
                        {
                            transform.localPosition = new Vector3(-GameData.mSnakeMoveLeftRightDis, 0, 0);
                        }
                        else
                        {
                            // A new 0.2 s tween is started on each step until x reaches the target
                            // exactly.
                            transform.DOLocalMoveX(-GameData.mSnakeMoveLeftRightDis, 0.2f);
                        }
                        // At the last point the head's parent and the camera parent both translate
                        // forward at mMoveSpeed, and the possible-death countdown is armed; any
                        // other index disarms it and interpolates.
                        if (mPathIndex == mSpecialTrackPath.Count - 1)
                        {
                            mIsProbablyDeath = true;
                            transform.parent.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                        }
                        else
                        {
                            mIsProbablyDeath = false;
                            // Interpolation factor is mTimer × mSnakeMoveSpeed. AddSpeed sets the
                            // move time to 1 / speed, so the factor runs from 0 to 1 over one
                            // point interval. For example, speed 8, move time 0.125 and timer
                            // 0.0625 give 0.5, halfway. Rotation comes from each point's parent,
                            // position from the point itself, and the camera parent gets the same
                            // values.
                            transform.parent.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                        }
                    }
                    else if (IsRight())
                    {
                        // Right held: same as the left branch with a +15 degree roll target and a
                        // +mSnakeMoveLeftRightDis lateral target.
                        mCameraRatationZ = 15;
                        mCameraRatationZTime = Time.time;
                        if (transform.localPosition.x == GameData.mSnakeMoveLeftRightDis)
                        {
                            transform.localPosition = new Vector3(GameData.mSnakeMoveLeftRightDis, 0, 0);
                        }
                        else
                        {
                            transform.DOLocalMoveX(GameData.mSnakeMoveLeftRightDis, 0.2f);
                        }
                        if (mPathIndex == mSpecialTrackPath.Count - 1)
                        {
                            mIsProbablyDeath = true;
                            transform.parent.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                        }
                        else
                        {
                            mIsProbablyDeath = false;
                            transform.parent.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                        }
                    }
                    else
                    {
                        // Neither direction held: on first play, if the guide is up and a tilt
                        // click was registered, the finger guide is hidden and its id 200 tween
                        // paused. The tilt flags are cleared, the roll target returns to 0 and the
                        // lateral offset eases back to 0.
                        if (mIsTiltClick && GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                        {
                            mIsShowGuide = false;
                            DOTween.Pause(200);
                            mFingerGuide.SetActive(false);
                        }
                        GamePref.sInstance.mIsLeftTiltButtonClick = false;
                        GamePref.sInstance.mIsRightTiltButtonClick = false;
                        mCameraRatationZ = 0;
                        mCameraRatationZTime = Time.time;
                        if (transform.localPosition.x == 0)
                        {
                            transform.localPosition = new Vector3(0, 0, 0);
                        }
                        else
                        {
                            transform.DOLocalMoveX(0, 0.2f);
                        }
                        if (mPathIndex == mSpecialTrackPath.Count - 1)
                        {
                            mIsProbablyDeath = true;
                            transform.parent.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.Translate(Vector3.forward * mMoveSpeed * Time.deltaTime);
                        }
                        else
                        {
                            mIsProbablyDeath = false;
                            // Right after a swipe landing, rotation blends from the point where
                            // the jump began to the current point, instead of from the previous
                            // one, until the next point step clears mIsUseJump. The range check
                            // skips the rotation if trimming has shrunk the list below that begin
                            // index, while position still lerps from the previous point.
                            if (mIsUseJump)
                            {
                                if (mBeginJumpPathIndex < mSpecialTrackPath.Count)
                                {
                                    transform.parent.rotation = Quaternion.Lerp(mSpecialTrackPath[mBeginJumpPathIndex].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                                    transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.rotation = Quaternion.Lerp(mSpecialTrackPath[mBeginJumpPathIndex].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                                }
                            }
                            else
                            {
                                transform.parent.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                                transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.rotation = Quaternion.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.parent.transform.rotation, mSpecialTrackPath[mPathIndex].transform.parent.transform.rotation, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            }

                            transform.parent.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                            transform.parent.transform.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.position = Vector3.Lerp(mSpecialTrackPath[mPathIndex - 1].transform.position, mSpecialTrackPath[mPathIndex].transform.position, mTimer * GamePref.sInstance.mSnakeMoveSpeed);
                        }
                    }

                    //4、摄像机Z倾斜
                    var mCameraCurrentRotationZ = GetInspectorRotatiomValue(mSnakeCamera).z;
                    // The roll is read through GetInspectorRotatiomValue as a signed angle (for
                    // example -15 rather than 345), so lerping toward -15, 0 or +15 does not wrap
                    // through 360. Lerp by deltaTime eases it: with a 0.02 step, moving from 0
                    // toward 15 reaches 0.3 on this step. Local Y is forced to 0.
                    var mCameraLerpCurrentZ = Mathf.Lerp(mCameraCurrentRotationZ, mCameraRatationZ, Time.deltaTime);
                    mSnakeCamera.transform.localEulerAngles = new Vector3(mSnakeCamera.transform.localEulerAngles.x, 0, mCameraLerpCurrentZ);
                }
            }
            // Records a follow sample on the SnakeFollow of each segment's parent on every
            // PlayGame step, including steps where the head is stopped.
            for (int j = 0, ii = transform.parent.parent.GetComponent<SnakeParent>().GetSnake().Count; j < ii; j++)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[j].transform.parent.GetComponent<SnakeFollow>().RecordFollow();
            }
        }
        else
        {
            GamePref.sInstance.mIsLeftTiltButtonClick = false;
            GamePref.sInstance.mIsRightTiltButtonClick = false;
        }
    }
    /// <summary>
    /// 设置蛇的Track
    /// </summary>
    /// <param name="go"></param>
    public void SetReferenceTrack(GameObject go)
    {
        // Callers are the FixedUpdate hand-off, the track-joining trigger, swipe landings and the
        // up-swipe end-of-group switch; raising the flag arms the path trim on the next
        // special-track point step.
        mTrack = go;
        mIsSetReferenceTrack = true;
    }
    /// <summary>
    /// 蛇吃到物体
    /// </summary>
    /// <param name="collider"></param>
    void OnTriggerEnter(Collider collider)
    {
        //蛇吃到金币
        if (collider.gameObject.tag == "tag_金币")
        {
            // Coin: the sound plays, then the coin's own sphere collider is turned off so it
            // cannot fire again while it is being handled.
            GamePool.SpawnPlayAudio_吃到金币的声音(this);
            var go = collider.gameObject;
            go.GetComponent<SphereCollider>().enabled = false;
            // Walks up the parents while the parent carries the same tag, ending on the topmost
            // tagged object that holds Map_el_Gold; this assumes each tagged object has a parent.
            while (go.tag == "tag_金币")
            {
                if (go.transform.parent.gameObject.tag == "tag_金币")
                {
                    go = go.transform.parent.gameObject;
                }
                else
                {
                    break;
                }
            }
            // The root coin plays its Move, is handed back to the gold pool, the GamePref coin
            // count goes up by one and ChangeCoin is broadcast for listeners.
            go.GetComponent<Map_el_Gold>().Move();
            MapPoolManager.Instance.mDespawnGold(go.GetComponent<Map_el_Gold>());
            GamePref.sInstance.mCoinCount += 1;
            DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
        }
        //蛇吃到绿油桶
        if (collider.gameObject.tag == "tag_绿色油箱")
        {
            // Green fuel: same parent walk, the root's particle effect plays and the root is
            // destroyed. The oil tip is shown on the first fuel pickup only, since
            // mHaveShowOilTipe is stored in GamePref.
            GamePool.SpawnPlayAudio_吃到油箱的声音(this);
            var go = collider.gameObject;
            while (go.tag == "tag_绿色油箱")
            {
                if (go.transform.parent.gameObject.tag == "tag_绿色油箱")
                {
                    go = go.transform.parent.gameObject;
                }
                else
                {
                    break;
                }
            }
            go.GetComponent<Map_el_Baterry>().PlayPS();
            Destroy(go);
            if (!GamePref.sInstance.mHaveShowOilTipe)
            {
                GamePref.sInstance.mHaveShowOilTipe = true;
                transform.parent.transform.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().ShowOilTipe();
            }
            // Adds 10 and caps at 100; for example, 95 becomes 105 and is clamped to 100. The fuel
            // foreground display is refreshed afterwards.
            GamePref.sInstance.mOilMassNumber += 10;
            if (GamePref.sInstance.mOilMassNumber >= 100)
            {
                GamePref.sInstance.mOilMassNumber = 100;
            }
            transform.parent.transform.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().ShowGameSceneOilDrumFrontGround();
        }
        //蛇吃到红油桶
        if (collider.gameObject.tag == "tag_红色油箱")
        {
            // Red fuel: identical to green except it adds 30; for example, 80 becomes 110 and is
            // clamped to 100.
            GamePool.SpawnPlayAudio_吃到油箱的声音(this);
            var go = collider.gameObject;
            while (go.tag == "tag_红色油箱")
            {
                if (go.transform.parent.gameObject.tag == "tag_红色油箱")
                {
                    go = go.transform.parent.gameObject;
                }
                else
                {
                    break;
                }
            }
            go.GetComponent<Map_el_Baterry>().PlayPS();
            Destroy(go);
            if (!GamePref.sInstance.mHaveShowOilTipe)
            {
                GamePref.sInstance.mHaveShowOilTipe = true;
                transform.parent.transform.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().ShowOilTipe();
            }
            GamePref.sInstance.mOilMassNumber += 30;
            if (GamePref.sInstance.mOilMassNumber >= 100)
            {
                GamePref.sInstance.mOilMassNumber = 100;
            }
            transform.parent.transform.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().ShowGameSceneOilDrumFrontGround();
        }
        //蛇吃到食物
        if (collider.gameObject.tag == "tag_食物")
        {
            // Food: plays sound, walks to the tagged root, plays its effect and destroys it before
            // growing the snake.
            GamePool.SpawnPlayAudio_吃到食物的声音(this);
            var go = collider.gameObject;
            while (go.tag == "tag_食物")
            {
                if (go.transform.parent.gameObject.tag == "tag_食物")
                {
                    go = go.transform.parent.gameObject;
                }
                else
                {
                    break;
                }
            }
            go.GetComponent<Map_el_Food>().PlayPS();
            Destroy(go);
            // Chooses the segment that spawns the new follower exactly like the W debug key, then
            // raises the body counter by one.
            int mSnakeCount = transform.parent.parent.GetComponent<SnakeParent>().GetSnake().Count;
            if (GamePref.sInstance.mSnakeBodyCount <= mSnakeCount)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[GamePref.sInstance.mSnakeBodyCount - 1].transform.parent.GetComponent<SnakeFollow>().CreatFollowSnake();
            }
            else
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[mSnakeCount - 1].transform.parent.GetComponent<SnakeFollow>().CreatFollowSnake();
            }
            GamePref.sInstance.mSnakeBodyCount++;
            // One particle per segment object, parented to that segment with unit scale and zero
            // local position so it plays on the segment; the count follows the segment list, not
            // the body counter.
            for (int j = 0, ii = transform.parent.parent.GetComponent<SnakeParent>().GetSnake().Count; j < ii; j++)
            {
                var mParticle = GamePool.Spawn_每个身体播放的粒子(this).gameObject;
                mParticle.transform.parent = transform.parent.parent.GetComponent<SnakeParent>().GetSnake()[j].transform;
                mParticle.transform.localScale = new Vector3(1, 1, 1);
                mParticle.transform.localPosition = new Vector3(0, 0, 0);
            }
            ShowSnakeBody();
        }
        //蛇吃到加速的Buff
        if (collider.gameObject.tag == "tag_加速buff")
        {
            // The speed buff only plays its sound here.
            GamePool.SpawnPlayAudio_吃到加速的buff的声音(this);
        }
        //撞到不可消除的的障碍物
        if (collider.gameObject.tag == "tag_不可消除的的障碍")
        {
            // Fixed obstacle: 50 ms vibration, timer reset, movement stopped, own collider off and
            // tween id 100 paused so an in-flight jump freezes. On first play the run restarts:
            // state StartGame, MapController prepares, and root scene "Game 1" reloads.
            DDVibrator.Vibrate毫秒(50);
            GamePool.SpawnPlayAudio_撞到不可消除的的障碍的声音(this);
            mTimer = 0;
            mIsMove = false;
            GetComponent<SphereCollider>().enabled = false;
            DOTween.Pause(100);
            if (GamePref.sInstance.mIsFirstPlay)
            {
                GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                MapController.Instance.Func_加载场景之前调用();
                DDLoadLevel.LoadRoot("Game 1");
            }
            else
            {
                // Both branches run the same death sequence; the jumping one also pauses every
                // tween. The current end trigger and forward start trigger are re-enabled,
                // segments cut, state set to GameOver, background camera stopped, UI hidden,
                // camera desaturated, and "Failed" pushed if not already loaded.
                if (mIsSnakeJump)
                {
                    DOTween.PauseAll();
                    DDLog.Log("碰撞到不可消除的的障碍，死亡");
                    mPathIndex = 1;
                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                    transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                    GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                    GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
                    if (mTreeEnvironmentScriptInit != null)
                    {
                        mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
                    }

                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                    SnakeDeathCameraEffect(0);
                    bool isHaveFailedScene = true;
                    for (int i = 0; i < SceneManager.sceneCount; i++)
                    {
                        if (SceneManager.GetSceneAt(i).name == "Failed")
                        {
                            isHaveFailedScene = false;
                            break;
                        }
                    }
                    if (isHaveFailedScene)
                    {
                        DDLoadLevel.PushScene("Failed");
                    }
                }
                else
                {
                    DDLog.Log("碰撞到不可消除的的障碍，死亡");
                    mPathIndex = 1;
                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                    transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                    GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                    GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
                    if (mTreeEnvironmentScriptInit != null)
                    {
                        mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
                    }

                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                    SnakeDeathCameraEffect(0);
                    bool isHaveFailedScene = true;
                    for (int i = 0; i < SceneManager.sceneCount; i++)
                    {
                        if (SceneManager.GetSceneAt(i).name == "Failed")
                        {
                            isHaveFailedScene = false;
                            break;
                        }
                    }
                    if (isHaveFailedScene)
                    {
                        DDLoadLevel.PushScene("Failed");
                    }
                }
            }
        }
        //撞到可消除的的障碍物
        if (collider.gameObject.tag == "tag_可消除的的障碍")
        {
            // Breakable stack: the struck cube's ms field gives the owning Map_el_StaticObstacle,
            // and the head's collider goes off while the stack is resolved.
            GamePool.SpawnPlayAudio_撞到可消除的的障碍的声音(this);
            DDVibrator.Vibrate毫秒(50);
            Map_el_StaticObstacleCube mCurrentCube = collider.gameObject.GetComponent<Map_el_StaticObstacleCube>();
            Map_el_StaticObstacle mCurrentObstacle = mCurrentCube.ms;
            GetComponent<SphereCollider>().enabled = false;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                MapController.Instance.Func_加载场景之前调用();
                DDLoadLevel.LoadRoot("Game 1");
            }
            else
            {
                // The obstacle's box_极限跳跃 object, if present, is hidden as soon as the stack is
                // struck.
                if (collider.gameObject.transform.parent.GetComponent<Map_el_StaticObstacle>() != null)
                {
                    if (collider.gameObject.transform.parent.GetComponent<Map_el_StaticObstacle>().box_极限跳跃 != null)
                    {
                        collider.gameObject.transform.parent.GetComponent<Map_el_StaticObstacle>().box_极限跳跃.gameObject.SetActive(false);
                    }
                }
                // Ground hit: every cube collider is disabled first so the rest of the stack
                // cannot fire this handler again. The body counter is then compared with the cube
                // count.
                if (!mIsSnakeJump)
                {
                    int cubeCount = mCurrentObstacle.cubeList.Count;
                    for (int i = 0; i < cubeCount; i++)
                    {
                        mCurrentObstacle.cubeList[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    // More segments than cubes: every cube explodes and drops a reward, the
                    // obstacle is destroyed, one segment is cut per cube and the collider comes
                    // back on. For example, 5 segments against 3 cubes leaves 2.
                    if (GamePref.sInstance.mSnakeBodyCount > cubeCount)
                    {
                        for (int i = 0; i < cubeCount; i++)
                        {
                            mCurrentObstacle.cubeList[i].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                            mCurrentObstacle.cubeList[i].GetComponent<Map_el_StaticObstacleCube>().Func_获得一个金币或者一个能量();
                        }
                        Destroy(collider.gameObject.transform.parent.gameObject);
                        for (int i = 0; i < cubeCount; i++)
                        {
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                        GetComponent<SphereCollider>().enabled = true;
                    }
                    else if (GamePref.sInstance.mSnakeBodyCount == cubeCount)
                    {
                        // Equal counts: cubes explode without rewards, the obstacle is destroyed
                        // and every segment is cut; the head's collider stays off.
                        for (int i = 0; i < cubeCount; i++)
                        {
                            mCurrentObstacle.cubeList[i].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                        }
                        Destroy(collider.gameObject.transform.parent.gameObject);
                        for (int i = 0; i < cubeCount; i++)
                        {
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                    }
                    else
                    {
                        // Fewer segments: that many cubes are removed from the end of cubeList,
                        // each exploding, dropping a reward and cutting a segment. For example, 2
                        // segments against 5 cubes removes indices 4 then 3; the collider stays
                        // off.
                        int bodyCount = GamePref.sInstance.mSnakeBodyCount;
                        for (int i = 0; i < bodyCount; i++)
                        {
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().Func_获得一个金币或者一个能量();
                            Destroy(mCurrentObstacle.cubeList[cubeCount - i - 1].gameObject);
                            mCurrentObstacle.cubeList.RemoveAt(cubeCount - i - 1);
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                    }
                }
                else
                {
                    // Jump hit: colliders are disabled as on the ground, but only the cubes from
                    // the struck one to the end are counted.
                    int cubeCount = mCurrentObstacle.cubeList.Count;
                    for (int i = 0; i < cubeCount; i++)
                    {
                        mCurrentObstacle.cubeList[i].GetComponent<BoxCollider>().enabled = false;
                    }
                    int currentIndex = mCurrentObstacle.cubeList.IndexOf(collider.gameObject.GetComponent<Map_el_StaticObstacleCube>());
                    // addCount = cubeCount - currentIndex; for example, 5 cubes struck at index 2
                    // give 3 cubes, removed from index 4 down to 2.
                    int addCount = cubeCount - currentIndex;
                    // More segments than addCount: those cubes go, one segment each, and the
                    // collider comes back on so the jump continues.
                    if (GamePref.sInstance.mSnakeBodyCount > addCount)
                    {
                        for (int i = 0; i < addCount; i++)
                        {
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().Func_获得一个金币或者一个能量();
                            Destroy(mCurrentObstacle.cubeList[cubeCount - i - 1].gameObject);
                            mCurrentObstacle.cubeList.RemoveAt(cubeCount - i - 1);
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                        GetComponent<SphereCollider>().enabled = true;
                    }
                    else if (GamePref.sInstance.mSnakeBodyCount == addCount)
                    {
                        // Equal count: every tween is paused before removing the cubes, which
                        // stops the jump in place; the collider stays off.
                        DOTween.PauseAll();
                        for (int i = 0; i < addCount; i++)
                        {
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().Func_获得一个金币或者一个能量();
                            Destroy(mCurrentObstacle.cubeList[cubeCount - i - 1].gameObject);
                            mCurrentObstacle.cubeList.RemoveAt(cubeCount - i - 1);
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                    }
                    else
                    {
                        // Fewer segments: tweens are paused and bodyCount cubes are removed from
                        // the end, one segment each; the collider stays off.
                        DOTween.PauseAll();
                        int bodyCount = GamePref.sInstance.mSnakeBodyCount;
                        for (int i = 0; i < bodyCount; i++)
                        {
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().PlayParticleCubeBoom();
                            mCurrentObstacle.cubeList[cubeCount - i - 1].GetComponent<Map_el_StaticObstacleCube>().Func_获得一个金币或者一个能量();
                            Destroy(mCurrentObstacle.cubeList[cubeCount - i - 1].gameObject);
                            mCurrentObstacle.cubeList.RemoveAt(cubeCount - i - 1);
                            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
                        }
                    }
                }
            }
        }
        //撞到动态障碍物
        if (collider.gameObject.tag == "tag_动态障碍")
        {
            // Moving obstacle: sound, vibration and timer reset. The collider is off while the
            // tagged root is found, its effect played and the root destroyed. One segment is cut,
            // then the collider comes back on; movement is not stopped.
            GamePool.SpawnPlayAudio_撞到不可消除的的障碍的声音(this);
            DDVibrator.Vibrate毫秒(50);
            mTimer = 0;
            GetComponent<SphereCollider>().enabled = false;
            var go = collider.gameObject;
            while (go.tag == "tag_动态障碍")
            {
                if (go.transform.parent.gameObject.tag == "tag_动态障碍")
                {
                    go = go.transform.parent.gameObject;
                }
                else
                {
                    break;
                }
            }
            go.GetComponent<Map_el_MoveObstacle>().PlayPs();
            Destroy(go);
            transform.parent.parent.GetComponent<SnakeParent>().CutSnakeBody();
            GetComponent<SphereCollider>().enabled = true;
        }
        //动态障碍移动触发器
        if (collider.gameObject.tag == "tag_动态障碍触发器")
        {
            // Moving-obstacle trigger: plays sound and starts the obstacle only while GetIsUser
            // reports false.
            GamePool.SpawnPlayAudio_撞到动态障碍触发器的声音(this);
            if (!collider.gameObject.GetComponent<Map_el_MoveObstacleTrigger>().GetIsUser())
            {
                collider.gameObject.GetComponent<Map_el_MoveObstacleTrigger>().Move();
            }
        }
        //碰撞到死亡标签
        if (collider.gameObject.tag == "tag_死亡标签")
        {
            // Death tag: collider off, timer reset and movement stopped; on first play the run
            // restarts as for a fixed obstacle.
            GetComponent<SphereCollider>().enabled = false;
            mTimer = 0;
            mIsMove = false;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                MapController.Instance.Func_加载场景之前调用();
                DDLoadLevel.LoadRoot("Game 1");
            }
            else
            {
                // Otherwise the shared death sequence runs, followed by the gravity-and-force
                // tumble used by the countdown death.
                DDLog.Log("碰撞到死亡标签，死亡");
                mPathIndex = 1;
                GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
                if (mTreeEnvironmentScriptInit != null)
                {
                    mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
                }
                transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                SnakeDeathCameraEffect(0);
                bool isHaveFailedScene = true;
                for (int i = 0; i < SceneManager.sceneCount; i++)
                {
                    if (SceneManager.GetSceneAt(i).name == "Failed")
                    {
                        isHaveFailedScene = false;
                        break;
                    }
                }
                if (isHaveFailedScene)
                {
                    DDLoadLevel.PushScene("Failed");
                }
                transform.GetComponent<Rigidbody>().useGravity = true;
                transform.GetComponent<Rigidbody>().AddForce(transform.forward * 250);
                this.DelayCall(1f, () =>
                {
                    transform.GetComponent<Rigidbody>().useGravity = false;
                    transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                });
            }
        }
        //碰撞到连接轨道的标签
        if (collider.gameObject.tag == "tag_轨道紧密衔接的标签")
        {
            // Joining trigger: the MapGroup is two parents up and its region three up. The trigger
            // and the current group's end trigger are both turned off. mIsTriggerStartbox tells a
            // later landing not to turn that end trigger back on.
            mIsTriggerStartbox = true;
            TrackType aTrackTyoe = collider.gameObject.transform.parent.transform.parent.GetComponent<MapGroup>().GetTrackType();
            GameObject mParentObject = collider.gameObject.transform.parent.transform.parent.transform.parent.gameObject;
            var mGroup = collider.gameObject.transform.parent.transform.parent.GetComponent<MapGroup>();
            collider.gameObject.SetActive(false);
            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(false);
            // Only special groups are joined here; a common group just has its triggers switched
            // off, and FixedUpdate's z-window hand-off moves the reference instead.
            if (aTrackTyoe == TrackType.Special)
            {
                // Points are appended only for a group other than the current one, so touching the
                // current group's own joint does not touch mSpecialTrackPathCount.
                if (mTrack != mGroup.gameObject)
                {
                    //特殊轨道行走
                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(mGroup.pointArr);
                    AddSpecialTrackPath(mGroup.pointArr);
                }
                // Entering a different region grows the map through MapController.ExtandMap, and
                // SnakeParent.SetMapKneck runs after it.
                if (mTrack.transform.parent.gameObject != mParentObject)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                    transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                }
                SetReferenceTrack(mGroup.gameObject);
            }
        }
        //碰触到车道转向trigger   第三次处理
        if (collider.gameObject.tag == "tag_转右")
        {
            // Right-turn tag blocks right swipes until the turn-complete tag.
            mIsCanJumpRight = false;
        }
        if (collider.gameObject.tag == "tag_转左")
        {
            // Left-turn tag blocks left swipes until the turn-complete tag.
            mIsCanJumpLeft = false;
        }
        if (collider.gameObject.tag == "tag_转弯完成")
        {
            // Turn complete: both swipe directions are allowed again.
            mIsCanJumpLeft = true;
            mIsCanJumpRight = true;
        }
        if (collider.gameObject.tag == "tag_向上划")
        {
            //教学：上滑
            Time.timeScale = 0;
            // Up-swipe lesson: time scale drops to 0, and tutorial image [0] starts taking
            // raycasts so it can receive the swipe.
            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[0].GetComponent<Image>().raycastTarget = true;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                mIsShowGuide = true;
                // First play only: the finger is reset to full scale and placed at one of two
                // positions depending on whether an ad banner is shown (mHaveAds).
                mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                if (GamePref.sInstance.mHaveAds)
                {
                    mFingerGuide.transform.localPosition = new Vector3(73, -427, 0);
                }
                else
                {
                    mFingerGuide.transform.localPosition = new Vector3(73, -597, 0);
                }
                mFingerGuide.SetActive(true);
                // Yoyo scale loop that runs forever, with SetUpdate(true) so it animates in
                // unscaled time while time scale is 0; id 200 lets later code pause it.
                mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1).SetLoops(-1, LoopType.Yoyo).SetId(200).SetUpdate(true);
            }
        }
        if (collider.gameObject.tag == "tag_向左划")
        {
            //教学：左滑
            Time.timeScale = 0;
            // Left-swipe lesson: same pause, with tutorial image [3] taking raycasts and the
            // finger placed for a left swipe.
            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[3].GetComponent<Image>().raycastTarget = true;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                mIsShowGuide = true;
                mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                if (GamePref.sInstance.mHaveAds)
                {
                    mFingerGuide.transform.localPosition = new Vector3(-136, -301, 0);
                }
                else
                {
                    mFingerGuide.transform.localPosition = new Vector3(-136, -449, 0);

                }
                mFingerGuide.SetActive(true);
                mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1).SetLoops(-1, LoopType.Yoyo).SetId(200).SetUpdate(true);
            }

        }
        if (collider.gameObject.tag == "tag_向右划")
        {
            //教学：右滑
            Time.timeScale = 0;
            // Right-swipe lesson: same pause, with tutorial image [4] taking raycasts.
            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[4].GetComponent<Image>().raycastTarget = true;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                mIsShowGuide = true;
                mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                if (GamePref.sInstance.mHaveAds)
                {

                    mFingerGuide.transform.localPosition = new Vector3(312, -301, 0);
                }
                else
                {
                    mFingerGuide.transform.localPosition = new Vector3(312, -449, 0);

                }
                mFingerGuide.SetActive(true);
                mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1).SetLoops(-1, LoopType.Yoyo).SetId(200).SetUpdate(true);
            }
        }
        if (collider.gameObject.tag == "tag_左倾完成")
        {
            //教学：向左倾斜头盔完成
            Time.timeScale = 0;
            // Left-tilt lesson done: time stays paused, image [1] stops taking raycasts and image
            // [2] starts, so the next tilt prompt takes over.
            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[1].GetComponent<Image>().raycastTarget = false;
            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[2].GetComponent<Image>().raycastTarget = true;
            if (GamePref.sInstance.mIsFirstPlay)
            {
                // The looping id 200 tween is paused before the finger is moved.
                DOTween.Pause(200);
                mFingerGuide.SetActive(false);
                mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                if (GamePref.sInstance.mHaveAds)
                {
                    mFingerGuide.transform.localPosition = new Vector3(312, -133, 0);
                }
                else
                {
                    mFingerGuide.transform.localPosition = new Vector3(312, -277, 0);
                }
                mFingerGuide.SetActive(true);
                // This prompt scales once instead of looping, still in unscaled time and under id
                // 200.
                mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1).SetUpdate(true).SetId(200);
            }
        }
        if (collider.gameObject.tag == "tag_右倾完成")
        {
            // Right-tilt lesson done: image [2] stops taking raycasts, and the tilt-click and
            // guide flags clear so FixedUpdate no longer hides the guide on release.
            if (GamePref.sInstance.mIsFirstPlay)
            {
                //教学：向右倾斜头盔完成
                transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[2].GetComponent<Image>().raycastTarget = false;
                mIsTiltClick = false;
                mIsShowGuide = false;
                DOTween.Pause(200);
                mFingerGuide.SetActive(false);
            }
        }
        // Ring effect played when passed through during the tutorial.
        if (collider.gameObject.tag == "tag_跳跃的圈的特效")
        {
            //教学：向圈圈的特效
            //1、播放Ps
            collider.gameObject.GetComponent<PsCir>().PlayPs();
        }
        if (collider.gameObject.tag == "tag_指引完成")
        {
            //教学：指引完成
            GamePref.sInstance.mIsFirstPlay = false;
            // Guide finished: the first-play flag was cleared above, so later fatal hits end the
            // run instead of restarting "Game 1". The finger is hidden and every tutorial image
            // takes raycasts again.
            mIsShowGuide = false;
            DOTween.Pause(200);
            mFingerGuide.SetActive(false);
            for (int i = 0, ii = transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject().Length; i < ii; i++)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[i].GetComponent<Image>().raycastTarget = true;
            }
        }
        //碰到掉落障碍器
        if (collider.gameObject.tag == "tag_掉落障碍触发器")
        {
            GamePool.SpawnPlayAudio_撞到动态障碍触发器的声音(this);
            // Drop trigger: its box collider goes off first so the drop fires once, then
            // Map_el_DropObstacleTrigger.Drop runs.
            collider.gameObject.GetComponent<BoxCollider>().enabled = false;
            collider.gameObject.GetComponent<Map_el_DropObstacleTrigger>().Drop();
        }
    }
    /// <summary>
    /// Current reference MapGroup object.
    /// </summary>
    public GameObject GetTrack()
    {
        return mTrack;
    }
    /// <summary>
    /// Camera object found in Start.
    /// </summary>
    public GameObject GetCamera()
    {
        return mCamera;
    }
    /// <summary>
    /// Also lowers the swipe-animation flag, so an external stop or start ends any animation state.
    /// </summary>
    public void SetIsMove(bool aIsMove)
    {
        mIsMove = aIsMove;
        mIsSnakePlayAnimation = false;
    }
    /// <summary>
    /// 展示蛇的身体数
    /// </summary>
    public void ShowSnakeBody()
    {
        // The label shows GamePref's body counter, not the number of segment objects.
        mSnakeBodyCount.gameObject.SetActive(true);
        mSnakeBodyCount.text = GamePref.sInstance.mSnakeBodyCount.ToString();
    }
    /// <summary>
    /// 添加特殊轨道行走
    /// </summary>
    /// <param name="addTransforms"></param>
    void AddSpecialTrackPath(Transform[] addTransforms)
    {
        // Records the list length before appending; FixedUpdate uses it as the trim boundary. It
        // is overwritten even when every incoming point is a duplicate.
        mSpecialTrackPathCount = mSpecialTrackPath.Count;
        if (addTransforms.Length > 0)
        {
            for (int i = 0; i < addTransforms.Length; i++)
            {
                // Duplicates are skipped by reference, so re-adding a group already in the list
                // changes nothing else. For example, 8 points plus 6 new gives a count of 8 and a
                // list of 14.
                if (!mSpecialTrackPath.Contains(addTransforms[i]))
                {
                    mSpecialTrackPath.Add(addTransforms[i]);
                }
            }
        }
    }
    /// <summary>
    /// Removes each given point that is present. Landings call it for the current track's points
    /// when the landing index falls before the jump start.
    /// </summary>
    void CutSpecialTrackPath(Transform[] addTransforms)
    {
        if (addTransforms.Length > 0)
        {
            for (int i = 0; i < addTransforms.Length; i++)
            {
                if (mSpecialTrackPath.Contains(addTransforms[i]))
                {
                    mSpecialTrackPath.Remove(addTransforms[i]);
                }
            }
        }
    }
    /// <summary>
    /// 蛇怼到砖头上摄像机不在跟随
    /// </summary>
    void CameraNotFollowToDeath()
    {
        // Called when a probe finds no landing: the snake camera is parented to the SnakeParent
        // object, so it stops following the head.
        GameObject mSnakeCamera = transform.parent.parent.GetComponent<SnakeParent>().GetSnakeCamera();
        // World position is captured and written back after reparenting, and scale reset to 1, so
        // the view stays where it was.
        Vector3 tempPos = mSnakeCamera.transform.position;
        mSnakeCamera.transform.parent = transform.parent.parent.transform;
        mSnakeCamera.transform.position = tempPos;
        mSnakeCamera.transform.localScale = new Vector3(1, 1, 1);
        GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
        if (mTreeEnvironmentScriptInit != null)
        {
            mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
        }
    }
    /// <summary>
    /// 获取轨道行走队列
    /// </summary>
    /// <returns></returns>
    public List<Transform> GetSpecialTrackPath()
    {
        // Returns the live list, so callers see and change the same object this class indexes.
        return mSpecialTrackPath;
    }
    /// <summary>
    /// 获取节点在Inspector中显示的旋转值
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    Vector3 GetInspectorRotatiomValue(GameObject go)
    {
        // Returns Vector3.zero if either reflected member is not found.
        Vector3 mTempagle = Vector3.zero;
        System.Type t = go.transform.GetType();
        // Looks up Transform's non-public rotationOrder property, then invokes its non-public
        // GetLocalEulerAngles with that order to get the signed angles the Inspector shows (for
        // example -15 instead of 345). Both lookups are linear scans on every call.
        PropertyInfo[] pi = t.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
        for (int i = 0; i < pi.Length; i++)
        {
            if (pi[i].Name == "rotationOrder")
            {
                object o = pi[i].GetValue(go.transform, null);
                MethodInfo[] other = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
                for (int n = 0; n < other.Length; n++)
                {
                    if (other[n].Name == "GetLocalEulerAngles")
                    {
                        o = other[n].Invoke(go.transform, new object[] { o });
                        mTempagle = (Vector3)o;
                        break;
                    }
                }
                break;
            }
        }
        return mTempagle;
    }
    public bool GetIsShowSnake()
    {
        // Visibility flag read by other components.
        return mIsShowSnake;
    }
    /// <summary>
    /// 获取蛇当前所在位置
    /// </summary>
    /// <returns></returns>
    public int GetPathIndex()
    {
        // Index of the special-track point being approached.
        return mPathIndex;
    }
    public void SetPathIndex(int aPathIndex)
    {
        // Callers have to keep it at least 1 and within the list, since the interpolation reads
        // [index - 1] and [index].
        mPathIndex = aPathIndex;
    }
    public void SnakeDeath()
    {
        // External death: stops movement and the point timer, and turns the collider off.
        mTimer = 0;
        mIsMove = false;
        DDLog.Log("死亡");
        GetComponent<SphereCollider>().enabled = false;
        // Index is reset to 2 here.
        mPathIndex = 2;
        // The current end trigger and forward start trigger are re-enabled.
        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
        if (mTrack.GetComponent<MapGroup>().forward != null)
        {
            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
        }
        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
        GameObject mTreeEnvironmentScriptInit = GameObject.Find("GameSceneBgTreeEnvironment");
        if (mTreeEnvironmentScriptInit != null)
        {
            mTreeEnvironmentScriptInit.GetComponent<GameSceneBgTreeEnvironment>().CameraStop();
        }
        SnakeDeathCameraEffect(0);
        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
        // Same "Failed" check as the other paths, but the push is delayed by one second through
        // DelayCall.
        bool isHaveFailedScene = true;
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == "Failed")
            {
                isHaveFailedScene = false;
                break;
            }
        }
        if (isHaveFailedScene)
        {
            this.DelayCall(1f, () =>
            {
                DDLoadLevel.PushScene("Failed");
            });
        }
    }
    /// <summary>
    /// 上滑
    /// </summary>
    public void UpSlideFunction()
    {
        // Up swipe: the jump start index is saved so FixedUpdate can blend rotation from it and
        // landings can compare against it. The timer resets and the end trigger is switched off
        // for the flight.
        GamePool.SpawnPlayAudio_跳(this);
        DDLog.Log("上滑");
        mIsSnakeJump = true;
        // Signed pitch of the head's parent, from GetInspectorRotatiomValue.
        float rotationX = GetInspectorRotatiomValue(transform.parent.gameObject).x;
        mIsSnakePlayAnimation = true;
        mIsUseJump = true;
        mBeginJumpPathIndex = mPathIndex;
        mTimer = 0;
        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(false);
        Vector3 aTempPos = transform.parent.transform.position;
        // Pitch beyond ±50 up to ±180 (for example 60 or -70) takes the hop-in-place branch;
        // gentler pitch (for example 20) casts the throwing probe.
        if ((rotationX > 50 && rotationX <= 180) || (rotationX < -50 && rotationX >= -180))
        {
            mIsJumpEnd = false;
            bool mIsChangeReferenceTrack = false;
            // Near the end of a group marked for special treatment (index at or beyond count - 3),
            // the forward group's points are appended now, and the reference moves to it on
            // landing.
            if (mTrack.GetComponent<MapGroup>().forward != null && (mTrack.GetComponent<MapGroup>().GetIsNeedSpecialTreatment() && mPathIndex >= mSpecialTrackPath.Count - 3))
            {
                mIsChangeReferenceTrack = true;
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(mTrack.GetComponent<MapGroup>().forward.GetComponent<MapGroup>().pointArr);
                AddSpecialTrackPath(mTrack.GetComponent<MapGroup>().forward.GetComponent<MapGroup>().pointArr);
            }
            // The head keeps moving along the path during the hop, so only its local Y changes.
            mIsMove = true;
            // Linear rise to mSnakeJumpHeight in 0.25 s, then a linear fall back to 0 in 0.25 s;
            // both tweens carry id 100, so obstacle and death pauses can freeze them.
            transform.DOLocalMoveY(GameData.mSnakeJumpHeight, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
            {
                transform.DOLocalMoveY(0, 0.25f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                    {
                        mIsShowGuide = false;
                        DOTween.Pause(200);
                        mFingerGuide.SetActive(false);
                    }
                    // On landing: hide the finger if the guide is up, reset the slide type and
                    // jump flags, and turn the collider back on.
                    mIsJumpEnd = true;
                    GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                    mIsSnakePlayAnimation = false;
                    mIsSnakeJump = false;
                    GetComponent<SphereCollider>().enabled = true;
                    // The forward group's start trigger comes back on for the next joint.
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                    // Switch to the forward group if it was appended at takeoff; otherwise restore
                    // the current end trigger, unless a joining trigger already consumed it.
                    if (mIsChangeReferenceTrack)
                    {
                        SetReferenceTrack(mTrack.GetComponent<MapGroup>().forward.gameObject);
                        mIsChangeReferenceTrack = false;
                    }
                    else
                    {
                        if (!mIsTriggerStartbox)
                        {
                            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                        }
                        else
                        {
                            mIsTriggerStartbox = false;
                        }
                    }
                }).SetId(100);
            }).SetId(100);

        }
        else
        {
            //蛇抛出投掷物
            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.localEulerAngles = new Vector3(0, transform.parent.transform.rotation.eulerAngles.y, 0);
            // The probe parent was turned to the snake's yaw above; it is shown at the head
            // parent's position, and the head stops while the probe resolves.
            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(true);
            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.position = transform.parent.transform.position;
            mIsMove = false;

            // The result is read inside a zero-delay DelayCall instead of right away.
            this.DelayCall(0, () =>
            {
                // A trajectory list under 999 points lets the probe's hit be read; otherwise this
                // is handled as a miss below.
                if (transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count < 999)
                {
                    // The hit point is a Transform whose MapGroup is three parents up; the probe
                    // is hidden once it is read.
                    var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                    if (tempTarGet != null)
                    {
                        mIsJumpEnd = false;
                        // A hit on another region grows the map and appends that group's points. A
                        // hit on another group in the same region only appends, and a hit on the
                        // current group appends nothing.
                        var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
                        if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
                        {
                            transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                            transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                            //特殊轨道处理
                            transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                            AddSpecialTrackPath(tempGroup.pointArr);
                        }
                        else
                        {
                            if (tempGroup.gameObject != mTrack)
                            {
                                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                                AddSpecialTrackPath(tempGroup.pointArr);
                            }
                        }
                        // The landing point is chosen relative to the head's position at swipe
                        // time (aTempPos).
                        var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
                        // The camera parent slides linearly to the landing point while the head's
                        // parent does one DOJump of mSnakeJumpHeight, both in 0.5 s and both under
                        // id 100.
                        transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
                        transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetEase(Ease.Linear).SetId(100).OnComplete(() =>
                        {
                            if (GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                            {
                                mIsShowGuide = false;
                                DOTween.Pause(200);
                                mFingerGuide.SetActive(false);
                            }
                            mIsSnakeJump = false;
                            //计算蛇将要行走的位置
                            if (mSpecialTrackPath.Contains(aTarget))
                            {
                                // Landing resumes the path from the target: for example, a target
                                // at index 6 sets mPathIndex to 7, so interpolation runs from the
                                // landing point toward the next one.
                                int index = mSpecialTrackPath.IndexOf(aTarget);
                                mPathIndex = index + 1;
                                // If the landing index is before the index where the jump began,
                                // the current track's points are removed from both lists.
                                if (mBeginJumpPathIndex > mPathIndex)
                                {
                                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                    CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                }
                                // The landed group becomes the reference. The collider comes back
                                // on, AddSpeed refreshes the speed from the score, and movement
                                // resumes.
                                SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                                GetComponent<SphereCollider>().enabled = true;
                                AddSpeed();
                                mIsMove = true;
                                GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                                mIsSnakePlayAnimation = false;
                                mIsJumpEnd = true;
                                // The end trigger comes back on unless a joining trigger already
                                // handled it, in which case that flag is consumed.
                                if (!mIsTriggerStartbox)
                                {
                                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                }
                                else
                                {
                                    mIsTriggerStartbox = false;
                                }
                                if (mTrack.GetComponent<MapGroup>().forward != null)
                                {
                                    mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                }
                            }
                        });
                    }
                    else
                    {
                        // Miss: the camera stops following and the collider goes off before the
                        // fall.
                        CameraNotFollowToDeath();
                        GetComponent<SphereCollider>().enabled = false;
                        int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                        // With fewer than 16 trajectory points, UpSlideToLate reads the probe hit
                        // again. Otherwise the head jumps to trajectory point [15] and then dies,
                        // or restarts on first play.
                        if (mAreadyUpSlide < 16)
                        {
                            UpSlideToLate(transform.parent.transform.position);
                        }
                        else
                        {
                            var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                            transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                            {
                                if (GamePref.sInstance.mIsFirstPlay)
                                {
                                    GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                    MapController.Instance.Func_加载场景之前调用();
                                    DDLoadLevel.LoadRoot("Game 1");
                                }
                                else
                                {
                                    DDLog.Log("死亡");
                                    mIsSnakeJump = false;
                                    // Death after the fall resets the index to 2 and runs the
                                    // shared death sequence.
                                    mPathIndex = 2;
                                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                    if (mTrack.GetComponent<MapGroup>().forward != null)
                                    {
                                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                    }
                                    transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                    GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                    SnakeDeathCameraEffect(0);
                                    bool isHaveFailedScene = true;
                                    for (int i = 0; i < SceneManager.sceneCount; i++)
                                    {
                                        if (SceneManager.GetSceneAt(i).name == "Failed")
                                        {
                                            isHaveFailedScene = false;
                                            break;
                                        }
                                    }
                                    if (isHaveFailedScene)
                                    {
                                        DDLoadLevel.PushScene("Failed");
                                    }
                                }
                            });
                        }
                    }
                }
                else
                {
                    // Same miss handling as above, for a trajectory list of 999 or more points.
                    CameraNotFollowToDeath();
                    GetComponent<SphereCollider>().enabled = false;
                    int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                    if (mAreadyUpSlide < 16)
                    {
                        UpSlideToLate(transform.parent.transform.position);
                    }
                    else
                    {
                        var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                        transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                        {
                            if (GamePref.sInstance.mIsFirstPlay)
                            {
                                GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                MapController.Instance.Func_加载场景之前调用();
                                DDLoadLevel.LoadRoot("Game 1");
                            }
                            else
                            {
                                DDLog.Log("死亡");
                                mIsSnakeJump = false;
                                mPathIndex = 2;
                                mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                if (mTrack.GetComponent<MapGroup>().forward != null)
                                {
                                    mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                }
                                transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                SnakeDeathCameraEffect(0);
                                bool isHaveFailedScene = true;
                                for (int i = 0; i < SceneManager.sceneCount; i++)
                                {
                                    if (SceneManager.GetSceneAt(i).name == "Failed")
                                    {
                                        isHaveFailedScene = false;
                                        break;
                                    }
                                }
                                if (isHaveFailedScene)
                                {
                                    DDLoadLevel.PushScene("Failed");
                                }
                            }
                        });
                    }
                }
            });
        }
    }
    /// <summary>
    /// 左滑
    /// </summary>
    public void LeftSlideFunction()
    {
        // Left swipe runs only while no left-turn tag is blocking it; otherwise the slide type is
        // just reset.
        if (mIsCanJumpLeft)
        {
            DDLog.Log("左滑");
            GamePool.SpawnPlayAudio_跳(this);
            mIsSnakeJump = true;
            float rotationX = GetInspectorRotatiomValue(transform.parent.gameObject).x;
            mIsSnakePlayAnimation = true;
            mIsUseJump = true;
            mBeginJumpPathIndex = mPathIndex;
            mTimer = 0;
            // Unlike the up swipe, the head stops moving for the whole jump.
            mIsMove = false;
            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(false);
            Vector3 aTempPos = transform.parent.transform.position;
            // Steep pitch (±50 to ±180, with 50 counting as steep here) jumps 5 units left and
            // forward in local space with the collider off, and always ends in death or a
            // first-play restart.
            if ((rotationX >= 50 && rotationX <= 180) || (rotationX <= -50 && rotationX >= -180))
            {
                GetComponent<SphereCollider>().enabled = false;
                // Local jump of mSnakeJumpHeight in 0.5 s under id 100; the end trigger stays off
                // until the death handler re-enables it.
                transform.DOLocalJump(new Vector3(-5, 0, 5), GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                {
                    if (GamePref.sInstance.mIsFirstPlay)
                    {
                        GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                        MapController.Instance.Func_加载场景之前调用();
                        DDLoadLevel.LoadRoot("Game 1");
                    }
                    else
                    {
                        DDLog.Log("死亡");
                        mIsSnakeJump = false;
                        mPathIndex = 2;
                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                        if (mTrack.GetComponent<MapGroup>().forward != null)
                        {
                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                        }
                        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                        SnakeDeathCameraEffect(0);
                        bool isHaveFailedScene = true;
                        for (int i = 0; i < SceneManager.sceneCount; i++)
                        {
                            if (SceneManager.GetSceneAt(i).name == "Failed")
                            {
                                isHaveFailedScene = false;
                                break;
                            }
                        }
                        if (isHaveFailedScene)
                        {
                            DDLoadLevel.PushScene("Failed");
                        }
                    }
                });
            }
            else
            {
                //蛇抛出投掷物
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.localEulerAngles = new Vector3(0, transform.parent.transform.rotation.eulerAngles.y, 0);
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(true);
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.position = transform.parent.transform.position;
                // A track with left neighbours (leftList not empty) casts the probe one lane over,
                // 5 units left in the probe parent's space.
                if (mTrack.GetComponent<MapGroup>().leftList.Count > 0)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(-5, 0, 0);
                    this.DelayCall(0, () =>
                    {
                        if (transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count < 999)
                        {
                            var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
                            // The probe is hidden and its lateral offset reset to 0, so the next
                            // cast starts centred.
                            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                            if (tempTarGet != null)
                            {
                                // Same region and group handling as the up swipe before choosing
                                // the landing point.
                                var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
                                if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
                                {
                                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                                    transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                                    //特殊轨道处理
                                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                                    AddSpecialTrackPath(tempGroup.pointArr);
                                }
                                else
                                {
                                    if (tempGroup.gameObject != mTrack)
                                    {
                                        transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                                        AddSpecialTrackPath(tempGroup.pointArr);
                                    }
                                }
                                var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
                                transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
                                transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                                {
                                    // First-play landing: time scale drops to 0 and image [1]
                                    // takes raycasts for the tilt lesson. If the guide is up, the
                                    // finger is moved and scales once in unscaled time; this tween
                                    // carries no id.
                                    if (GamePref.sInstance.mIsFirstPlay)
                                    {
                                        Time.timeScale = 0;
                                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[1].GetComponent<Image>().raycastTarget = true;
                                        if (mIsShowGuide)
                                        {
                                            DOTween.Pause(200);
                                            mFingerGuide.SetActive(false);
                                            if (GamePref.sInstance.mHaveAds)
                                            {
                                                mFingerGuide.transform.localPosition = new Vector3(-136, -133, 0);
                                            }
                                            else
                                            {
                                                mFingerGuide.transform.localPosition = new Vector3(-136, -277, 0);

                                            }
                                            mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                                            mFingerGuide.SetActive(true);
                                            mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f).SetUpdate(true);
                                        }
                                    }
                                    mIsSnakeJump = false;
                                    //计算蛇将要行走的位置
                                    if (mSpecialTrackPath.Contains(aTarget))
                                    {
                                        int index = mSpecialTrackPath.IndexOf(aTarget);
                                        // Resume index, backtrack removal, reference switch and
                                        // trigger restore follow the up-swipe landing, except the
                                        // collider is not turned back on here.
                                        mPathIndex = index + 1;
                                        if (mBeginJumpPathIndex > mPathIndex)
                                        {
                                            transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                            CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                        }
                                        SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                                        AddSpeed();
                                        mIsMove = true;
                                        GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                                        mIsSnakePlayAnimation = false;
                                        if (!mIsTriggerStartbox)
                                        {
                                            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                        }
                                        else
                                        {
                                            mIsTriggerStartbox = false;
                                        }
                                        if (mTrack.GetComponent<MapGroup>().forward != null)
                                        {
                                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                        }
                                    }
                                });
                            }
                            else
                            {
                                CameraNotFollowToDeath();
                                GetComponent<SphereCollider>().enabled = false;
                                // Miss with fewer than 16 trajectory points: LeftSlideToLate reads
                                // the hit again; otherwise the head falls to point [15] and dies.
                                int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                                if (mAreadyUpSlide < 16)
                                {
                                    LeftSlideToLate(transform.parent.transform.position);
                                }
                                else
                                {
                                    var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                                    transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                                    {
                                        if (GamePref.sInstance.mIsFirstPlay)
                                        {
                                            GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                            MapController.Instance.Func_加载场景之前调用();
                                            DDLoadLevel.LoadRoot("Game 1");
                                        }
                                        else
                                        {
                                            DDLog.Log("死亡");
                                            mIsSnakeJump = false;
                                            mPathIndex = 2;
                                            // This death path cuts segments without re-enabling
                                            // the end and forward-start triggers.
                                            transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                            GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                            SnakeDeathCameraEffect(0);
                                            bool isHaveFailedScene = true;
                                            for (int i = 0; i < SceneManager.sceneCount; i++)
                                            {
                                                if (SceneManager.GetSceneAt(i).name == "Failed")
                                                {
                                                    isHaveFailedScene = false;
                                                    break;
                                                }
                                            }
                                            if (isHaveFailedScene)
                                            {
                                                DDLoadLevel.PushScene("Failed");
                                            }
                                        }
                                    });
                                }
                            }
                        }
                        else
                        {
                            CameraNotFollowToDeath();
                            GetComponent<SphereCollider>().enabled = false;
                            int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                            if (mAreadyUpSlide < 16)
                            {
                                LeftSlideToLate(transform.parent.transform.position);
                            }
                            else
                            {
                                var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                                transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                                {
                                    if (GamePref.sInstance.mIsFirstPlay)
                                    {
                                        GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                        MapController.Instance.Func_加载场景之前调用();
                                        DDLoadLevel.LoadRoot("Game 1");
                                    }
                                    else
                                    {
                                        // On a miss death, the probe is also hidden and re-centred
                                        // here.
                                        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                                        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                                        DDLog.Log("死亡");
                                        mIsSnakeJump = false;
                                        mPathIndex = 2;
                                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                        if (mTrack.GetComponent<MapGroup>().forward != null)
                                        {
                                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                        }
                                        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                        SnakeDeathCameraEffect(0);
                                        bool isHaveFailedScene = true;
                                        for (int i = 0; i < SceneManager.sceneCount; i++)
                                        {
                                            if (SceneManager.GetSceneAt(i).name == "Failed")
                                            {
                                                isHaveFailedScene = false;
                                                break;
                                            }
                                        }
                                        if (isHaveFailedScene)
                                        {
                                            DDLoadLevel.PushScene("Failed");
                                        }
                                    }
                                });
                            }
                        }
                    });
                }
                else
                {
                    // No left neighbour: the camera detaches and the collider goes off at once,
                    // then the probe is cast and read as a miss.
                    CameraNotFollowToDeath();
                    GetComponent<SphereCollider>().enabled = false;
                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(-5, 0, 0);
                    this.DelayCall(0, () =>
                    {
                        int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                        if (mAreadyUpSlide < 16)
                        {
                            LeftSlideToLate(transform.parent.transform.position);
                        }
                        else
                        {
                            var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                            // This fall tween has no id, so id 100 pauses do not stop it.
                            transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).OnComplete(() =>
                            {
                                if (GamePref.sInstance.mIsFirstPlay)
                                {
                                    GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                    MapController.Instance.Func_加载场景之前调用();
                                    DDLoadLevel.LoadRoot("Game 1");
                                }
                                else
                                {
                                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                                    DDLog.Log("死亡");
                                    mIsSnakeJump = false;
                                    mPathIndex = 2;
                                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                    if (mTrack.GetComponent<MapGroup>().forward != null)
                                    {
                                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                    }
                                    transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                    GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                    SnakeDeathCameraEffect(0);
                                    bool isHaveFailedScene = true;
                                    for (int i = 0; i < SceneManager.sceneCount; i++)
                                    {
                                        if (SceneManager.GetSceneAt(i).name == "Failed")
                                        {
                                            isHaveFailedScene = false;
                                            break;
                                        }
                                    }
                                    if (isHaveFailedScene)
                                    {
                                        DDLoadLevel.PushScene("Failed");
                                    }
                                }
                            });
                        }
                    });
                }
            }
        }
        else
        {
            // Blocked by a turn tag: the swipe is just cleared.
            GamePref.sInstance.mSlideType = GamePref.SlideType.None;
        }
    }
    /// <summary>
    /// 右滑
    /// </summary>
    public void RightSlideFunction()
    {
        // Right swipe mirrors the left one, with +5 offsets, rightList, RightSlideToLate, and the
        // guide hidden on landing instead of a new tilt lesson.
        if (mIsCanJumpRight)
        {
            DDLog.Log("右滑");
            GamePool.SpawnPlayAudio_跳(this);
            mIsSnakeJump = true;
            float rotationX = GetInspectorRotatiomValue(transform.parent.gameObject).x;
            mIsSnakePlayAnimation = true;
            mIsUseJump = true;
            mBeginJumpPathIndex = mPathIndex;
            mTimer = 0;
            // The head stops moving for the whole jump, as on a left swipe.
            mIsMove = false;
            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(false);
            Vector3 aTempPos = transform.parent.transform.position;
            // Steep pitch: 5 units right and forward in local space, ending in death or a
            // first-play restart.
            if ((rotationX >= 50 && rotationX <= 180) || (rotationX <= -50 && rotationX >= -180))
            {
                GetComponent<SphereCollider>().enabled = false;
                // This local jump tween carries no id.
                transform.DOLocalJump(new Vector3(5, 0, 5), GameData.mSnakeJumpHeight, 1, 0.5f).OnComplete(() =>
                {
                    if (GamePref.sInstance.mIsFirstPlay)
                    {
                        GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                        MapController.Instance.Func_加载场景之前调用();
                        DDLoadLevel.LoadRoot("Game 1");
                    }
                    else
                    {
                        DDLog.Log("死亡");
                        mIsSnakeJump = false;
                        mPathIndex = 2;
                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                        if (mTrack.GetComponent<MapGroup>().forward != null)
                        {
                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                        }
                        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                        SnakeDeathCameraEffect(0);
                        bool isHaveFailedScene = true;
                        for (int i = 0; i < SceneManager.sceneCount; i++)
                        {
                            if (SceneManager.GetSceneAt(i).name == "Failed")
                            {
                                isHaveFailedScene = false;
                                break;
                            }
                        }
                        if (isHaveFailedScene)
                        {
                            DDLoadLevel.PushScene("Failed");
                        }
                    }
                });
            }
            else
            {
                //蛇抛出投掷物
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.localEulerAngles = new Vector3(0, transform.parent.transform.rotation.eulerAngles.y, 0);
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(true);
                transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.transform.position = transform.parent.transform.position;
                // A track with right neighbours casts the probe 5 units to the right.
                if (mTrack.GetComponent<MapGroup>().rightList.Count > 0)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(5, 0, 0);
                    this.DelayCall(0, () =>
                    {
                        if (transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count < 999)
                        {
                            var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
                            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                            transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                            if (tempTarGet != null)
                            {
                                var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
                                if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
                                {
                                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                                    transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                                    //特殊轨道处理
                                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                                    AddSpecialTrackPath(tempGroup.pointArr);
                                }
                                else
                                {
                                    if (tempGroup.gameObject != mTrack)
                                    {
                                        transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                                        AddSpecialTrackPath(tempGroup.pointArr);
                                    }
                                }
                                var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
                                transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
                                transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                                {
                                    // Landing hides the finger guide if it is up, as the up swipe
                                    // does.
                                    if (GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                                    {
                                        mIsShowGuide = false;
                                        DOTween.Pause(200);
                                        mFingerGuide.SetActive(false);
                                    }
                                    mIsSnakeJump = false;
                                    //计算蛇将要行走的位置
                                    if (mSpecialTrackPath.Contains(aTarget))
                                    {
                                        int index = mSpecialTrackPath.IndexOf(aTarget);
                                        mPathIndex = index + 1;
                                        if (mBeginJumpPathIndex > mPathIndex)
                                        {
                                            transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                            CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                                        }
                                        SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                                        AddSpeed();
                                        mIsMove = true;
                                        GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                                        mIsSnakePlayAnimation = false;
                                        if (!mIsTriggerStartbox)
                                        {
                                            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                        }
                                        else
                                        {
                                            mIsTriggerStartbox = false;
                                        }
                                        if (mTrack.GetComponent<MapGroup>().forward != null)
                                        {
                                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                        }
                                    }
                                });
                            }
                            else
                            {
                                // Miss inside the hit check: the camera detaches and the collider
                                // goes off, then RightSlideToLate retries or the head falls to
                                // trajectory point [15].
                                CameraNotFollowToDeath();
                                GetComponent<SphereCollider>().enabled = false;
                                int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                                if (mAreadyUpSlide < 16)
                                {
                                    RightSlideToLate(transform.parent.transform.position);
                                }
                                else
                                {
                                    var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                                    transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).OnComplete(() =>
                                    {
                                        if (GamePref.sInstance.mIsFirstPlay)
                                        {
                                            GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                            MapController.Instance.Func_加载场景之前调用();
                                            DDLoadLevel.LoadRoot("Game 1");
                                        }
                                        else
                                        {
                                            DDLog.Log("死亡");
                                            mIsSnakeJump = false;
                                            mPathIndex = 2;
                                            mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                            if (mTrack.GetComponent<MapGroup>().forward != null)
                                            {
                                                mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                            }
                                            transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                            GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                            transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                            SnakeDeathCameraEffect(0);
                                            bool isHaveFailedScene = true;
                                            for (int i = 0; i < SceneManager.sceneCount; i++)
                                            {
                                                if (SceneManager.GetSceneAt(i).name == "Failed")
                                                {
                                                    isHaveFailedScene = false;
                                                    break;
                                                }
                                            }
                                            if (isHaveFailedScene)
                                            {
                                                DDLoadLevel.PushScene("Failed");
                                            }
                                        }
                                    });
                                }
                            }
                        }
                        else
                        {
                            // Miss with a trajectory list of 999 or more points: same
                            // retry-or-fall handling.
                            CameraNotFollowToDeath();
                            GetComponent<SphereCollider>().enabled = false;
                            int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                            if (mAreadyUpSlide < 16)
                            {
                                RightSlideToLate(transform.parent.transform.position);
                            }
                            else
                            {
                                var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                                transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                                {
                                    if (GamePref.sInstance.mIsFirstPlay)
                                    {
                                        GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                        MapController.Instance.Func_加载场景之前调用();
                                        DDLoadLevel.LoadRoot("Game 1");
                                    }
                                    else
                                    {
                                        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                                        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                                        DDLog.Log("死亡");
                                        mIsSnakeJump = false;
                                        mPathIndex = 2;
                                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                        if (mTrack.GetComponent<MapGroup>().forward != null)
                                        {
                                            mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                        }
                                        transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                        GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                        transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                        SnakeDeathCameraEffect(0);
                                        bool isHaveFailedScene = true;
                                        for (int i = 0; i < SceneManager.sceneCount; i++)
                                        {
                                            if (SceneManager.GetSceneAt(i).name == "Failed")
                                            {
                                                isHaveFailedScene = false;
                                                break;
                                            }
                                        }
                                        if (isHaveFailedScene)
                                        {
                                            DDLoadLevel.PushScene("Failed");
                                        }
                                    }
                                });
                            }
                        }
                    });
                }
                else
                {
                    // No right neighbour: the camera detaches and the collider goes off at once
                    // before the probe is read.
                    CameraNotFollowToDeath();
                    GetComponent<SphereCollider>().enabled = false;
                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(5, 0, 0);
                    this.DelayCall(0, () =>
                    {
                        int mAreadyUpSlide = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3().Count;
                        if (mAreadyUpSlide < 16)
                        {
                            RightSlideToLate(transform.parent.transform.position);
                        }
                        else
                        {
                            var aTarget = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetV3()[15];
                            transform.parent.DOJump(aTarget, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
                            {
                                if (GamePref.sInstance.mIsFirstPlay)
                                {
                                    GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
                                    MapController.Instance.Func_加载场景之前调用();
                                    DDLoadLevel.LoadRoot("Game 1");
                                }
                                else
                                {
                                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
                                    transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
                                    DDLog.Log("死亡");
                                    mIsSnakeJump = false;
                                    mPathIndex = 2;
                                    mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                                    if (mTrack.GetComponent<MapGroup>().forward != null)
                                    {
                                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                                    }
                                    transform.parent.parent.GetComponent<SnakeParent>().CutAllSnakeBody();
                                    GamePref.sInstance.mGameState = GamePref.GameState.GameOver;
                                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetUIParent().SetActive(false);
                                    SnakeDeathCameraEffect(0);
                                    bool isHaveFailedScene = true;
                                    for (int i = 0; i < SceneManager.sceneCount; i++)
                                    {
                                        if (SceneManager.GetSceneAt(i).name == "Failed")
                                        {
                                            isHaveFailedScene = false;
                                            break;
                                        }
                                    }
                                    if (isHaveFailedScene)
                                    {
                                        DDLoadLevel.PushScene("Failed");
                                    }
                                }
                            });
                        }
                    });
                }
            }
        }
        else
        {
            // Blocked by a turn tag: the slide type is reset.
            GamePref.sInstance.mSlideType = GamePref.SlideType.None;
        }

    }
    /// <summary>
    /// 若蛇执行过MoveX方法，target是两个轨道中间的节点
    /// </summary>
    /// <param name="tempPos"></param>
    /// <param name="transforms"></param>
    /// <param name="tempTransform"></param>
    /// <returns></returns>
    public Transform GetTargetTransform(Vector3 tempPos, Transform[] transforms, Transform tempTransform)
    {
        // Picks a landing point about one lane (5 units) from where the swipe started.
        Transform targtTransform = null;
        // The probe hit is accepted if its distance from tempPos is within 2 of 5, that is 3 to 7.
        if (Mathf.Abs(Vector3.Distance(tempPos, tempTransform.position) - 5) <= 2)
        {
            targtTransform = tempTransform;
        }
        else
        {
            // Otherwise the group's points are scanned from last to first for the first within
            // that band. For example, from (0,0,0) a hit at (5,0,9) is about 10.3 away and
            // rejected, while a point at (5,0,1), about 5.1 away, is chosen.
            for (int i = transforms.Length - 1; i >= 0; i--)
            {
                if (Mathf.Abs(Vector3.Distance(tempPos, transforms[i].position) - 5) <= 2)
                {
                    targtTransform = transforms[i];
                    break;
                }
            }
        }
        // Falls back to the probe hit when no point is in the band.
        if (targtTransform == null)
        {
            targtTransform = tempTransform;
        }
        return targtTransform;
    }
    /// <summary>
    /// 增加蛇的最大速度
    /// </summary>
    void AddSpeed()
    {
        // Speed grows 0.1 per 20 score on top of 7; if mNowScore is an integer, the division
        // truncates, so a score of 45 gives 7.2.
        GamePref.sInstance.mSnakeMoveSpeed = 7f + 0.1f * (GamePref.sInstance.mNowScore / 20);
        // Seconds per path point; at speed 7.2 this is about 0.139, and mTimer × speed reaches 1
        // exactly when the timer reaches it.
        GamePref.sInstance.mSnakeMoveTime = 1f / (GamePref.sInstance.mSnakeMoveSpeed * 1f);
        // Equals 2.5 / speed; at 7.2 this is about 0.347 seconds.
        GamePref.sInstance.mAddScoreTime = 0.5f / (GamePref.sInstance.mSnakeMoveSpeed / 5f);
    }
    public void SetTimer(float aValue)
    {
        // Sets the progress within the current point interval.
        mTimer = aValue;
    }
    /// <summary>
    /// Tweens the snake camera's ColorAdjustEffect saturation to the given value over 0.5 s;
    /// callers in this class pass 0.
    /// </summary>
    public void SnakeDeathCameraEffect(float saturation)
    {
        GameObject mCamera = transform.parent.parent.GetComponent<SnakeParent>().GetSnakeCamera();
        DOTween.To(() => { return mCamera.GetComponent<ColorAdjustEffect>().saturation; }, (float x) => { mCamera.GetComponent<ColorAdjustEffect>().saturation = x; }, saturation, 0.5f);
    }
    public void ShowGameSceneDuanTipe()
    {
        // Renderer.material returns a per-renderer instance, so this loop and the Kill in
        // HideGameSceneDuanTipe target the same material.
        mGameSceneDuanTipe.SetActive(true);
        // Alpha loops between 1 and 0 every 1 s. Hiding stops the loop and resets alpha to 1 so the
        // next show starts fully visible.
        mGameSceneDuanTipe.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
        mGameSceneDuanTipe.GetComponent<Renderer>().material.DOColor(new Color(1, 1, 1, 0), 1).SetLoops(-1, LoopType.Yoyo);
    }
    public void HideGameSceneDuanTipe()
    {
        // Kills by the material target, the same object the DOColor loop was started on.
        DOTween.Kill(mGameSceneDuanTipe.GetComponent<Renderer>().material);
        mGameSceneDuanTipe.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
        mGameSceneDuanTipe.SetActive(false);
    }
    /// <summary>
    /// 向上滑到城墙
    /// </summary>
    /// <param name="aTempPos"></param>
    void UpSlideToLate(Vector3 aTempPos)
    {
        // Second read of the probe's hit for an up-swipe miss with a short trajectory; if the hit
        // is still null, nothing else happens, leaving the camera detached and the collider off.
        var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
        // A hit is handled exactly like a hit in UpSlideFunction, including turning the collider
        // back on at landing.
        if (tempTarGet != null)
        {
            mIsJumpEnd = false;
            var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
            if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                //特殊轨道处理
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                AddSpecialTrackPath(tempGroup.pointArr);
            }
            else
            {
                if (tempGroup.gameObject != mTrack)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                    AddSpecialTrackPath(tempGroup.pointArr);
                }
            }
            // Landing point chosen relative to the position passed in, which callers take at the
            // moment of the retry.
            var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
            transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetEase(Ease.Linear).SetId(100).OnComplete(() =>
            {
                if (GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                {
                    mIsShowGuide = false;
                    DOTween.Pause(200);
                    mFingerGuide.SetActive(false);
                }
                mIsSnakeJump = false;
                //计算蛇将要行走的位置
                if (mSpecialTrackPath.Contains(aTarget))
                {
                    int index = mSpecialTrackPath.IndexOf(aTarget);
                    // Same index resume and backtrack removal as the direct landing.
                    mPathIndex = index + 1;
                    if (mBeginJumpPathIndex > mPathIndex)
                    {
                        transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                        CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                    }
                    SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                    GetComponent<SphereCollider>().enabled = true;
                    AddSpeed();
                    mIsMove = true;
                    GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                    mIsSnakePlayAnimation = false;
                    mIsJumpEnd = true;
                    if (!mIsTriggerStartbox)
                    {
                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                    }
                    else
                    {
                        mIsTriggerStartbox = false;
                    }
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                }
            });
        }
    }
    /// <summary>
    /// Second read for a left-swipe miss; it also re-centres the probe, and a null hit does nothing
    /// more.
    /// </summary>
    void LeftSlideToLate(Vector3 aTempPos)
    {
        var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
        if (tempTarGet != null)
        {
            var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
            if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                //特殊轨道处理
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                AddSpecialTrackPath(tempGroup.pointArr);
            }
            else
            {
                if (tempGroup.gameObject != mTrack)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                    AddSpecialTrackPath(tempGroup.pointArr);
                }
            }
            var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
            transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
            {
                // First-play landing pauses time and shows the tilt lesson, as the direct left
                // landing does.
                if (GamePref.sInstance.mIsFirstPlay)
                {
                    Time.timeScale = 0;
                    transform.parent.parent.GetComponent<SnakeParent>().GetGameSceneAI().GetComponent<GameSceneAI>().GetGameSceneTestGameObject()[1].GetComponent<Image>().raycastTarget = true;
                    if (mIsShowGuide)
                    {
                        DOTween.Pause(200);
                        mFingerGuide.SetActive(false);
                        if (GamePref.sInstance.mHaveAds)
                        {
                            mFingerGuide.transform.localPosition = new Vector3(-136, -133, 0);
                        }
                        else
                        {
                            mFingerGuide.transform.localPosition = new Vector3(-136, -277, 0);

                        }
                        mFingerGuide.transform.localScale = new Vector3(1, 1, 1);
                        mFingerGuide.SetActive(true);
                        mFingerGuide.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f).SetUpdate(true);
                    }
                }
                mIsSnakeJump = false;
                //计算蛇将要行走的位置
                if (mSpecialTrackPath.Contains(aTarget))
                {
                    int index = mSpecialTrackPath.IndexOf(aTarget);
                    mPathIndex = index + 1;
                    if (mBeginJumpPathIndex > mPathIndex)
                    {
                        transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                        CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                    }
                    SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                    AddSpeed();
                    mIsMove = true;
                    GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                    mIsSnakePlayAnimation = false;
                    if (!mIsTriggerStartbox)
                    {
                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                    }
                    else
                    {
                        mIsTriggerStartbox = false;
                    }
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                }
            });
        }
    }
    /// <summary>
    /// Second read for a right-swipe miss, mirroring LeftSlideToLate without the tutorial pause; a
    /// null hit does nothing more.
    /// </summary>
    void RightSlideToLate(Vector3 aTempPos)
    {
        var tempTarGet = transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().GetComponent<LineCtrl>().GetTriggerGameObject();
        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.parent.gameObject.SetActive(false);
        transform.parent.parent.GetComponent<SnakeParent>().GetThrowingObjects().transform.localPosition = new Vector3(0, 0, 0);
        if (tempTarGet != null)
        {
            var tempGroup = tempTarGet.transform.parent.transform.parent.transform.parent.GetComponent<MapGroup>();
            if (tempGroup.transform.parent.gameObject != mTrack.transform.parent.gameObject)
            {
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().ExtandMap();
                transform.parent.parent.GetComponent<SnakeParent>().SetMapKneck();
                //特殊轨道处理
                transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                AddSpecialTrackPath(tempGroup.pointArr);
            }
            else
            {
                if (tempGroup.gameObject != mTrack)
                {
                    transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().AddSpecialTrackPath(tempGroup.pointArr);
                    AddSpecialTrackPath(tempGroup.pointArr);
                }
            }
            var aTarget = GetTargetTransform(aTempPos, tempGroup.pointArr, tempTarGet);
            transform.parent.parent.GetComponent<SnakeParent>().GetCamerParentGameObject().transform.DOMove(aTarget.position, 0.5f).SetId(100).SetEase(Ease.Linear);
            transform.parent.DOJump(aTarget.position, GameData.mSnakeJumpHeight, 1, 0.5f).SetId(100).OnComplete(() =>
            {
                if (GamePref.sInstance.mIsFirstPlay && mIsShowGuide)
                {
                    mIsShowGuide = false;
                    DOTween.Pause(200);
                    mFingerGuide.SetActive(false);
                }
                mIsSnakeJump = false;
                //计算蛇将要行走的位置
                if (mSpecialTrackPath.Contains(aTarget))
                {
                    int index = mSpecialTrackPath.IndexOf(aTarget);
                    mPathIndex = index + 1;
                    if (mBeginJumpPathIndex > mPathIndex)
                    {
                        transform.parent.parent.GetComponent<SnakeParent>().GetTrackParent().GetComponent<MapController>().CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                        CutSpecialTrackPath(mTrack.GetComponent<MapGroup>().pointArr);
                    }
                    SetReferenceTrack(tempTarGet.transform.parent.transform.parent.transform.parent.gameObject);
                    AddSpeed();
                    mIsMove = true;
                    GamePref.sInstance.mSlideType = GamePref.SlideType.None;
                    mIsSnakePlayAnimation = false;
                    if (!mIsTriggerStartbox)
                    {
                        mTrack.GetComponent<MapGroup>().GetPositionEndTrigger().SetActive(true);
                    }
                    else
                    {
                        mIsTriggerStartbox = false;
                    }
                    if (mTrack.GetComponent<MapGroup>().forward != null)
                    {
                        mTrack.GetComponent<MapGroup>().forward.GetPositionStartTrigger().SetActive(true);
                    }
                }
            });
        }
    }
    public void SetIsProbablyDeath(bool aIsProbablyDeath)
    {
        // Sets the flag FixedUpdate uses for the 10-second death countdown; the accumulated timer
        // is not reset here.
        mIsProbablyDeath = aIsProbablyDeath;
    }
}
