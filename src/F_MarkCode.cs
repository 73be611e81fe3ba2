/*
 * Dialog that takes a license key, validates it with C_MarkKey.Check and, only when it passes,
 * saves it with a dummy tail and closes with OK; Cancel closes without saving anything.
 */
using System;
using System.Windows.Forms;

namespace r_shipNo1
{
    public partial class F_MarkCode : Form
    {
        public F_MarkCode()
        {
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            C_MarkKey KeyCtrl = new C_MarkKey();
            string strKey = txt_Key.Text.Trim();
            bool blnOK;

            // 日付にならない文字を含むキーはCheckが例外を出すので、それも不正なキーとして扱う
            try
            {
                blnOK = KeyCtrl.Check(strKey, 0);
            }
            catch
            {
                blnOK = false;
            }

            if (!blnOK)
            {
                MessageBox.Show("ライセンスキーが正しくないか、有効期限が切れています。", "ライセンスキー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // MarkCodeReadは12文字以上の行の先頭10文字を読むので、ダミー文字を後ろに付けて保存する
            KeyCtrl.Overwrite(strKey + KeyCtrl.Create_dmmy());
            // Setting DialogResult closes the modal dialog, so ShowDialog returns OK only after
            // the key has been written.
            DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
