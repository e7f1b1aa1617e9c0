/*
 * Base for camera post-effects. _Material builds a material from the assigned shader on first
 * access and caches it, retrying on later reads while the result stays null.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class PostEffectBase : MonoBehaviour {

    public Shader shader;
    private Material _material;

    public Material _Material {
        get {
            if (_material == null) {
                _material = GenerateMaterial(shader);
            }
            return _material;
        }
    }

    protected Material GenerateMaterial(Shader shader) {
        if (shader == null) {
            return null;
        }
        if (!shader.isSupported) {
            return null;
        }
        Material material = new Material(shader);
        // DontSave keeps this runtime material out of saved scenes.
        material.hideFlags = HideFlags.DontSave;
        if (material) {
            return material;
        }
        return null;
    }
}
