/*
 * Reads order numbers and tracking numbers from a CSV or Excel file into a two-column table, then
 * drives an embedded browser through the RMS login pages and, order by order, fills each order's
 * tracking number and carrier on its page and submits it. The start button click loads the file
 * and opens the login page. Each finished page load then raises webB1_DocumentCompleted, which
 * acts according to the shared state number DocCompCondition, and most steps set the next state
 * before they click or navigate. indx and _No keep the current table row across page loads, and
 * orders whose page shows the error image are collected in arr_on and reported after the last row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

using CommonSettings;


namespace r_shipNo1
{
    public partial class F_main : Form
    {

        /// <summary>
        /// Holds the two ID and password pairs typed into the login pages; it is reloaded after the
        /// settings dialog closes.
        /// </summary>
        private CommonSettings.CommonSetting set = new CommonSettings.CommonSetting();
        /// <summary>
        /// One row per order, where 受注 is the order number and 配送 the tracking number. The columns
        /// are added once in F_main_Load, and each run only clears the rows.
        /// </summary>
        DataTable dtOrder = new DataTable();

        /// <summary>
        /// Order numbers whose page showed the error image; cleared when writing starts and listed
        /// in one message at the end.
        /// </summary>
        List<string> arr_on = new List<string>();

        /// <summary>
        /// Step that the next DocumentCompleted event handles: 1 to 5 log in, and 10 and 11 write
        /// an order. The value 0 after a load error and 80 after the last order match no case, so
        /// later page loads do nothing.
        /// </summary>
        int DocCompCondition = 0;
        /// <summary>
        /// Index into dtOrder of the order being written.
        /// </summary>
        int indx = 0;

        /// <summary>
        /// Trimmed order number of the current row; it goes into the order page URL and into the
        /// form field names on that page.
        /// </summary>
        string _No = "";
        /// <summary>
        /// 1-based file column numbers taken from the settings memo; TryParse leaves 0 when the
        /// text is not a number.
        /// </summary>
        int Order_No1;
        int Ship_No1;

        /// <summary>
        /// Supplies the settings memo read at the start of each run.
        /// </summary>
        C_MarkKey KeyCtrl = new C_MarkKey();

        /// <summary>
        /// Excel instance and workbook opened by ReadExcel and closed in its finally block.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application oXls;
        Microsoft.Office.Interop.Excel.Workbook oWBook;


        public F_main()
        {
            InitializeComponent();
        }
        private void F_main_Load(object sender, EventArgs e)
        {
            // Both columns hold strings, so leading zeros read from the file are kept as text.
            dtOrder.Columns.Add("受注", Type.GetType("System.String"));
            dtOrder.Columns.Add("配送", Type.GetType("System.String"));
        }
        private void 環境設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the settings form closes, so the reload below runs only
            // after that.
            F_SetConfig f = new F_SetConfig();
            f.ShowDialog();
            f.Dispose();
            f=null;
            // 環境設定で保存したログイン情報を読み直す
            set.Reload();
        }

        private void btn_CSV_Click(object sender, EventArgs e)
        {
            string[] arr;
            string[] arr_na = { "1", "1", "2" };

            // The settings memo is "skip flag,order column,tracking column", for example "0,3,5".
            // Column numbers count from 1. An empty line falls back to 1,1,2: header row skipped,
            // order number in column 1, tracking number in column 2.
            string line = KeyCtrl.ReadMemo();
            if (line == "")
                arr = arr_na;
            else
                arr = line.Split(',');

            // Example: the memo "0,3,5" gives Order_No1 3 and Ship_No1 5, so the CSV line
            // "a,b,1001,c,9876" yields order "1001" and tracking "9876".
            Int32.TryParse(arr[1], out Order_No1);
            Int32.TryParse(arr[2], out Ship_No1);

            // Rows from the previous run are removed before reading.
            dtOrder.Clear();

            // Turned off before reading so a second click cannot start another run while this one
            // is going.
            ButtonEnabled(false);

            // A skip flag of "0" reads from the first line or row, and any other value skips one.
            // CSV lines count from 0 and Excel rows from 1, hence the different arguments.
            if(radioBtn_csv.Checked){
                if (arr[0] == "0")
                    ReadCSV(0);
                else
                    ReadCSV(1);
            }else{
                if (arr[0] == "0")
                    ReadExcel(1);
                else
                    ReadExcel(2);            
            }

            // When no rows were read (for example the file dialog was cancelled), the run stops
            // here and the login does not start.
            if (dtOrder.Rows.Count == 0)
            {
                MessageBox.Show("データがありません。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ButtonEnabled(true);
                return;
            }

            // The button stays off while the login and writing run; rms_last_data turns it back on
            // at the end, RMS_login_End when the user declines to write.
            DocCompCondition = 1;
            // Only navigates; case 1 fills the login form once this page has loaded.
            webB1.Navigate("https://glogin.rms.rakuten.co.jp/?sp_id=1");

        }
        private void webB1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // Each case acts on the page that has just finished loading.
                switch (DocCompCondition)
                {
                    //----------------------------------------------------------
                    //          RMSログイン画面
                    //----------------------------------------------------------
                    case 1:
                        // Each field gets focus before its text is set, and the password field
                        // also gets onchange raised before submit is clicked.
                        webB1.Document.All.GetElementsByName("login_id")[0].InvokeMember("focus");
                        webB1.Document.All.GetElementsByName("login_id")[0].InnerText = set.R_login_id;

                        webB1.Document.All.GetElementsByName("passwd")[0].InvokeMember("focus");
                        webB1.Document.All.GetElementsByName("passwd")[0].InnerText = set.R_login_pass;
                        webB1.Document.All.GetElementsByName("passwd")[0].RaiseEvent("onchange");
                        webB1.Document.All.GetElementsByName("submit")[0].InvokeMember("click");
                        DocCompCondition++;
                        break;
                    //---- R-Login認証失敗 -------------------------------------
                    case 2:
                        // If the first login form is still there after submitting, the first ID
                        // and password were rejected and the form closes.
                        if (webB1.Document.All.GetElementsByName("login_id").Count > 0)
                        {
                            MessageBox.Show("R-Loginの認証に失敗しました。ID/パスワードをご確認ください。",
                                "ログインエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Close();
                            return;
                        }

                        webB1.Document.All.GetElementsByName("user_id")[0].InvokeMember("focus");
                        webB1.Document.All.GetElementsByName("user_id")[0].InnerText = set.R_user_id;

                        webB1.Document.All.GetElementsByName("user_passwd")[0].InvokeMember("focus");
                        webB1.Document.All.GetElementsByName("user_passwd")[0].InnerText = set.R_user_pass;
                        webB1.Document.All.GetElementsByName("user_passwd")[0].RaiseEvent("onchange");
                        webB1.Document.All.GetElementsByName("submit")[0].InvokeMember("click");
                        DocCompCondition++;
                        break;
                    //---- RMS認証失敗 -----------------------------------------
                    case 3:
                        // Likewise, the second form still being present means the second pair was
                        // rejected.
                        if (webB1.Document.All.GetElementsByName("user_id").Count > 0)
                        {
                            MessageBox.Show("楽天会員の認証に失敗しました。ID/パスワードをご確認ください。",
                                "ログインエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Close();
                            return;
                        }
                        webB1.Document.All.GetElementsByName("submit")[0].InvokeMember("click");
                        DocCompCondition++;
                        break;
                    case 4:
                        // Submits the page's first form without looking at its contents.
                        webB1.Document.Forms[0].InvokeMember("submit");
                        DocCompCondition++;
                        break;
                    // The state stays 5 while PlusOnePage finds and clicks the menu button, so the
                    // next page is checked again; a page without that button starts the writing.
                    case 5:
                        webB1.Document.Body.SetAttribute("onLoad", "");
                        if (PlusOnePage())
                            break;
                        //---- RMS書き込み
                        RMS_login_End();
                        break;
                    case 6:     //認証エラー
                        // When the page text reports an authentication error, the login restarts
                        // at step 1.
                        if (webB1.Document.Body.InnerText.Contains("認証エラーが発生"))
                        {
                            webB1.Navigate("https://glogin.rms.rakuten.co.jp/?sp_id=1");
                            DocCompCondition = 1;
                        }else
                            RMS_login_End();
                        break;
                    //----------------------------------------------------------
                    // RMS書き込み
                    case 10:
                        // A page whose HTML contains this image name records the order as failed
                        // and moves to the next row without filling anything.
                        if (webB1.Document.Body.InnerHtml.Contains("error38.gif"))
                        {
                            arr_on.Add(_No);

                            rms_last_data();
                        }
                        else
                        {
                            // State 11 makes the page that loads after the submit move on to the
                            // next row.
                            inMainTable();
                            DocCompCondition = 11;
                        }

                        break;
                    case 11:
                        rms_last_data();
                        break;

                }
            }
            catch (Exception E1)
            {
                // The message begins with the state number where loading failed; the state then
                // becomes 0, so later page loads are ignored.
                MessageBox.Show(DocCompCondition.ToString() + "：ページ読み込み中にエラーが発生いたしました。\n\n[PrintScreen]キーを押してペイントなどのソフトに貼り付け、このソフトは終了してください。\n\n\n----<詳細>----\n" + E1.Message,
                                    "ページ読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DocCompCondition = 0;
            }
        }
        /// <summary>
        /// RMS書き込み開始
        /// </summary>
        private bool RMS_login_End()
        {
            // Example: with 25 rows the question starts "25 件". No re-enables the start button and
            // leaves the browser on the current page.
            DialogResult res=MessageBox.Show(dtOrder.Rows.Count.ToString() + " 件：RMSに書込みしてよいですか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No)
            {
                ButtonEnabled(true);
                return false;
            }

            // Failures from a previous run are dropped before the first order.
            arr_on.Clear();

            indx = 0;
            // btn_CSV_Click starts the login only when rows were read, so Rows[0] exists here.
            _No = dtOrder.Rows[indx]["受注"].ToString().Trim();
            webB1.Navigate("https://order.rms.rakuten.co.jp/rms/mall/order/rb/vc?__event=BO02_001_013&order_number=" + _No);
            DocCompCondition = 10;
            return true;
        }
        /// <summary>
        /// RMS書き込み継続/終了
        /// </summary>
        private void rms_last_data()
        {
            // Called after each order, from case 10 on the error image or from case 11 after the
            // submit.
            indx++;
            if (indx < dtOrder.Rows.Count)
            {
                _No = dtOrder.Rows[indx]["受注"].ToString().Trim();
                webB1.Navigate("https://order.rms.rakuten.co.jp/rms/mall/order/rb/vc?__event=BO02_001_013&order_number=" + _No);
                DocCompCondition = 10;
            }
            else
            {
                // Example: failures "101" and "205" are listed as "101, 205".
                if (arr_on.Count > 0)
                {
                    string s = arr_on[0];
                    for (int i = 1; i < arr_on.Count; i++)
                        s += ", " + arr_on[i];
                    MessageBox.Show("以下の受注番号 は書込みできませんでした。\r\n"+s,
                    "書込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                MessageBox.Show("処理終了",
                    "RMS操作終了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // 80 matches no case, so page loads after the run do nothing until the next start.
                DocCompCondition = 80;
                ButtonEnabled(true);
            }
        }
        /// <summary>
        /// メインページ入力開始 
        /// </summary>
        private void inMainTable()
        {
            // An empty tracking number skips the filling, but the B016 button below is still
            // clicked.
            string ship_no = dtOrder.Rows[indx]["配送"].ToString().Trim();

            if (ship_no != "")
            {
                // Field names on the order page join the order number and this basket ID; for
                // order "123" with basket ID "7" the tracking field is shipping_number_123_7.
                string BI = webB1.Document.All.GetElementsByName("basket_id_" + _No)[0].GetAttribute("value");

                if (webB1.Document.All.GetElementsByName("shipping_number_" + _No + "_" + BI).Count > 0)
                {
                    // Slashes become hyphens, so "1234/5678" is entered as "1234-5678".
                    webB1.Document.All.GetElementsByName("shipping_number_" + _No + "_" + BI)[0].InnerText = ship_no.Replace("/","-");
                }

                if (webB1.Document.All.GetElementsByName("deliver_company_" + _No + "_" + BI).Count > 0)
                {
                    // Selects the first option whose text exactly equals the combo box text; when
                    // none matches, the carrier selection is left as it was.
                    HtmlElementCollection elems = webB1.Document.All.GetElementsByName("deliver_company_" + _No + "_" + BI)[0].GetElementsByTagName("option");
                    foreach (HtmlElement select in elems)
                    {
                        if (select.InnerText == comboBox1.Text)
                        {
                            select.SetAttribute("selected", "selected");
                            break;
                        }
                    }
                }                
            }
            // Submits the page whatever was filled; the page that loads next is handled by case
            // 11.
            webB1.Document.All.GetElementsByName("B016")[0].InvokeMember("click");
            return;

        }
        /// <summary>
        /// RMS操作終了済画面
        /// </summary>
        private bool PlusOnePage()
        {
            // Clicks the first input whose value is the menu button caption and returns true;
            // false means the page has no such button.
            foreach (HtmlElement nd in webB1.Document.Body.GetElementsByTagName("input"))
            {
                if (nd.GetAttribute("value") == "RMSメインメニューへ進む")
                {
                    nd.InvokeMember("click");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Excelファイル読み込み
        /// </summary>
        private void ReadExcel(int cc)
        {
            //スプレッドシート読み込み
            string filePass1 = ShowOpenFileDialog("Excel", "(*.xls;*.xlsx)|*.xls;*.xlsx|");

            if (filePass1 == "")
                return;

            // A new hidden Excel instance is started for each read.
            oXls = new Microsoft.Office.Interop.Excel.Application();
            oXls.Visible = false;
            oWBook = null;

            try
            {
                oWBook = oXls.Workbooks.Open(filePass1,
                    Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value);

                Microsoft.Office.Interop.Excel.Worksheet oWS;
                // Only the first sheet is read.
                oWS = (Microsoft.Office.Interop.Excel.Worksheet)oWBook.Sheets[1];

                // The last used cell gives the last row; every row from cc up to it is added,
                // blank ones as empty strings.
                Microsoft.Office.Interop.Excel.Range lastcel = oWS.Cells.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell, Missing.Value);
                int lastrow = lastcel.Row;
                DataRow new_row;
                while (cc <= lastrow)
                {
                    new_row = dtOrder.NewRow();

                    // Text is the cell's displayed text, so a number shown without its leading
                    // zero is read without it.
                    Microsoft.Office.Interop.Excel.Range cel = (Microsoft.Office.Interop.Excel.Range)oWS.Cells[cc, Order_No1];
                    new_row["受注"] = cel.Text.ToString();

                    cel = (Microsoft.Office.Interop.Excel.Range)oWS.Cells[cc, Ship_No1];
                    new_row["配送"] = cel.Text.ToString();

                    dtOrder.Rows.Add(new_row);

                    cc++;
                }
            }
            catch (Exception E1)
            {
                MessageBox.Show("該当ファイルの読み込みにエラーが発生しました。\n\n\n----<詳細>----\n" + E1.Message,
                    "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The workbook and Excel are closed whether or not the reading succeeded.
                if (oWBook != null)
                    oWBook.Close(Missing.Value, Missing.Value, Missing.Value);
                oXls.Quit();
            }

        }

        /// <summary>
        /// 各ファイル読み込み
        /// </summary>
        private void ReadCSV(int s_cc)
        {
            //ファイル選択
            string filePass1 = ShowOpenFileDialog("CSV", "(*.csv)|*.csv|");

            // Counts every line, blank ones included. With s_cc 1, lines "x", "", "1001,9876" skip
            // "x", ignore the blank line and read the third.
            int cc = 0;
            string[] ABC;
            StreamReader r = null;

            if (filePass1 == "")
                return;
            else
            {
                try
                {
                    // Lines are decoded as Shift_JIS.
                    r = new StreamReader(filePass1, System.Text.Encoding.GetEncoding("Shift_JIS"));
                    while (r.Peek() > -1)
                    {
                        string s = r.ReadLine();
                        if (s != "")
                        {
                            if (cc >= s_cc)
                            {
                                // A plain comma split: memo column n is array index n-1.
                                ABC = s.Split(',');
                                DataRow new_row = dtOrder.NewRow();
                                new_row["受注"] = ABC[Order_No1 - 1];
                                new_row["配送"] = ABC[Ship_No1 - 1];
                                dtOrder.Rows.Add(new_row);
                            }
                        }
                        cc++;
                    }
                }
                catch (Exception E1)
                {
                    //何かエラーが起きた時の処理
                    MessageBox.Show("該当ファイルの読み込みにエラーが発生しました。\n\n\n----<詳細>----\n" + E1.Message,
                        "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The reader is closed whether reading succeeded or threw.
                    if (r != null)
                    {
                        r.Close();
                        r.Dispose();
                    }
                }
            }
        }

        private void ButtonEnabled(bool b)
        {
            // Only the start button is toggled; the format choice and the carrier box stay
            // editable during a run.
            btn_CSV.Enabled = b;

        }

        /// <summary>
        /// ファイル選択ダイアログ
        /// </summary>
        private string ShowOpenFileDialog(string name1, string kakutyo) //OpenFileDialogクラスのインスタンスを作成
        {
            // Example: ("CSV", "(*.csv)|*.csv|") builds the filter
            // "CSVファイル(*.csv)|*.csv|すべてのファイル|*.*". When a path is saved in the settings, the
            // dialog opens in that file's folder with its name filled in.
            OpenFileDialog ofd = new OpenFileDialog();
            //ファイル名に表示する文字列を設定する
            if (r_shipNo1.Properties.Settings.Default.file_str != "")
            {
                ofd.FileName = Path.GetFileName(r_shipNo1.Properties.Settings.Default.file_str);
                ofd.InitialDirectory = Path.GetDirectoryName(r_shipNo1.Properties.Settings.Default.file_str);
            }
            else
            {
                ofd.FileName = "";
                ofd.InitialDirectory = "";
            }
            //表示するファイルの種類を設定する
            ofd.Filter = name1 + "ファイル" + kakutyo + "すべてのファイル|*.*";
            //指定した文字列が[ファイルの種類]ボックスで最初に表示されるようになる
            ofd.FilterIndex = 0;
            //タイトルを設定する
            ofd.Title = "CSVファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            else
            {
                // An empty string means cancelled; both readers then return without adding rows,
                // and btn_CSV_Click reports that there is no data.
                return "";
            }
        }

        private void バージョン情報ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Shows the product name and version from the assembly metadata.
            MessageBox.Show(System.Windows.Forms.Application.ProductName + " バージョン情報：" + System.Windows.Forms.Application.ProductVersion);
        }

        private void マニュアルToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the manual page with the system's default handler.
            System.Diagnostics.Process.Start("http://www.manualsite.example/manual/rms_ship_no.html");
        }


    }
}
