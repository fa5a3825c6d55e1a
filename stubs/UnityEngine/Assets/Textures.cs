// Stand-in for the Unity engine: textures, sprites, materials, shaders and meshes. No art exists
// here: a texture is a blank image of the asked size (LoadImage reads the size of a PNG), a
// material keeps the properties set on it, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        DXT1 = 10,
        DXT5 = 12,
        RGBA4444 = 13,
        BGRA32 = 14,
        ETC_RGB4 = 34,
        ETC2_RGBA8 = 47
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        RGB565 = 4,
        ARGB4444 = 5,
        Default = 7,
        R8 = 16
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1,
        sRGB = 2
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); } }
        /// <summary>
        /// Returns a zero pointer, while Unity returns the texture's native graphics handle.
        /// </summary>
        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
    }

    public class Texture2D : Texture
    {
        Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color32[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; private set; }
        /// <summary>
        /// Always 1 in this stub, while Unity reports the real number of mip levels, which is more
        /// than 1 for a texture larger than 1x1 made with a mip chain.
        /// </summary>
        public int mipmapCount { get { return 1; } }

        /// <summary>
        /// Builds a new 4x4 texture on every read in this stub, while Unity hands back one built-in
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture { get { return Filled(new Color32(255, 255, 255, 255)); } }
        public static Texture2D blackTexture { get { return Filled(new Color32(0, 0, 0, 255)); } }

        static Texture2D Filled(Color32 color)
        {
            var t = new Texture2D(4, 4);
            for (int i = 0; i < t.pixels.Length; i++) t.pixels[i] = color;
            return t;
        }

        // Takes the size of a PNG image; the pixels stay blank.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        /// <summary>
        /// Data of at least 24 bytes that does not begin with the PNG signature still returns true
        /// and leaves the texture unchanged, while Unity returns false for data it cannot decode;
        /// for a PNG the width and height are read big-endian from bytes 16 to 19 and 20 to 23.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
                Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
            return true;
        }
        /// <summary>
        /// Ignores the data in this stub, while Unity fills the texture's pixels from it.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { }

        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[Math.Max(0, width * height)];
            return true;
        }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }

        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return pixels.Length == 0 ? Color.clear : (Color)pixels[y * width + x];
        }
        /// <summary>
        /// Unity blends neighbouring pixels; this stub returns the one pixel at the truncated
        /// position, clamped to the edges, so u 0.5 on a texture 4 wide reads x 2.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * width), (int)(v * height)); }
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }
        public Color[] GetPixels() { return Array.ConvertAll(pixels, c => (Color)c); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }
        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i];
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        /// <summary>
        /// Copies nothing in this stub, while Unity reads pixels from the active render target into
        /// the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Does nothing in this stub, where pixel writes are already visible to GetPixel; Unity
        /// uploads the changes to the GPU here.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public void Compress(bool highQuality) { }

        // The image as bytes: an 8-byte PNG signature and a header with the size, nothing drawn.
        public byte[] EncodeToPNG()
        {
            var data = new byte[24];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(data, 0);
            for (int i = 0; i < 4; i++)
            {
                data[16 + i] = (byte)(width >> (24 - 8 * i));
                data[20 + i] = (byte)(height >> (24 - 8 * i));
            }
            return data;
        }
        /// <summary>
        /// Returns the same PNG header bytes as EncodeToPNG and ignores quality, while Unity
        /// returns JPG-encoded data.
        /// </summary>
        public byte[] EncodeToJPG() { return EncodeToPNG(); }
        public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }
    }

    public class RenderTexture : Texture
    {
        bool created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public bool enableRandomWrite { get; set; }
        public Rendering.TextureDimension dimension { get; set; } = Rendering.TextureDimension.Tex2D;

        public bool Create() { created = true; return true; }
        public bool IsCreated() { return created; }
        public void Release() { created = false; }
        public void DiscardContents() { }

        /// <summary>
        /// Makes a new texture on every call in this stub, while Unity reuses textures from a pool
        /// of released temporaries.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
        public static void ReleaseTemporary(RenderTexture temp) { temp?.Release(); }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public Vector4 border { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        /// <summary>
        /// Always centred on zero in this stub, while Unity offsets the centre by the pivot, at
        /// (rect.center - pivot) / pixelsPerUnit.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
        public Texture2D associatedAlphaSplitTexture { get { return null; } }

        // The sprite's mesh: its rectangle as two triangles, in units around the pivot.
        public Vector2[] vertices
        {
            get
            {
                Vector2 min = -pivot / pixelsPerUnit, max = (rect.size - pivot) / pixelsPerUnit;
                return new[] { min, new Vector2(min.x, max.y), max, new Vector2(max.x, min.y) };
            }
        }
        public Vector2[] uv
        {
            get
            {
                float w = texture != null && texture.width > 0 ? texture.width : 1f, h = texture != null && texture.height > 0 ? texture.height : 1f;
                return new[] { new Vector2(rect.xMin / w, rect.yMin / h), new Vector2(rect.xMin / w, rect.yMax / h), new Vector2(rect.xMax / w, rect.yMax / h), new Vector2(rect.xMax / w, rect.yMin / h) };
            }
        }
        public ushort[] triangles { get { return new ushort[] { 0, 1, 2, 2, 3, 0 }; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            return new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border, name = texture?.name };
        }
    }

    public enum SpriteMeshType
    {
        FullRect = 0,
        Tight = 1
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        Shader(string name) { this.name = name; }

        public int renderQueue { get { return 2000; } }
        public bool isSupported { get { return true; } }

        /// <summary>
        /// Returns a shader for any name in this stub, while Unity returns null when no shader has
        /// that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader(name); }

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }

        internal static string NameOf(int id)
        {
            lock (ids)
                foreach (var pair in ids)
                    if (pair.Value == id) return pair.Key;
            return null;
        }

        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalTexture(string name, Texture value) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            foreach (var pair in source.properties) properties[pair.Key] = pair.Value;
            keywords.UnionWith(source.keywords);
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public string[] shaderKeywords { get { return new List<string>(keywords).ToArray(); } set { keywords.Clear(); keywords.UnionWith(value); } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        T Get<T>(string name, T fallback) { return properties.TryGetValue(name, out var v) && v is T t ? t : fallback; }

        /// <summary>
        /// True only for properties already set on this material, while Unity answers from the
        /// properties its shader declares.
        /// </summary>
        public bool HasProperty(string name) { return properties.ContainsKey(name); }
        public bool HasProperty(int nameID) { return HasProperty(Shader.NameOf(nameID) ?? ""); }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.NameOf(nameID), value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int nameID) { return GetFloat(Shader.NameOf(nameID)); }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.NameOf(nameID), value); }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public Color GetColor(int nameID) { return GetColor(Shader.NameOf(nameID)); }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.NameOf(nameID), value); }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public Vector4 GetVector(int nameID) { return GetVector(Shader.NameOf(nameID)); }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.NameOf(nameID), value); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.NameOf(nameID)); }
        public void SetTextureOffset(string name, Vector2 value) { properties[name + "_ST_offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST_offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { properties[name + "_ST_scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_scale", Vector2.one); }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
        public bool SetPass(int pass) { return true; }
        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var pair in mat.properties) properties[pair.Key] = pair.Value;
        }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }

        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        public void SetColors(List<Color> inColors) { colors = inColors.ToArray(); }
        public void SetColors(List<Color32> inColors) { colors32 = inColors.ToArray(); }
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        /// <summary>
        /// The submesh argument is ignored and the whole triangle list is replaced, while Unity
        /// sets the triangles of that submesh only.
        /// </summary>
        public void SetTriangles(List<int> inTriangles, int submesh) { triangles = inTriangles.ToArray(); }
        public void SetTriangles(int[] inTriangles, int submesh) { triangles = inTriangles; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Leaves normals unchanged in this stub, while Unity computes them from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
    }

    public static class Graphics
    {
        public static Rendering.GraphicsTier activeTier { get; set; } = Rendering.GraphicsTier.Tier2;
        /// <summary>
        /// Copies nothing in this stub, while Unity draws the source into the destination.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static void Blit(Texture source, Material mat) { }
    }

    public struct WebCamDevice
    {
        public string name { get; set; }
        public bool isFrontFacing { get; set; }
    }

    // No camera is attached: there is no device, and a camera texture never plays.
    public sealed class WebCamTexture : Texture
    {
        public WebCamTexture() { }
        public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) { this.deviceName = deviceName; width = requestedWidth; height = requestedHeight; }
        public WebCamTexture(int requestedWidth, int requestedHeight) { width = requestedWidth; height = requestedHeight; }

        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public string deviceName { get; set; }
        public bool isPlaying { get; private set; }
        public bool didUpdateThisFrame { get { return false; } }
        public int videoRotationAngle { get { return 0; } }
        public bool videoVerticallyMirrored { get { return false; } }
        public float requestedFPS { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public void Play() { }
        public void Pause() { }
        public void Stop() { isPlaying = false; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
    }
}

namespace UnityEngine.Rendering
{
    public enum TextureDimension
    {
        Unknown = -1,
        None = 0,
        Any = 1,
        Tex2D = 2,
        Tex3D = 3,
        Cube = 4
    }

    public enum GraphicsTier
    {
        Tier1 = 0,
        Tier2 = 1,
        Tier3 = 2
    }
}
