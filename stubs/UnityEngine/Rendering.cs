// Stand-in for Unity's rendering data types: Renderer, MeshRenderer, TrailRenderer, LineRenderer, Material, Shader,
// MaterialPropertyBlock, Texture, Texture2D, RenderTexture, Sprite, Graphics, Gizmos, HideFlags. Values are stored; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mMaterial;
        MaterialPropertyBlock mBlock;

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return mMaterial; }
            set { mMaterial = value; }
        }

        /// <summary>As Unity: reading it gives this renderer its own copy of the material (made once; a copied object makes its own again).</summary>
        public Material material
        {
            get
            {
                if (mMaterial != null && !ReferenceEquals(mMaterial.mInstanceOwner, this))
                {
                    mMaterial = new Material(mMaterial);
                    mMaterial.name += " (Instance)";
                    mMaterial.mInstanceOwner = this;
                }
                return mMaterial;
            }
            set { mMaterial = value; }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties) { mBlock = properties == null ? null : properties.Copy(); }

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (mBlock != null) dest.CopyFrom(mBlock);
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;
        /// <summary>Removes the trail's points (there are none to draw here).</summary>
        public void Clear() { }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] mPositions = new Vector3[0];

        public int positionCount
        {
            get { return mPositions.Length; }
            set { Array.Resize(ref mPositions, Math.Max(0, value)); }
        }

        /// <summary>Copies up to positionCount points, as Unity.</summary>
        public int SetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, mPositions.Length);
            Array.Copy(positions, mPositions, n);
            return n;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
        internal Renderer mInstanceOwner;

        public Shader shader;

        public Material(Shader shader) { this.shader = shader; mValues["_Color"] = Color.white; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (KeyValuePair<string, object> kv in source.mValues) mValues[kv.Key] = kv.Value;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string name, Color value) { mValues[name] = value; }
        public Color GetColor(string name) => mValues.TryGetValue(name, out object v) && v is Color c ? c : default(Color);
        public void SetFloat(string name, float value) { mValues[name] = value; }
        public float GetFloat(string name) => mValues.TryGetValue(name, out object v) && v is float f ? f : 0f;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> sIds = new Dictionary<string, int>();

        /// <summary>Every shader is supported here.</summary>
        public bool isSupported => true;

        /// <summary>
        /// Any name gives a new shader here and never null. Unity returns null when no shader of
        /// that name is found.
        /// </summary>
        public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }

        public static int PropertyToID(string name)
        {
            if (!sIds.TryGetValue(name, out int id))
            {
                id = sIds.Count + 1;
                sIds[name] = id;
            }
            return id;
        }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<int, object> mValues = new Dictionary<int, object>();

        public void Clear() { mValues.Clear(); }
        public void SetTexture(int nameID, Texture value) { mValues[nameID] = value; }
        public Texture GetTexture(int nameID) => mValues.TryGetValue(nameID, out object v) ? v as Texture : null;

        internal MaterialPropertyBlock Copy() { MaterialPropertyBlock b = new MaterialPropertyBlock(); b.CopyFrom(this); return b; }
        internal void CopyFrom(MaterialPropertyBlock other) { foreach (KeyValuePair<int, object> kv in other.mValues) mValues[kv.Key] = kv.Value; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The width and height are dropped in this stub, so the texture has no size. Unity creates
        /// a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Width, height and depth are ignored here, unlike Unity, which creates a render texture
        /// with those dimensions.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { }
    }

    public class Sprite : Object
    {
        /// <summary>A sprite over part of a texture; only its name matters here.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public static class Graphics
    {
        /// <summary>Copies source into dest through the material's shader; nothing is drawn here.</summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }

    public static class Gizmos
    {
        /// <summary>
        /// This stub draws nothing. Unity draws a solid sphere in the Scene view when called from
        /// gizmo drawing callbacks.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }
}
