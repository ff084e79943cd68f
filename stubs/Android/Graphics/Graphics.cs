// Stand-in for the Android API: Android.Graphics (Color, Paint, Typeface, Bitmap, Canvas, Rect, color filters) and
// Android.Graphics.Drawables. Paints and bitmaps hold their values; the host draws nothing, a canvas draws nowhere.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b, int a = 255)
        {
            _argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);
        }

        public static Color Transparent => new Color(0);

        public static Color Black => new Color(unchecked((int)0xff000000));

        public static Color White => new Color(-1);

        public byte A => (byte)(_argb >> 24);

        public byte R => (byte)(_argb >> 16);

        public byte G => (byte)(_argb >> 8);

        public byte B => (byte)_argb;

        public int ToArgb() => _argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Android's parseColor needs the '#' and takes only six or eight hex digits or a
            // colour name such as red; here the '#' is optional, a name throws FormatException,
            // and any other length still parses, e.g. "fff" gives opaque 0xff000fff.
            var hex = colorString.Trim().TrimStart('#');
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new Color(unchecked((int)(hex.Length <= 6 ? value | 0xff000000 : value)));
        }

        public bool Equals(Color other) => _argb == other._argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => _argb;

        public override string ToString() => "#" + _argb.ToString("x8");

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public static Typeface Default { get; } = new Typeface(TypefaceStyle.Normal);

        public TypefaceStyle Style { get; }

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        /// <summary>
        /// The family argument is dropped, so only the style carries over; Android keeps the
        /// family's font and applies the style to it.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(style);
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear = 0,
            Src = 1,
            Dst = 2,
            SrcOver = 3,
            DstOver = 4,
            SrcIn = 5,
            DstIn = 6,
            SrcOut = 7,
            DstOut = 8,
            SrcAtop = 9,
            DstAtop = 10,
            Xor = 11,
            Multiply = 13,
            Screen = 14
        }
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }

    public class PathEffect : Java.Lang.Object
    {
    }

    /// <summary>Dashes: on and off lengths in turn, starting <see cref="Phase"/> into the pattern.</summary>
    public class DashPathEffect : PathEffect
    {
        public DashPathEffect(float[] intervals, float phase)
        {
            Intervals = intervals;
            Phase = phase;
        }

        public float[] Intervals { get; }

        public float Phase { get; }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            // Only the anti-alias flag is read; Android also turns dithering on for
            // PaintFlags.Dither, which this leaves off.
            AntiAlias = (flags & PaintFlags.AntiAlias) != 0;
        }

        public Color Color { get; set; } = Color.Black;

        public float TextSize { get; set; } = 12f;

        public float StrokeWidth { get; set; }

        public float StrokeMiter { get; set; } = 4f;

        public bool AntiAlias { get; set; }

        public bool Dither { get; set; }

        public Align TextAlign { get; set; }

        public Style PaintStyle { get; private set; }

        public Cap StrokeCap { get; set; }

        public Join StrokeJoin { get; set; }

        public ColorFilter ColorFilter { get; private set; }

        public Typeface Typeface { get; private set; }

        public PathEffect PathEffect { get; private set; }

        public void SetStyle(Style style) => PaintStyle = style;

        public PathEffect SetPathEffect(PathEffect effect) => PathEffect = effect;

        /// <summary>The width of the text; here every character is taken as 0.55 of the text size wide.</summary>
        public float MeasureText(string text) => text == null ? 0f : text.Length * TextSize * 0.55f;

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public enum Align
        {
            Left = 0,
            Center = 1,
            Right = 2
        }

        public enum Style
        {
            Fill = 0,
            Stroke = 1,
            FillAndStroke = 2
        }

        public enum Cap
        {
            Butt = 0,
            Round = 1,
            Square = 2
        }

        public enum Join
        {
            Miter = 0,
            Round = 1,
            Bevel = 2
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        Dither = 4
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class Outline : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();

        public float Radius { get; private set; }

        public void SetRoundRect(int left, int top, int right, int bottom, float radius)
        {
            Bounds.Set(left, top, right, bottom);
            Radius = radius;
        }
    }

    /// <summary>ARGB_8888 pixels in memory.</summary>
    public class Bitmap : Java.Lang.Object
    {
        private readonly byte[] _pixels;

        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
            _pixels = new byte[checked(width * height * 4)];
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// The config is ignored and every bitmap takes four bytes a pixel; on Android Alpha8 uses
        /// one byte a pixel and Rgb565 two.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void CopyPixelsFromBuffer(Java.Nio.ByteBuffer src)
        {
            if (src.Array.Length < _pixels.Length)
            {
                throw new Java.Lang.RuntimeException("Buffer not large enough for pixels");
            }

            // Copies from the start of the backing array; Android reads from the buffer's current
            // position and moves that position past the bytes it read.
            Array.Copy(src.Array, _pixels, _pixels.Length);
        }

        /// <summary>Writes the pixels as a PNG file, whatever format is asked: the host has no JPEG or WebP encoder.</summary>
        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            var raw = new MemoryStream();
            for (var y = 0; y < Height; y++)
            {
                raw.WriteByte(0);
                raw.Write(_pixels, y * Width * 4, Width * 4);
            }

            var data = new MemoryStream();
            using (var zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(zlib);
            }

            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            WriteInt(header, 0, Width);
            WriteInt(header, 4, Height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(stream, "IHDR", header);
            WriteChunk(stream, "IDAT", data.ToArray());
            WriteChunk(stream, "IEND", new byte[0]);
            return Task.FromResult(true);
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteInt(chunk, 0, data.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            Array.Copy(data, 0, chunk, 8, data.Length);
            var crc = 0xffffffffu;
            for (var i = 4; i < chunk.Length - 4; i++)
            {
                crc ^= chunk[i];
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xedb88320u ^ (crc >> 1) : crc >> 1;
                }
            }

            WriteInt(chunk, chunk.Length - 4, unchecked((int)~crc));
            stream.Write(chunk, 0, chunk.Length);
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        public enum Config
        {
            Alpha8 = 1,
            Rgb565 = 3,
            Argb8888 = 5
        }

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
            Webp = 2
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public Rect Bounds { get; } = new Rect();

        public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);

        /// <summary>
        /// An empty body, so ColorDrawable and BitmapDrawable draw nothing; on Android
        /// Drawable.Draw is abstract and they paint their colour or bitmap into the bounds.
        /// </summary>
        public virtual void Draw(Canvas canvas)
        {
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap.Width;

        public override int IntrinsicHeight => Bitmap.Height;
    }

    /// <summary>A drawable resource, known by its id; the host does not render it.</summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }

        public override int IntrinsicWidth => 24;

        public override int IntrinsicHeight => 24;
    }
}

namespace Android.Text
{
    public class TextPaint : Android.Graphics.Paint
    {
    }
}
