// Stand-in browser engine for Mono's System.Windows.Forms.WebBrowser, which has no engine on
// Debian. Mono loads it as the assembly mono-webkit when MONO_BROWSER_ENGINE=webkit. It fetches
// pages over HTTP with cookies, builds a small DOM from simple HTML and submits forms; it runs no
// scripts and draws nothing. When MONO_WEBKIT_SITE is set (e.g. http://127.0.0.1:8731), every
// request goes to that address with the same path and query, while pages keep their own URL.
namespace Mono.WebKit
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using Mono.WebBrowser;
    using Mono.WebBrowser.DOM;

    public class WebBrowser : IWebBrowser
    {
        private IntPtr handle;
        private readonly CookieContainer cookies = new CookieContainer();
        // WinForms keeps the document object it was first given, so each page is loaded into it.
        private readonly Node document = new Node { Tag = "#document" };

        public WebBrowser() { document.Browser = this; }

        public bool Load(IntPtr handle, int width, int height) { this.handle = handle; return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }
        public bool Initialized { get { return true; } }
        /// <summary>
        /// Returns null in this stub, whereas a real engine gives the page's window object.
        /// </summary>
        public IWindow Window { get { return null; } }
        public IDocument Document { get { return (IDocument)Dom.Wrap(typeof(IDocument), document); } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return (INavigation)Dom.Wrap(typeof(INavigation), this); } }

        /// <summary>
        /// Of all these events only LoadFinished is ever raised in this stub; a real engine also
        /// raises LoadStarted, ProgressChanged and the others while a page loads.
        /// </summary>
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        /// <summary>INavigation.Go(string), reached through the proxy.</summary>
        public void Go(string url) { Open(url, null); }

        /// <summary>Fetches in the background, then loads the page and raises LoadFinished on the UI thread.</summary>
        internal void Open(string url, string post)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                string html;
                try { html = Fetch(url, post); }
                catch (WebException e) { html = "<html><body>" + WebUtility.HtmlEncode(e.Message) + "</body></html>"; }
                Control.FromHandle(handle).BeginInvoke((MethodInvoker)delegate
                {
                    document.Load(html, url);
                    if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
                });
            });
        }

        private string Fetch(string url, string post)
        {
            Uri uri = new Uri(url);
            string site = Environment.GetEnvironmentVariable("MONO_WEBKIT_SITE");
            if (!string.IsNullOrEmpty(site)) uri = new Uri(new Uri(site), uri.PathAndQuery);
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.CookieContainer = cookies;
            if (post != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(post);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            // The body is always decoded as UTF-8 whatever charset the response declares, unlike a
            // browser, which follows the declared charset.
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// One node of a page: the document ("#document"), an element, or text (Tag null). Its public
    /// members are reached through Dom under the names of the IDocument and IElement members.
    /// </summary>
    public class Node
    {
        private static readonly string[] Empty = { "input", "img", "br", "hr", "meta", "link" };
        internal string Tag, Text, Location;
        internal WebBrowser Browser;
        internal Node Parent;
        internal List<Node> Kids = new List<Node>();
        internal Dictionary<string, string> Attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal void Load(string html, string url)
        {
            Location = url;
            Kids.Clear();
            Node cur = this;
            // Tags are found with one regular expression instead of an HTML parser, so text inside
            // script or style elements is split into tags, unlike a browser, which treats it as
            // raw text.
            foreach (Match m in Regex.Matches(html, @"<!--.*?-->|<![^>]*>|<(/?)([a-zA-Z][\w-]*)([^>]*)>|[^<]+|<", RegexOptions.Singleline))
            {
                if (m.Value.StartsWith("<!")) continue;
                if (!m.Groups[2].Success) { cur.Add(new Node { Text = WebUtility.HtmlDecode(m.Value) }); continue; }
                string tag = m.Groups[2].Value.ToLower();
                if (m.Groups[1].Value == "/")
                {
                    for (Node n = cur; n != this; n = n.Parent)
                        if (n.Tag == tag) { cur = n.Parent; break; }
                    continue;
                }
                var el = new Node { Tag = tag };
                foreach (Match a in Regex.Matches(m.Groups[3].Value, @"([^\s=/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?"))
                    el.Attrs[a.Groups[1].Value] = WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value);
                cur.Add(el);
                if (!Empty.Contains(tag) && !m.Groups[3].Value.EndsWith("/")) cur = el;
            }
        }

        private void Add(Node n) { n.Parent = this; Kids.Add(n); }

        private IEnumerable<Node> Descendants()
        {
            return Kids.Where(k => k.Tag != null).SelectMany(k => new[] { k }.Concat(k.Descendants()));
        }

        private static List<object> Collection(IEnumerable<Node> nodes)
        {
            return nodes.Select(n => Dom.Wrap(typeof(IElement), n)).ToList();
        }

        private Node Root { get { return Parent == null ? this : Parent.Root; } }

        public string TagName { get { return Tag.ToUpper(); } }
        public string Url { get { return Root.Location; } }
        public Node DocumentElement { get { return Kids.FirstOrDefault(k => k.Tag == "html") ?? this; } }
        public Node Body { get { return Descendants().FirstOrDefault(k => k.Tag == "body") ?? DocumentElement; } }
        public List<object> All { get { return Collection(Descendants()); } }
        public List<object> Forms { get { return GetElementsByTagName("form"); } }
        public List<object> GetElementsByTagName(string tag) { return Collection(Descendants().Where(k => k.Tag == tag.ToLower())); }
        public bool HasAttribute(string name) { return Attrs.ContainsKey(name); }
        public string GetAttribute(string name) { string v; return Attrs.TryGetValue(name, out v) ? v : ""; }

        public void SetAttribute(string name, string value)
        {
            // One option of a select is chosen at a time.
            if (Tag == "option" && name.ToLower() == "selected")
                foreach (Node o in Parent.Kids) o.Attrs.Remove("selected");
            Attrs[name] = value;
        }

        public string InnerText
        {
            get { return Tag == null ? Text : string.Concat(Kids.Select(k => k.InnerText)); }
            set
            {
                // As in Internet Explorer, an input's text is its value.
                if (Tag == "input") Attrs["value"] = value;
                else { Kids.Clear(); Add(new Node { Text = value }); }
            }
        }

        public string InnerHTML { get { return string.Concat(Kids.Select(k => k.OuterHTML)); } }

        public string OuterHTML
        {
            get
            {
                if (Tag == null) return WebUtility.HtmlEncode(Text);
                string attrs = string.Concat(Attrs.Select(a => " " + a.Key + "=\"" + WebUtility.HtmlEncode(a.Value) + "\""));
                return "<" + Tag + attrs + ">" + (Empty.Contains(Tag) ? "" : InnerHTML + "</" + Tag + ">");
            }
        }

        /// <summary>WinForms runs InvokeMember on the element's Owner, so each node is its own owner.</summary>
        public Node Owner { get { return this; } }

        /// <summary>
        /// Only scripts containing "submit()" or "click()" do anything here and the result is
        /// always "", whereas a real engine runs the JavaScript and returns its result.
        /// </summary>
        public string InvokeScript(string script)
        {
            string type = GetAttribute("type").ToLower();
            if (script.Contains("submit()")) Submit(null);
            else if (script.Contains("click()") && (Tag == "input" && (type == "submit" || type == "image") || Tag == "button" && type != "button"))
            {
                Node form = Parent;
                while (form != null && form.Tag != "form") form = form.Parent;
                if (form != null) form.Submit(this);
            }
            return "";
        }

        private void Submit(Node button)
        {
            var pairs = new List<string>();
            // Disabled fields are still sent in this stub, unlike a browser, which leaves them out
            // of a submission.
            foreach (Node n in Descendants().Where(n => n.GetAttribute("name") != ""))
            {
                string type = n.GetAttribute("type").ToLower(), value = null;
                if (n.Tag == "input" && (type == "submit" || type == "image" || type == "button" || type == "reset"))
                    value = n == button ? n.GetAttribute("value") : null;
                else if (type == "checkbox" || type == "radio")
                    value = n.HasAttribute("checked") ? (n.HasAttribute("value") ? n.GetAttribute("value") : "on") : null;
                else if (n.Tag == "input") value = n.GetAttribute("value");
                else if (n.Tag == "textarea") value = n.InnerText;
                else if (n.Tag == "select")
                {
                    var options = n.Descendants().Where(o => o.Tag == "option").ToList();
                    Node o1 = options.FirstOrDefault(o => o.HasAttribute("selected")) ?? options.FirstOrDefault();
                    value = o1 == null ? null : o1.HasAttribute("value") ? o1.GetAttribute("value") : o1.InnerText;
                }
                if (value != null) pairs.Add(Uri.EscapeDataString(n.GetAttribute("name")) + "=" + Uri.EscapeDataString(value));
            }
            string data = string.Join("&", pairs);
            string action = new Uri(new Uri(Url), GetAttribute("action")).ToString();
            if (GetAttribute("method").ToLower() == "post") Root.Browser.Open(action, data);
            else Root.Browser.Open(new UriBuilder(action) { Query = data }.Uri.ToString(), null);
        }
    }

    /// <summary>
    /// Hands each call of a Mono.WebBrowser interface to the public member of the same name and
    /// parameters on a plain object; a member it lacks does nothing and returns a default value.
    /// Results that are not yet of the interface's type are wrapped in turn.
    /// </summary>
    internal class Dom : RealProxy
    {
        private readonly object target;

        private Dom(Type type, object target) : base(type) { this.target = target; }

        internal static object Wrap(Type type, object target) { return new Dom(type, target).GetTransparentProxy(); }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type returns = ((MethodInfo)call.MethodBase).ReturnType;
            MethodInfo own = target.GetType().GetMethod(call.MethodName, (Type[])call.MethodSignature);
            object result = own == null ? null : own.Invoke(target, call.Args);
            if (result == null && returns.IsValueType && returns != typeof(void)) result = Activator.CreateInstance(returns);
            else if (result != null && returns.IsInterface && !returns.IsInstanceOfType(result)) result = Wrap(returns, result);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
