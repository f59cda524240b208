// Stands in for the phone the app runs on (not available here): it gives the app its Resources
// and files folders and the service address (CARD_SERVICE_URL), starts it from its [Application]
// class and its MainLauncher activity on the Android stand-in (stubs/Android), and takes typed
// commands:
//   show            the top window's visible views (id name, kind, text; list rows in order),
//                   then the dialogs shown over it; each WebView page is written to an .html file,
//                   its file:///android_asset/ and relative names read from the Assets folder
//   tap TARGET      taps the view with that id name (NAME#N: the Nth of that name) or that text
//   type ID TEXT    puts TEXT in the EditText
//   link URL        taps the link to URL in the page shown
//   sign ID         draws a stroke on the signature pad
//   back            the Back key
//   quit
// A mail the app sends (ActionSend, message/rfc822) is printed, as the phone's mail app opens it.
// After each command it waits until the app's UI thread is idle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using SignaturePad;

namespace AndroidDevice
{
    public sealed class Device
    {
        readonly string pagesPath;
        readonly Dictionary<WebView, (string data, string file)> pages = new Dictionary<WebView, (string, string)>();
        readonly StringBuilder notices = new StringBuilder();
        int pageCount;

        /// <summary>
        /// filesPath: the app's files folder; serviceUrl: the service address (null: the library's
        /// own setting); pagesPath: where the pages go (null: "pages" beside the files folder).
        /// </summary>
        public Device(string filesPath, string serviceUrl = null, string pagesPath = null)
        {
            Application.ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            Application.FilesPath = System.IO.Path.GetFullPath(filesPath);
            this.pagesPath = pagesPath ?? System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.FilesPath), "pages");
            Directory.CreateDirectory(this.pagesPath);
            // The library reads the service address from this variable (CARDApplicationSetting.Url).
            if (serviceUrl != null)
                System.Environment.SetEnvironmentVariable("CARD_SERVICE_URL", serviceUrl);
            UiThread.UnhandledException += e => { lock (notices) notices.AppendLine("[crash] " + e); };
            // The phone's mail app: a mail the app sends is printed as it would be opened there.
            Activity.MailApp = mail =>
            {
                lock (notices)
                    notices.AppendLine("[mail] to: " + string.Join(", ", mail.GetStringArrayExtra(Intent.ExtraEmail)))
                        .AppendLine("subject: " + mail.GetStringExtra(Intent.ExtraSubject))
                        .AppendLine(mail.GetStringExtra(Intent.ExtraText));
            };
        }

        /// <summary>
        /// The launcher icon: starts the app and waits until it is idle.
        /// </summary>
        public void Launch()
        {
            Application.Start(typeof(SkillsLogBook.Droid.MainApplication).Assembly);
            UiThread.WaitIdle();
        }

        /// <summary>
        /// Runs one typed command and returns what it prints.
        /// </summary>
        public string Execute(string line)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string output;
            switch (command)
            {
                case "show":
                    output = UiThread.Run(Show);
                    break;
                case "tap":
                    output = UiThread.Run(() => Find(rest) is View v ? (v.Tap() ? "" : "nothing took the tap on '" + rest + "'") : "no view '" + rest + "'");
                    break;
                case "type":
                    string id = rest.Split(' ')[0], text = rest.Length > id.Length ? rest.Substring(id.Length + 1) : "";
                    output = UiThread.Run(() =>
                    {
                        if (!(Find(id) is EditText edit)) return "no text field '" + id + "'";
                        edit.Text = text;
                        return "";
                    });
                    break;
                case "link":
                    output = UiThread.Run(() =>
                    {
                        var web = Windows().SelectMany(Visible).OfType<WebView>().FirstOrDefault(w => w.Data != null);
                        if (web == null) return "no page shown";
                        if (!Links(web.Data).Contains(rest)) return "no link '" + rest + "' in the page";
                        web.FollowLink(rest);
                        return "";
                    });
                    break;
                case "sign":
                    output = UiThread.Run(() =>
                    {
                        if (!(Find(rest) is SignaturePadView pad)) return "no signature pad '" + rest + "'";
                        pad.AddStroke(new PointF(20, 40), new PointF(80, 10), new PointF(140, 60), new PointF(200, 20));
                        return "";
                    });
                    break;
                case "back":
                    Application.PressBack();
                    output = "";
                    break;
                case "":
                    output = "";
                    break;
                default:
                    output = "commands: show, tap ID|TEXT, type ID TEXT, link URL, sign ID, back, quit";
                    break;
            }
            if (!UiThread.WaitIdle())
                output += (output.Length > 0 ? "\n" : "") + "(the app is still busy)";
            lock (notices)
            {
                output = notices + output;
                notices.Clear();
            }
            return output;
        }

        /// <summary>
        /// The top activity's window, then the dialogs shown over it, the top one last.
        /// </summary>
        static List<View> Windows()
        {
            var top = Activity.Top;
            var windows = new List<View>();
            if (top != null)
                windows.Add(top.Window.DecorView);
            windows.AddRange(Dialog.Showing.Where(d => top == null || d.Context == top).Select(d => d.Window.DecorView));
            return windows;
        }

        static IEnumerable<View> Visible(View view)
        {
            if (view.Visibility != ViewStates.Visible || OffPage(view))
                yield break;
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var v in Visible(group.GetChildAt(i)))
                        yield return v;
        }

        /// <summary>
        /// A shown view by id name (NAME#N: the Nth), else by its text; the top window first.
        /// </summary>
        static View Find(string target)
        {
            var match = Regex.Match(target, @"^(\S+)#(\d+)$");
            string name = match.Success ? match.Groups[1].Value : target;
            int nth = match.Success ? int.Parse(match.Groups[2].Value) : 1;
            var views = Windows().AsEnumerable().Reverse().SelectMany(Visible).ToList();
            return views.Where(v => IdName(v.Id) == name).Skip(nth - 1).FirstOrDefault()
                ?? views.OfType<TextView>().FirstOrDefault(t => t.Text == target)
                ?? views.OfType<TextView>().FirstOrDefault(t => string.Equals(t.Text, target, StringComparison.OrdinalIgnoreCase));
        }

        static string IdName(int id)
        {
            if (id <= 0)
                return null;
            var android = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id);
            if (android != null)
                return "android:" + android.Name.ToLowerInvariant();
            try { return Application.Context.Resources.GetResourceEntryName(id); }
            catch (Android.Content.Res.Resources.NotFoundException) { return "#" + id; }
        }

        static List<string> Links(string html)
        {
            return Regex.Matches(html, "<a\\s[^>]*href\\s*=\\s*([\"'])(.*?)\\1", RegexOptions.IgnoreCase).Select(m => WebUtility.HtmlDecode(m.Groups[2].Value)).ToList();
        }

        string Show()
        {
            var sb = new StringBuilder();
            var top = Activity.Top;
            if (top == null)
                return "(no app running)";
            sb.AppendLine("== " + top.GetType().Name);
            Print(top.Window.DecorView, 1, sb);
            foreach (var dialog in Dialog.Showing.Where(d => d.Context == top))
            {
                sb.AppendLine("== dialog" + (dialog.Title != null ? " \"" + dialog.Title + "\"" : ""));
                Print(dialog.Window.DecorView, 1, sb);
            }
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// A page a ViewPager keeps beside the current one, which the screen does not show.
        /// </summary>
        static bool OffPage(View view)
        {
            return view.Parent is Android.Support.V4.View.ViewPager pager && !pager.IsCurrentPage(view);
        }

        void Print(View view, int depth, StringBuilder sb)
        {
            if (view.Visibility != ViewStates.Visible || OffPage(view))
                return;
            string indent = new string(' ', 2 * depth);
            var parts = new List<string>();
            if (view is TextView text)
            {
                if (text.Text.Length > 0 || view is EditText)
                    parts.Add("\"" + text.Text.Replace("\n", "\\n") + "\"");
                if (view is EditText && text.Text.Length == 0 && text.Hint != null)
                    parts.Add("hint \"" + text.Hint + "\"");
            }
            if (view is ImageView image && image.ImageResource != 0)
                parts.Add("[" + IdName(image.ImageResource) + "]");
            if (view.BackgroundResource != 0)
                parts.Add("(background " + IdName(view.BackgroundResource) + ")");
            if (view is SignaturePadView pad)
                parts.Add(pad.IsBlank ? "blank" : pad.Strokes.Count + " strokes");
            if (!view.Enabled)
                parts.Add("(disabled)");
            if (view is WebView web && web.Data != null)
            {
                parts.Add("page " + PageFile(web));
                string pageText = Regex.Replace(Android.Text.Html.FromHtml(web.Data).ToString(), @"\s+", " ").Trim();
                parts.Add("\"" + (pageText.Length > 120 ? pageText.Substring(0, 120) + "..." : pageText) + "\"");
            }
            string id = IdName(view.Id);
            if (id != null || parts.Count > 0)
                sb.AppendLine(indent + (id ?? "-") + " " + view.GetType().Name + (parts.Count > 0 ? " " + string.Join(" ", parts) : ""));
            if (view is WebView shown && shown.Data != null)
                sb.AppendLine(indent + "  links: " + string.Join(" | ", Links(shown.Data)));
            if (!(view is ViewGroup group) || view is WebView)
                return;
            bool list = view is Android.Support.V7.Widget.RecyclerView || view is AdapterView;
            int childDepth = id != null || parts.Count > 0 ? depth + 1 : depth;
            for (int i = 0; i < group.ChildCount; i++)
            {
                if (list)
                    sb.AppendLine(new string(' ', 2 * childDepth) + "row " + (i + 1) + ":");
                Print(group.GetChildAt(i), list ? childDepth + 1 : childDepth, sb);
            }
        }

        /// <summary>
        /// The .html file of the page the WebView shows; a new page gets a new file.
        /// </summary>
        string PageFile(WebView web)
        {
            if (pages.TryGetValue(web, out var known) && known.data == web.Data)
                return known.file;
            string name = (web.Context?.GetType().Name ?? "page") + "-" + (IdName(web.Id) ?? "webview") + "-" + (++pageCount) + ".html";
            string file = System.IO.Path.Combine(pagesPath, name.Replace(':', '_').Replace('#', '_'));
            // The app's Assets folder beside the assembly stands for file:///android_asset/.
            string assets = new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets") + "/").AbsoluteUri;
            string html = web.Data.Replace("file:///android_asset/", assets);
            if (web.BaseUrl != null)
            {
                var head = Regex.Match(html, "<head[^>]*>", RegexOptions.IgnoreCase);
                html = html.Insert(head.Success ? head.Index + head.Length : 0, "<base href=\"" + web.BaseUrl.Replace("file:///android_asset/", assets) + "\">");
            }
            File.WriteAllText(file, html);
            pages[web] = (web.Data, file);
            return file;
        }

        public static int Main(string[] args)
        {
            string files = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SkillsLogBook-device", "files");
            string service = null, pagesDir = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--files": files = args[i + 1]; break;
                    case "--service": service = args[i + 1]; break;
                    case "--pages": pagesDir = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: AndroidDevice [--files DIR] [--service URL] [--pages DIR]");
                        return 2;
                }
            }
            var device = new Device(files, service, pagesDir);
            Console.WriteLine("files: " + Application.FilesPath + "  pages: " + device.pagesPath + "  service: " + (service ?? "the app's setting"));
            device.Launch();
            Console.WriteLine("started; commands: show, tap ID|TEXT, type ID TEXT, link URL, sign ID, back, quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string output = device.Execute(line);
                if (output.Length > 0)
                    Console.WriteLine(output);
            }
            return 0;
        }
    }
}
