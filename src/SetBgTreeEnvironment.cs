using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Newtonsoft.Json;
using UnityEngine.UI;
using RENLAVO;

/// <summary>
/// 设置背景树环境
/// </summary>
public class SetBgTreeEnvironment : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject prefab;
    /// <summary>
    /// The environment made here, kept so it is found again while inactive, which Find skips.
    /// </summary>
    static GameObject sBgTreeEnvironment;
    /// <summary>
    /// Reuses one environment, so only the first call instantiates; later calls reactivate
    /// it and restart the camera instead of duplicating the scene.
    /// </summary>
    void Start()
    {
        //判断环境是否已经创建
        if (sBgTreeEnvironment == null)
        {
            //创建环境
            GameObject go = Instantiate(prefab);
            // Other scripts find it by this name.
            go.name = "BgTreeEnvironment";
            sBgTreeEnvironment = go;
            go.SetActive(true);
            DDLog.Log("实例化背景树");
        }
        else
        {
            //获取环境
            GameObject go = sBgTreeEnvironment;

            if (go.activeSelf == false)
            {
                //激活背景树环境
                go.SetActive(true);
            }

            //判断相机路线是否已经移动
            TreeCameraMove treeCameraMove = go.transform.Find("TreeCamera").GetComponent<TreeCameraMove>();
            // Restarts the glide only when stopped; calling Move again is harmless since it only
            // sets the flag.
            if (treeCameraMove.move == false)
            {
                //开始移动路线
                treeCameraMove.Move();
            }

            print(treeCameraMove.gameObject.name);

            DDLog.Log("激活背景树");

        }
    }
}
