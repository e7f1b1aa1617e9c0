using UnityEngine;

/// <summary>
/// 颜色调整后处理: the snake camera's saturation effect. 1 shows the colours as they are, 0 is
/// grey (the death effect tweens it down). Each time the camera renders, the value is handed to
/// the effect's material (PostEffectBase builds it from its shader) and the image drawn through it.
/// </summary>
public class ColorAdjustEffect : PostEffectBase
{
    /// <summary>
    /// 饱和度
    /// </summary>
    public float saturation = 1f;

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (_Material != null)
        {
            _Material.SetFloat("_Saturation", saturation);
            Graphics.Blit(src, dest, _Material);
        }
        else
        {
            Graphics.Blit(src, dest);
        }
    }
}
