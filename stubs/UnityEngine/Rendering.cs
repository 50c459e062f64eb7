// Stands in for Unity's rendering side: cameras, lights, renderers, materials, sprites, textures,
// particles, canvases, the screen and the device. Nothing is drawn; each holds what the code sets.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Cameras, lights, renderers and UI settings only hold their values here. The texture, screen
    /// and device classes are where this code departs from Unity.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public float[] layerCullDistances = new float[32];

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }
    }

    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    public sealed class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }

    public class Renderer : Behaviour
    {
        Material shared;
        bool owned;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; owned = false; }
        }

        public Material material
        {
            get
            {
                if (!owned)
                {
                    shared = shared != null ? new Material(shared) { name = shared.name + " (Instance)" } : new Material();
                    owned = true;
                }
                return shared;
            }
            set { shared = value; owned = true; }
        }

        internal override void EngineCloned(Func<object, object> remap)
        {
            owned = false;
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public sealed class Sprite : Object
    {
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public sealed class Texture2D : Object
    {
        readonly TextureFormat format;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
        }

        /// <summary>
        /// Does nothing here, whereas Unity copies pixels from the active render target, so a
        /// texture stays blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Unlike Unity, which encodes the texture's pixels, this writes a PNG of the given size in
        /// which every pixel is zero. RGB24 is stored as RGB, and every other format as RGBA.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            bool rgb = format == TextureFormat.RGB24;
            int rowBytes = width * (rgb ? 3 : 4) + 1;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BigEndian(header, 0, (uint)width);
            BigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = (byte)(rgb ? 2 : 6);
            Chunk(png, "IHDR", header);
            MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[rowBytes];
                for (int y = 0; y < height; y++)
                {
                    z.Write(row);
                }
            }
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        static void Chunk(Stream png, string type, byte[] body)
        {
            byte[] b = new byte[body.Length + 12];
            BigEndian(b, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
            body.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < b.Length - 4; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            BigEndian(b, b.Length - 4, ~crc);
            png.Write(b);
        }
    }

    public sealed class ParticleSystem : Component
    {
        public float startRotation;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public Camera worldCamera;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class SystemInfo
    {
        static int memory;

        public static bool supportsGyroscope => false;

        /// <summary>
        /// Reads the host's MemTotal from /proc/meminfo, falls back to the runtime's available
        /// memory, and caches the result in megabytes.
        /// </summary>
        public static int systemMemorySize
        {
            get
            {
                if (memory == 0)
                {
                    long bytes = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
                    string[] lines = File.Exists("/proc/meminfo") ? File.ReadAllLines("/proc/meminfo") : new string[0];
                    foreach (string line in lines)
                    {
                        if (line.StartsWith("MemTotal:"))
                        {
                            bytes = long.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) * 1024;
                        }
                    }
                    memory = (int)(bytes / (1024 * 1024));
                }
                return memory;
            }
        }
    }
}
