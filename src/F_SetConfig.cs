/*
 * Settings dialog that on load fills its controls from C_MarkKey's memo line and the CommonSetting
 * credentials, and on Save writes both back, memo first and then the credentials, before closing
 * with OK.
 */
using System;
using System.Windows.Forms;

namespace r_shipNo1
{
    public partial class F_SetConfig : Form
    {
        private CommonSettings.CommonSetting set = new CommonSettings.CommonSetting();
        C_MarkKey KeyCtrl = new C_MarkKey();

        public F_SetConfig()
        {
            InitializeComponent();
        }

        private void F_SetConfig_Load(object sender, EventArgs e)
        {
            // 設定メモは「見出し行フラグ,受注番号の列,配送番号の列」。空なら 1,1,2
            string[] arr = { "1", "1", "2" };
            string line = KeyCtrl.ReadMemo();
            // A non-empty memo must hold at least three comma-separated fields, since arr[1] and
            // arr[2] are read below.
            if (line != "")
                arr = line.Split(',');

            chk_Header.Checked = (arr[0] != "0");
            // A column below Minimum 1 or above the default Maximum of 100 throws
            // ArgumentOutOfRangeException here.
            num_Order.Value = Convert.ToDecimal(arr[1]);
            num_Ship.Value = Convert.ToDecimal(arr[2]);

            txt_LoginId.Text = set.R_login_id;
            txt_LoginPass.Text = set.R_login_pass;
            txt_UserId.Text = set.R_user_id;
            txt_UserPass.Text = set.R_user_pass;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Writes the same three-field line that Load parses, such as "1,1,2".
            KeyCtrl.WriteMemo((chk_Header.Checked ? "1" : "0") + "," + num_Order.Value.ToString() + "," + num_Ship.Value.ToString());

            set.R_login_id = txt_LoginId.Text;
            set.R_login_pass = txt_LoginPass.Text;
            set.R_user_id = txt_UserId.Text;
            set.R_user_pass = txt_UserPass.Text;
            set.Save();

            DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
