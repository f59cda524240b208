// Stand-in for Android.Widget of Mono.Android: text, button, image and layout views in memory,
// ListView filled from its adapter (one row view per item, as children), Toast.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        ICharSequence formatted;
        IInputFilter[] filters = new IInputFilter[0];
        float textSize;

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public enum BufferType { Normal = 0 }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public virtual string Text { get => text; set => SetText(value ?? "", null); }
        public virtual ICharSequence TextFormatted { get => formatted ?? new Java.Lang.String(text); set => SetText(value?.ToString() ?? "", value); }
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(ICharSequence text, BufferType type) => TextFormatted = text;

        void SetText(string s, ICharSequence f)
        {
            foreach (var filter in filters.OfType<InputFilterLengthFilter>())
                if (s.Length > filter.Max) { s = s.Substring(0, filter.Max); f = null; }
            int before = text.Length;
            text = s;
            formatted = f;
            TextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(s), 0, before, s.Length));
        }

        public virtual string Hint { get; set; }
        /// <summary>In pixels; 14sp unless the layout or code sets another.</summary>
        public virtual float TextSize => textSize > 0 ? textSize : 14 * Context.Resources.DisplayMetrics.ScaledDensity;
        public int CurrentTextColor { get; private set; } = unchecked((int)0xff000000);
        public Android.Graphics.TypefaceStyle TypefaceStyle { get; private set; }
        public virtual Android.Graphics.PaintFlags PaintFlags { get; set; }
        public bool AllCaps { get; private set; }
        public int MaxLines { get; private set; } = int.MaxValue;

        public virtual void SetTextColor(Android.Graphics.Color color) => CurrentTextColor = color.ToArgb();
        public virtual void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => TypefaceStyle = style;
        public virtual void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        public virtual void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public virtual void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

        // ---- size estimate: a character is half the text size wide, a line 1.2 text sizes high ----
        float CharWidth => TextSize * 0.5f;
        /// <summary>
        /// LineCount is only an estimate here: each line takes its character count times half the
        /// text size, divided by the width inside the padding. Android's TextView counts the lines
        /// of the text it actually laid out with the font.
        /// </summary>
        public int LineCount
        {
            get
            {
                int avail = System.Math.Max(1, Width - PaddingLeft - PaddingRight);
                int lines = text.Split('\n').Sum(l => System.Math.Max(1, (int)System.Math.Ceiling(l.Length * CharWidth / avail)));
                return System.Math.Min(lines, MaxLines);
            }
        }
        internal override int ContentWidth() => (int)System.Math.Ceiling(text.Split('\n').Max(l => l.Length) * CharWidth) + PaddingLeft + PaddingRight;
        internal override int ContentHeight() => LineCount * (int)System.Math.Round(TextSize * 1.2f) + PaddingTop + PaddingBottom;

        internal override void ApplyXml(XmlAttributes a)
        {
            base.ApplyXml(a);
            if (a["textSize"] is string) textSize = a.Dimension("textSize") ?? 0;
            if (a["maxLines"] is string ml) MaxLines = int.Parse(ml);
            if (a["lines"] is string ln) MaxLines = int.Parse(ln);
            if (a["textAllCaps"] is string caps) AllCaps = caps == "true";
            if (a["maxLength"] is string max) filters = new IInputFilter[] { new InputFilterLengthFilter(int.Parse(max)) };
            if (a["hint"] is string hint) Hint = a.Text(hint);
            if (a["text"] is string t) Text = a.Text(t);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public int SelectionStart { get; private set; }
        public void SetSelection(int index)
        {
            // Out-of-range positions throw the base Java.Lang.Exception here. Android throws
            // IndexOutOfBoundsException, so a catch for that type will not see this one.
            if (index < 0 || index > Text.Length) throw new Java.Lang.Exception("setSelection(" + index + ") out of bounds for length " + Text.Length);
            SelectionStart = index;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>The drawable id last shown (0 when none).</summary>
        public int ImageResource { get; private set; }
        public virtual void SetImageResource(int resId) => ImageResource = resId;

        internal override void ApplyXml(XmlAttributes a)
        {
            base.ApplyXml(a);
            if (a["src"] is string src && src.StartsWith("@") && src.Contains('/'))
                ImageResource = Android.Content.Res.Resources.IdOf(src.Substring(1, src.IndexOf('/') - 1), src.Substring(src.IndexOf('/') + 1));
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Orientation Orientation { get; set; }
        internal override bool StacksVertically => Orientation == Orientation.Vertical;
        internal override bool StacksHorizontally => Orientation == Orientation.Horizontal;

        /// <summary>Horizontal: a child of width 0 with a weight gets its share of the width the other children leave.</summary>
        internal override int? WeightedWidth(View child)
        {
            // Only horizontal weights are shared out here. The weights of a vertical LinearLayout
            // and any weightSum attribute are ignored, unlike Android, which supports both.
            if (Orientation != Orientation.Horizontal || !(child.LayoutParameters is LayoutParams lp) || lp.Width != 0 || lp.Weight <= 0) return null;
            var shown = Enumerable.Range(0, ChildCount).Select(GetChildAt).Where(c => c.Visibility != ViewStates.Gone).ToList();
            bool weighted(View c) => c.LayoutParameters is LayoutParams p && p.Width == 0 && p.Weight > 0;
            int left = Width - PaddingLeft - PaddingRight - shown.Where(c => !weighted(c)).Sum(c => c.MeasuredWidth);
            return (int)(System.Math.Max(0, left) * lp.Weight / shown.Where(weighted).Sum(c => ((LayoutParams)c.LayoutParameters).Weight));
        }

        internal override void ApplyXml(XmlAttributes a)
        {
            base.ApplyXml(a);
            if (a["orientation"] is string o) Orientation = o == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height, XmlAttributes a) =>
            new LayoutParams(width, height) { Weight = a["layout_weight"] is string w ? float.Parse(w, System.Globalization.CultureInfo.InvariantCulture) : 0 };

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public int ContentInsetLeft { get; private set; }
        public int ContentInsetRight { get; private set; }
        public virtual void SetContentInsetsAbsolute(int contentInsetLeft, int contentInsetRight) { ContentInsetLeft = contentInsetLeft; ContentInsetRight = contentInsetRight; }
    }

    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        /// <summary>Calls the ItemClick handlers for the row at position, as a tap on that row does.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal virtual long ItemIdAt(int position) => position;
    }

    /// <summary>Holds one row view per adapter item (made by GetView when the adapter is set or changed, on the next UI-thread turn).</summary>
    public class ListView : AdapterView
    {
        IListAdapter adapter;
        bool populatePending;

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= RequestPopulate;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += RequestPopulate;
                RequestPopulate();
            }
        }

        void RequestPopulate()
        {
            if (populatePending) return;
            populatePending = true;
            Android.OS.UiThread.Post(() =>
            {
                populatePending = false;
                RemoveAllViews();
                // All items get a row view, each built with a null convertView. Android's ListView
                // makes views only for the rows on screen and passes recycled rows back to
                // GetView.
                for (int i = 0; adapter != null && i < adapter.Count; i++) AddView(adapter.GetView(i, null, this));
            });
        }

        internal override long ItemIdAt(int position) => adapter?.GetItemId(position) ?? position;
        internal override bool StacksVertically => true;
    }

    /// <summary>
    /// Only Long (1) is defined here. Android's ToastLength also has Short (0).
    /// </summary>
    public enum ToastLength { Long = 1 }

    /// <summary>Shows its text on the stand-in's console.</summary>
    public class Toast : Java.Lang.Object
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public virtual void Show() => Console.WriteLine("[toast] " + text);
    }
}
