/*
 * Starts the Windows Forms application only after a license key check passes, and keeps two small
 * Shift_JIS text files under the user's roaming application data folder. Main creates a C_MarkKey
 * and calls MarkCodeRead. That method reads the saved key, validates it with Check using two
 * lookup tables that CreateTable fills once, and falls back to the F_MarkCode dialog when no
 * usable key is stored. Check derives an end date from characters of the key through MarkCodeDay,
 * then warns or asks for a new key as that date nears or passes. Overwrite stores a key, while
 * WriteMemo and ReadMemo keep a separate settings text.
 */
namespace r_shipNo1
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。ライセンスキーが確認できたときだけメイン画面を開きます。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before any window exists, and the key
            // check below can already show message boxes and the F_MarkCode dialog.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A false result ends Main without running the message loop, so the process exits
            // without showing any main window.
            if (new C_MarkKey().MarkCodeRead())
                Application.Run(new F_main());
        }
    }

    /// <summary>
    /// Holds the shared character tables used to check keys, plus the read and write helpers for
    /// the key file and the settings file.
    /// </summary>
    internal class C_MarkKey
    {
        /// <summary>
        /// dicFromInt and dicFromChar are inverse maps between table positions and characters. They
        /// start empty and are filled lazily by CreateTable, so every method that reads them first
        /// checks the count.
        /// </summary>
        private Dictionary<int, char> dicFromInt = new Dictionary<int, char>();
        private Dictionary<char, int> dicFromChar = new Dictionary<char, int>();
        /// <summary>
        /// Both paths are joined to the application data folder by plain string concatenation,
        /// which is why each starts with a backslash.
        /// </summary>
        private string MarkCodeFile = "\\MINEVIO\\shipNo1\\shipNo1AA.ccc";
        private string MemoFile = @"\JIVE\shipNo1\shipNo2BB.ccc";

        /// <summary>
        /// ダミー文字を作る
        /// </summary>
        /// <returns>10桁のランダム文字列</returns>
        public string Create_dmmy()
        {
            char[] chrDmy = new char[10];
            string strDmy = "";
            Random ran;
            int i;

            // Builds the tables on first use, because each instance starts with empty
            // dictionaries.
            if (dicFromInt.Count == 0) CreateTable();

            ran = new Random();         //ランダム値の初期化

            //偶数桁にダミー文字を入れる
            for (i = 1; i < chrDmy.Length; i += 2)
            {
                chrDmy[i] = this.dicFromInt[ran.Next(0, 61)];
            }

            // Random.Next excludes its upper bound, so every drawn index lies between 0 and 60 and
            // always exists in the table.
            for (i = 0; i < chrDmy.Length; i ++)
            {
                chrDmy[i] = this.dicFromInt[ran.Next(0, 61)];
            }

            // Joins the ten characters in order, so the returned string is always ten characters
            // long.
            for (i = 0; i < chrDmy.Length; i ++)
            {
                strDmy += chrDmy[i];
            }
            return strDmy;
        }

        /// <summary>
        /// Wraps a sum of two table positions back into the table range. With 62 entries, a sum of
        /// 70 becomes 8, and the largest possible sum, 122, becomes 60.
        /// </summary>
        private int CharMove(int intNumber)
        {
            return intNumber % dicFromInt.Count;
        }


        /// <summary>
        /// キー検証
        /// </summary>
        /// <param name="strKey">チェックする文字列</param>
        /// <returns>成功したらTrue 失敗（あわなかったら）False</returns>
        internal bool Check(string strKey, int flg)
        {
            // IsMatch looks for the pattern anywhere in the input, so a match guarantees at least
            // ten characters and the indexes 0 to 9 used below are in range.
            string strRegex = "[0-9a-zA-Z]{10}";

            int intKey = 0;
            char chrKey = ' ';
            int intDay;

            if (dicFromInt.Count == 0) CreateTable();

            //英数字10桁であるか、正規表現で検査
            if (!Regex.IsMatch(strKey, strRegex))
            {
                //合致しなかったら、関数を終了
                return false;
            }

            //数値計算によるキーチェック（のようなもの）
            intKey = dicFromChar[strKey[9]] + dicFromChar[strKey[7]];
            // The first character acts as a checksum of the characters at positions 9 and 7. For
            // example, if they map to 40 and 30, the sum 70 wraps to 8, and position 0 must hold
            // the character mapped to 8.
            chrKey = dicFromInt[CharMove(intKey)];

            //文字が一致しているか
            if (chrKey == strKey[0])
            {
                // Days remaining until the end date that is encoded in the key; a negative value
                // means the date has passed.
                intDay = MarkCodeDay(strKey);
                if (flg == 1)
                {
                    // When the key has expired, execution reaches return true only if the
                    // replacement dialog closes with OK.
                    if (intDay < 0)
                    {
                        MessageBox.Show("有効期限切です。\n次のライセンスキーを入力してください。", "有効期限切れ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        F_MarkCode f = new F_MarkCode();
                        if (f.ShowDialog() != DialogResult.OK) return false;
                    }
                    else if (intDay < 7)
                    {
                        // The answer to this warning and the result of the dialog do not change
                        // the outcome: a key with 0 to 6 days left still returns true.
                        if (MessageBox.Show("もうすぐ 3ヶ月 有効期限が切れます。\n担当者( http://www.support-desk.example/index.html )に連絡してください 。\nすでに次のライセンスキーをお持ちの方は、キーを入力しますか？" , "有効期限警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            F_MarkCode f = new F_MarkCode();
                            f.ShowDialog();
                        }
                    }
                    return true;
                }
                else
                {
                    // Any flg value other than 1 checks silently, with no message or dialog, and
                    // only rejects expired keys.
                    if (intDay < 0) return false; 
                    else return true;
                }
            }
            return false;
        }

        private int MarkCodeDay(string strKey)
        {
            if (dicFromInt.Count == 0) CreateTable();
            string sDay;
            // Each part is the table position of one key character, so it can range from 0 to 61.
            string sMonth = dicFromChar[strKey[2]].ToString();
            string sDate = dicFromChar[strKey[4]].ToString();

            sDay = dicFromChar[strKey[6]].ToString();
            sDay += dicFromChar[strKey[8]].ToString();

            DateTime EndDay, MyDay;
            TimeSpan ts;
            // The year is the positions at 6 and 8 written one after the other. For example, 20
            // and 25 with month 3 and day 14 give "2025/3/14", which is parsed under the current
            // culture. Positions that form no valid date make Parse throw.
            EndDay = DateTime.Parse( sDay + "/" +  sMonth + "/" + sDate);
            MyDay = System.DateTime.Now;

            ts = EndDay.Subtract(MyDay);
            // TimeSpan.Days truncates toward zero, and EndDay falls at midnight. At 10:00 on the
            // end day the span is minus 10 hours, which gives 0, so the key still counts as valid.
            // At 10:00 the next day the span is minus 34 hours, which gives minus 1.
            return ts.Days;
        }

        /// <summary>
        /// 文字列を保存
        /// </summary>
        /// <param name="strkey">保存する文字列</param>
        internal void Overwrite(string strkey)
        {
            string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            StreamWriter sw;

            // Creates the folder and an empty file first, so that opening the writer does not fail
            // on a first run.
            if (!Directory.Exists(Directory.GetParent(strFolder + MarkCodeFile).FullName)) Directory.CreateDirectory(Directory.GetParent(strFolder + MarkCodeFile).FullName);
            if (!File.Exists(strFolder + MarkCodeFile)) File.Create(strFolder + MarkCodeFile).Close();

            //Stream書き込みストリーム
            sw = new StreamWriter(strFolder + MarkCodeFile, false,  System.Text.Encoding.GetEncoding("Shift_JIS"));

            try
            {
                sw.Write(strkey);
            }
            catch
            {
                MessageBox.Show("ライセンスキーファイルを保存中にエラーが発生しました。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                //StreamWriterを閉じる（オブジェクトを解放）
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// ファイルからキーを探す
        /// </summary>
        /// <returns>成功ならTrue 失敗ならFalse</returns>
        internal bool MarkCodeRead()
        {
            string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            StreamReader sr;
            string strMarkCode;

            // Making sure the file exists lets a first run read an empty file instead of failing.
            // ReadLine then returns null and the code falls through to the dialog.
            if (!Directory.Exists(Directory.GetParent(strFolder + MarkCodeFile).FullName)) Directory.CreateDirectory(Directory.GetParent(strFolder + MarkCodeFile).FullName);
            if (!File.Exists(strFolder + MarkCodeFile)) File.Create(strFolder + MarkCodeFile).Close();

            //ファイルの存在を確認 & 作る場所が無い場合は作る
            try
            {
                sr = new StreamReader(strFolder + MarkCodeFile, System.Text.Encoding.GetEncoding("Shift_JIS"));

                strMarkCode = sr.ReadLine();
                sr.Close();
                sr.Dispose();
                if (strMarkCode != null)
                {
                    // Only a first line longer than 11 characters is checked, and only its first
                    // ten characters. Shorter lines go to the key entry dialog.
                    if (strMarkCode.Length > 11)
                    {
                        strMarkCode = strMarkCode.Substring(0, 10);
                        return Check(strMarkCode, 1);
                    }
                }
                // With no usable stored key, the result depends only on whether the entry dialog
                // closes with OK.
                F_MarkCode f = new F_MarkCode();

                //キーのチェック
                if (f.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // Any exception in this block, including a FormatException from MarkCodeDay during
                // Check, ends here with a message and returns false, so Main does not open the
                // main window.
                MessageBox.Show("動作に必要なファイルの読み込みにエラーが発生しました。\n担当者に連絡してください。\n\n----<詳細>----\n" + e.Message, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Adds 62 position and character pairs, one for each ASCII letter and digit. Because of
        /// this, every character accepted by the pattern in Check has a position. Dictionary.Add
        /// throws on a duplicate key, so this must run only while both maps are empty, which the
        /// Count guards ensure.
        /// </summary>
        private void CreateTable() 
        {
            #region dicFromInt.Add
            dicFromInt.Add(0, 'm');
            dicFromChar.Add('m', 0);
            dicFromInt.Add(1, 'n');
            dicFromChar.Add('n', 1);
            dicFromInt.Add(2, 'b');
            dicFromChar.Add('b', 2);
            dicFromInt.Add(3, 'v');
            dicFromChar.Add('v', 3);
            dicFromInt.Add(4, 'c');
            dicFromChar.Add('c', 4);
            dicFromInt.Add(5, 'x');
            dicFromChar.Add('x', 5);
            dicFromInt.Add(6, 'z');
            dicFromChar.Add('z', 6);
            dicFromInt.Add(7, '1');
            dicFromChar.Add('1', 7);
            dicFromInt.Add(8, '9');
            dicFromChar.Add('9', 8);
            dicFromInt.Add(9, 'L');
            dicFromChar.Add('L', 9);
            dicFromInt.Add(10, 'K');
            dicFromChar.Add('K', 10);
            dicFromInt.Add(11, 'J');
            dicFromChar.Add('J', 11);
            dicFromInt.Add(12, 'H');
            dicFromChar.Add('H', 12);
            dicFromInt.Add(13, 'G');
            dicFromChar.Add('G', 13);
            dicFromInt.Add(14, 'F');
            dicFromChar.Add('F', 14);
            dicFromInt.Add(15, 'D');
            dicFromChar.Add('D', 15);
            dicFromInt.Add(16, 'S');
            dicFromChar.Add('S', 16);
            dicFromInt.Add(17, 'A');
            dicFromChar.Add('A', 17);
            dicFromInt.Add(18, '2');
            dicFromChar.Add('2', 18);
            dicFromInt.Add(19, '8');
            dicFromChar.Add('8', 19);
            dicFromInt.Add(20, 'p');
            dicFromChar.Add('p', 20);
            dicFromInt.Add(21, 'o');
            dicFromChar.Add('o', 21);
            dicFromInt.Add(22, 'i');
            dicFromChar.Add('i', 22);
            dicFromInt.Add(23, 'u');
            dicFromChar.Add('u', 23);
            dicFromInt.Add(24, 'y');
            dicFromChar.Add('y', 24);
            dicFromInt.Add(25, 't');
            dicFromChar.Add('t', 25);
            dicFromInt.Add(26, 'r');
            dicFromChar.Add('r', 26);
            dicFromInt.Add(27, 'e');
            dicFromChar.Add('e', 27);
            dicFromInt.Add(28, 'w');
            dicFromChar.Add('w', 28);
            dicFromInt.Add(29, 'q');
            dicFromChar.Add('q', 29);
            dicFromInt.Add(30, '3');
            dicFromChar.Add('3', 30);
            dicFromInt.Add(31, '7');
            dicFromChar.Add('7', 31);
            dicFromInt.Add(32, 'M');
            dicFromChar.Add('M', 32);
            dicFromInt.Add(33, 'N');
            dicFromChar.Add('N', 33);
            dicFromInt.Add(34, 'B');
            dicFromChar.Add('B', 34);
            dicFromInt.Add(35, 'V');
            dicFromChar.Add('V', 35);
            dicFromInt.Add(36, 'C');
            dicFromChar.Add('C', 36);
            dicFromInt.Add(37, 'X');
            dicFromChar.Add('X', 37);
            dicFromInt.Add(38, 'Z');
            dicFromChar.Add('Z', 38);
            dicFromInt.Add(39, '4');
            dicFromChar.Add('4', 39);
            dicFromInt.Add(40, '6');
            dicFromChar.Add('6', 40);
            dicFromInt.Add(41, 'l');
            dicFromChar.Add('l', 41);
            dicFromInt.Add(42, 'k');
            dicFromChar.Add('k', 42);
            dicFromInt.Add(43, 'j');
            dicFromChar.Add('j', 43);
            dicFromInt.Add(44, 'h');
            dicFromChar.Add('h', 44);
            dicFromInt.Add(45, 'g');
            dicFromChar.Add('g', 45);
            dicFromInt.Add(46, 'f');
            dicFromChar.Add('f', 46);
            dicFromInt.Add(47, 'd');
            dicFromChar.Add('d', 47);
            dicFromInt.Add(48, 's');
            dicFromChar.Add('s', 48);
            dicFromInt.Add(49, 'a');
            dicFromChar.Add('a', 49);
            dicFromInt.Add(50, '5');
            dicFromChar.Add('5', 50);
            dicFromInt.Add(51, '0');
            dicFromChar.Add('0', 51);
            dicFromInt.Add(52, 'P');
            dicFromChar.Add('P', 52);
            dicFromInt.Add(53, 'O');
            dicFromChar.Add('O', 53);
            dicFromInt.Add(54, 'I');
            dicFromChar.Add('I', 54);
            dicFromInt.Add(55, 'U');
            dicFromChar.Add('U', 55);
            dicFromInt.Add(56, 'Y');
            dicFromChar.Add('Y', 56);
            dicFromInt.Add(57, 'T');
            dicFromChar.Add('T', 57);
            dicFromInt.Add(58, 'R');
            dicFromChar.Add('R', 58);
            dicFromInt.Add(59, 'E');
            dicFromChar.Add('E', 59);
            dicFromInt.Add(60, 'W');
            dicFromChar.Add('W', 60);
            dicFromInt.Add(61, 'Q');
            dicFromChar.Add('Q', 61);
            #endregion
        }

        /// <summary>
        /// Replaces the whole settings file with the given text in Shift_JIS, following the same
        /// create, write and close steps as Overwrite.
        /// </summary>
        internal void WriteMemo(string strW)
        {
            string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            StreamWriter sw;

            if (!Directory.Exists(Directory.GetParent(strFolder + MemoFile).FullName)) Directory.CreateDirectory(Directory.GetParent(strFolder + MemoFile).FullName);
            if (!File.Exists(strFolder + MemoFile)) File.Create(strFolder + MemoFile).Close();

            //Stream書き込みストリーム
            sw = new StreamWriter(strFolder + MemoFile, false,  System.Text.Encoding.GetEncoding("Shift_JIS"));

            try
            {
                sw.Write(strW);
            }
            catch
            {
                MessageBox.Show("設定ファイルを保存中にエラーが発生しました。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                //StreamWriterを閉じる（オブジェクトを解放）
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// Returns the full settings text. The result is an empty string when the file has just
        /// been created, and also after a read error once the message has been shown.
        /// </summary>
        internal string ReadMemo()
        {
            string strFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            StreamReader sr;
            string strMemo;

            if (!Directory.Exists(Directory.GetParent(strFolder + MemoFile).FullName)) Directory.CreateDirectory(Directory.GetParent(strFolder + MemoFile).FullName);
            if (!File.Exists(strFolder + MemoFile)) File.Create(strFolder + MemoFile).Close();

            //ファイルの存在を確認 & 作る場所が無い場合は作る
            try
            {
                sr = new StreamReader(strFolder + MemoFile, System.Text.Encoding.GetEncoding("Shift_JIS"));
                // ReadToEnd keeps every line, unlike the key reader, which takes only the first
                // line.
                strMemo = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();

                return strMemo;
            }
            catch (Exception e)
            {
                MessageBox.Show("設定ファイルの読み込みにエラーが発生しました。\n担当者に連絡してください。\n\n----<詳細>----\n" + e.Message, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

    }
}
