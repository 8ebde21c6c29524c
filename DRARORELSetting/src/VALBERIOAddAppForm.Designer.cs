namespace DRAROREL_Setting
{
    partial class VALBERIOAddAppForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBERIOAddAppForm));
            this.AddForm_Title = new System.Windows.Forms.Label();
            this.AddForm_ExePath = new System.Windows.Forms.Label();
            this.AddForm_DefinedName = new System.Windows.Forms.Label();
            this.AddForm_Icon = new System.Windows.Forms.Label();
            this.AppName = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbExePath = new System.Windows.Forms.TextBox();
            this.tbDisplayName = new System.Windows.Forms.TextBox();
            this.btnChangeIcon = new System.Windows.Forms.Button();
            this.AddForm_OptionStart = new System.Windows.Forms.Label();
            this.tbOptionStart = new System.Windows.Forms.TextBox();
            this.rbSonyIconSelect = new System.Windows.Forms.RadioButton();
            this.rbAppIconSelect = new System.Windows.Forms.RadioButton();
            this.pbSonyIcon = new System.Windows.Forms.PictureBox();
            this.pbAppIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.DefaultIconList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbSonyIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // AddForm_Title
            // 
            this.AddForm_Title.AutoSize = true;
            this.AddForm_Title.Font = new System.Drawing.Font("MS PGothic", 16F);
            this.AddForm_Title.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.AddForm_Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddForm_Title.Location = new System.Drawing.Point(200, -1);
            this.AddForm_Title.MaximumSize = new System.Drawing.Size(24, 24);
            this.AddForm_Title.MinimumSize = new System.Drawing.Size(24, 24);
            this.AddForm_Title.Name = "AddForm_Title";
            this.AddForm_Title.Size = new System.Drawing.Size(24, 24);
            this.AddForm_Title.TabIndex = 0;
            this.AddForm_Title.Text = "アプリケーション";
            this.AddForm_Title.Visible = false;
            // 
            // AddForm_ExePath
            // 
            this.AddForm_ExePath.AutoSize = true;
            this.AddForm_ExePath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.AddForm_ExePath.ForeColor = System.Drawing.Color.Black;
            this.AddForm_ExePath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddForm_ExePath.Location = new System.Drawing.Point(26, 24);
            this.AddForm_ExePath.Name = "AddForm_ExePath";
            this.AddForm_ExePath.Size = new System.Drawing.Size(106, 15);
            this.AddForm_ExePath.TabIndex = 2;
            this.AddForm_ExePath.Text = "実行するファイル:";
            // 
            // AddForm_DefinedName
            // 
            this.AddForm_DefinedName.AutoSize = true;
            this.AddForm_DefinedName.Font = new System.Drawing.Font("Meiryo", 9F);
            this.AddForm_DefinedName.ForeColor = System.Drawing.Color.Black;
            this.AddForm_DefinedName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddForm_DefinedName.Location = new System.Drawing.Point(26, 66);
            this.AddForm_DefinedName.Name = "AddForm_DefinedName";
            this.AddForm_DefinedName.Size = new System.Drawing.Size(49, 18);
            this.AddForm_DefinedName.TabIndex = 3;
            this.AddForm_DefinedName.Text = "表示名:";
            // 
            // AddForm_Icon
            // 
            this.AddForm_Icon.AutoSize = true;
            this.AddForm_Icon.Font = new System.Drawing.Font("Meiryo", 9F);
            this.AddForm_Icon.ForeColor = System.Drawing.Color.Black;
            this.AddForm_Icon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddForm_Icon.Location = new System.Drawing.Point(26, 158);
            this.AddForm_Icon.Name = "AddForm_Icon";
            this.AddForm_Icon.Size = new System.Drawing.Size(61, 18);
            this.AddForm_Icon.TabIndex = 4;
            this.AddForm_Icon.Text = "アイコン:";
            // 
            // AppName
            // 
            this.AppName.AutoSize = true;
            this.AppName.Font = new System.Drawing.Font("MS PGothic", 12F);
            this.AppName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AppName.Location = new System.Drawing.Point(113, -2);
            this.AppName.MaximumSize = new System.Drawing.Size(11, 24);
            this.AppName.MinimumSize = new System.Drawing.Size(11, 24);
            this.AppName.Name = "AppName";
            this.AppName.Size = new System.Drawing.Size(11, 24);
            this.AppName.TabIndex = 8;
            this.AppName.Text = "label1";
            this.AppName.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Meiryo", 9F);
            this.btnBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBrowse.Location = new System.Drawing.Point(370, 24);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "参照...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbExePath
            // 
            this.tbExePath.Font = new System.Drawing.Font("Meiryo", 9F);
            this.tbExePath.Location = new System.Drawing.Point(142, 24);
            this.tbExePath.Name = "tbExePath";
            this.tbExePath.ReadOnly = true;
            this.tbExePath.Size = new System.Drawing.Size(215, 25);
            this.tbExePath.TabIndex = 0;
            this.tbExePath.TabStop = false;
            // 
            // tbDisplayName
            // 
            this.tbDisplayName.Font = new System.Drawing.Font("Meiryo", 9F);
            this.tbDisplayName.Location = new System.Drawing.Point(142, 66);
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.Size = new System.Drawing.Size(215, 25);
            this.tbDisplayName.TabIndex = 2;
            // 
            // btnChangeIcon
            // 
            this.btnChangeIcon.Font = new System.Drawing.Font("Meiryo", 9F);
            this.btnChangeIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnChangeIcon.Location = new System.Drawing.Point(370, 108);
            this.btnChangeIcon.Name = "btnChangeIcon";
            this.btnChangeIcon.Size = new System.Drawing.Size(75, 23);
            this.btnChangeIcon.TabIndex = 4;
            this.btnChangeIcon.Text = "参照...";
            this.btnChangeIcon.UseVisualStyleBackColor = true;
            this.btnChangeIcon.Visible = false;
            this.btnChangeIcon.Click += new System.EventHandler(this.btnChangeIcon_Click);
            // 
            // AddForm_OptionStart
            // 
            this.AddForm_OptionStart.AutoSize = true;
            this.AddForm_OptionStart.Font = new System.Drawing.Font("Meiryo", 9F);
            this.AddForm_OptionStart.ForeColor = System.Drawing.Color.Black;
            this.AddForm_OptionStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddForm_OptionStart.Location = new System.Drawing.Point(26, 106);
            this.AddForm_OptionStart.Name = "AddForm_OptionStart";
            this.AddForm_OptionStart.Size = new System.Drawing.Size(97, 18);
            this.AddForm_OptionStart.TabIndex = 3;
            this.AddForm_OptionStart.Text = "オプション開始:";
            this.AddForm_OptionStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbOptionStart
            // 
            this.tbOptionStart.Font = new System.Drawing.Font("Meiryo", 9F);
            this.tbOptionStart.Location = new System.Drawing.Point(142, 106);
            this.tbOptionStart.Name = "tbOptionStart";
            this.tbOptionStart.Size = new System.Drawing.Size(215, 25);
            this.tbOptionStart.TabIndex = 3;
            // 
            // rbSonyIconSelect
            // 
            this.rbSonyIconSelect.AutoSize = true;
            this.rbSonyIconSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbSonyIconSelect.Location = new System.Drawing.Point(142, 158);
            this.rbSonyIconSelect.Name = "rbSonyIconSelect";
            this.rbSonyIconSelect.Size = new System.Drawing.Size(14, 13);
            this.rbSonyIconSelect.TabIndex = 4;
            this.rbSonyIconSelect.TabStop = true;
            this.rbSonyIconSelect.UseVisualStyleBackColor = true;
            this.rbSonyIconSelect.Click += new System.EventHandler(this.rbSonyIconSelect_Click);
            // 
            // rbAppIconSelect
            // 
            this.rbAppIconSelect.AutoSize = true;
            this.rbAppIconSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbAppIconSelect.Location = new System.Drawing.Point(228, 155);
            this.rbAppIconSelect.Name = "rbAppIconSelect";
            this.rbAppIconSelect.Size = new System.Drawing.Size(14, 13);
            this.rbAppIconSelect.TabIndex = 5;
            this.rbAppIconSelect.TabStop = true;
            this.rbAppIconSelect.UseVisualStyleBackColor = true;
            this.rbAppIconSelect.Click += new System.EventHandler(this.rbAppIconSelect_Click);
            // 
            // pbSonyIcon
            // 
            this.pbSonyIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSonyIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbSonyIcon.Image")));
            this.pbSonyIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbSonyIcon.Location = new System.Drawing.Point(170, 148);
            this.pbSonyIcon.Name = "pbSonyIcon";
            this.pbSonyIcon.Size = new System.Drawing.Size(34, 34);
            this.pbSonyIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSonyIcon.TabIndex = 19;
            this.pbSonyIcon.TabStop = false;
            // 
            // pbAppIcon
            // 
            this.pbAppIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAppIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbAppIcon.Location = new System.Drawing.Point(256, 148);
            this.pbAppIcon.Name = "pbAppIcon";
            this.pbAppIcon.Size = new System.Drawing.Size(34, 34);
            this.pbAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbAppIcon.TabIndex = 16;
            this.pbAppIcon.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(0, 198);
            this.label1.MinimumSize = new System.Drawing.Size(473, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(473, 50);
            this.label1.TabIndex = 20;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(271, 217);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 22);
            this.btnOk.TabIndex = 21;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(370, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 22);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(27, 217);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 22);
            this.btnClear.TabIndex = 23;
            this.btnClear.Text = "設定のクリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // DefaultIconList
            // 
            this.DefaultIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DefaultIconList.ImageStream")));
            this.DefaultIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.DefaultIconList.Images.SetKeyName(0, "");
            this.DefaultIconList.Images.SetKeyName(1, "");
            this.DefaultIconList.Images.SetKeyName(2, "");
            this.DefaultIconList.Images.SetKeyName(3, "");
            this.DefaultIconList.Images.SetKeyName(4, "musicbox_setting.png");
            this.DefaultIconList.Images.SetKeyName(5, "");
            this.DefaultIconList.Images.SetKeyName(6, "");
            this.DefaultIconList.Images.SetKeyName(7, "");
            this.DefaultIconList.Images.SetKeyName(8, "");
            this.DefaultIconList.Images.SetKeyName(9, "");
            this.DefaultIconList.Images.SetKeyName(10, "");
            this.DefaultIconList.Images.SetKeyName(11, "");
            this.DefaultIconList.Images.SetKeyName(12, "");
            this.DefaultIconList.Images.SetKeyName(13, "");
            this.DefaultIconList.Images.SetKeyName(14, "kurohyou_normal.png");
            this.DefaultIconList.Images.SetKeyName(15, "browser_normal.png");
            this.DefaultIconList.Images.SetKeyName(16, "photo_setting.png");
            // 
            // VALBERIOAddAppForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(474, 247);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbAppIconSelect);
            this.Controls.Add(this.rbSonyIconSelect);
            this.Controls.Add(this.pbSonyIcon);
            this.Controls.Add(this.pbAppIcon);
            this.Controls.Add(this.tbOptionStart);
            this.Controls.Add(this.btnChangeIcon);
            this.Controls.Add(this.tbDisplayName);
            this.Controls.Add(this.tbExePath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.AppName);
            this.Controls.Add(this.AddForm_Icon);
            this.Controls.Add(this.AddForm_OptionStart);
            this.Controls.Add(this.AddForm_DefinedName);
            this.Controls.Add(this.AddForm_ExePath);
            this.Controls.Add(this.AddForm_Title);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VALBERIOAddAppForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登録内容の編集";
            this.Load += new System.EventHandler(this.AddAppForm_Shown);
            this.Load += new System.EventHandler(this.AddAppForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbSonyIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label AddForm_Title;
        private System.Windows.Forms.Label AddForm_ExePath;
        private System.Windows.Forms.Label AddForm_DefinedName;
        private System.Windows.Forms.Label AddForm_Icon;
        private System.Windows.Forms.Label AppName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tbExePath;
        private System.Windows.Forms.TextBox tbDisplayName;
        private System.Windows.Forms.Button btnChangeIcon;
        private System.Windows.Forms.Label AddForm_OptionStart;
        private System.Windows.Forms.TextBox tbOptionStart;
        private System.Windows.Forms.PictureBox pbAppIcon;
        private System.Windows.Forms.PictureBox pbSonyIcon;
        private System.Windows.Forms.RadioButton rbSonyIconSelect;
        private System.Windows.Forms.RadioButton rbAppIconSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ImageList DefaultIconList;
    }
}
