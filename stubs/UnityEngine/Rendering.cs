// Stand-in for Unity's rendering types. Nothing is drawn (a renderer is not rebuilt here): these hold
// the data the scripts set and read (sprite, enabled, textures, mesh); GL, Graphics and Gizmos draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material _material;
        /// <summary>
        /// The first read gives a new empty Material, not a copy of a shared material as Unity's
        /// renderer.material does.
        /// </summary>
        public Material material { get { return _material ?? (_material = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Material : Object
    {
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string name, Texture value) { textures[name] = value; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public int[] triangles;
        public void Clear() { vertices = null; uv = null; triangles = null; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public enum TextureFormat { ARGB32 }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipmap = false)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public bool Create() { return true; }
        public void Release() { }
    }

    public static class GL
    {
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture) { }
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                // The first active object with any Camera is returned, whether or not the camera
                // is enabled; Unity returns the first enabled camera tagged MainCamera.
                foreach (GameObject go in Engine.objects)
                    if (go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                               c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                               ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }
}
