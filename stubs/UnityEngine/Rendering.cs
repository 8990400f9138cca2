// Stand-in for UnityEngine's rendering types (Camera, Renderer family, Material, Shader, Texture ...): values only, no drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // No tags are kept: the main camera is the one named "Main Camera", else the first enabled one.
        public static Camera main { get { var all = FindObjectsOfType<Camera>(); return all.FirstOrDefault(c => c.name == "Main Camera") ?? all.FirstOrDefault(); } }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get => orthographic; set => orthographic = value; }
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float[] layerCullDistances { get; set; } = new float[32];
        public int pixelWidth => (int)(rect.width * Screen.width);

        float aspect => rect.width * Screen.width / (rect.height * Screen.height);
        // Half extents of the view at distance z from the camera.
        Vector2 Half(float z)
        {
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 h = Half(l.z);
            return new Vector3(0.5f + l.x / (2f * h.x), 0.5f + l.y / (2f * h.y), l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 h = Half(v.z);
            return transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2f * h.x, (v.y - 0.5f) * 2f * h.y, v.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
        }
        Vector3 ScreenToViewportPoint(Vector3 s) =>
            new Vector3((s.x / Screen.width - rect.x) / rect.width, (s.y / Screen.height - rect.y) / rect.height, s.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 v = ScreenToViewportPoint(s);
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            return new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get; set; } = new Material[0];
        public Material sharedMaterial
        {
            get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set { if (sharedMaterials.Length > 0) sharedMaterials[0] = value; else sharedMaterials = new[] { value }; }
        }
        // Art is missing: a renderer without a material gets a blank one when asked.
        public Material material { get => sharedMaterial ?? (sharedMaterial = new Material()); set => sharedMaterial = value; }
        /// <summary>
        /// Like material, this returns the shared materials themselves, whereas Unity's materials
        /// hands out per-renderer copies, so a change made through it here reaches every renderer
        /// sharing them.
        /// </summary>
        public Material[] materials => sharedMaterials;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
    }

    public class Projector : Behaviour
    {
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        public int renderQueue { get; private set; } = 2000;
        public static Shader Find(string name)
        {
            // An unknown name still yields a shader here, kept per name, where Unity's Shader.Find
            // returns null; the queue of 3000 for names containing "Transparent" and 2000
            // otherwise is this stub's own.
            if (!found.TryGetValue(name, out var s)) found[name] = s = new Shader { name = name, renderQueue = name.Contains("Transparent") ? 3000 : 2000 };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        int? queue;
        public Shader shader { get; set; } = Shader.Find("Diffuse");
        public int renderQueue { get => queue ?? shader?.renderQueue ?? 2000; set => queue = value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => (Texture)Get("_MainTex"); set => props["_MainTex"] = value; }
        object Get(string p) => props.TryGetValue(p, out var v) ? v : null;
        /// <summary>
        /// True only for properties already set on this material, whereas Unity asks the shader, so
        /// a fresh material reports false for "_Color" here.
        /// </summary>
        public bool HasProperty(string p) => props.ContainsKey(p);
        public void SetColor(string p, Color c) => props[p] = c;
        public Color GetColor(string p) => props.TryGetValue(p, out var v) && v is Color c ? c : Color.white;
        public void SetVector(string p, Vector4 v) => props[p] = (Color)v;
        public Vector4 GetVector(string p) => GetColor(p);
        public void SetTextureScale(string p, Vector2 s) => props[p + "_ST.scale"] = s;
        public void SetTextureOffset(string p, Vector2 o) => props[p + "_ST.offset"] = o;
    }

    public class Texture : Object
    {
        public int width { get; set; } = 2;
        public int height { get; set; } = 2;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
        /// <summary>
        /// Nothing is read here and Apply uploads nothing, as this texture keeps no pixels; in
        /// Unity ReadPixels copies from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class LightProbes : Object { }
    public class LightmapData { public Texture2D lightmapFar { get; set; } }
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightProbes lightProbes { get; set; }
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; }
        public static Material skybox { get; set; }
        public static float haloStrength { get; set; }
        public static float flareStrength { get; set; }
        public static float flareFadeSpeed { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
