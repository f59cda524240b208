// Stand-in for the Xamarin components the app uses: Plugin.CurrentActivity, PopOver
// (PopoverView), SignaturePad (SignaturePadView), RadialProgress (RadialProgressView),
// Xamarin.Firebase.Analytics, and the Xamarin.Forms namespace (only imported).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Android.App.Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        /// <summary>
        /// Activity is a plain property with no Init, so it holds whatever was last assigned to it.
        /// The plugin itself tracks the resumed activity through lifecycle callbacks once it is
        /// initialised.
        /// </summary>
        sealed class Implementation : ICurrentActivity { public Android.App.Activity Activity { get; set; } }
        public static ICurrentActivity Current { get; } = new Implementation();
    }
}

namespace PopOver
{
    /// <summary>A popover: the given layout, shown by adding it to a view group, dismissed by removing it.</summary>
    public class PopoverView : RelativeLayout
    {
        public const int PopoverArrowDirectionLeft = 4;
        public const int PopoverArrowDirectionAny = 15;

        public interface PopoverViewDelegate
        {
            void popoverViewWillShow(PopoverView view);
            void popoverViewDidShow(PopoverView view);
            void popoverViewWillDismiss(PopoverView view);
            void popoverViewDidDismiss(PopoverView view);
        }

        public PopoverView(Context context, int layoutId) : base(context)
        {
            LayoutInflater.From(context).Inflate(layoutId, this, true);
        }

        public Point ContentSize { get; private set; }
        public Rect OriginRect { get; private set; }

        /// <summary>The view's place: as no layout pass runs here, its offset in its parents and its size.</summary>
        public static Rect getFrameForView(View v)
        {
            int x = 0, y = 0;
            for (var c = v; c.Parent is ViewGroup p; c = p)
                for (int i = 0; i < p.IndexOfChild(c); i++)
                {
                    if (p is LinearLayout l && l.Orientation == Orientation.Horizontal) x += p.GetChildAt(i).Width;
                    else if (p is LinearLayout || p is ListView || p is Android.Support.V7.Widget.RecyclerView) y += p.GetChildAt(i).Height;
                }
            return new Rect(x, y, x + v.Width, y + v.Height);
        }

        public void setContentSizeForViewInPopover(Point size)
        {
            ContentSize = size;
            LayoutParameters = new ViewGroup.LayoutParams(size.X, size.Y);
        }

        public void showPopoverFromRectInViewGroup(ViewGroup group, Rect originRect, int arrowDirections, bool animated)
        {
            OriginRect = originRect;
            (Parent as ViewGroup)?.RemoveView(this);
            group.AddView(this);
        }

        public void dissmissPopover(bool animated) => (Parent as ViewGroup)?.RemoveView(this);
    }
}

namespace SignaturePad
{
    /// <summary>A signing pad: strokes kept in memory; GetImage draws them into a bitmap.</summary>
    public class SignaturePadView : RelativeLayout
    {
        readonly List<PointF[]> strokes = new List<PointF[]>();

        public SignaturePadView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ClearLabel = new TextView(context) { Text = "Clear" };
            ClearLabel.Click += (s, e) => Clear();
            AddView(ClearLabel);
        }

        public TextView ClearLabel { get; }
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2f;
        public bool IsBlank => strokes.Count == 0;
        public IReadOnlyList<PointF[]> Strokes => strokes;

        /// <summary>Device hook: a finger stroke across the pad, in pad pixels.</summary>
        public void AddStroke(params PointF[] points)
        {
            if (points != null && points.Length > 0) strokes.Add(points);
        }

        public void Clear() => strokes.Clear();

        /// <summary>The strokes in StrokeColor and StrokeWidth on a transparent bitmap, cut to the strokes' bounds if shouldCrop.</summary>
        public Bitmap GetImage(bool shouldCrop = true)
        {
            var all = strokes.SelectMany(s => s).ToList();
            float pad = StrokeWidth;
            float left = shouldCrop && all.Count > 0 ? all.Min(p => p.X) - pad : 0, top = shouldCrop && all.Count > 0 ? all.Min(p => p.Y) - pad : 0;
            int w = shouldCrop && all.Count > 0 ? (int)Math.Ceiling(all.Max(p => p.X) + pad - left) : Math.Max(Width, all.Count > 0 ? (int)Math.Ceiling(all.Max(p => p.X) + pad) : 1);
            int h = shouldCrop && all.Count > 0 ? (int)Math.Ceiling(all.Max(p => p.Y) + pad - top) : Math.Max(Height, all.Count > 0 ? (int)Math.Ceiling(all.Max(p => p.Y) + pad) : 1);
            var bitmap = new Bitmap(w, h);
            float r = Math.Max(0.5f, StrokeWidth / 2);
            foreach (var s in strokes)
                for (int i = 0; i < s.Length; i++)
                {
                    var a = s[i];
                    var b = s[Math.Min(i + 1, s.Length - 1)];
                    int steps = (int)Math.Ceiling(Math.Max(Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y))) + 1;
                    for (int k = 0; k <= steps; k++)
                    {
                        float cx = a.X + (b.X - a.X) * k / steps - left, cy = a.Y + (b.Y - a.Y) * k / steps - top;
                        for (int y = (int)(cy - r); y <= (int)(cy + r); y++)
                            for (int x = (int)(cx - r); x <= (int)(cx + r); x++)
                                if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r) bitmap.SetPixel(x, y, StrokeColor.ToArgb());
                    }
                }
            return bitmap;
        }
    }
}

namespace RadialProgress
{
    public class RadialProgressView : View
    {
        public RadialProgressView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public float Value { get; set; }
    }
}

namespace Firebase.Analytics
{
    /// <summary>Writes each event to the trace output instead of sending it.</summary>
    public class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();
        public static FirebaseAnalytics GetInstance(Context context) => instance;

        public void LogEvent(string name, Android.OS.Bundle parameters) =>
            System.Diagnostics.Trace.WriteLine("[analytics] " + name + " " + string.Join(", ", parameters?.KeySet().Select(k => k + "=" + parameters.GetString(k)) ?? new string[0]));
    }
}

namespace Xamarin.Forms { internal static class Placeholder { } }
