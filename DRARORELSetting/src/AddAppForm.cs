/*
 * Edits the single user-selected entry of the remote list. The owner sets IsModifyState, StAppInfo
 * and RegistryObj before showing the dialog. AddAppForm_Load copies the entry into the fields, and
 * ShowAppIcon reloads the program icon after each path change. btnOk_Click validates the fields
 * and calls SetAppInfo to write them back. Afterward StAppInfo holds the result: in add mode an
 * empty StructAppInfo unless a program was chosen, and in edit mode the same object filled in.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DRAROREL_Setting
{
    /// <summary>
    /// リモコン設定リストのユーザー選択アプリケーション（AppId "UserDefine"、iAppFrom 1）の編集画面
    /// </summary>
    public partial class AddAppForm : Form
    {
        private const string g_UserAppId = "UserDefine";
        private const string g_NotSetAppText = "設定されていません";
        private const int m_iIconSize = 32;
        private const int m_iDefaultIconNo = 7;

        /* 编辑状态 */
        public bool IsModifyState
        {
            get { return bIsModifyState; }
            set { bIsModifyState = value; }
        }
        /* 传送应用程序信息 */
        public StructAppInfo StAppInfo
        {
            get { return m_stAppInfo; }
            set { m_stAppInfo = value; }
        }
        /* 注册表类 */
        public Cregeditry RegistryObj
        {
            get { return m_registryObj; }
            set { m_registryObj = value; }
        }

        private bool bIsModifyState;
        private StructAppInfo m_stAppInfo;
        private Cregeditry m_registryObj;

        public AddAppForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口显示时初始化应用状态
        /// </summary>
        private void AddAppForm_Load(object sender, EventArgs e)
        {
            btnBrowse.Focus();
            if (bIsModifyState)
            {
                tbExePath.Text = m_stAppInfo.strAppPath;
                tbDisplayName.Text = m_stAppInfo.strAppDefineName;
                tbOptionStart.Text = m_stAppInfo.strOptionStart;
                ShowAppIcon();
                // 程序路径为空时不显示"未设定"的名称
                if (tbExePath.Text.Trim() == "")
                {
                    tbDisplayName.Text = "";
                }
                // The program icon is preselected only if the entry used it and it could still be
                // read; otherwise the default icon is checked.
                if (m_stAppInfo.iIconFlag == 1 && pbAppIcon.Image != null)
                {
                    rbAppIconSelect.Checked = true;
                }
                else
                {
                    rbDefaultIconSelect.Checked = true;
                }
            }
            else
            {
                // 追加状态：取消时不返回名称，因此不追加任何项目
                m_stAppInfo = new StructAppInfo();
                tbExePath.Text = "";
                tbDisplayName.Text = "";
                tbOptionStart.Text = "";
                pbAppIcon.Image = null;
                rbDefaultIconSelect.Checked = true;
            }
        }

        /// <summary>
        /// Clears the preview first so an empty path or a missing RegistryObj leaves no stale icon,
        /// then enables the program-icon choice only when an image came back; SetAppInfo tests the
        /// image again in case that button stays checked.
        /// </summary>
        private void ShowAppIcon()
        {
            pbAppIcon.Image = null;
            if (m_registryObj != null && tbExePath.Text.Trim() != "")
            {
                pbAppIcon.Image = m_registryObj.getBmpfromICON(tbExePath.Text, m_iIconSize, m_iIconSize);
            }
            rbAppIconSelect.Enabled = pbAppIcon.Image != null;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "*.exe|*.exe";
            fileDlg.FilterIndex = 1;
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                tbExePath.Text = fileDlg.FileName;
                // The name defaults to the file name without extension, e.g. C:\Tools\viewer.exe
                // gives viewer.
                tbDisplayName.Text = Path.GetFileNameWithoutExtension(fileDlg.FileName);
                tbOptionStart.Text = "";
                ShowAppIcon();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            tbExePath.Text = "";
            tbDisplayName.Text = "";
            tbOptionStart.Text = "";
            ShowAppIcon();
            rbDefaultIconSelect.Checked = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only an entry with no path that still has a name or options is refused; all fields
            // empty means clearing the entry.
            string strPath = tbExePath.Text.Trim();
            // 名称やオプションだけ入力され、実行ファイルがない場合
            if (strPath == "" && (tbDisplayName.Text.Trim() != "" || tbOptionStart.Text.Trim() != ""))
            {
                MessageBox.Show("実行するファイルを選択してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!bIsModifyState)
            {
                // 実行ファイルがなければ何も追加しない
                if (strPath != "")
                {
                    m_stAppInfo = new StructAppInfo();
                    m_stAppInfo.strAppId = g_UserAppId;
                    m_stAppInfo.iAppFrom = 1;
                    SetAppInfo(strPath);
                }
                Close();
                return;
            }

            // Edit mode fills the existing object instead of making a new one, so fields the form
            // never touches, such as strAppId and iAppShowOrder, keep their values.
            SetAppInfo(strPath);
            Close();
        }

        /// <summary>
        /// 画面の値をアプリケーション情報に書き戻す
        /// </summary>
        private void SetAppInfo(string strPath)
        {
            // An empty path yields the not-set text and iHideFlag 1, e.g. path "" stores
            // strAppName 設定されていません as hidden, while any path stores the typed name with iHideFlag
            // 0.
            string strName = strPath == "" ? g_NotSetAppText : tbDisplayName.Text;
            m_stAppInfo.strAppPath = strPath;
            m_stAppInfo.strAppName = strName;
            m_stAppInfo.strAppDefineName = strName;
            m_stAppInfo.strOptionStart = tbOptionStart.Text;
            m_stAppInfo.iHideFlag = strPath == "" ? 1 : 0;
            if (rbAppIconSelect.Checked && pbAppIcon.Image != null)
            {
                m_stAppInfo.iIconFlag = 1;
                // Cloned so the stored icon is a separate copy from the preview image.
                m_stAppInfo.smallIcon = (Bitmap)pbAppIcon.Image.Clone();
            }
            else
            {
                // iIconNo is set only here; choosing the program icon keeps the earlier iIconNo.
                m_stAppInfo.iIconFlag = 0;
                m_stAppInfo.iIconNo = m_iDefaultIconNo;
                m_stAppInfo.smallIcon = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
