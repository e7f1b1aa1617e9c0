/*
 * Runs the snake for a play scene: it owns the segment list, the camera hand-off, map setup, and
 * the cut, wipe and revive actions. Start makes sure an object named MapPoolManager exists, waits
 * a frame, builds and links the map regions, shows the segments and, after two seconds of camera
 * animation, parents the camera to the head and switches GamePref to PlayGame. mSnake holds the
 * head at index 0 and is shared with SnakeFollow, which appends to it through GetSnake.
 * CutSnakeBody and Resurrection keep that list, GamePref.sInstance.mSnakeBodyCount, the segment
 * materials and the tail trail in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakeParent : MonoBehaviour {

    /// <summary>
    /// 游戏地图
    /// </summary>
    [SerializeField]
    GameObject mTrackParent;

    /// <summary>
    /// 相机
    /// </summary>
    [SerializeField]
    GameObject mSnakeCamera;

    /// <summary>
    /// 蛇
    /// </summary>
    [SerializeField]
    List<GameObject> mSnake = new List<GameObject>();

    /// <summary>
    /// 蛇的预制体
    /// </summary>
    [SerializeField]
    GameObject mSnakePrefabs;

    /// <summary>
    /// 游戏场景AI
    /// </summary>
    [SerializeField]
    GameObject mGaneSceneAI;

    /// <summary>
    /// Assigned only inside the delayed callback in Start; Resurrection reads its position, so a
    /// revive needs that callback to have run first.
    /// </summary>
    GameObject mCameraFollow;

    [SerializeField]
    GameObject mThrowingObjects;

    /// <summary>
    /// Color tiers indexed by body count / 5, with the last entry used from 21 segments up;
    /// GetMaterials hands the same array to SnakeFollow.
    /// </summary>
    [SerializeField]
    Material[] mMaterials;

    public MapPoolManager prefab_MapPoolManager;

    [SerializeField]
    GameObject mSnakeExplosiveEffectPrefab;

    [SerializeField]
    GameObject mCamerParentGameObject;

    // Use this for initialization
    IEnumerator Start () {
        // Creates the pool only when no object named MapPoolManager exists, otherwise reuses it;
        // both branches wait one frame before the map is built.
        if (!GameObject.Find("MapPoolManager"))
        {
            MapPoolManager poolManager =  Instantiate(prefab_MapPoolManager);
            poolManager.gameObject.name = "MapPoolManager";
            yield return null;
        }
        else
        {
            yield return null;
        }

        mTrackParent.GetComponent<MapController>().InitMap();
        SetMapKneck();

        // Each segment hangs under its own parent object, so activation goes through
        // transform.parent.
        for (int i = 0; i < mSnake.Count; i++)
        {
            mSnake[i].transform.parent.gameObject.SetActive(true);
        }
        // The camera animation runs for two seconds through DelayCall; only then is its Animator
        // switched off and the head set moving.
        mSnakeCamera.GetComponent<Animator>().enabled = true;
        //相机控制墙壁摄像机播放
        RENLAVO._DDDelayExtention.DelayCall(this, 2,()=> {
            mSnakeCamera.GetComponent<Animator>().enabled = false;
            
            mCameraFollow = mSnake[0].GetComponent<SnakeController>().GetCamera();
            // Copies the local pose of the head's camera anchor so the camera sits where that
            // anchor sits under the head's parent.
            mSnakeCamera.transform.parent = mSnake[0].transform.parent.transform;
            mSnakeCamera.transform.localPosition = mCameraFollow.transform.localPosition;
            mSnakeCamera.transform.localEulerAngles = mCameraFollow.transform.localEulerAngles;
            mSnakeCamera.transform.localScale = new Vector3(1, 1, 1);

            // Clears slide and tilt input left over from before play starts.
            GamePref.sInstance.mSlideType = GamePref.SlideType.None;
            GamePref.sInstance.mIsLeftTiltButtonClick = false;
            GamePref.sInstance.mIsRightTiltButtonClick = false;
            GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
            mSnake[0].GetComponent<SnakeController>().mIsMove = true;
            mSnake[0].GetComponent<SnakeController>().SetTimer(0);
        });
       
    }
	
	// Update is called once per frame
	void Update () {
        // The Space key takes the same cut path as a gameplay cut.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            CutSnakeBody();
        }
    }

    public GameObject GetTrackParent()
    {
        return mTrackParent;
    }

    /// <summary>
    /// 设置地图关口
    /// </summary>
    public void SetMapKneck()
    {
        int regionCount = mTrackParent.GetComponent<MapController>().regionList.Count;
        // Links each region's end group to the next region's start group; three regions give links
        // 0 to 1 and 1 to 2, and zero or one region changes nothing.
        if (regionCount > 1)
        {
            for (int i = 0; i < regionCount - 1; i++)
            {
                mTrackParent.GetComponent<MapController>().regionList[i].GetComponent<MapRegion>().endGroup.GetComponent<MapGroup>().forward = mTrackParent.GetComponent<MapController>().regionList[i + 1].GetComponent<MapRegion>().startGroup;
            }
        }
    }

    /// <summary>
    /// 返回游戏场景AI
    /// </summary>
    public GameObject GetGameSceneAI()
    {
        return mGaneSceneAI;
    }

    /// <summary>
    /// 复活蛇
    /// </summary>
    public void Resurrection()
    {
        GamePref.sInstance.mOilMassNumber = 100;
        mGaneSceneAI.GetComponent<GameSceneAI>().GetUIParent().SetActive(true);
        mGaneSceneAI.GetComponent<GameSceneAI>().ShowGameSceneOilDrumFrontGround();
        // Works from the end of the list, destroying the parent object of each non-null tail entry
        // and removing it, so the indexes of the remaining entries never shift.
        if (mSnake.Count > 1)
        {
            int snakeCount = mSnake.Count;
            for (int i = 1; i < snakeCount; i++)
            {
                if (mSnake[mSnake.Count - 1] != null)
                {
                    Destroy(mSnake[mSnake.Count - 1].transform.parent.gameObject);
                    mSnake.RemoveAt(mSnake.Count - 1);
                }
            }
        }
        // With the count back at one, the first material tier applies and the head carries the
        // trail again.
        GamePref.sInstance.mSnakeBodyCount = 1;
        mGaneSceneAI.GetComponent<GameSceneAI>().mDeathText.gameObject.SetActive(false);
        mSnake[0].GetComponent<SnakeController>().ShowSnakeBody();
        mSnake[0].GetComponent<SphereCollider>().enabled = true;
        // Clears the special track path in both the controller and the MapController, then refills
        // both from the points of the head's current track.
        mSnake[0].GetComponent<SnakeController>().GetSpecialTrackPath().Clear();
        mSnake[0].GetComponent<Renderer>().material = mMaterials[0];
        mSnake[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = mMaterials[0];
        mSnake[0].transform.parent.GetComponentInChildren<TrailRenderer>().enabled = true;
        mSnake[0].transform.parent.GetComponentInChildren<TrailRenderer>().startColor = mMaterials[0].color;
        mSnake[0].transform.parent.GetComponentInChildren<TrailRenderer>().Clear();
        mTrackParent.GetComponent<MapController>().mSpecialTrackPath.Clear();
        Transform[] trackPaths = mSnake[0].GetComponent<SnakeController>().GetTrack().GetComponent<MapGroup>().pointArr;
        if (trackPaths.Length > 0)
        {
            for (int i = 0; i < trackPaths.Length; i++)
            {
                mSnake[0].GetComponent<SnakeController>().GetSpecialTrackPath().Add(trackPaths[i]);
                mTrackParent.GetComponent<MapController>().mSpecialTrackPath.Add(trackPaths[i]);
            }
        }
        // The head's parent moves to the track start raised 0.35 on y, and the head is recentred
        // and rescaled under it.
        mSnake[0].transform.parent.transform.position = mSnake[0].GetComponent<SnakeController>().GetTrack().GetComponent<MapGroup>().startPos + new Vector3(0, 0.35f, 0);
        mSnake[0].transform.localPosition = new Vector3(0, 0, 0);
        mSnake[0].transform.localScale = new Vector3(1, 1, 1);
        // Re-attaches the camera using the world position of mCameraFollow, unlike Start, which
        // copies local position and rotation.
        mSnakeCamera.transform.parent = mSnake[0].transform.parent.transform;
        mSnakeCamera.transform.position = mCameraFollow.transform.position;
        mSnakeCamera.transform.localScale = new Vector3(1, 1, 1);
        mCamerParentGameObject.transform.position = mSnake[0].transform.parent.transform.position;
        mSnake[0].GetComponent<SnakeController>().SetIsMove(true);
        mSnake[0].GetComponent<SnakeController>().SetIsProbablyDeath(true);
        mSnake[0].GetComponent<SnakeController>().SnakeDeathCameraEffect(1.0f );
        GamePref.sInstance.mSlideType = GamePref.SlideType.None;
        GamePref.sInstance.mIsLeftTiltButtonClick = false;
        GamePref.sInstance.mIsRightTiltButtonClick = false;
        GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
        var bgTreeEnvironment = GameObject.Find("GameSceneBgTreeEnvironment");
        if(bgTreeEnvironment !=null)
        {
            bgTreeEnvironment.GetComponent<GameSceneBgTreeEnvironment>().CamerMove();
        }
        //主动惹怒
        RENLAVO.DDEvent.SendEvent(GameEventType.Enable_启用触发器,null);
    }

    /// <summary>
    /// 游戏摄像机对象
    /// </summary>
    public GameObject GetSnakeCamera()
    {
        return mSnakeCamera;
    }

    /// <summary>
    /// 返回投掷对象
    /// </summary>
    public GameObject GetThrowingObjects()
    {
        return mThrowingObjects;
    }

    /// <summary>
    /// 返回蛇的对象
    /// </summary>
    public List<GameObject> GetSnake()
    {
        return mSnake;
    }

    /// <summary>
    /// 返回蛇的预制体
    /// </summary>
    /// <returns></returns>
    public GameObject GetSnakePrefab()
    {
        return mSnakePrefabs;
    }

    public Material[] GetMaterials()
    {
        return mMaterials;
    }

    /// <summary>
    /// 切掉蛇的身体
    /// </summary>
    public void CutSnakeBody()
    {
        // A snake of one segment dies instead of shrinking.
        if (GamePref.sInstance.mSnakeBodyCount > 1)
        {
            // The explosion spawns at the head, and every piece takes the head's current material
            // before any recolor.
            GameObject explosiveEffect = Instantiate(mSnakeExplosiveEffectPrefab);
            explosiveEffect.transform.parent = transform;
            explosiveEffect.transform.localScale = new Vector3(1, 1, 1);
            explosiveEffect.transform.position = mSnake[0].transform.position;
            SnakeExplosiveEffect[] mExplosiveEffect = explosiveEffect.GetComponentsInChildren<SnakeExplosiveEffect>();
            foreach(SnakeExplosiveEffect mExplosiveEffect1 in mExplosiveEffect)
            {
                mExplosiveEffect1.BeginExplosive(mSnake[0].GetComponent<Renderer>().material);
            }
            // Removes entry count - 1, which is the tail while the list length matches the body
            // count; CreatFollowSnake adds objects only below 15, so above 15 only the counter
            // drops. Example: count 11 destroys mSnake[10] and leaves 10.
            if (GamePref.sInstance.mSnakeBodyCount <= 15)
            {
                Destroy(mSnake[GamePref.sInstance.mSnakeBodyCount - 1].transform.parent.gameObject);
                mSnake.RemoveAt(GamePref.sInstance.mSnakeBodyCount - 1);
            }
            GamePref.sInstance.mSnakeBodyCount -= 1;
            mSnake[0].GetComponent<SnakeController>().ShowSnakeBody();
            Material mMaterial = null;
            // Tier from the reduced count: 10 gives 10 / 5 = 2 and mMaterials[2], 4 gives
            // mMaterials[0], and 21 or more gives the last material.
            if (GamePref.sInstance.mSnakeBodyCount < 21)
            {
                if (GamePref.sInstance.mSnakeBodyCount / 5 > 0)
                {
                    Material material = mMaterials[GamePref.sInstance.mSnakeBodyCount / 5];
                    mMaterial = material;
                    for (int i = 0; i < mSnake.Count; i++)
                    {
                        if (i == 0)
                        {


                            mSnake[0].GetComponent<Renderer>().material = material;
                            mSnake[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                        }
                        else
                        {
                            mSnake[i].GetComponent<Renderer>().material = material;
                            mSnake[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                        }
                    }
                }
                else
                {
                    Material material = mMaterials[0];
                    mMaterial = material;
                    for (int i = 0; i < mSnake.Count; i++)
                    {
                        if (i == 0)
                        {
                            mSnake[0].GetComponent<Renderer>().material = material;
                            mSnake[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                        }
                        else
                        {
                            mSnake[i].GetComponent<Renderer>().material = material;
                            mSnake[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                        }
                    }
                }
            }
            else
            {
                Material material = mMaterials[mMaterials.Length - 1];
                mMaterial = material;
                for (int i = 0; i < mSnake.Count; i++)
                {
                    if (i == 0)
                    {


                        mSnake[0].GetComponent<Renderer>().material = material;
                        mSnake[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                    }
                    else
                    {
                        mSnake[i].GetComponent<Renderer>().material = material;
                        mSnake[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = material;
                    }
                }
            }
            // The new tail takes the trail, tinted and cleared; unlike CreatFollowSnake, the other
            // segments' trails are not switched off here.
            mSnake[mSnake.Count - 1].transform.parent.GetComponentInChildren<TrailRenderer>().enabled = true;
            if (mMaterial != null)
            {
                mSnake[mSnake.Count - 1].transform.parent.GetComponentInChildren<TrailRenderer>().startColor = mMaterial.color;
            }
            mSnake[mSnake.Count - 1].transform.parent.GetComponentInChildren<TrailRenderer>().Clear();

        }
        else
        {
            // SnakeController.SnakeDeath handles the one-segment case.
            mSnake[0].GetComponent<SnakeController>().SnakeDeath();
        }
    }

    public GameObject GetCamerParentGameObject()
    {
        return mCamerParentGameObject;
    }

    //删除所有的蛇节
    public void CutAllSnakeBody()
    {
        // The head material is read once, before the loop, so every piece uses it.
        Material material = mSnake[0].GetComponent<Renderer>().material;
        for(int i = 0; i < mSnake.Count; i++)
        {
            // Segments are hidden by zero scale, not destroyed or removed from mSnake.
            mSnake[i].transform.localScale = new Vector3(0, 0, 0);
            GameObject explosiveEffect = Instantiate(mSnakeExplosiveEffectPrefab);
            explosiveEffect.transform.parent = transform;
            explosiveEffect.transform.localScale = new Vector3(1, 1, 1); 
            explosiveEffect.transform.position = mSnake[i].transform.position;
            SnakeExplosiveEffect[] mExplosiveEffect = explosiveEffect.GetComponentsInChildren<SnakeExplosiveEffect>();
            foreach (SnakeExplosiveEffect mExplosiveEffect1 in mExplosiveEffect)
            {
                mExplosiveEffect1.BeginExplosive(material);
            }
        }
    }
}
