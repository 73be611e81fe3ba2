/*
 * Tests the licence key check in C_MarkKey with keys that are refused: MarkCodeRead is driven
 * through its key entry dialog with Ui.Run, and Check is called directly. The first two tests
 * share a key file in the user's application data folder, so each sets its starting state by
 * deleting or rewriting that file.
 */
using System;
using System.IO;
using Xunit;

namespace r_shipNo1.Tests
{
    /// <summary>The licence check, with keys that fail only.</summary>
    public class MarkKeyTests
    {
        private static readonly string KeyFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MINEVIO", "shipNo1", "shipNo1AA.ccc");
        private const string Refused = "ライセンスキーが正しくないか、有効期限が切れています。";

        [Fact]
        public void First_start_shows_the_key_dialog_refuses_bad_keys_and_cancel_ends_the_program()
        {
            // Without a stored key, MarkCodeRead treats this as a first start and asks for a key.
            if (File.Exists(KeyFile)) File.Delete(KeyFile);
            bool started = true;

            // Steps: OK on the empty field, OK on the refusal, typing a bad key and pressing OK,
            // OK on the second refusal, then cancel.
            var seen = Ui.Run(() => started = new C_MarkKey().MarkCodeRead(),
                Ui.Press("OK"),                                   // empty field
                Ui.Press("OK"),
                f => { Ui.Find<System.Windows.Forms.TextBox>(f, "txt_Key").Text = "nmnmnmpmpm"; Ui.Press("OK")(f); },
                Ui.Press("OK"),
                Ui.Press("キャンセル"));

            Assert.Equal(new[] { "ライセンスキー入力", Refused, "ライセンスキー入力", Refused, "ライセンスキー入力" }, seen);
            Assert.False(started);
            // After the cancel the key file exists but is empty.
            Assert.Equal("", File.ReadAllText(KeyFile));
        }

        [Fact]
        public void An_expired_stored_key_asks_for_a_new_one()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(KeyFile));
            // A stored key with two extra characters appended, which MarkCodeRead reports as
            // expired.
            File.WriteAllText(KeyFile, "mmnmnmpmpm" + "zz");
            bool started = true;

            var seen = Ui.Run(() => started = new C_MarkKey().MarkCodeRead(), Ui.Press("OK"), Ui.Press("キャンセル"));

            Assert.Equal(new[] { "有効期限切です。\n次のライセンスキーを入力してください。", "ライセンスキー入力" }, seen);
            Assert.False(started);
        }

        [Theory]
        [InlineData("abc")]          // bad form
        [InlineData("nmnmnmpmpm")]   // wrong check character
        [InlineData("mmnmnmpmpm")]   // right check character, expired on 2020/1/1
        public void Check_refuses_keys_that_fail(string key)
        {
            Assert.False(new C_MarkKey().Check(key, 0));
        }
    }
}
