namespace DRAROREL_Setting
{
    partial class AddAppForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAppForm));
            this.lblExePath = new System.Windows.Forms.Label();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblOptionStart = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.tbExePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.tbOptionStart = new System.Windows.Forms.TextBox();
            this.rbDefaultIconSelect = new System.Windows.Forms.RadioButton();
            this.rbAppIconSelect = new System.Windows.Forms.RadioButton();
            this.pbDefaultIcon = new System.Windows.Forms.PictureBox();
            this.pbAppIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblExePath
            // 
            this.lblExePath.AutoSize = true;
            this.lblExePath.Location = new System.Drawing.Point(26, 27);
            this.lblExePath.Name = "lblExePath";
            this.lblExePath.TabIndex = 10;
            this.lblExePath.Text = "実行するファイル:";
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Location = new System.Drawing.Point(26, 69);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.TabIndex = 11;
            this.lblDisplayName.Text = "表示名:";
            // 
            // lblOptionStart
            // 
            this.lblOptionStart.AutoSize = true;
            this.lblOptionStart.Location = new System.Drawing.Point(26, 109);
            this.lblOptionStart.Name = "lblOptionStart";
            this.lblOptionStart.TabIndex = 12;
            this.lblOptionStart.Text = "オプション:";
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(26, 158);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.TabIndex = 13;
            this.lblIcon.Text = "アイコン:";
            // 
            // tbExePath
            // 
            this.tbExePath.Location = new System.Drawing.Point(142, 24);
            this.tbExePath.Name = "tbExePath";
            this.tbExePath.ReadOnly = true;
            this.tbExePath.Size = new System.Drawing.Size(215, 25);
            this.tbExePath.TabIndex = 0;
            this.tbExePath.TabStop = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(370, 24);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "参照...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Location = new System.Drawing.Point(142, 66);
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(215, 25);
            this.tbDisplayName.TabIndex = 2;
            // 
            // tbOptionStart
            // 
            this.tbOptionStart.Location = new System.Drawing.Point(142, 106);
            this.tbOptionStart.Name = "tbOptionStart";
            this.tbOptionStart.Size = new System.Drawing.Size(215, 25);
            this.tbOptionStart.TabIndex = 3;
            // 
            // rbDefaultIconSelect
            // 
            this.rbDefaultIconSelect.AutoSize = true;
            this.rbDefaultIconSelect.Location = new System.Drawing.Point(142, 158);
            this.rbDefaultIconSelect.Name = "rbDefaultIconSelect";
            this.rbDefaultIconSelect.Size = new System.Drawing.Size(14, 13);
            this.rbDefaultIconSelect.TabIndex = 4;
            this.rbDefaultIconSelect.TabStop = true;
            this.rbDefaultIconSelect.UseVisualStyleBackColor = true;
            // 
            // rbAppIconSelect
            // 
            this.rbAppIconSelect.AutoSize = true;
            this.rbAppIconSelect.Location = new System.Drawing.Point(228, 158);
            this.rbAppIconSelect.Name = "rbAppIconSelect";
            this.rbAppIconSelect.Size = new System.Drawing.Size(14, 13);
            this.rbAppIconSelect.TabIndex = 5;
            this.rbAppIconSelect.TabStop = true;
            this.rbAppIconSelect.UseVisualStyleBackColor = true;
            // 
            // pbDefaultIcon
            // 
            this.pbDefaultIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDefaultIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbDefaultIcon.Image")));
            this.pbDefaultIcon.Location = new System.Drawing.Point(170, 148);
            this.pbDefaultIcon.Name = "pbDefaultIcon";
            this.pbDefaultIcon.Size = new System.Drawing.Size(34, 34);
            this.pbDefaultIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDefaultIcon.TabStop = false;
            // 
            // pbAppIcon
            // 
            this.pbAppIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAppIcon.Location = new System.Drawing.Point(256, 148);
            this.pbAppIcon.Name = "pbAppIcon";
            this.pbAppIcon.Size = new System.Drawing.Size(34, 34);
            this.pbAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbAppIcon.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(0, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(474, 50);
            this.label1.TabIndex = 20;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(27, 217);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 22);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "設定のクリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(271, 217);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 22);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(370, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 22);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddAppForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(474, 247);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rbAppIconSelect);
            this.Controls.Add(this.rbDefaultIconSelect);
            this.Controls.Add(this.pbDefaultIcon);
            this.Controls.Add(this.pbAppIcon);
            this.Controls.Add(this.tbOptionStart);
            this.Controls.Add(this.tbDisplayName);
            this.Controls.Add(this.tbExePath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblIcon);
            this.Controls.Add(this.lblOptionStart);
            this.Controls.Add(this.lblDisplayName);
            this.Controls.Add(this.lblExePath);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Meiryo", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAppForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ユーザー選択アプリケーションの設定";
            this.Load += new System.EventHandler(this.AddAppForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblExePath;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.Label lblOptionStart;
        private System.Windows.Forms.Label lblIcon;
        private System.Windows.Forms.TextBox tbExePath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.TextBox tbOptionStart;
        private System.Windows.Forms.RadioButton rbDefaultIconSelect;
        private System.Windows.Forms.RadioButton rbAppIconSelect;
        private System.Windows.Forms.PictureBox pbDefaultIcon;
        private System.Windows.Forms.PictureBox pbAppIcon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
