/*
 * Drops the cubes of a linked static obstacle into view. Drop starts a coroutine that activates
 * each cube in ob.cubeList and slides it 5 units down over 0.2 s, starting a new cube every 0.1 s
 * so they fall in sequence. SetCube_Clear spawns a pooled cube coloured from colorArr without
 * repeating a colour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Map_el_DropObstacleTrigger : MonoBehaviour
{
    public Map_el_StaticObstacle ob;
    public Color[] colorArr;
    public MapSetElement ms;
    List<Color> colorList;

    Vector3 scale;
    Vector3 setPos;

    MapCube mapCube;

    // Use this for initialization
    void Start()
    {
    }

    private void Awake()
    {
        // A working copy of colorArr, so removing picked colours leaves the inspector array
        // untouched.
        colorList = new List<Color>();
        colorList.AddRange(colorArr);
    }

    private Map_el_StaticObstacleCube SetCube_Clear(Transform parent, int index)
    {
        scale = new Vector3(1.8f, 0.5f, 0.6f);

        Map_el_StaticObstacleCube obc = GamePool.SpawnCube_静态障碍Cube(this);

        Color cl = colorList[Random.Range(0, colorList.Count)];

        obc.SetColor(cl);
        obc.transform.SetParent(parent);
        obc.transform.localScale = scale;
        obc.transform.localPosition = Vector3.up * 6f + Vector3.forward * 0.9f;
        obc.transform.localRotation = Quaternion.identity;
        // The used colour is removed, so one object can colour at most colorArr.Length cubes, each
        // in a different colour.
        colorList.Remove(cl);

        obc.gameObject.tag = "tag_掉落障碍";

        return obc;
    }

    #region 掉落
    public void Drop()
    {
        StartCoroutine(E_Drop());
    }

    public IEnumerator E_Drop()
    {
        List<Map_el_StaticObstacleCube> arr = ob.cubeList; ;

        for (int i = 0; i < arr.Count; i++)
        {
            arr[i].gameObject.SetActive(true);
            // The blendable move is relative, so each cube ends 5 units below wherever it was when
            // the drop began.
            arr[i].transform.DOBlendableLocalMoveBy(-Vector3.up * 5f, 0.2f);
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }
    #endregion
}
