/*
 * Edits one application entry in a fixed dialog. A StructAppInfo record comes in through
 * StAppInfo, the form shows it, and btnOk_Click writes the edited path, display name, start
 * options, hide flag and icon choice back into that same record before closing. Both Load handlers
 * run on Load: AddAppForm_Shown fills the controls from the record, then AddAppForm_Load moves,
 * labels and sets fonts on them from the localized StringProvider. m_iCurSelIconNo is the shared
 * icon choice: 20 means the program's own icon, taken from the executable, and any other value
 * means a built-in icon. The radio buttons, the change-icon dialog, Clear and Shown all set it,
 * and btnOk_Click reads it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DRAROREL_Setting
{
    public partial class VALBERIOAddAppForm : Form
    {
        /// <summary>
        /// Written to strAppName whenever the path changes or is emptied, marking the entry as
        /// user-defined.
        /// </summary>
        private const string g_UserAppId = "UserDefine";
        private LocalizationClass.StringProvider m_stringProvider = LocalizationClass.StringProvider.GetInstance();
        /// <summary>
        /// Icon choice: 20 selects the program's own icon; 7 is what the Sony radio button and
        /// Clear set; 0 to 9 come from ChangeIconForm and index m_strIconPath.
        /// </summary>
        private int m_iCurSelIconNo = 1;
        /// <summary>
        /// Passed as both width and height to getBmpfromICON, so extracted icons are 32 by 32.
        /// </summary>
        private int m_iIconSize = 32;
        /// <summary>
        /// Ten relative paths, indexes 0 to 9, made absolute in the constructor before any use.
        /// </summary>
        private string[] m_strIconPath = {
                                          @"\Icon\normal_00.png", @"\Icon\normal_01.png", @"\Icon\normal_02.png",
                                          @"\Icon\normal_03.png", @"\Icon\normal_04.png", @"\Icon\normal_05.png", 
                                          @"\Icon\normal_06.png", @"\Icon\normal_07.png", @"\Icon\normal_08.png",
                                          @"\Icon\normal_09.png"
                                         };

        /// <summary>
        /// One instance is reused by every btnChangeIcon_Click, which sets its inputs again before
        /// each ShowDialog.
        /// </summary>
        ChangeIconForm m_changeIconForm = new ChangeIconForm();

        /* 编辑状态 */
        private bool bIsModifyState;
        /// <summary>
        /// Shown reads this record to fill the controls and btnOk_Click writes the edits back into
        /// it; btnBrowse_Click also sets iHideFlag directly, so that change stays even after
        /// Cancel.
        /// </summary>
        public StructAppInfo StAppInfo
        {
            get { return m_stAppInfo; }
            set { m_stAppInfo = value; }
        }
        /* 当前选择的图标 */
        public int CurSelIconNo
        {
            // 20 means the program's own icon; see m_iCurSelIconNo for the other values.
            get { return m_iCurSelIconNo; }
            set { m_iCurSelIconNo = value; }
        }
        /* 注册表类 */
        public VALBERIOCregeditry RegistryObj
        {
            // Shown and btnChangeIcon_Click call getBmpfromICON on it without a null check;
            // btnBrowse_Click skips icon extraction when it is null.
            get { return m_registryObj; }
            set { m_registryObj = value; }
        }
        /* 编辑状态 */
        public bool IsModifyState
        {
            // When false, Shown opens with empty fields; btnOk_Click and btnClear_Click both set
            // it to true.
            get { return bIsModifyState; }
            set { bIsModifyState = value; }
        }

        // 注册表类
        private VALBERIOCregeditry m_registryObj;

        // 传送应用程序信息
        private StructAppInfo m_stAppInfo;

        public VALBERIOAddAppForm()
        {
            InitializeComponent();

            // The replacement covers the whole joined string, StartupPath included; for example
            // "C:\App" plus "\Icon\normal_03.png" gives "C:\App\Icon\normal_03.png", unchanged on
            // Windows, where the separator is already a backslash.
            for (int i = 0; i < m_strIconPath.Length; i++)
            {
                m_strIconPath[i] = (Application.StartupPath + m_strIconPath[i]).Replace('\\', Path.DirectorySeparatorChar);
            }

        }

        /// <summary>
        /// 窗口显示时初始化应用状态
        /// </summary>
        private void AddAppForm_Shown(object sender, EventArgs e)
        {
            btnBrowse.Focus();
            // iIconNo must be a valid DefaultIconList index (keys are set for 0 to 16), or the
            // indexer throws even when not in modify state.
            pbSonyIcon.Image = DefaultIconList.Images[m_stAppInfo.iIconNo];
            if (bIsModifyState)
            {
                AppName.Text = m_stAppInfo.strAppName;
                tbExePath.Text = m_stAppInfo.strAppPath;
                tbDisplayName.Text = m_stAppInfo.strAppDefineName;
                tbOptionStart.Text = m_stAppInfo.strOptionStart;

                // 程序路径不为空, 获取程序的图标
                if (tbExePath.Text.Trim() != "")
                {
                    // 获取程序图标
                    Image newBmp = m_registryObj.getBmpfromICON(tbExePath.Text, m_iIconSize, m_iIconSize);
                    // A null result means no icon could be taken from the file, so a stretched
                    // copy of the built-in icon stands in, keeping rbAppIconSelect usable.
                    if (newBmp != null)
                        pbAppIcon.Image = newBmp;
                    else
                    {
                        pbAppIcon.Image = (Image)pbSonyIcon.Image.Clone();
                        pbAppIcon.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                }
                else
                {
                    // With no path, the default image keeps pbAppIcon non-null, so
                    // rbAppIconSelect_Click still accepts the app-icon choice.
                    pbAppIcon.Image = DefaultIconList.Images[0];
                    pbAppIcon.SizeMode = PictureBoxSizeMode.StretchImage;
                    tbDisplayName.Text = "";
                }

                if (m_stAppInfo.iIconFlag == 1)        // 使用程序图标
                {
                    // Setting Checked in code raises no Click, so the radio handlers do not
                    // overwrite the value chosen here.
                    m_iCurSelIconNo = 20;
                    rbAppIconSelect.Checked = true;
                }
                else                                // 使用Sony图标
                {
                    m_iCurSelIconNo = m_stAppInfo.iIconNo;
                    rbSonyIconSelect.Checked = true;
                }
            }
            else
            {
                // A new entry starts empty; with pbAppIcon.Image null, rbAppIconSelect_Click falls
                // back to the Sony choice until a program is browsed.
                AppName.Text = "";
                tbExePath.Text = "";
                tbDisplayName.Text = "";
                tbOptionStart.Text = "";
                pbAppIcon.Image = null;
                rbSonyIconSelect.Checked = true;
            }
            
        }

        #region 按钮处理函数

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 要添加应用程序时未输入应用程序
            if (tbDisplayName.Text.Trim() != "" || tbOptionStart.Text.Trim() != "")
            {
                // Only a display name or start options without a program is rejected; all three
                // empty passes and is saved below as a hidden, not-set entry.
                if (tbExePath.Text.Trim() == "")
                {
                    MessageBox.Show(m_stringProvider.MainForm_SelectAppWarningText, 
                        m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                    return;
                }
            }

            
            // Setting the flag right before the test makes the block below run on every OK,
            // whatever state the form was opened in.
            IsModifyState = true;
            if (IsModifyState)                                          // 修改状态
            {
                // 修改应用程序时, 修改了应用程序的路径
                if (tbExePath.Text != m_stAppInfo.strAppPath)
                {
                    // A different program drops the old entry's registry links and icon ids and
                    // turns it into a user-defined entry with source 2 and icon number 7.
                    m_stAppInfo.strAppName = g_UserAppId;                      // 应用程序名称
                    m_stAppInfo.iAppFrom = 2;                               // 应用程序来源
                    m_stAppInfo.iIconNo = 7;                                // 源程序图标ID
                    m_stAppInfo.iIconID = 0;                                // 图标ID
                    m_stAppInfo.strRegInfoKey = String.Empty;               // 注册信息键
                    m_stAppInfo.strRegInfoPath = String.Empty;              // 注册信息路径
                    m_stAppInfo.strRegAppNameKey = String.Empty;            // 注册程序名称键
                    m_stAppInfo.strRegAppNamePath = String.Empty;           // 注册程序名称路径
                }

                m_stAppInfo.strAppPath = tbExePath.Text;             // 应用程序路径
                m_stAppInfo.strOptionStart = tbOptionStart.Text;     // 应用程序选项

                // 没有应用程序
                if (tbExePath.Text.Trim() == "")
                {
                    // An empty path saves the entry as hidden with the localized not-set name and
                    // the built-in icon.
                    m_stAppInfo.strAppName = g_UserAppId;                      // 应用程序名称
                    m_stAppInfo.strAppDefineName = m_stringProvider.NotSetAppText; // 应用程序自定义名称
                    m_stAppInfo.iIconFlag = 0;                               // 应用程序图标标志
                    m_stAppInfo.iHideFlag = 1;                               // 应用程序隐藏标志
                    m_stAppInfo.iAppFrom = 2;                                // 应用程序来源
                }
                else                                                // 有应用程序
                {
                    m_stAppInfo.strAppDefineName = tbDisplayName.Text;  // 应用程序自定义名称
                    m_stAppInfo.iHideFlag = 0;                          // 应用程序隐藏标志                
                }
                

                // 应用程序自定义图标
                if (m_iCurSelIconNo == 20)
                {
                    m_stAppInfo.iIconFlag = 1;                          // 应用程序图标标志
                    // The clone is saved rather than the control's own image, so replacing or
                    // disposing pbAppIcon.Image later leaves the saved icon alone.
                    m_stAppInfo.smallIcon = (Bitmap)pbAppIcon.Image.Clone();
                }                               
                else
                    m_stAppInfo.iIconFlag = 0;                          // 应用程序图标标志                
            }

            // Cancel also closes, so a caller cannot tell OK from Cancel by the dialog result;
            // only OK writes the fields above.
            Close();

        }

        private string GetSysPath()
        {
            // 得到操作系统安装的路径，然后得到系统的盘符
            string strProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // The drive letter is the part before the first colon, e.g. "C:\Program Files" gives
            // "C", then "C:\". A path with no colon, or an empty one, keeps the whole string,
            // giving e.g. ":\" for empty.
            string[] string_ProgramFilesTemp = strProgramFiles.Split(':');
            string strSysPath = string_ProgramFilesTemp[0];         // 操作系统所在盘符
            strSysPath += @":\";

            return strSysPath;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            // The dialog opens at the root of the drive holding Program Files.
            fileDlg.InitialDirectory = GetSysPath();
            fileDlg.Filter = "*.exe|*.exe";
            fileDlg.RestoreDirectory = true;
            fileDlg.FilterIndex = 1;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                string str = fileDlg.FileName;
                // The display name is overwritten with the file name and the start options are
                // cleared on each pick, so earlier edits to them are lost.
                tbExePath.Text = str;
                string strFilePath = Path.GetFileName(str);
                // The name without its extension, e.g. notepad.exe gives notepad.
                string strAppName = Path.GetFileNameWithoutExtension(strFilePath);
                AppName.Text = strAppName;
                tbDisplayName.Text = strAppName;
                // 去掉附加参数
                tbOptionStart.Text = "";               
                
                // Picking the program already stored keeps its saved built-in icon; any other
                // program gets default image 0.
                if (tbExePath.Text != m_stAppInfo.strAppPath)
                {
                    pbSonyIcon.Image = DefaultIconList.Images[0];
                }
                else
                {
                    pbSonyIcon.Image = DefaultIconList.Images[m_stAppInfo.iIconNo];
                }
                // Written straight into the record, not on OK, so a picked program is marked
                // visible at once.
                m_stAppInfo.iHideFlag = 0;

                if (m_registryObj != null)
                {
                    Image newBmp = m_registryObj.getBmpfromICON(str, m_iIconSize, m_iIconSize);
                    if (newBmp != null)
                        pbAppIcon.Image = newBmp;
                    else
                    {
                        pbAppIcon.Image = (Image)pbSonyIcon.Image.Clone();
                        pbAppIcon.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                    // m_iCurSelIconNo and the radio choice are left as they were; only the
                    // app-icon preview changes.
                    rbAppIconSelect.Enabled = true;
                }
                
            }
        }



        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnChangeIcon_Click(object sender, EventArgs e)
        {
            // 没有程序,禁用更改图标功能
            if (AppName.Text == "")
            {
                // AppName is filled only by Shown or by browsing, so this blocks the dialog until
                // a program is known.
                MessageBox.Show(m_stringProvider.MainForm_SelectAppWarningText, 
                    m_stringProvider.MainForm_SelectWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // 使用更改图标类
            m_changeIconForm.StrAppPath = tbExePath.Text;
            // Current and old selection start equal so the icon dialog can tell whether the user
            // changed it.
            m_changeIconForm.CurSelIconNo = m_iCurSelIconNo;
            m_changeIconForm.OldSelIconNo = m_iCurSelIconNo;

            m_changeIconForm.ShowDialog();

            // Read after ShowDialog returns, whether or not the user confirmed there.
            m_iCurSelIconNo = m_changeIconForm.CurSelIconNo;            // 获取窗体传出的值, 当前选择类型
            Image oldImage = pbAppIcon.Image;
            if (m_iCurSelIconNo == 20)
            {
                // Needs RegistryObj to be set, like the calls in Shown. A program without an
                // icon shows the default image instead, as in btnBrowse_Click.
                pbAppIcon.Image = m_registryObj.getBmpfromICON(tbExePath.Text, m_iIconSize, m_iIconSize);
                if (pbAppIcon.Image == null)
                {
                    pbAppIcon.Image = (Image)pbSonyIcon.Image.Clone();
                    pbAppIcon.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
            else
            {
                // Only 0 to 9 are valid here, since the array has ten entries; 20 is handled
                // above, and any other value throws IndexOutOfRangeException. Image.FromFile keeps
                // the file open while the image lives, so the image it replaces is disposed.
                pbAppIcon.Image = Image.FromFile(m_strIconPath[m_iCurSelIconNo]);              
            }
            if (oldImage != null)
            {
                // Disposed only after the new image is in place, so the picture box never holds a
                // disposed image.
                oldImage.Dispose();
            }
        }

        private void rbAppIconSelect_Click(object sender, EventArgs e)
        {
            if (pbAppIcon.Image != null)
            {
                // An image is present only after a program or the default has been loaded, so the
                // app-icon choice needs one to show.
                m_iCurSelIconNo = 20;
            }
            else
                rbSonyIconSelect.Checked = true;          // 程序不存在, 仍选择图标1

             
            
        }

        private void rbSonyIconSelect_Click(object sender, EventArgs e)
        {
            // Always 7, not the icon shown in pbSonyIcon; btnOk_Click then saves iIconFlag 0 and
            // leaves iIconNo as stored.
            m_iCurSelIconNo = 7;            
        }

        /// <summary>
        /// 清除编辑值
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            tbExePath.Text = "";
            AppName.Text = "";
            tbOptionStart.Text = "";
            tbDisplayName.Text = "";
            // After Clear, OK with the now-empty path saves a hidden, not-set entry.
            m_iCurSelIconNo = 7;
            IsModifyState = true;
            pbSonyIcon.Image = DefaultIconList.Images[0];
            // A non-null image here keeps the app-icon radio button selectable after clearing.
            pbAppIcon.Image = DefaultIconList.Images[0];
            pbAppIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            rbSonyIconSelect.Checked = true;
        }
        #endregion

        /// <summary>
        /// Runs on Load, like AddAppForm_Shown (each ShowDialog). Every localized position, width
        /// and size must be an integer string, or Convert.ToInt32 throws FormatException.
        /// </summary>
        private void AddAppForm_Load(object sender, EventArgs e)
        {
            //文字の座標ロード
            AddForm_ExePath.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_Label_LocationX), AddForm_ExePath.Location.Y);
            // Only X comes from the localized string; each control keeps its designer Y.
            AddForm_DefinedName.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_Label_LocationX), AddForm_DefinedName.Location.Y);
            AddForm_OptionStart.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_Label_LocationX), AddForm_OptionStart.Location.Y);
            AddForm_Icon.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_Label_LocationX), AddForm_Icon.Location.Y);

            //テキストボックスの座標ロード
            tbExePath.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_TextBox_LocationX), tbExePath.Location.Y);
            tbDisplayName.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_TextBox_LocationX), tbDisplayName.Location.Y);
            tbOptionStart.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_TextBox_LocationX), tbOptionStart.Location.Y);
            rbSonyIconSelect.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_TextBox_LocationX), rbSonyIconSelect.Location.Y);

            //アイコンの座標ロード
            pbSonyIcon.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_pbSonyIcon_LocationX), pbSonyIcon.Location.Y);
            rbAppIconSelect.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_rbAppIconSelect_LocationX), rbAppIconSelect.Location.Y);
            pbAppIcon.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_pbAppIcon_LocationX), pbAppIcon.Location.Y);

            //クリアボタンの座標ロード
            btnClear.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_Label_LocationX), btnClear.Location.Y);

            //幅のロード(一部ボタンにばらつきがあるため幅の調整を行っている)
            btnBrowse.Width = Convert.ToInt32(m_stringProvider.AddForm_btnBrowse_Width);
            // Widths vary per language because button captions differ in length.
            btnClear.Width = Convert.ToInt32(m_stringProvider.AddForm_btnClear_Width);

            //文字のロード
            this.Text = m_stringProvider.AddForm_Title;
            AddForm_ExePath.Text = m_stringProvider.AddForm_lblPath;
            btnBrowse.Text = m_stringProvider.AddForm_btnBrowse;
            AddForm_DefinedName.Text = m_stringProvider.AddForm_lblName;
            AddForm_OptionStart.Text = m_stringProvider.AddForm_lblOpition;
            btnChangeIcon.Text = m_stringProvider.AddForm_btnBrowse;
            AddForm_Icon.Text = m_stringProvider.AddForm_lblIcon;
            btnClear.Text = m_stringProvider.AddForm_btnClear;
            btnOk.Text = m_stringProvider.AddForm_btnOK;
            btnCancel.Text = m_stringProvider.AddForm_btnCancel;
            
            // Each size string is parsed as an integer and used as the font's em size in points,
            // with the localized family name.
            Font AddForm_Font = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.AddForm_FontSize));//膣体ラベル
            Font AddFormLabel_Font = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.AddFormLabel_FontSize));//ラベル用
            Font AddFormTextBox_Font = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.AddFormTextBox_FontSize));//テキスト用
            Font AddFormButton_Font = new Font(m_stringProvider.Font, Convert.ToInt32(m_stringProvider.AddFormButton_FontSize));//ボタン用
            this.Font = AddForm_Font;
            // Controls share these Font objects, so one size setting changes every control that
            // uses it.
            AddForm_ExePath.Font = AddFormLabel_Font;
            btnBrowse.Font = AddFormButton_Font;

            //ラベル①
            AddForm_DefinedName.Font = AddFormLabel_Font;
            AddForm_OptionStart.Font = AddFormLabel_Font;
            btnChangeIcon.Font = AddFormButton_Font;
            AddForm_Icon.Font = AddFormLabel_Font;

            btnClear.Font = AddFormButton_Font;
            btnOk.Font = AddFormButton_Font;
            btnCancel.Font = AddFormButton_Font;

            tbExePath.Font = AddFormTextBox_Font;
            tbDisplayName.Font = AddFormTextBox_Font;
            tbOptionStart.Font = AddFormTextBox_Font;

            // Set after the width, so the localized X places the resized button.
            btnBrowse.Location = new Point(Convert.ToInt32(m_stringProvider.AddForm_btnBrowse_LocationX), btnBrowse.Location.Y);
        }

        
    }

   
}
