// Stand-in for Unity's engine (UnityEngine): Camera, Physics raycasts on mesh colliders, meshes, renderers, materials, textures (real PNG output), GUI labels and CanvasGroup. Nothing is drawn. Not Unity's code; written from the game's calls.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine;

/// <summary>
/// Built as for an orthographic camera whatever orthographic holds; Unity casts a perspective ray
/// from the camera position through the pixel when orthographic is false.
/// </summary>
public class Camera : Behaviour
{
    public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
    public bool orthographic { get; set; }
    public float orthographicSize { get; set; } = 5f;

    public static Camera main
    {
        get
        {
            foreach (GameObject go in Host.objects)
            {
                if (go.tag == "MainCamera" && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is Camera cam && cam.enabled)
                        {
                            return cam;
                        }
                    }
                }
            }
            return null;
        }
    }

    // Pixels from the bottom-left of the 1080 x 1920 screen; the view spans the screen height.
    public Ray ScreenPointToRay(Vector3 pos)
    {
        Transform t = transform;
        float half = Screen.height / 2f;
        float sx = (pos.x - Screen.width / 2f) / half;
        float sy = (pos.y - half) / half;
        return new Ray(t.position + t.right * (sx * orthographicSize) + t.up * (sy * orthographicSize), t.forward);
    }
}

public struct RaycastHit
{
    public float distance { get; internal set; }
    public int triangleIndex { get; internal set; }
    public Collider collider { get; internal set; }
}

public static class Physics
{
    // Nearest triangle, in world space, of every enabled MeshCollider on an active object.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = default(RaycastHit);
        bool found = false;
        foreach (GameObject go in Host.objects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            foreach (Component c in go.components)
            {
                Mesh mesh = (c as MeshCollider)?.sharedMesh;
                if (mesh == null || !((MeshCollider)c).enabled || mesh.vertices == null || mesh.triangles == null)
                {
                    continue;
                }
                Vector3[] world = new Vector3[mesh.vertices.Length];
                for (int i = 0; i < world.Length; i++)
                {
                    world[i] = go.transform.TransformPoint(mesh.vertices[i]);
                }
                int[] tri = mesh.triangles;
                for (int i = 0; i + 2 < tri.Length; i += 3)
                {
                    if (Intersect(ray, world[tri[i]], world[tri[i + 1]], world[tri[i + 2]], out float d)
                        && (!found || d < hitInfo.distance))
                    {
                        found = true;
                        hitInfo = new RaycastHit { distance = d, triangleIndex = i / 3, collider = (Collider)c };
                    }
                }
            }
        }
        return found;
    }

    private static bool Intersect(Ray ray, Vector3 a, Vector3 b, Vector3 c, out float distance)
    {
        distance = 0;
        Vector3 e1 = b - a;
        Vector3 e2 = c - a;
        Vector3 p = Vector3.Cross(ray.direction, e2);
        float det = Vector3.Dot(e1, p);
        // Front and back faces both hit here, because only the size of det is checked; Unity skips
        // the back faces of mesh colliders while Physics.queriesHitBackfaces is false, its
        // default.
        if (Math.Abs(det) < 1e-8f)
        {
            return false;
        }
        Vector3 s = ray.origin - a;
        float u = Vector3.Dot(s, p) / det;
        Vector3 q = Vector3.Cross(s, e1);
        float v = Vector3.Dot(ray.direction, q) / det;
        distance = Vector3.Dot(e2, q) / det;
        return u >= 0 && v >= 0 && u + v <= 1 && distance >= 0;
    }
}

public class Mesh : Object
{
    public Vector3[] vertices { get; set; }
    public int[] triangles { get; set; }
}

public class MeshFilter : Component
{
    public Mesh mesh { get; set; }
}

public class Collider : Component
{
    public bool enabled { get; set; } = true;
}

public class MeshCollider : Collider
{
    public Mesh sharedMesh { get; set; }
}

public class Material : Object
{
    public Color color { get; set; } = Color.white;
}

public class Renderer : Component
{
    private Material own;

    public bool enabled { get; set; } = true;

    // This renderer's own material, made on first use.
    public Material material
    {
        get { return own ?? (own = new Material()); }
        set { own = value; }
    }
}

public class MeshRenderer : Renderer
{
}

public enum TextureFormat
{
    RGB24 = 3,
    RGBA32 = 4,
    ARGB32 = 5
}

public class Texture : Object
{
    public int width { get; protected set; }
    public int height { get; protected set; }
}

public class Texture2D : Texture
{
    private readonly Color32[] pixels;
    private readonly TextureFormat format;

    /// <summary>
    /// mipChain is ignored and one level is kept, where Unity allocates mipmaps when it is true.
    /// </summary>
    public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
    {
        this.width = width;
        this.height = height;
        format = textureFormat;
        pixels = new Color32[width * height];
    }

    private void SetPixel(int x, int y, Color32 color)
    {
        if (x >= 0 && y >= 0 && x < width && y < height)
        {
            pixels[y * width + x] = color;
        }
    }

    // The screen is not rendered: every screen pixel is the main camera's background colour, opaque.
    public void ReadPixels(Rect source, int destX, int destY)
    {
        Camera cam = Camera.main;
        Color screen = cam != null ? cam.backgroundColor : Color.black;
        screen.a = 1;
        for (int y = 0; y < (int)source.height; y++)
        {
            for (int x = 0; x < (int)source.width; x++)
            {
                int sx = (int)source.x + x;
                int sy = (int)source.y + y;
                if (sx >= 0 && sy >= 0 && sx < Screen.width && sy < Screen.height)
                {
                    SetPixel(destX + x, destY + y, screen);
                }
            }
        }
    }

    /// <summary>
    /// Empty in this stub, since EncodeToPNG reads the array directly; Unity's Apply uploads the
    /// pixels to the GPU.
    /// </summary>
    public void Apply()
    {
    }

    public byte[] EncodeToPNG()
    {
        int channels = format == TextureFormat.RGB24 ? 3 : 4;
        byte[] data = new byte[width * height * channels];
        int k = 0;
        for (int y = height - 1; y >= 0; y--)
        {
            for (int x = 0; x < width; x++)
            {
                Color32 p = pixels[y * width + x];
                data[k++] = p.r;
                data[k++] = p.g;
                data[k++] = p.b;
                if (channels == 4)
                {
                    data[k++] = p.a;
                }
            }
        }
        using (MemoryStream stream = new MemoryStream())
        {
            ColorComponents components = channels == 3 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha;
            new ImageWriter().WritePng(data, width, height, components, stream);
            return stream.ToArray();
        }
    }
}

public enum TextAnchor
{
    UpperLeft,
    UpperCenter,
    UpperRight,
    MiddleLeft,
    MiddleCenter,
    MiddleRight,
    LowerLeft,
    LowerCenter,
    LowerRight
}

public class GUIStyleState
{
    public Color textColor { get; set; }
}

public class GUIStyle
{
    public TextAnchor alignment { get; set; }
    public int fontSize { get; set; }
    public GUIStyleState normal { get; set; } = new GUIStyleState();
}

public static class GUI
{
    /// <summary>
    /// Position and style are ignored and only the text is recorded in Host.GuiLabels, where Unity
    /// draws the label in that rect.
    /// </summary>
    public static void Label(Rect position, string text) => Host.GuiLabels.Add(text);

    public static void Label(Rect position, string text, GUIStyle style) => Host.GuiLabels.Add(text);
}

public class CanvasGroup : Behaviour
{
    public bool interactable { get; set; } = true;
}
