// Stand-in for the Android platform API (Mono.Android): Android.Graphics (colours, fonts, bitmaps and
// drawing, which the phone does not paint), Android.Text (HTML text, input filters) and the imported
// namespaces the app uses nothing from (Android.Media, Android.Preferences).
using System;
using System.Text.RegularExpressions;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int myArgb;

        Color(int argb)
        {
            myArgb = argb;
        }

        public static Color Red
        {
            get { return Rgb(255, 0, 0); }
        }

        public static Color White
        {
            get { return Rgb(255, 255, 255); }
        }

        public static Color DarkGray
        {
            get { return Rgb(68, 68, 68); }
        }

        public static Color LightGray
        {
            get { return Rgb(204, 204, 204); }
        }

        public static Color Rgb(int red, int green, int blue)
        {
            return new Color(unchecked((int)0xFF000000) | (red << 16) | (green << 8) | blue);
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface()
        {
        }

        /// <summary>
        /// Both arguments are ignored and no file is read, so a missing font asset still gives a
        /// typeface, whereas Android throws when the asset cannot be found.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            return new Typeface();
        }
    }

    public class PathEffect : Java.Lang.Object
    {
    }

    public class DashPathEffect : PathEffect
    {
        public DashPathEffect(float[] intervals, float phase)
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public float TextSize { get; set; }

        public void SetStyle(Style style)
        {
        }

        public PathEffect SetPathEffect(PathEffect effect)
        {
            return effect;
        }

        // A text's box, about half the text size per character wide and the text size high.
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            // Left and Bottom keep whatever they held, whereas Android sets all four edges from
            // the glyphs; for example, five characters at TextSize 40 give Right 100 and Top -40.
            bounds.Right = (int)((end - start) * TextSize / 2);
            bounds.Top = -(int)TextSize;
        }

        public sealed class Style : Java.Lang.Object
        {
            Style()
            {
            }

            public static Style Fill { get; } = new Style();
            public static Style Stroke { get; } = new Style();
        }
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }
    }

    public class Rect : Java.Lang.Object
    {
        internal int Left, Top, Right, Bottom;

        public int Width()
        {
            return Right - Left;
        }

        public int Height()
        {
            return Bottom - Top;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom)
        {
        }
    }

    public class Matrix : Java.Lang.Object
    {
        // The identity.
        public void GetValues(float[] values)
        {
            Array.Clear(values, 0, values.Length);
            values[0] = values[4] = values[8] = 1;
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        internal int Width, Height;

        Bitmap()
        {
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentException("width and height must be > 0");
            }
            return new Bitmap { Width = width, Height = height };
        }

        public sealed class Config : Java.Lang.Object
        {
            Config()
            {
            }

            public static Config Argb4444 { get; } = new Config();
        }
    }

    // Reads the size of a PNG file (the app's downloaded images are PNG); data it cannot read gives
    // null, as on Android.
    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>
        /// Only the PNG header is read, so a JPEG, GIF or other file that Android would decode
        /// gives null here.
        /// </summary>
        public static Bitmap DecodeFile(string pathName)
        {
            var head = new byte[24];
            try
            {
                using (var file = System.IO.File.OpenRead(pathName))
                {
                    if (file.Read(head, 0, head.Length) < head.Length)
                    {
                        return null;
                    }
                }
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            int width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            int height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20));
            bool png = head.AsSpan(0, 8).SequenceEqual(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            return png && width > 0 && height > 0 ? Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb4444) : null;
        }
    }

    // Drawing on a bitmap; nothing is painted.
    public class Canvas : Java.Lang.Object
    {
        int mySaves;

        public Canvas(Bitmap bitmap)
        {
        }

        /// <summary>
        /// Always true here, whereas Android returns false when the resulting clip is empty.
        /// </summary>
        public bool ClipRect(int left, int top, int right, int bottom)
        {
            return true;
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawLines(float[] pts, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public int Save()
        {
            return ++mySaves;
        }

        public void Restore()
        {
            mySaves--;
        }

        public void Rotate(float degrees)
        {
        }

        public void Translate(float dx, float dy)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public static class Html
    {
        // The text that the HTML shows: line breaks for <br> and block ends, tags dropped (a "<" before no name is text),
        // entities decoded, white space collapsed.
        public static ISpanned FromHtml(string source)
        {
            string text = Regex.Replace(source ?? "", @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|li|h\d)>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "</?[A-Za-z!][^>]*>", "");
            text = System.Net.WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @" *\n *", "\n").Trim(' ', '\n');
            // Returns plain text with no spans, so bold text, links and other markup lose their
            // styling, unlike the Spanned that Android returns.
            return new Java.Lang.JavaString(text);
        }
    }

    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
    }

    public interface IInputFilter
    {
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        internal readonly int Max;

        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }
    }
}

namespace Android.Text.Method
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}

namespace Android.Text.Style
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}

namespace Android.Media
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}

namespace Android.Preferences
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}
