/*
 * Sets up a player-snake scene much as SnakeParent does, but with no cutting or reviving: Start
 * ensures an object named MapPoolManager exists, waits a frame, builds and links the map, shows
 * the segments and, two seconds later, attaches the camera to the head and sets PlayGame. The
 * other members return objects assigned in the Inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakePlayerParent : MonoBehaviour {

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

    GameObject mCameraFollow;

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

    public MapPoolManager prefab_MapPoolManager;

    [SerializeField]
    GameObject mCamerParentGameObject;

    [SerializeField]
    GameObject mThrowingObjects;

    public TreeCameraMove  mTreeCamera;

    // Use this for initialization
    IEnumerator Start()
    {
        if (!GameObject.Find("MapPoolManager"))
        {
            MapPoolManager poolManager = Instantiate(prefab_MapPoolManager);
            poolManager.gameObject.name = "MapPoolManager";
            yield return null;
        }
        else
        {
            yield return null;
        }

        mTrackParent.GetComponent<MapController>().InitMap();
        SetMapKneck();

        for(int i = 0; i < mSnake.Count; i++)
        {
            // Segments are activated two levels up, through transform.parent.parent, one level
            // deeper than under SnakeParent.
            mSnake[i].transform.parent.parent.gameObject.SetActive(true);
        }
        mSnakeCamera.GetComponent<Animator>().enabled = true;
      
        RENLAVO._DDDelayExtention.DelayCall(this,2, ()=> {
            mSnakeCamera.GetComponent<Animator>().enabled = false;
           
            mCameraFollow = mSnake[0].GetComponent<SnakeController>().GetCamera();
            // The camera joins the head's grandparent and copies only the anchor's world position;
            // rotation is left where the animation ended, and GamePref input flags are not reset.
            mSnakeCamera.transform.parent = mSnake[0].transform.parent.parent.transform;
            mSnakeCamera.transform.position = mCameraFollow.transform.position;
            mSnakeCamera.transform.localScale = new Vector3(1, 1, 1);

            mSnake[0].GetComponent<SnakeController>().mIsMove = true;
            GamePref.sInstance.mGameState = GamePref.GameState.PlayGame;
        });

        // Runs right after the delay is scheduled, not inside it; the scene needs an object at
        // BgTreeEnvironment/TreeCamera carrying TreeCameraMove, or GetComponent is called on null.
        mTreeCamera = GameObject.Find("BgTreeEnvironment/TreeCamera").GetComponent<TreeCameraMove>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 设置地图关口
    /// </summary>
    public void SetMapKneck()
    {
        int regionCount = mTrackParent.GetComponent<MapController>().regionList.Count;
        if (regionCount > 1)
        {
            for (int i = 0; i < regionCount - 1; i++)
            {
                // Each region's end group points forward to the next region's start group, the
                // same linking as in SnakeParent.
                mTrackParent.GetComponent<MapController>().regionList[i].GetComponent<MapRegion>().endGroup.GetComponent<MapGroup>().forward = mTrackParent.GetComponent<MapController>().regionList[i + 1].GetComponent<MapRegion>().startGroup;
            }
        }
    }

    /// <summary>
    /// 游戏摄像机对象
    /// </summary>
    public GameObject GetSnakeCamera()
    {
        return mSnakeCamera;
    }

    /// <summary>
    /// 蛇的预制体
    /// </summary>
    /// <returns></returns>
    public GameObject GetSnakePrefab()
    {
        return mSnakePrefabs;
    }

    /// <summary>
    /// 返回游戏地图
    /// </summary>
    public GameObject GetTrackParent()
    {
        return mTrackParent;
    }

    public GameObject GetThrowingObjects()
    {
        return mThrowingObjects;
    }
}
