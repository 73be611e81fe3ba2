namespace r_shipNo1
{
    partial class F_main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.環境設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.マニュアルToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_CSV = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioBtn_e = new System.Windows.Forms.RadioButton();
            this.radioBtn_csv = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.webB1 = new System.Windows.Forms.WebBrowser();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.環境設定ToolStripMenuItem,
            this.バージョン情報ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(410, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 環境設定ToolStripMenuItem
            // 
            this.環境設定ToolStripMenuItem.Name = "環境設定ToolStripMenuItem";
            this.環境設定ToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.環境設定ToolStripMenuItem.Text = "環境設定";
            this.環境設定ToolStripMenuItem.Click += new System.EventHandler(this.環境設定ToolStripMenuItem_Click);
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.マニュアルToolStripMenuItem1,
            this.バージョン情報ToolStripMenuItem2});
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.バージョン情報ToolStripMenuItem.Text = "インフォメーション";
            // 
            // マニュアルToolStripMenuItem1
            // 
            this.マニュアルToolStripMenuItem1.Name = "マニュアルToolStripMenuItem1";
            this.マニュアルToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.マニュアルToolStripMenuItem1.Text = "マニュアル";
            this.マニュアルToolStripMenuItem1.Click += new System.EventHandler(this.マニュアルToolStripMenuItem1_Click);
            // 
            // バージョン情報ToolStripMenuItem2
            // 
            this.バージョン情報ToolStripMenuItem2.Name = "バージョン情報ToolStripMenuItem2";
            this.バージョン情報ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.バージョン情報ToolStripMenuItem2.Text = "バージョン情報";
            this.バージョン情報ToolStripMenuItem2.Click += new System.EventHandler(this.バージョン情報ToolStripMenuItem2_Click);
            // 
            // btn_CSV
            // 
            this.btn_CSV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btn_CSV.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_CSV.ForeColor = System.Drawing.Color.White;
            this.btn_CSV.Location = new System.Drawing.Point(23, 93);
            this.btn_CSV.Name = "btn_CSV";
            this.btn_CSV.Size = new System.Drawing.Size(128, 30);
            this.btn_CSV.TabIndex = 1;
            this.btn_CSV.Text = "スタート";
            this.btn_CSV.UseVisualStyleBackColor = false;
            this.btn_CSV.Click += new System.EventHandler(this.btn_CSV_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.radioBtn_e);
            this.groupBox1.Controls.Add(this.radioBtn_csv);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btn_CSV);
            this.groupBox1.Location = new System.Drawing.Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 155);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RMSへ書込み";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "配送会社を選択してください";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "ヤマト運輸",
            "佐川急便",
            "日本郵便",
            "西濃運輸",
            "西武運輸",
            "福山通運",
            "名鉄運輸",
            "トナミ運輸",
            "第一貨物",
            "新潟運輸",
            "中越運送",
            "岡山県貨物運送",
            "久留米運送",
            "山陽自動車運送",
            "日通トランスポート",
            "エコ配",
            "日本通運",
            "その他"});
            this.comboBox1.Location = new System.Drawing.Point(179, 103);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 20);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.Text = "ヤマト運輸";
            // 
            // radioBtn_e
            // 
            this.radioBtn_e.AutoSize = true;
            this.radioBtn_e.Location = new System.Drawing.Point(100, 59);
            this.radioBtn_e.Name = "radioBtn_e";
            this.radioBtn_e.Size = new System.Drawing.Size(51, 16);
            this.radioBtn_e.TabIndex = 4;
            this.radioBtn_e.Text = "Excel";
            this.radioBtn_e.UseVisualStyleBackColor = true;
            // 
            // radioBtn_csv
            // 
            this.radioBtn_csv.AutoSize = true;
            this.radioBtn_csv.Checked = true;
            this.radioBtn_csv.Location = new System.Drawing.Point(25, 59);
            this.radioBtn_csv.Name = "radioBtn_csv";
            this.radioBtn_csv.Size = new System.Drawing.Size(46, 16);
            this.radioBtn_csv.TabIndex = 3;
            this.radioBtn_csv.TabStop = true;
            this.radioBtn_csv.Text = "CSV";
            this.radioBtn_csv.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "形式ファイルを読み込んで、RMSへ配送番号を反映させます";
            // 
            // webB1
            // 
            this.webB1.Location = new System.Drawing.Point(463, 55);
            this.webB1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webB1.Name = "webB1";
            this.webB1.Size = new System.Drawing.Size(183, 123);
            this.webB1.TabIndex = 3;
            this.webB1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webB1_DocumentCompleted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label2.Location = new System.Drawing.Point(12, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(383, 48);
            this.label2.TabIndex = 4;
            this.label2.Text = "※1受注に対して、１つの配送番号を入力します\r\n　　配送番号が複数ある場合は、最後の番号のみ有効になります\r\n\r\n　　→全て入力させたい場合は、「ロボ店長Pro」をご利用ください。";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label3.Location = new System.Drawing.Point(12, 266);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(341, 36);
            this.label3.TabIndex = 5;
            this.label3.Text = "※Excelから読み込む場合、先頭にゼロが付くデータは\r\n　　ゼロを省略されてしまうため、「’」をゼロの前に付けて\r\n　　おいてください。";
            // 
            // F_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 326);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.webB1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "F_main";
            this.Text = " 楽天_荷物番号一括更新";
            this.Load += new System.EventHandler(this.F_main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 環境設定ToolStripMenuItem;
        private System.Windows.Forms.Button btn_CSV;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.WebBrowser webB1;
        private System.Windows.Forms.RadioButton radioBtn_csv;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioBtn_e;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem マニュアルToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem2;
    }
}
