// Stand-in for Unity's Camera (data plus perspective WorldToViewportPoint and the per-frame OnRenderImage hook) and RenderSettings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> sAll = new List<Camera>();

        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView = 60f;
        /// <summary>Width / height: a portrait phone.</summary>
        public float aspect = 9f / 16f;

        public Camera() { sAll.Add(this); }

        /// <summary>The first enabled camera on an active object tagged MainCamera, else the first enabled one.</summary>
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (Camera c in Live())
                {
                    if (c.gameObject.CompareTag("MainCamera")) return c;
                    if (any == null) any = c;
                }
                return any;
            }
        }

        static List<Camera> Live()
        {
            sAll.RemoveAll(c => c == null);
            return sAll.FindAll(c => c.enabled && c.gameObject != null && !c.gameObject.mAsset && c.gameObject.activeInHierarchy);
        }

        /// <summary>Viewport position (0..1 across the view, z = depth along the camera's forward) of a world point.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z;
            float halfW = halfH * aspect;
            return new Vector3(0.5f + 0.5f * p.x / halfW, 0.5f + 0.5f * p.y / halfH, p.z);
        }

        /// <summary>Called by the engine loop after LateUpdate: OnRenderImage(src, dst) on the scripts of each live camera.</summary>
        internal static void RenderAll()
        {
            foreach (Camera c in Live())
            {
                if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) continue; // a previous camera's script may have changed this one
                c.gameObject.CallScripts("OnRenderImage", new RenderTexture(1080, 1920, 24), new RenderTexture(1080, 1920, 24));
            }
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    }
}
