/*
 * Scrolls a set of background trees endlessly toward the camera and can freeze or restart that
 * scrolling. Update pins the object's height every frame and freezes the scroll once when the game
 * state is PauseGame. The TreeMove coroutine tweens every tree backwards and then moves the front
 * tree to the far end. CameraStop and CamerMove share the stop flag, the saved parent and the
 * coroutine handle, so each of them acts only once until the other runs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSceneBgTreeEnvironment : MonoBehaviour
{
    public Transform parent;
    /// <summary>
    /// Ordered front to back; TreeMove rotates this list so index 0 is always the tree to recycle
    /// next.
    /// </summary>
    public List<Transform> treeList;
    public bool stop;
    private List<Tweener> twList;
    private Coroutine cor;
    private void Update()
    {
        FollowSanke();
        StopMove();
    }

    public void FollowSanke()
    {
        //跟随蛇身
        Vector3 pos = transform.position;
        // Keeps x and z from the parent-driven position but forces world y to -1 every frame.
        pos = new Vector3(pos.x, -1, pos.z);
        transform.position = pos;
    }

    public bool Stop
    {
        get { return stop; }
        set
        {
            stop = value;
            RENLAVO.DDLog.Log(new object[] { "修改stop", stop });
        }
    }

    IEnumerator TreeMove()
    {
        while (true)
        {
            for (int i = 0; i < treeList.Count; i++)
            {
                // All tweens share id 10010 so DOTween.Kill(10010) stops them together. Every
                // tween with that id is killed, not only these trees'.
                treeList[i].DOBlendableLocalMoveBy(-Vector3.forward * 60, 5).SetEase(Ease.Linear).SetId(10010);
            }
            yield return new WaitForSeconds(5);
            Transform temp = treeList[0];
            // With four trees spaced 60 apart (0, 60, 120, 180), one cycle moves them to -60, 0,
            // 60, 120. The front tree then jumps to 180, restoring the spacing.
            temp.transform.localPosition = new Vector3(0, 0, 180);
            treeList.RemoveAt(0);
            treeList.Add(temp);
        }
    }

    private void Start()
    {
        // Saved so CamerMove can re-attach after CameraStop or StopMove detaches the object.
        parent = transform.parent;
        cor = StartCoroutine(TreeMove());
    }

    void StopMove()
    {
        if (GamePref.sInstance.mGameState == GamePref.GameState.PauseGame && !Stop)
        {
            // Detaching leaves the trees fixed in world space while the former parent keeps
            // moving.
            transform.SetParent(null);
            DOTween.Kill(10010);
            Stop = true;
            StopCoroutine(cor);
        }
    }
    public void CameraStop()
    {
        if (!Stop)
        {
            transform.SetParent(null);
            DOTween.Kill(10010);
            Stop = true;
            StopCoroutine(cor);
        }
    }

    public void CamerMove()
    {
        if (Stop)
        {

            for (int i = 0; i < treeList.Count; i++)
            {
                // Restores the 60-unit spacing that TreeMove's recycling assumes before the
                // coroutine restarts.
                treeList[i].transform.localPosition = Vector3.forward * 60 * i;
            }
            transform.SetParent(parent);
            transform.localPosition = Vector3.zero;
            Stop = false;
            cor = StartCoroutine(TreeMove());
        }
    }

}
