// Stand-in for Android.Text and Android.Webkit of Mono.Android: Html.FromHtml to plain text,
// the length input filter, and a WebView that keeps the page it was given and hands link taps to
// its WebViewClient (a device program calls FollowLink for a tap on a link).
using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence { }

    public enum FromHtmlOptions { ModeLegacy = 0 }

    public class Html : Java.Lang.Object
    {
        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            readonly string text;
            public Spanned(string text) { this.text = text; }
            public override string ToString() => text;
        }

        /// <summary>The text of the HTML: tags dropped, line and paragraph breaks kept, entities decoded.</summary>
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            string s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div|h[1-6])(\s[^>]*)?>", flags == FromHtmlOptions.ModeLegacy ? "\n\n" : "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li(\s[^>]*)?>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(script|style)[^>]*>.*?</\1>|<[^>]*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(System.Net.WebUtility.HtmlDecode(s), @" *\n *", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n").Trim('\n');
            return new Spanned(s);
        }
    }

    public interface IInputFilter : Android.Runtime.IJavaObject { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(ICharSequence text, int start, int beforeCount, int afterCount) { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
        public ICharSequence Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Format { internal static class Placeholder { } }
namespace Android.Text.Method { internal static class Placeholder { } }

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }

    public class WebView : ViewGroup
    {
        WebViewClient client;

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public virtual WebSettings Settings { get; } = new WebSettings();
        /// <summary>The page now shown: its HTML, its URL and the base URL it was given.</summary>
        public string Data { get; private set; }
        public string Url { get; private set; }
        public string BaseUrl { get; private set; }
        public bool IsDestroyed { get; private set; }

        public virtual void SetWebViewClient(WebViewClient client) => this.client = client;

        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            BaseUrl = baseUrl;
            Show(data, historyUrl ?? baseUrl ?? "about:blank");
        }

        /// <summary>A file: URL shows that file; any other URL is kept as the page's address only.</summary>
        public virtual void LoadUrl(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : null;
            BaseUrl = url;
            Show(path != null && System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null, url);
        }

        void Show(string data, string url)
        {
            if (IsDestroyed) return;
            Data = data;
            Url = url;
            client?.OnPageStarted(this, url, null);
            Android.OS.UiThread.Post(() => { if (!IsDestroyed) client?.OnPageFinished(this, url); });
        }

        /// <summary>A tap on a link: the client may take it (ShouldOverrideUrlLoading), else the view loads it.</summary>
        public bool FollowLink(string url)
        {
            if (client != null && client.ShouldOverrideUrlLoading(this, url)) return true;
            LoadUrl(url);
            return false;
        }

        public virtual void FreeMemory() { }
        public virtual void Destroy() { IsDestroyed = true; Data = null; }
    }
}
