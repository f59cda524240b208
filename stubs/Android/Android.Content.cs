// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res of Mono.Android.
// Resources reads the app's own files: the folder Android.App.Application.ResourcesPath (its
// layout/*.axml and values/*.xml) and the id tables of the app's Resource class (found by
// reflection in Application.AppAssembly, or in the loaded assemblies): field name = resource name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";

        protected Context() { }
        protected Context(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

        public virtual Resources Resources => Resources.Shared;
        public virtual string PackageName => Resources.Manifest?.Attribute("package")?.Value ?? Resources.AppAssembly?.GetName().Name.ToLowerInvariant();
        public virtual PackageManager PackageManager => new PackageManager();
        public virtual Context ApplicationContext => (Context)Android.App.Application.Current ?? this;
        public virtual Java.IO.File FilesDir
        {
            get { Directory.CreateDirectory(Android.App.Application.FilesPath); return new Java.IO.File(Path.GetFullPath(Android.App.Application.FilesPath)); }
        }

        /// <summary>
        /// Only these two names are served here, and every other service name gives null, whereas
        /// Android hands back a manager for each of its system services, such as window or audio.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                default: return null;
            }
        }

        /// <summary>Opens the activity class the intent names (after the current UI-thread work, as on Android).</summary>
        public virtual void StartActivity(Intent intent) => Android.App.Activity.Launch(intent);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, System.Type type) { ComponentType = type; }

        public string Action { get; set; }
        public string Type { get; private set; }
        /// <summary>The activity class the intent opens (stand-in for its ComponentName).</summary>
        public System.Type ComponentType { get; }

        public Intent SetType(string type) { Type = type; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public string[] GetStringArrayExtra(string name) => extras.TryGetValue(name, out var v) ? v as string[] : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public override string ToString() => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Type != null ? "typ=" + Type + " " : "") + (ComponentType != null ? "cmp=" + ComponentType.FullName + " " : "") + "}";
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject { }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    /// <summary>
    /// Only Private exists in this stub, while Android's FileCreationMode also has Append and the
    /// older world-readable and world-writeable modes.
    /// </summary>
    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>Preferences kept in FilesDir/../shared_prefs/NAME.xml, as Android keeps them.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static SharedPreferences Open(string name)
        {
            lock (open)
            {
                string file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Android.App.Application.FilesPath)), "shared_prefs", name + ".xml");
                if (!open.TryGetValue(file, out var p)) open[file] = p = new SharedPreferences(file);
                return p;
            }
        }

        SharedPreferences(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                string key = (string)e.Attribute("name"), v = (string)e.Attribute("value");
                // Only int and boolean entries get their types back here, and any other element,
                // such as a long, float or string set, is kept as its element text, whereas
                // Android restores those types too.
                values[key] = e.Name.LocalName == "int" ? int.Parse(v) : e.Name.LocalName == "boolean" ? bool.Parse(v) : (object)e.Value;
            }
        }

        T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : defValue; }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly List<Action<Dictionary<string, object>>> edits = new List<Action<Dictionary<string, object>>>();
            internal Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { edits.Add(d => d[key] = value); return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { edits.Add(d => d.Remove(key)); return this; }
            public bool Commit()
            {
                lock (prefs.values)
                {
                    edits.ForEach(e => e(prefs.values));
                    edits.Clear();
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
                    new XDocument(new XElement("map", prefs.values.Select(kv =>
                        kv.Value is string s ? new XElement("string", new XAttribute("name", kv.Key), s)
                        : new XElement(kv.Value is int ? "int" : "boolean", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value.ToString().ToLowerInvariant()))))).Save(prefs.file);
                }
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum ScreenOrientation { Landscape = 0 }

    [Flags]
    public enum PackageInfoFlags { }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName;
        public string VersionName;
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>Reads android:versionName from the app's Properties/AndroidManifest.xml.</summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            XNamespace a = Resources.AndroidNs;
            // Both arguments are ignored here, so even a package that is not installed gets an
            // answer, whereas Android throws PackageManager.NameNotFoundException for an unknown
            // package name.
            return new PackageInfo { PackageName = packageName, VersionName = (string)Resources.Manifest?.Attribute(a + "versionName") };
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
        internal static readonly Resources Shared = new Resources();
        static Dictionary<string, Dictionary<string, int>> ids;       // type -> name -> id
        static Dictionary<string, Dictionary<int, string>> names;     // type -> id -> name
        static Dictionary<(string type, string name), string> values;
        static Assembly idsFrom;
        static string valuesFrom;

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public virtual string GetString(int id)
        {
            foreach (var type in new[] { "string", "color", "integer", "dimen", "bool" })
                if (Names(type).TryGetValue(id, out var name))
                {
                    string v = Value(type, name);
                    return type == "color" ? "#" + ParseColor(v).ToString("x8") : type == "string" ? Unescape(v) : v;
                }
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public virtual int GetInteger(int id) => int.Parse(Value("integer", Name("integer", id)));

        public string GetResourceEntryName(int id)
        {
            LoadIds();
            return Names("id").TryGetValue(id, out var n) ? n : names.Values.Select(t => t.TryGetValue(id, out var m) ? m : null).FirstOrDefault(m => m != null)
                ?? throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        }

        // ---- the stand-in's reading of the app's files ----

        internal static Assembly AppAssembly => Android.App.Application.AppAssembly ?? (Android.App.Application.AppAssembly = AppDomain.CurrentDomain.GetAssemblies()
            .FirstOrDefault(a => { try { return ResourceClass(a) != null; } catch (ReflectionTypeLoadException) { return false; } }));

        static System.Type ResourceClass(Assembly a) => a?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null && t.Namespace?.StartsWith("Android") != true);

        internal static XElement Manifest
        {
            get
            {
                string f = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Android.App.Application.ResourcesPath)), "Properties", "AndroidManifest.xml");
                return File.Exists(f) ? XDocument.Load(f).Root : null;
            }
        }

        static readonly object sync = new object();
        static void LoadIds()
        {
            lock (sync)
            {
                if (ids != null && idsFrom == AppAssembly) return;
                idsFrom = AppAssembly;
                var loadedIds = new Dictionary<string, Dictionary<string, int>>();
                var loadedNames = new Dictionary<string, Dictionary<int, string>>();
                var res = ResourceClass(AppAssembly);
                foreach (var nested in res?.GetNestedTypes() ?? new System.Type[0])
                {
                    string type = nested.Name == "Dimension" ? "dimen" : nested.Name == "Attribute" ? "attr" : nested.Name == "Boolean" ? "bool" : nested.Name.ToLowerInvariant();
                    loadedIds[type] = new Dictionary<string, int>();
                    loadedNames[type] = new Dictionary<int, string>();
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int id = (int)f.GetValue(null);
                        loadedIds[type][f.Name] = id;
                        loadedNames[type].TryAdd(id, f.Name);
                    }
                }
                names = loadedNames;
                ids = loadedIds;
            }
        }

        static Dictionary<int, string> Names(string type) { LoadIds(); return names.TryGetValue(type, out var d) ? d : new Dictionary<int, string>(); }

        static string Name(string type, int id) => Names(type).TryGetValue(id, out var n) ? n : throw new NotFoundException(type + " resource ID #0x" + id.ToString("x"));

        /// <summary>The id of "@+id/x"-style names; a name the Resource class lacks gets a new id of its own.</summary>
        internal static int IdOf(string type, string name)
        {
            LoadIds();
            lock (sync)
            {
                if (!ids.ContainsKey(type)) { ids[type] = new Dictionary<string, int>(); names[type] = new Dictionary<int, string>(); }
                if (ids[type].TryGetValue(name, out var id)) return id;
                id = 0x7f7f0000 + ids.Values.Sum(d => d.Count);
                ids[type][name] = id;
                names[type][id] = name;
                return id;
            }
        }

        internal static string LayoutFile(int layoutId)
        {
            string name = Name("layout", layoutId);
            var dir = new DirectoryInfo(Path.Combine(Android.App.Application.ResourcesPath, "layout"));
            var files = dir.Exists ? dir.GetFiles() : new FileInfo[0];
            var file = files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f.Name) == name)
                ?? files.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f.Name), name, StringComparison.OrdinalIgnoreCase));
            return file?.FullName ?? throw new NotFoundException("layout/" + name + " not found in " + dir.FullName);
        }

        internal static string Value(string type, string name)
        {
            lock (sync)
            {
                if (values == null || valuesFrom != Android.App.Application.ResourcesPath)
                {
                    valuesFrom = Android.App.Application.ResourcesPath;
                    values = new Dictionary<(string, string), string>();
                    var dir = new DirectoryInfo(Path.Combine(Android.App.Application.ResourcesPath, "values"));
                    foreach (var f in dir.Exists ? dir.GetFiles("*.xml") : new FileInfo[0])
                        foreach (var e in XDocument.Load(f.FullName).Root.Elements())
                        {
                            string t = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
                            if (e.Attribute("name") != null && t != null) values[(t, (string)e.Attribute("name"))] = e.Value;
                        }
                }
            }
            if (!values.TryGetValue((type, name), out var v)) throw new NotFoundException(type + "/" + name + " not found in values");
            return v.StartsWith("@") && !v.StartsWith("@android:") && v.Contains('/') ? Value(v.Substring(1, v.IndexOf('/') - 1), v.Substring(v.IndexOf('/') + 1)) : v;
        }

        internal static int ParseColor(string v)
        {
            string h = v.Trim().TrimStart('#');
            if (h.Length == 3 || h.Length == 4) h = string.Concat(h.Select(c => new string(c, 2)));
            uint argb = Convert.ToUInt32(h, 16);
            return (int)(h.Length == 6 ? argb | 0xff000000 : argb);
        }

        /// <summary>Android's string rules: quoted text keeps its spaces, else runs of space collapse; backslash escapes.</summary>
        internal static string Unescape(string v)
        {
            v = v.Trim();
            bool quoted = v.Length >= 2 && v[0] == '"' && v[v.Length - 1] == '"';
            if (quoted) v = v.Substring(1, v.Length - 2);
            else v = System.Text.RegularExpressions.Regex.Replace(v, @"\s+", " ");
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < v.Length; i++)
            {
                if (v[i] != '\\' || i + 1 == v.Length) { sb.Append(v[i]); continue; }
                char c = v[++i];
                if (c == 'u' && i + 4 < v.Length) { sb.Append((char)Convert.ToInt32(v.Substring(i + 1, 4), 16)); i += 4; }
                else sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
            }
            return sb.ToString();
        }
    }
}
