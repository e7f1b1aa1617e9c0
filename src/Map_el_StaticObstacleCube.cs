using RENLAVO;
using UnityEngine;

/// <summary>
/// 静态障碍的一块: one pooled cube of a static obstacle (or of a drop obstacle), with its
/// BoxCollider and renderer. Breaking it shows debris in its colour and may leave the player a
/// coin or some fuel.
/// </summary>
public class Map_el_StaticObstacleCube : MonoBehaviour
{
    /// <summary>
    /// The obstacle this cube belongs to.
    /// </summary>
    public Map_el_StaticObstacle ms;
    /// <summary>
    /// 颜色
    /// </summary>
    private Color mColor = Color.white;

    /// <summary>
    /// Fuel one broken cube gives, as much as a green fuel can.
    /// </summary>
    private const float mAddOilMass = 10f;

    public void SetColor(Color color)
    {
        mColor = color;
        Renderer renderer = GetComponentInChildren<Renderer>();
        if (renderer != null && renderer.material != null)
        {
            renderer.material.color = color;
        }
    }

    /// <summary>
    /// 播放碎块粒子 at the cube, in its colour.
    /// </summary>
    public void PlayParticleCubeBoom()
    {
        ParticleSystem ps = GamePool.Spawn_碎块粒子(this, mColor);
        if (ps != null)
        {
            ps.transform.position = transform.position;
        }
    }

    /// <summary>
    /// 获得一个金币或者一个能量: half the time one coin (the coin label follows, and a coin flies
    /// from the cube to the counter), otherwise fuel, capped at 100 (the fuel bar follows).
    /// </summary>
    public void Func_获得一个金币或者一个能量()
    {
        if (Random.value < 0.5f)
        {
            GamePref.sInstance.mCoinCount += 1;
            DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
            FlyUIGold();
        }
        else
        {
            GamePref.sInstance.mOilMassNumber += mAddOilMass;
            if (GamePref.sInstance.mOilMassNumber >= 100)
            {
                GamePref.sInstance.mOilMassNumber = 100;
            }
            GameObject ai = GameObject.Find("/GameSceneCanvas/GameSceneAI");
            if (ai != null && ai.GetComponent<GameSceneAI>() != null)
            {
                ai.GetComponent<GameSceneAI>().ShowGameSceneOilDrumFrontGround();
            }
        }
    }

    /// <summary>
    /// A UI coin from the cube's place on screen to the coin counter, as an eaten coin does.
    /// </summary>
    private void FlyUIGold()
    {
        if (MapController.Instance == null || MapController.Instance.snakeCam == null || MapController.Instance.UIParent == null)
        {
            return;
        }
        Vector3 pos = MapController.Instance.snakeCam.WorldToViewportPoint(transform.position);
        Vector3 uiPos = DDPositionAt.getPositionAt(pos.x, pos.y, true);
        wUIGold go = GamePool.SpawnUIGold_ui金币(this);
        if (go == null)
        {
            return;
        }
        go.transform.SetParent(MapController.Instance.UIParent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = uiPos;
        go.DoAnimation();
    }
}
