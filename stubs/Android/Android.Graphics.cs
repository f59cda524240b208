// Stand-in for Android.Graphics of Mono.Android: colours, points and rects as plain values, and a
// Bitmap of ARGB pixels that compresses to real PNG bytes.
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public int ToArgb() => argb;

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Transparent => new Color(0);

        /// <summary>"#RRGGBB", "#AARRGGBB" or one of Android's colour names.</summary>
        public static Color ParseColor(string colorString)
        {
            // Leading and trailing spaces are trimmed here before parsing, but Android's
            // parseColor does not trim and rejects a string that has them.
            string s = colorString?.Trim() ?? "";
            if (s.StartsWith("#") && (s.Length == 7 || s.Length == 9) && uint.TryParse(s.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out uint v))
                return new Color((int)(s.Length == 7 ? v | 0xff000000 : v));
            switch (s.ToLowerInvariant())
            {
                case "black": return Black;
                case "white": return White;
                case "transparent": return Transparent;
                case "red": return ParseColor("#ff0000");
                case "green": return ParseColor("#00ff00");
                case "blue": return ParseColor("#0000ff");
                case "yellow": return ParseColor("#ffff00");
                case "gray": case "grey": return ParseColor("#888888");
                case "lightgray": case "lightgrey": return ParseColor("#cccccc");
                case "darkgray": case "darkgrey": return ParseColor("#444444");
            }
            // Names that Android also accepts, such as cyan, magenta, aqua, navy or teal, reach
            // this throw in this stub. It also throws Java.Lang.Exception, where Android throws
            // IllegalArgumentException.
            throw new Java.Lang.Exception("Unknown color");
        }

        public override string ToString() => "#" + argb.ToString("x8");
    }

    [Flags]
    public enum PaintFlags { UnderlineText = 8 }

    public enum TypefaceStyle { Normal = 0, Bold = 1 }

    public class Typeface : Java.Lang.Object { }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;
        public PointF(float x, float y) { X = x; Y = y; }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class Bitmap : Java.Lang.Object
    {
        readonly int[] pixels;

        internal Bitmap(int width, int height)
        {
            // A width or height of zero or less becomes 1 here, where Android's
            // Bitmap.CreateBitmap throws.
            Width = Math.Max(1, width);
            Height = Math.Max(1, height);
            pixels = new int[Width * Height];
        }

        public int Width { get; }
        public int Height { get; }
        /// <summary>
        /// Coordinates outside the bitmap are silently ignored here, where Android's setPixel
        /// throws.
        /// </summary>
        public void SetPixel(int x, int y, int color) { if (x >= 0 && y >= 0 && x < Width && y < Height) pixels[y * Width + x] = color; }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;
            CompressFormat(string name) { this.name = name; }
            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public override string ToString() => name;
        }

        /// <summary>Writes the pixels as a PNG (8-bit RGBA); only PNG is supported (else false).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format != CompressFormat.Png) return false;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < Height; y++)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < Width; x++)
                    {
                        int p = pixels[y * Width + x];
                        z.Write(new[] { (byte)(p >> 16), (byte)(p >> 8), (byte)p, (byte)(p >> 24) }, 0, 4);
                    }
                }
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BE(header, 0, Width); BE(header, 4, Height);
            header[8] = 8; header[9] = 6;
            Chunk(stream, "IHDR", header);
            Chunk(stream, "IDAT", raw.ToArray());
            Chunk(stream, "IEND", new byte[0]);
            return true;
        }

        static void BE(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var b = new byte[12 + data.Length];
            BE(b, 0, data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            data.CopyTo(b, 8);
            uint crc = 0xffffffff;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            BE(b, 8 + data.Length, (int)~crc);
            s.Write(b, 0, b.Length);
        }
    }
}

namespace Android.Graphics.Drawables { internal static class Placeholder { } }
