/*
 * Offers ten stock icons and the program's own icon as toggle buttons, and reports the chosen
 * number through CurSelIconNo. The constructor builds the buttons once. Each Load refreshes the
 * program icon from StrAppPath and checks the button whose Tag equals CurSelIconNo. Clicking a
 * button updates CurSelIconNo at once, so Cancel restores OldSelIconNo, which the owner must set
 * beforehand.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DRAROREL_Setting
{
    /// <summary>
    /// アイコンの変更画面：既定のアイコン（0～9）またはプログラムのアイコン（20）を選ぶ
    /// </summary>
    public partial class ChangeIconForm : Form
    {
        private const int iAppIconNo = 20;
        private const int iDefaultIconCount = 10;
        private const int m_iIconSize = 32;

        /* 程序路径 */
        public string StrAppPath
        {
            get { return m_strAppPath; }
            set { m_strAppPath = value; }
        }
        /* 当前选择的图标 */
        public int CurSelIconNo
        {
            get { return m_iCurSelIconNo; }
            set { m_iCurSelIconNo = value; }
        }
        /* 原来选择的图标 */
        public int OldSelIconNo
        {
            get { return m_iOldSelIconNo; }
            set { m_iOldSelIconNo = value; }
        }

        private string m_strAppPath;
        private int m_iCurSelIconNo;
        private int m_iOldSelIconNo;
        private RadioButton m_rbAppIcon;

        public ChangeIconForm()
        {
            InitializeComponent();

            // 既定のアイコン Icon\normal_00.png ～ normal_09.png
            for (int i = 0; i < iDefaultIconCount; i++)
            {
                // Numbers are two digits, e.g. i = 3 loads Icon\normal_03.png beside the
                // executable; Image.FromFile throws if any of the ten files is absent, so the form
                // cannot be built without them.
                string strPath = Path.Combine(Path.Combine(Application.StartupPath, "Icon"), "normal_" + i.ToString("00") + ".png");
                flpIcons.Controls.Add(CreateIconButton(i, Image.FromFile(strPath)));
            }
            m_rbAppIcon = CreateIconButton(iAppIconNo, null);
            flpIcons.Controls.Add(m_rbAppIcon);
        }

        private RadioButton CreateIconButton(int iIconNo, Image image)
        {
            RadioButton rb = new RadioButton();
            // All buttons share flpIcons as parent, so checking one unchecks the rest; Tag carries
            // the icon number read back in rbIcon_CheckedChanged.
            rb.Appearance = Appearance.Button;
            rb.Size = new Size(m_iIconSize + 12, m_iIconSize + 12);
            rb.Image = image;
            rb.Tag = iIconNo;
            rb.CheckedChanged += new EventHandler(this.rbIcon_CheckedChanged);
            return rb;
        }

        private void ChangeIconForm_Load(object sender, EventArgs e)
        {
            // プログラムのアイコン
            m_rbAppIcon.Image = null;
            if (m_strAppPath != null && m_strAppPath.Trim() != "")
            {
                m_rbAppIcon.Image = new VALBERIOCregeditry().getBmpfromICON(m_strAppPath, m_iIconSize, m_iIconSize);
            }
            m_rbAppIcon.Enabled = m_rbAppIcon.Image != null;

            int iSelNo = m_iCurSelIconNo;
            foreach (RadioButton rb in flpIcons.Controls)
            {
                // If no Tag matches, for example a stored 15, nothing is checked and CurSelIconNo
                // keeps that value.
                rb.Checked = (int)rb.Tag == iSelNo;
            }
        }

        private void rbIcon_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                m_iCurSelIconNo = (int)rb.Tag;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_iCurSelIconNo = m_iOldSelIconNo;
            Close();
        }
    }
}
