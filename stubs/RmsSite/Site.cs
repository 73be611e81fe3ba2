// Stand-in for the shop's RMS back office, which can't be reached from here: a small HTTP server on
// 127.0.0.1 serving the page chain that F_main walks (R-Login, member login, two notice pages, the
// main menu and the order pages), with the accounts and orders given at start. Each tracking number
// written is printed, and /orders lists every order with what was written to it.
// Start: mono RmsSite.exe PORT LOGIN_ID PASSWD USER_ID USER_PASSWD ORDER_NUMBER...
namespace RmsSite
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web;

    public class Site
    {
        private static readonly string[] Carriers = { "ヤマト運輸", "佐川急便", "日本郵便", "西濃運輸", "西武運輸", "福山通運", "名鉄運輸", "トナミ運輸", "第一貨物", "新潟運輸", "中越運送", "岡山県貨物運送", "久留米運送", "山陽自動車運送", "日通トランスポート", "エコ配", "日本通運", "その他" };
        private readonly HttpListener listener = new HttpListener();
        private readonly string[] account;
        private string session = Guid.NewGuid().ToString("N");

        /// <summary>Order number → { tracking number, carrier }, both "" until written.</summary>
        public readonly Dictionary<string, string[]> Orders = new Dictionary<string, string[]>();

        /// <param name="account">login_id, passwd, user_id, user_passwd</param>
        public Site(int port, string[] account, IEnumerable<string> orders)
        {
            this.account = account;
            foreach (string o in orders) Orders[o] = new[] { "", "" };
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            new Site(int.Parse(args[0]), args.Skip(1).Take(4).ToArray(), args.Skip(5)).Start();
            Console.WriteLine("RMS site stand-in: http://127.0.0.1:" + args[0] + "/orders");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch (Exception) { return; }
                NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd());
                byte[] page = Encoding.UTF8.GetBytes("<html><body>" + Page(c, form) + "</body></html>");
                c.Response.ContentType = "text/html; charset=utf-8";
                c.Response.OutputStream.Write(page, 0, page.Length);
                c.Response.Close();
            }
        }

        private static string Form(string action, string fields, string button)
        {
            return "<form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(action) + "\">" + fields + "<input type=\"submit\"" + button + "></form>";
        }

        private static string Text(string label, string name, string type = "text", string value = "")
        {
            return "<p>" + label + " <input type=\"" + type + "\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"></p>";
        }

        private string Page(HttpListenerContext c, NameValueCollection form)
        {
            string rLogin = "<h1>R-Login</h1>" + Form("/rlogin", Text("R-Login ID", "login_id") + Text("パスワード", "passwd", "password"), " name=\"submit\" value=\"次へ\"");
            string userLogin = "<h1>楽天会員ログイン</h1>" + Form("/ulogin", Text("ユーザーID", "user_id") + Text("パスワード", "user_passwd", "password"), " name=\"submit\" value=\"ログイン\"");
            switch (c.Request.Url.AbsolutePath)
            {
                case "/":
                    return rLogin;
                case "/rlogin":
                    return form["login_id"] == account[0] && form["passwd"] == account[1] ? userLogin : rLogin;
                case "/ulogin":
                    if (form["user_id"] != account[2] || form["user_passwd"] != account[3]) return userLogin;
                    session = Guid.NewGuid().ToString("N");
                    c.Response.AppendCookie(new Cookie("rms", session, "/"));
                    return "<p>ログインしました。</p>" + Form("/notice", "", " name=\"submit\" value=\"次へ\"");
                case "/notice":
                    return "<p>お知らせ</p><form method=\"post\" action=\"/notice2\"><input type=\"hidden\" name=\"read\" value=\"1\"></form>";
                case "/notice2":
                    return "<p>ご利用上の注意</p>" + Form("/menu", "", " value=\"RMSメインメニューへ進む\"");
                case "/menu":
                    return "<h1>RMSメインメニュー</h1><a href=\"/orders\">受注一覧</a>";
                case "/orders":
                    return "<table border=\"1\"><tr><th>受注番号</th><th>お荷物伝票番号</th><th>配送会社</th></tr>" + string.Concat(Orders.Select(o =>
                        "<tr><td>" + HttpUtility.HtmlEncode(o.Key) + "</td><td>" + HttpUtility.HtmlEncode(o.Value[0]) + "</td><td>" + o.Value[1] + "</td></tr>")) + "</table>";
                case "/rms/mall/order/rb/vc":
                    return Order(c, form);
            }
            c.Response.StatusCode = 404;
            return "Not Found";
        }

        private string Order(HttpListenerContext c, NameValueCollection form)
        {
            Cookie cookie = c.Request.Cookies["rms"];
            if (cookie == null || cookie.Value != session) return "<p>認証エラーが発生しました。ログインしてください。</p>";
            string no = c.Request.QueryString["order_number"] ?? "";
            string[] order;
            if (!Orders.TryGetValue(no, out order)) return "<img src=\"/img/error38.gif\"><p>受注番号 " + HttpUtility.HtmlEncode(no) + " は見つかりません。</p>";
            string basket = (Orders.Keys.ToList().IndexOf(no) + 101).ToString(), suffix = no + "_" + basket;
            if (c.Request.HttpMethod == "POST")
            {
                int carrier;
                order[0] = form["shipping_number_" + suffix] ?? "";
                order[1] = int.TryParse(form["deliver_company_" + suffix], out carrier) && carrier > 0 && carrier <= Carriers.Length ? Carriers[carrier - 1] : "";
                Console.WriteLine("更新: " + no + " " + order[0] + " " + order[1]);
                return "<p>受注番号 " + HttpUtility.HtmlEncode(no) + " を更新しました。</p>";
            }
            string options = "<option value=\"0\">選択してください</option>" + string.Concat(Carriers.Select((name, i) =>
                "<option value=\"" + (i + 1) + "\"" + (name == order[1] ? " selected=\"selected\"" : "") + ">" + name + "</option>"));
            return "<h1>受注番号 " + HttpUtility.HtmlEncode(no) + "</h1>" + Form(c.Request.Url.PathAndQuery,
                "<input type=\"hidden\" name=\"basket_id_" + no + "\" value=\"" + basket + "\">" + Text("お荷物伝票番号", "shipping_number_" + suffix, "text", order[0]) +
                "<p>配送会社 <select name=\"deliver_company_" + suffix + "\">" + options + "</select></p>", " name=\"B016\" value=\"更新\"");
        }
    }
}
