/*
 * Spins a battery pickup while it is enabled. When PlayPS is called, it sends pickup particles
 * from the snake's screen position along curved paths to the oil-drum UI, places a spark at each
 * end point and pulses the drum icon after a delay. A red-tagged pickup spawns five trails and a
 * green-tagged one three; otherwise the two branches run the same steps. The snake, the drum
 * background and the drum icon are looked up by scene path on every call, so they must exist when
 * PlayPS runs.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class Map_el_Baterry : MonoBehaviour
{
    /// <summary>
    /// The drum-icon pulse started by the last PlayPS, kept so a later pickup can kill it before
    /// starting a new one.
    /// </summary>
    Tweener btscale;
    // Use this for initialization
    void Start()
    {
    }

    private void OnEnable()
    {
        // Runs on every enable, so a pooled battery restarts its spin each time it is reused.
        Idle();
    }

    public void Idle()
    {
        // Tilts the battery 30 degrees about z. The incremental loop then adds 360 degrees around
        // y every 5 seconds, continuing without end; the spin of an earlier use is stopped first.
        DOTween.Kill(transform);
        transform.rotation = Quaternion.AngleAxis(30f, Vector3.forward);
        transform.DOLocalRotate(new Vector3(0, 360f, 30f), 5f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
    }

    public void PlayPS()
    {
        // The tag decides the number of trails; a pickup with neither tag does nothing.
        if (gameObject.CompareTag("tag_红色油箱"))
        {
            for (int i = 0; i < 5; i++)
            {
                ParticleSystem ps = GamePool.Spawn_吃到红色电池(this);
                ps.transform.SetParent(MapController.Instance.UIParent);
                GameObject go = GameObject.Find("SnakeParent/0/Snake");
                // The snake's world position is turned into snakeCam viewport coordinates (0 to 1
                // on each axis). Those are passed to getPositionAt, and the result becomes the
                // particle's local position under UIParent.
                Vector2 pos = MapController.Instance.snakeCam.WorldToViewportPoint(go.transform.position);
                Vector2 worldPos = RENLAVO.DDPositionAt.getPositionAt(pos.x, pos.y, true);
                ps.transform.localScale = Vector3.one;
                ps.transform.localPosition = worldPos;

                Vector3 endPos = GameObject.Find("GameSceneOilDrumBackGround").transform.localPosition;
                // Shifting the end x by up to ±100 spreads the trails so they don't all land on
                // one point.
                endPos = new Vector3(endPos.x + Random.Range(-100f, 100f), endPos.y, endPos.z);
                // Two waypoints at a random viewport x, with y in 0.3–0.5 and 0.4–0.7, make the
                // CatmullRom path arc across the middle of the screen before it reaches the drum.
                Vector3 pos0 = RENLAVO.DDPositionAt.getPositionAt(Random.value, Random.Range(0.3f, 0.5f), true);
                Vector3 pos1 = RENLAVO.DDPositionAt.getPositionAt(Random.value, Random.Range(0.4f, 0.7f), true);
                List<Vector3> list = new List<Vector3>
                {
                    pos0,
                    pos1,
                    endPos
                };
                // Each particle takes 1.5 s to travel the path and is then returned to the pool.
                ps.transform.DOLocalPath(list.ToArray(), 1.5f, PathType.CatmullRom, PathMode.Full3D, 10).OnComplete(() =>
                {
                    GamePool.Despawn(ps);
                });


                // The spark is placed at the trail's end point as soon as it is spawned, not when
                // the trail arrives.
                ParticleSystem huahuo = GamePool.Spawn_绿色花火粒子(this);
                huahuo.transform.SetParent(MapController.Instance.UIParent);
                huahuo.transform.localScale = Vector3.one * 0.2f;
                huahuo.transform.localPosition = endPos;
            }

            Transform trans = GameObject.Find("GameSceneOilDrumBackGround/GameSceneOilDrumIcon").transform;
            // Killing the previous pulse and resetting the scale to 1 keeps repeated pickups from
            // stacking scale changes on the icon.
            if (btscale != null)
            {
                btscale.Kill();
            }
            if (trans.localScale != Vector3.one)
            {
                trans.localScale = Vector3.one;
            }
            // The 1.5 s delay matches the trail flight time. With Ease.Flash and an overshoot of 2
            // (an even number of flashes), the icon flashes towards 1.2 and ends back at scale 1.
            btscale = trans.DOScale(1.2f, 0.5f).SetEase(Ease.Flash, 2f).SetDelay(1.5f);
        }
        else if (gameObject.CompareTag("tag_绿色油箱"))
        {
            // Same steps as the red branch, with three trails instead of five.
            for (int i = 0; i < 3; i++)
            {
                ParticleSystem ps = GamePool.Spawn_吃到红色电池(this);
                ps.transform.SetParent(MapController.Instance.UIParent);
                GameObject go = GameObject.Find("SnakeParent/0/Snake");
                Vector2 pos = MapController.Instance.snakeCam.WorldToViewportPoint(go.transform.position);
                Vector2 worldPos =  RENLAVO.DDPositionAt.getPositionAt(pos.x, pos.y, true);
                ps.transform.localScale = Vector3.one;
                ps.transform.localPosition = worldPos;

                Vector3 endPos = GameObject.Find("GameSceneOilDrumBackGround").transform.localPosition;
                endPos = new Vector3(endPos.x + Random.Range(-100f, 100f), endPos.y, endPos.z);
                Vector3 pos0 = RENLAVO.DDPositionAt.getPositionAt(Random.value, Random.Range(0.3f, 0.5f), true);
                Vector3 pos1 = RENLAVO.DDPositionAt.getPositionAt(Random.value, Random.Range(0.4f, 0.7f), true);
                List<Vector3> list = new List<Vector3>
                {
                    pos0,
                    pos1,
                    endPos
                };
                ps.transform.DOLocalPath(list.ToArray(), 1.5f, PathType.CatmullRom, PathMode.Full3D, 10).OnComplete(() =>
                {
                    GamePool.Despawn(ps);
                });


                ParticleSystem huahuo = GamePool.Spawn_绿色花火粒子(this);
                huahuo.transform.SetParent(MapController.Instance.UIParent);
                huahuo.transform.localScale = Vector3.one * 0.2f;
                huahuo.transform.localPosition = endPos;
            }

            Transform trans = GameObject.Find("GameSceneOilDrumBackGround/GameSceneOilDrumIcon").transform;
            if (btscale != null)
            {
                btscale.Kill();
            }
            if (trans.localScale != Vector3.one)
            {
                trans.localScale = Vector3.one;
            }
            btscale = trans.DOScale(1.2f, 0.5f).SetEase(Ease.Flash, 2f).SetDelay(1.5f);
        }
    }
}
