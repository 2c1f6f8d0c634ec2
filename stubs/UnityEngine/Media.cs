/*
 * Engine stand-in: cameras, materials, textures, sound, animation and particles, with no renderer,
 * mixer or animation player. Each keeps the state the scripts set and read; a camera renders a
 * blank picture, and a texture still encodes a real PNG of its pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, farClipPlane = 1000f;
        public RenderTexture targetTexture;
        public DepthTextureMode depthTextureMode;
        public static Camera main => EngineHost.SceneObjects
            .Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public void Render()
        {
            // Every pixel becomes a default Color, black with zero alpha, where Unity would draw
            // the scene into the texture.
            if (targetTexture != null) targetTexture.pixels = new Color[targetTexture.width * targetTexture.height];
        }
        /// <summary>No projection here: a screen point is taken as world x and y in front of the camera.</summary>
        public Ray ScreenPointToRay(Vector3 position)
            => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        internal Color[] pixels;
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        /// <summary>
        /// format and mipChain are ignored, and the pixels always keep four float channels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width; this.height = height;
            pixels = new Color[width * height];
        }
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var src = RenderTexture.active;
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    // With no active render texture the area turns black here, while Unity reads
                    // from the screen.
                    pixels[(destY + y) * width + destX + x] = src != null && sx < src.width && sy < src.height ? src.pixels[sy * src.width + sx] : Color.black;
                }
        }
        /// <summary>
        /// Does nothing here, while Unity uploads the pixels to the GPU; ReadPixels and EncodeToPNG
        /// already share the one pixel array.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    // Alpha is dropped because the PNG is always 8-bit RGB (colour type 2 in
                    // IHDR), while Unity keeps alpha for an RGBA32 texture.
                    raw.WriteByte(Byte(c.r)); raw.WriteByte(Byte(c.g)); raw.WriteByte(Byte(c.b));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, (uint)width); BigEndian(ihdr, 4, (uint)height);
            ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }
        static byte Byte(float v) => (byte)Math.Round(Mathf.Clamp01(v) * 255);
        static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head);
            s.Write(data);
            uint crc = 0xffffffff;
            foreach (var b in head.Skip(4).Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            BigEndian(tail, 0, ~crc);
            s.Write(tail);
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        internal Renderer owner;
        public Material() { }
        public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; }
    }

    public class Shader : Object
    {
        public static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
        public static void SetGlobalFloat(string name, float value) => globals[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        /// <summary>This renderer's own copy of its material, made at first use; the shared one is left as it is.</summary>
        public Material material
        {
            get { if (sharedMaterial.owner != this) sharedMaterial = new Material(sharedMaterial) { owner = this }; return sharedMaterial; }
            set => sharedMaterial = value;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
        public static int GetQualityLevel() => level;
    }


    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        bool paused;
        /// <summary>
        /// No clip is needed, and isPlaying stays true until Stop or Pause, while in Unity it turns
        /// false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly List<string> Triggers = new List<string>();
        public float speed = 1f;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>
        /// Names pile up in Triggers and are never consumed, while Unity resets a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) => Triggers.Add(name);
        public void Play(string stateName) => Triggers.Add(stateName);
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            isPlaying = true;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>().Where(p => p != this)) p.isPlaying = true;
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            isPlaying = false;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>().Where(p => p != this)) p.isPlaying = false;
        }
    }
}
