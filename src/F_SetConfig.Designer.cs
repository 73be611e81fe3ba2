namespace r_shipNo1
{
    partial class F_SetConfig
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_LoginId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_LoginPass = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_UserId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_UserPass = new System.Windows.Forms.TextBox();
            this.chk_Header = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.num_Order = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.num_Ship = new System.Windows.Forms.NumericUpDown();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_Order)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Ship)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "R-Login ID";
            // 
            // txt_LoginId
            // 
            this.txt_LoginId.Location = new System.Drawing.Point(150, 12);
            this.txt_LoginId.Name = "txt_LoginId";
            this.txt_LoginId.Size = new System.Drawing.Size(150, 19);
            this.txt_LoginId.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "R-Login パスワード";
            // 
            // txt_LoginPass
            // 
            this.txt_LoginPass.Location = new System.Drawing.Point(150, 37);
            this.txt_LoginPass.Name = "txt_LoginPass";
            this.txt_LoginPass.PasswordChar = '*';
            this.txt_LoginPass.Size = new System.Drawing.Size(150, 19);
            this.txt_LoginPass.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "楽天会員 ユーザーID";
            // 
            // txt_UserId
            // 
            this.txt_UserId.Location = new System.Drawing.Point(150, 62);
            this.txt_UserId.Name = "txt_UserId";
            this.txt_UserId.Size = new System.Drawing.Size(150, 19);
            this.txt_UserId.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "楽天会員 パスワード";
            // 
            // txt_UserPass
            // 
            this.txt_UserPass.Location = new System.Drawing.Point(150, 87);
            this.txt_UserPass.Name = "txt_UserPass";
            this.txt_UserPass.PasswordChar = '*';
            this.txt_UserPass.Size = new System.Drawing.Size(150, 19);
            this.txt_UserPass.TabIndex = 7;
            // 
            // chk_Header
            // 
            this.chk_Header.AutoSize = true;
            this.chk_Header.Location = new System.Drawing.Point(14, 120);
            this.chk_Header.Name = "chk_Header";
            this.chk_Header.Size = new System.Drawing.Size(204, 16);
            this.chk_Header.TabIndex = 8;
            this.chk_Header.Text = "1行目は見出し（読み込まない）";
            this.chk_Header.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "受注番号の列";
            // 
            // num_Order
            // 
            this.num_Order.Location = new System.Drawing.Point(150, 148);
            this.num_Order.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Order.Name = "num_Order";
            this.num_Order.Size = new System.Drawing.Size(60, 19);
            this.num_Order.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "配送番号の列";
            // 
            // num_Ship
            // 
            this.num_Ship.Location = new System.Drawing.Point(150, 173);
            this.num_Ship.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Ship.Name = "num_Ship";
            this.num_Ship.Size = new System.Drawing.Size(60, 19);
            this.num_Ship.TabIndex = 12;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(144, 210);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 13;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(225, 210);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 14;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // F_SetConfig
            // 
            this.AcceptButton = this.btn_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(314, 245);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.num_Ship);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.num_Order);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chk_Header);
            this.Controls.Add(this.txt_UserPass);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_UserId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_LoginPass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_LoginId);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_SetConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.Load += new System.EventHandler(this.F_SetConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_Order)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Ship)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_LoginId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_LoginPass;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_UserId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_UserPass;
        private System.Windows.Forms.CheckBox chk_Header;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown num_Order;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown num_Ship;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
