/*
 * Runs the main form's start button end to end against a local Site and checks both the dialogs
 * the program shows and the orders the Site ends up holding. The constructor finds a free loopback
 * port, starts the Site on it and sets MONO_WEBKIT_SITE to its address before any test creates
 * F_main. xUnit builds a new instance for each test, so each test gets a fresh Site that Dispose
 * stops. Each test opens the settings dialog through Start, then answers the file dialog and
 * message boxes with Ui.Run steps in the order the program shows them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using RmsSite;
using Xunit;

namespace r_shipNo1.Tests
{
    /// <summary>スタート end to end, through the browser engine and RMS site stand-ins.</summary>
    public class JobTests : IDisposable
    {
        private const string Title = "CSVファイルを選択してください";
        private readonly Site site;

        public JobTests()
        {
            // Port 0 asks the OS for any free port; the listener is stopped at once so that only
            // the number is kept for the Site.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The first array holds the same four values Settings types in when given "rpass", and
            // the second lists the order numbers the Site knows, so an order such as X-9 is
            // reported as not written.
            site = new Site(port, new[] { "shop", "rpass", "member", "mpass" }, new[] { "X-1", "X-2" });
            site.Start();
            Environment.SetEnvironmentVariable("MONO_WEBKIT_SITE", "http://127.0.0.1:" + port);
        }

        public void Dispose() { site.Stop(); }

        /// <summary>
        /// Test files are read from a "data" folder beside the test assembly.
        /// </summary>
        private static string Data(string name) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name); }

        /// <summary>環境設定 filled in and saved: header row skipped, order number in column 2, tracking number in column 4.</summary>
        private static Action<Form> Settings(string rLoginPass)
        {
            return f =>
            {
                Ui.Find<TextBox>(f, "txt_LoginId").Text = "shop";
                Ui.Find<TextBox>(f, "txt_LoginPass").Text = rLoginPass;
                Ui.Find<TextBox>(f, "txt_UserId").Text = "member";
                Ui.Find<TextBox>(f, "txt_UserPass").Text = "mpass";
                Ui.Find<CheckBox>(f, "chk_Header").Checked = true;
                // Column numbers are those of the order number and tracking number in the data
                // files.
                Ui.Find<NumericUpDown>(f, "num_Order").Value = 2;
                Ui.Find<NumericUpDown>(f, "num_Ship").Value = 4;
                Ui.Press("保存")(f);
            };
        }

        /// <summary>
        /// Ui.Menu blocks while the modal settings dialog is open, so the first Ui.Run step answers
        /// it, and only then are the input format and carrier chosen and the start button clicked,
        /// which opens the file dialog.
        /// </summary>
        private static void Start(F_main main, bool excel)
        {
            main.Show();
            Ui.Menu(main, "環境設定");
            Ui.Find<RadioButton>(main, excel ? "radioBtn_e" : "radioBtn_csv").Checked = true;
            Ui.Find<ComboBox>(main, "comboBox1").Text = "佐川急便";
            Ui.Find<Button>(main, "btn_CSV").PerformClick();
        }

        [Theory]
        [InlineData(false, "orders.csv")]
        [InlineData(true, "orders.xlsx")]
        public void スタート_writes_each_known_order_and_reports_the_unknown_one(bool excel, string file)
        {
            using (var main = new F_main())
            {
                // The steps answer, in order, the settings dialog, the file dialog, the write
                // confirmation, the report of the unwritten order and the closing message; the
                // confirmation counts three rows although only two orders are known.
                var seen = Ui.Run(() => Start(main, excel),
                    Settings("rpass"), Ui.Open(Data(file)), Ui.Press("Yes"), Ui.Press("OK"), Ui.Press("OK"));

                Assert.Equal(new[] { "環境設定", Title, "3 件：RMSに書込みしてよいですか？", "以下の受注番号 は書込みできませんでした。\r\nX-9", "処理終了" }, seen);
                // Each stored order holds the tracking number as read, with its hyphen, followed
                // by the chosen carrier.
                Assert.Equal(new[] { "111-222", "佐川急便" }, site.Orders["X-1"]);
                Assert.Equal(new[] { "444", "佐川急便" }, site.Orders["X-2"]);
            }
        }

        [Fact]
        public void A_wrong_R_Login_password_saved_after_a_run_is_reported()
        {
            using (var main = new F_main())
            {
                // The first run succeeds with the right password; the second saves a wrong one and
                // expects the login failure message without any write confirmation.
                Ui.Run(() => Start(main, false), Settings("rpass"), Ui.Open(Data("orders.csv")), Ui.Press("Yes"), Ui.Press("OK"), Ui.Press("OK"));
                var seen = Ui.Run(() => Start(main, false), Settings("wrong"), Ui.Open(Data("orders.csv")), Ui.Press("OK"));

                Assert.Equal(new[] { "環境設定", Title, "R-Loginの認証に失敗しました。ID/パスワードをご確認ください。" }, seen);
            }
        }

        [Fact]
        public void A_file_that_Excel_cannot_open_is_reported_and_stops_before_the_login()
        {
            using (var main = new F_main())
            {
                // Excel input is chosen but the CSV file is opened, so reading fails, the no-data
                // message follows and the start button is enabled again.
                var seen = Ui.Run(() => Start(main, true), Settings("rpass"), Ui.Open(Data("orders.csv")), Ui.Press("OK"), Ui.Press("OK"));

                Assert.StartsWith("該当ファイルの読み込みにエラーが発生しました。", seen[2]);
                Assert.Equal("データがありません。", seen[3]);
                Assert.True(Ui.Find<Button>(main, "btn_CSV").Enabled);
            }
        }

        [Fact]
        public void Cancelling_the_file_dialog_stops_before_the_login()
        {
            using (var main = new F_main())
            {
                // Start is not used here, so no settings dialog appears; the file dialog is
                // cancelled at once.
                var seen = Ui.Run(() => { main.Show(); Ui.Find<Button>(main, "btn_CSV").PerformClick(); }, Ui.Press("Cancel"), Ui.Press("OK"));
                // Leaves time for any page load to begin, so the null Document shows the browser
                // never navigated.
                Ui.Pump(1000);

                Assert.Equal(new[] { Title, "データがありません。" }, seen);
                Assert.Null(Ui.Find<WebBrowser>(main, "webB1").Document);
                Assert.True(Ui.Find<Button>(main, "btn_CSV").Enabled);
            }
        }
    }
}
