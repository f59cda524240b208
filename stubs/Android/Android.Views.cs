// Stand-in for Android.Views of Mono.Android (and the few android.R ids and colours the app
// names): views kept in memory as a tree, with ids, tags, visibility, click listeners and a
// rough size (no drawing); LayoutInflater builds that tree from the app's layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Color
        {
            public const int HoloBlueBright = 17170459;
            public const int HoloBlueDark = 17170451;
            public const int HoloBlueLight = 17170450;
            public const int HoloGreenDark = 17170453;
        }

        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Message = 16908299;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
        }
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent : Android.Runtime.IJavaObject { }

    public class MotionEvent : Java.Lang.Object { }

    public class KeyEvent : Java.Lang.Object { }

    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();
        IOnClickListener clickListener;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }

        public interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        public Context Context { get; }
        public virtual int Id { get; set; } = -1;
        public IViewParent Parent { get; internal set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual int ScrollX { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        /// <summary>The colour or drawable id last set as background (0 when none).</summary>
        public int BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }

        /// <summary>
        /// Any int key is accepted here, unlike Android's setTag(int, Object), which throws
        /// IllegalArgumentException unless the key is an application resource id.
        /// </summary>
        public virtual void SetTag(int key, Java.Lang.Object tag) => keyedTags[key] = tag;
        public virtual Java.Lang.Object GetTag(int key) => keyedTags.TryGetValue(key, out var t) ? t : null;
        public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public virtual void SetBackgroundColor(Android.Graphics.Color color) => BackgroundColor = color.ToArgb();
        public virtual void SetBackgroundResource(int resid) => BackgroundResource = resid;

        /// <summary>As in Xamarin, the Click event and SetOnClickListener share the view's one listener.</summary>
        public event EventHandler Click
        {
            add
            {
                if (!(clickListener is ClickHandlers)) clickListener = new ClickHandlers();
                ((ClickHandlers)clickListener).Handlers += value;
                Clickable = true;
            }
            remove { if (clickListener is ClickHandlers c) c.Handlers -= value; }
        }

        sealed class ClickHandlers : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handlers;
            public void OnClick(View v) => Handlers?.Invoke(v, EventArgs.Empty);
        }

        /// <summary>
        /// A null listener leaves Clickable as it was in this stub, while Android's
        /// setOnClickListener makes the view clickable even when the listener is null.
        /// </summary>
        public virtual void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) Clickable = true; }
        public bool HasOnClickListeners => clickListener != null;

        /// <summary>Calls the click listener, as Android's performClick does (it does not check Enabled).</summary>
        public virtual bool PerformClick()
        {
            if (clickListener == null) return false;
            clickListener.OnClick(this);
            return true;
        }

        /// <summary>
        /// Device hook, a finger tap, delivered as Android delivers a touch: the view or its nearest
        /// clickable ancestor takes it (a disabled one swallows it); a ListView row without a click
        /// listener of its own raises the list's ItemClick. False if nothing took it or it is not shown.
        /// </summary>
        public bool Tap()
        {
            if (!IsShown) return false;
            for (View v = this; v != null; v = v.Parent as View)
            {
                if (v.Clickable || v.HasOnClickListeners) return v.Enabled && v.PerformClick();
                if (v.Parent is Android.Widget.AdapterView list)
                {
                    int position = list.IndexOfChild(v);
                    return v.Enabled && list.PerformItemClick(v, position, list.ItemIdAt(position));
                }
            }
            return false;
        }

        /// <summary>
        /// Always false in this stub, unlike Android's View.onTouchEvent, which consumes the event
        /// and returns true for a clickable or long-clickable view.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        /// <summary>
        /// Always false here, while Android works this out from the view's scroll range and current
        /// ScrollX.
        /// </summary>
        public virtual bool CanScrollHorizontally(int direction) => false;

        /// <summary>Visible and every parent visible.</summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent is View p && p.IsShown);

        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        // ---- size (no layout pass): the explicit layout size, else the parent's (match_parent)
        // or the content's (wrap_content), a weighted width a share of the rest of a horizontal
        // LinearLayout; a window's root takes the window's or the screen's ----
        internal bool IsWindowRoot;
        public int Width => Visibility == ViewStates.Gone ? 0 : (Parent as ViewGroup)?.WeightedWidth(this) ?? (LayoutParameters?.Width >= 0 ? LayoutParameters.Width
            : LayoutParameters?.Width == ViewGroup.LayoutParams.WrapContent ? Math.Min(ContentWidth(), ParentWidth) : ParentWidth);
        public int Height => Visibility == ViewStates.Gone ? 0 : LayoutParameters?.Height >= 0 ? LayoutParameters.Height
            : (LayoutParameters?.Height == ViewGroup.LayoutParams.MatchParent || IsWindowRoot && LayoutParameters == null) && ParentHeight is int h ? h : ContentHeight();
        int ParentWidth => Parent is View p ? p.Width - p.PaddingLeft - p.PaddingRight : Context.Resources.DisplayMetrics.WidthPixels;
        int? ParentHeight => Parent is View p ? (p.LayoutParameters?.Height == ViewGroup.LayoutParams.WrapContent ? null : (int?)(p.Height - p.PaddingTop - p.PaddingBottom))
            : IsWindowRoot ? Context.Resources.DisplayMetrics.HeightPixels : (int?)null;
        internal int MeasuredWidth => Visibility == ViewStates.Gone ? 0 : LayoutParameters?.Width >= 0 ? LayoutParameters.Width : ContentWidth();
        internal int MeasuredHeight => Visibility == ViewStates.Gone ? 0 : LayoutParameters?.Height >= 0 ? LayoutParameters.Height : ContentHeight();
        internal virtual int ContentWidth() => PaddingLeft + PaddingRight;
        internal virtual int ContentHeight() => PaddingTop + PaddingBottom;

        // ---- the attributes of the layout XML ----
        internal virtual void ApplyXml(XmlAttributes a)
        {
            if (a["id"] is string id) Id = id.StartsWith("@android:id/") ? (int?)typeof(Android.Resource.Id).GetField(Pascal(id.Substring(12)))?.GetValue(null) ?? -1 : Resources.IdOf("id", id.Substring(id.IndexOf('/') + 1));
            if (a["visibility"] is string v) Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (a["tag"] is string tag) Tag = a.Text(tag);
            if (a["enabled"] is string en) Enabled = en != "false";
            if (a["clickable"] is string cl) Clickable = cl == "true";
            if (a["background"] is string bg)
            {
                if (bg.StartsWith("#")) BackgroundColor = Resources.ParseColor(bg);
                else if (bg.StartsWith("@drawable/") || bg.StartsWith("@mipmap/")) BackgroundResource = Resources.IdOf(bg.Substring(1, bg.IndexOf('/') - 1), bg.Substring(bg.IndexOf('/') + 1));
            }
            int p = a.Dimension("padding") ?? 0;
            if (new[] { "padding", "paddingLeft", "paddingStart", "paddingTop", "paddingRight", "paddingEnd", "paddingBottom" }.Any(n => a[n] != null))
                SetPadding(a.Dimension("paddingLeft") ?? a.Dimension("paddingStart") ?? p, a.Dimension("paddingTop") ?? p, a.Dimension("paddingRight") ?? a.Dimension("paddingEnd") ?? p, a.Dimension("paddingBottom") ?? p);
        }

        static string Pascal(string s) => string.Concat(s.Split('_').Select(w => w.Length == 0 ? w : char.ToUpperInvariant(w[0]) + w.Substring(1)));
    }

    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, LayoutParams @params) { child.LayoutParameters = @params; AddView(child, -1); }
        public virtual void AddView(View child, int index)
        {
            // Android throws IllegalStateException with this message; here the message matches,
            // but the type is the plain Java.Lang.Exception.
            if (child.Parent != null) throw new Java.Lang.Exception("The specified child already has a parent. You must call removeView() on the child's parent first.");
            // An index past the end is added last in this stub, whereas Android's addView throws
            // IndexOutOfBoundsException for an index greater than the child count (a negative
            // index appends in both).
            children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
            child.Parent = this;
        }
        public virtual void RemoveView(View view) { if (children.Remove(view)) view.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in children.ToList()) RemoveView(c); }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        internal override View FindViewTraversal(int id)
        {
            if (id == Id) return this;
            foreach (var c in children)
                if (c.FindViewTraversal(id) is View v) return v;
            return null;
        }

        internal virtual LayoutParams GenerateLayoutParams(int width, int height, XmlAttributes a) => new MarginLayoutParams(width, height);

        internal override int ContentWidth() => (children.Count == 0 ? 0 : StacksHorizontally ? children.Sum(c => c.MeasuredWidth) : children.Max(c => c.MeasuredWidth)) + PaddingLeft + PaddingRight;
        internal override int ContentHeight() => (children.Count == 0 ? 0 : StacksVertically ? children.Sum(c => c.MeasuredHeight) : children.Max(c => c.MeasuredHeight)) + PaddingTop + PaddingBottom;
        internal virtual bool StacksVertically => false;
        internal virtual bool StacksHorizontally => false;
        /// <summary>The width the group gives a child by its layout weight, or null.</summary>
        internal virtual int? WeightedWidth(View child) => null;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams(int width, int height) : base(width, height) { }
    }

    [Flags]
    public enum SoftInput { StateHidden = 2, AdjustPan = 32 }

    public enum WindowFeatures { NoTitle = 1 }

    /// <summary>An activity's or dialog's window: DecorView holds the action bar or title, then the content frame.</summary>
    public class Window : Java.Lang.Object
    {
        readonly Android.Widget.LinearLayout decor;
        WindowFeatures features;

        internal Window(Context context)
        {
            decor = new Android.Widget.LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical, IsWindowRoot = true };
            ContentParent = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content, LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
            decor.AddView(ContentParent);
        }

        public View DecorView => decor;
        internal ViewGroup ContentParent { get; }
        internal bool HasFeature(WindowFeatures f) => (features & f) == f;

        /// <summary>
        /// Every feature is accepted and true returned in this stub, unlike Android's
        /// requestFeature, which throws AndroidRuntimeException once content has been added and
        /// returns false for a feature the window does not support.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) { features |= featureId; return true; }
        public virtual void SetLayout(int width, int height) => decor.LayoutParameters = new WindowManagerLayoutParams(width, height);
        public View FindViewById(int id) => decor.FindViewById(id);
    }

    public class InflateException : Java.Lang.Exception
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>Builds views from the app's Resources/layout files (see Android.Content.Res.Resources).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Widgets the stand-in lacks, made as the nearest class it has (so casts to their Android base classes hold).</summary>
        static readonly Dictionary<string, Type> Kin = new Dictionary<string, Type>
        {
            ["ImageButton"] = typeof(Android.Widget.ImageView),
            ["CheckBox"] = typeof(Android.Widget.Button),
            ["RadioButton"] = typeof(Android.Widget.Button),
            ["Switch"] = typeof(Android.Widget.Button),
            ["ToggleButton"] = typeof(Android.Widget.Button),
            ["AutoCompleteTextView"] = typeof(Android.Widget.EditText),
            ["RadioGroup"] = typeof(Android.Widget.LinearLayout),
            ["TableLayout"] = typeof(Android.Widget.LinearLayout),
            ["TableRow"] = typeof(Android.Widget.LinearLayout),
            ["HorizontalScrollView"] = typeof(Android.Widget.FrameLayout),
            ["NestedScrollView"] = typeof(Android.Widget.FrameLayout),
        };

        LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var el = XDocument.Load(Resources.LayoutFile(resource)).Root;
            if (el.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(el, root);
                return root;
            }
            var view = Create(el, root);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (var e in parentElement.Elements())
            {
                string name = e.Name.LocalName;
                // Both elements are skipped here, while Android's inflater requests focus for the
                // enclosing view on requestFocus and calls setTag(id, value) on the parent for
                // tag.
                if (name == "requestFocus" || name == "tag") continue;
                if (name == "include")
                {
                    var a = new XmlAttributes(e);
                    int layout = Resources.IdOf("layout", ((string)e.Attribute("layout")).Substring(8));
                    var included = Inflate(layout, parent, false);
                    if (included == parent) continue; // a <merge> root put its children in place
                    if (a["id"] != null || a["visibility"] != null) included.ApplyXml(a);
                    if (a["layout_width"] != null && a["layout_height"] != null) included.LayoutParameters = parent.GenerateLayoutParams(a.Dimension("layout_width").Value, a.Dimension("layout_height").Value, a);
                    parent.AddView(included);
                }
                else parent.AddView(Create(e, parent));
            }
        }

        View Create(XElement e, ViewGroup parent)
        {
            var a = new XmlAttributes(e);
            string name = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            var type = Resolve(name, e.HasElements);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            var view = (View)(ctor != null ? ctor.Invoke(new object[] { Context, a }) : Activator.CreateInstance(type, Context));
            view.ApplyXml(a);
            if (parent != null && a.Dimension("layout_width") is int w && a.Dimension("layout_height") is int h)
                view.LayoutParameters = parent.GenerateLayoutParams(w, h, a);
            if (view is ViewGroup g) InflateChildren(e, g);
            return view;
        }

        /// <summary>
        /// A plain name is a class of Android.Widget, Android.Views or Android.Webkit; a dotted name is
        /// the class registered under that Java name, or the one whose full or simple name matches;
        /// else a FrameLayout (with children) or a View.
        /// </summary>
        static Type Resolve(string name, bool hasChildren)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => { try { return x.GetTypes(); } catch { return new Type[0]; } })
                    .Where(x => typeof(View).IsAssignableFrom(x) && !x.IsAbstract).ToList();
                if (!name.Contains('.'))
                    t = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(x => x != null && !x.IsAbstract);
                else
                {
                    string simple = name.Substring(name.LastIndexOf('.') + 1);
                    t = all.FirstOrDefault(x => x.GetCustomAttributes(typeof(Android.Runtime.RegisterAttribute), false).Cast<Android.Runtime.RegisterAttribute>().Any(r => r.Name.Replace('/', '.') == name))
                        ?? all.FirstOrDefault(x => string.Equals(x.FullName, name, StringComparison.OrdinalIgnoreCase))
                        ?? all.Where(x => x.Name == simple).OrderBy(x => x.Assembly == typeof(View).Assembly).FirstOrDefault();
                }
                // An unknown class name becomes a FrameLayout or a plain View in this stub, while
                // Android's LayoutInflater throws InflateException when it cannot find the class.
                return types[name] = t ?? (Kin.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out var kin) ? kin : hasChildren ? typeof(Android.Widget.FrameLayout) : typeof(View));
            }
        }
    }

    /// <summary>The android: attributes of one layout element.</summary>
    sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
    {
        readonly XElement element;
        public XmlAttributes(XElement element) { this.element = element; }
        public string this[string name] => (string)element.Attribute(XName.Get(name, Resources.AndroidNs));

        /// <summary>Literal text or @string/name.</summary>
        public string Text(string v) => v.StartsWith("@string/") ? Resources.Unescape(Resources.Value("string", v.Substring(8))) : v.StartsWith("@") ? v : Resources.Unescape(v);

        /// <summary>match_parent/wrap_content, or a size in dp/sp/px (or @dimen/name) as pixels.</summary>
        public int? Dimension(string name)
        {
            string v = this[name];
            if (v == null) return null;
            if (v == "match_parent" || v == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            if (v == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            if (v.StartsWith("@dimen/")) v = Resources.Value("dimen", v.Substring(7));
            var m = System.Text.RegularExpressions.Regex.Match(v, @"^(-?[\d.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (!m.Success) return null;
            float n = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            // sp, pt, in and mm are all scaled by Density in this stub, whereas Android scales sp
            // by the font-scaled density and pt, in and mm by the screen's xdpi, for example 1in
            // as xdpi pixels.
            return (int)Math.Round(m.Groups[2].Value == "px" || m.Groups[2].Value == "" ? n : n * Resources.Shared.DisplayMetrics.Density);
        }
    }
}

namespace Android.Views.Animations { internal static class Placeholder { } }
