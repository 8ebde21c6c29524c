/*
 * Holds the localized texts and layout values that the setting forms read. They are loaded once
 * from a StringLoader into private fields and exposed through read-only properties. Callers reach
 * it through GetInstance, which creates the single shared instance under a lock on the first call.
 * The private constructor builds the loader and then runs LoadString, which fills each field from
 * the resource key equal to its property name. After construction nothing in the class writes
 * these fields again, so every property returns the same value for as long as the shared instance
 * lives.
 */
namespace DRAROREL_Setting.LocalizationClass
{
    // 文字プロバイダクラス
    // 文字プロバイダは、アプリケーションリソースの言語切換えを
    // 一元的に制御するクラスです。言語切換えイベント発生時、
    // 最新の状態でリソースの文字列を取得するための、文字プロバイダを
    // 生成して返却する処理を実装しています
    internal class StringProvider
    {
        /// <summary>
        /// Backing fields for the get-only properties below. Each one is assigned exactly once, in
        /// LoadString, and holds whatever the loader returned for the key that equals the field
        /// name without the m_ prefix.
        /// </summary>
        private string m_MainForm_VRLSaveFailWarningText;
        private string m_MainForm_SKeySaveFailWarningText;
        private string m_MainForm_SoundSaveFailWarningText;
        /// <summary>
        /// The font-size, location and width fields are plain strings as loaded, not numbers. Any
        /// conversion to a float or int is left to whoever reads them.
        /// </summary>
        private string m_ListView_FontSize;
        private string m_TabControlTitle_FontSize;
        private string m_MainFormTitle_FontSize;
        private string m_ListViewColumnTitle_FontSize;
        private string m_ListViewButtonEdit_FontSize;
        private string m_MainFormButton_FontSize;
        private string m_MainFormLabel_FontSize;
        private string m_GroupBoxTitle_FontSize;
        private string m_MainForm_FontSize;
        private string m_AddForm_FontSize;
        private string m_AddFormLabel_FontSize;
        private string m_AddFormTextBox_FontSize;
        private string m_AddFormButton_FontSize;
        private string m_AddForm_pbSonyIcon_LocationX;
        private string m_AddForm_rbAppIconSelect_LocationX;
        private string m_AddForm_pbAppIcon_LocationX;
        private string m_MainForm_b3_Width;
        private string m_MainForm_btnSave_Width;
        private string m_AddForm_btnBrowse_LocationX;
        private string m_AddForm_Label_LocationX;
        private string m_AddForm_TextBox_LocationX;
        private string m_AddForm_btnBrowse_Width;
        private string m_AddForm_btnClear_Width;
        /// <summary>
        /// The font entry is separate from the size entries, so a caller that builds a font gets
        /// the name and the size from two independent keys.
        /// </summary>
        private string m_Font;
        private string m_NotSetAppText;
        private string m_XmlWarningText;
        private string m_ApplicationName;
        private string m_ApplicationPath;
        /// <summary>
        /// These names mirror the registry path and key fields of StructAppInfo, but this class
        /// only stores the resource text and never touches the registry itself.
        /// </summary>
        private string m_AppRegPath;
        private string m_AppRegKey;
        private string m_AppRegNamePath;
        private string m_AppRegNameKey;
        private string m_AppFrom;
        private string m_ApplicationShortName;
        private string m_IconNo;
        private string m_AddForm_Title;
        private string m_AddForm_lblPath;
        private string m_AddForm_lblName;
        private string m_AddForm_lblOpition;
        private string m_AddForm_lblIcon;
        private string m_AddForm_btnBrowse;
        private string m_AddForm_btnClear;
        private string m_AddForm_btnOK;
        private string m_AddForm_btnCancel;
        private string m_MainForm_lblItemViewTitleIcon;
        private string m_MainForm_lblItemViewTitleName;
        private string m_MainForm_lblItemViewTitleEdit;
        private string m_MainForm_lblItemViewTitleSort;
        private string m_MainForm_SelectAppWarningText;
        private string m_MainForm_VALBERIOSaveFailWarningText;
        private string m_MainForm_ResetWarningText;
        private string m_MainForm_FileSelectWarningText;
        private string m_MainForm_SelectWarningTitle;
        private string m_MainForm_BtnEdit;
        private string m_MainForm_Title;
        private string m_MainForm_btnReset;
        private string m_MainForm_btnExcute;
        private string m_MainForm_btnCancel;
        private string m_MainForm_btnOK;
        private string m_MainForm_lblLanucherTitle;
        private string m_MainForm_tabLauncherPageTitle;
        private string m_MainForm_tabSoundPageTitle;
        private string m_MainForm_tabVersionPageTitle;
        private string m_MainForm_lblSound;
        private string m_MainForm_gpbSoundTitle;
        private string m_MainForm_lblVersion;
        private string m_MainForm_lblCopyright;
        private string m_MainForm_lblCorp;

        /// <summary>
        /// Shared instance. It stays null until the first GetInstance call finishes construction,
        /// and nothing in this class clears it afterwards.
        /// </summary>
        private static StringProvider m_stringProvider;    // 文字プロバイダのインスタンス
        /// <summary>
        /// Used by LoadString during construction. No other member of this class reads it after
        /// that, so the loader is not consulted again once the fields are filled.
        /// </summary>
        private StringLoader m_stringLoader;    // 文字ローダ

        /// <summary>
        /// Every property here is get-only and returns its backing field directly. The getters do
        /// no loading, caching or fallback of their own, so a value that was null when loaded stays
        /// null.
        /// </summary>
        public string MainForm_VRLSaveFailWarningText
        {
            get{ return m_MainForm_VRLSaveFailWarningText; }
        }
        public string MainForm_SKeySaveFailWarningText
        {
            get{ return m_MainForm_SKeySaveFailWarningText; }
        }
        public string MainForm_SoundSaveFailWarningText
        {
            get{ return m_MainForm_SoundSaveFailWarningText; }
        }
        /// <summary>
        /// Font-size properties return the raw resource string. A form that needs a number must
        /// parse it itself, so the resource text must be in a format that its parse call accepts.
        /// </summary>
        public string ListView_FontSize
        {
            get{ return m_ListView_FontSize; }
        }
        public string TabControlTitle_FontSize
        {
            get{ return m_TabControlTitle_FontSize; }
        }
        public string MainFormTitle_FontSize
        {
            get{ return m_MainFormTitle_FontSize; }
        }
        public string ListViewColumnTitle_FontSize
        {
            get{ return m_ListViewColumnTitle_FontSize; }
        }
        public string ListViewButtonEdit_FontSize
        {
            get{ return m_ListViewButtonEdit_FontSize; }
        }
        public string MainFormButton_FontSize
        {
            get{ return m_MainFormButton_FontSize; }
        }
        public string MainFormLabel_FontSize
        {
            get{ return m_MainFormLabel_FontSize; }
        }
        public string GroupBoxTitle_FontSize
        {
            get{ return m_GroupBoxTitle_FontSize; }
        }
        public string MainForm_FontSize
        {
            get{ return m_MainForm_FontSize; }
        }
        public string AddForm_FontSize
        {
            get{ return m_AddForm_FontSize; }
        }
        public string AddFormLabel_FontSize
        {
            get{ return m_AddFormLabel_FontSize; }
        }
        public string AddFormTextBox_FontSize
        {
            get{ return m_AddFormTextBox_FontSize; }
        }
        public string AddFormButton_FontSize
        {
            get{ return m_AddFormButton_FontSize; }
        }
        /// <summary>
        /// Location and width values for the forms are also raw strings. Nothing here checks their
        /// range or format; a bad entry shows up only where a form converts it.
        /// </summary>
        public string AddForm_pbSonyIcon_LocationX
        {
            get{ return m_AddForm_pbSonyIcon_LocationX; }
        }
        public string AddForm_rbAppIconSelect_LocationX
        {
            get{ return m_AddForm_rbAppIconSelect_LocationX; }
        }
        public string AddForm_pbAppIcon_LocationX
        {
            get{ return m_AddForm_pbAppIcon_LocationX; }
        }
        public string MainForm_b3_Width
        {
            get{ return m_MainForm_b3_Width; }
        }
        public string MainForm_btnSave_Width
        {
            get{ return m_MainForm_btnSave_Width; }
        }
        public string AddForm_btnBrowse_LocationX
        {
            get{ return m_AddForm_btnBrowse_LocationX; }
        }
        public string AddForm_Label_LocationX
        {
            get { return m_AddForm_Label_LocationX; }
        }
        public string AddForm_TextBox_LocationX
        {
            get{ return m_AddForm_TextBox_LocationX; }
        }
        public string AddForm_btnBrowse_Width
        {
            get{ return m_AddForm_btnBrowse_Width; }
        }
        public string AddForm_btnClear_Width
        {
            get{ return m_AddForm_btnClear_Width; }
        }
        /// <summary>
        /// The Font property returns only the name string loaded for the key Font. The sizes to
        /// pair it with come from the separate FontSize properties.
        /// </summary>
        public string Font
        {
            get { return m_Font; }
        }
        public string NotSetAppText
        {
            get { return m_NotSetAppText; }
        }
        public string XmlWarningText
        {
            get { return m_XmlWarningText; }
        }
        public string ApplicationName
        {
            get { return m_ApplicationName; }
        }
        public string ApplicationPath
        {
            get { return m_ApplicationPath; }
        }
        public string AppRegPath
        {
            get { return m_AppRegPath; }
        }
        public string AppRegKey
        {
            get { return m_AppRegKey; }
        }
        public string AppRegNamePath
        {
            get { return m_AppRegNamePath; }
        }
        public string AppRegNameKey
        {
            get { return m_AppRegNameKey; }
        }
        public string AppFrom
        {
            get { return m_AppFrom; }
        }
        public string ApplicationShortName
        {
            get { return m_ApplicationShortName; }
        }
        public string IconNo
        {
            get { return m_IconNo; }
        }
        /// <summary>
        /// Captions for the add form, filled in the first block of LoadString.
        /// </summary>
        public string AddForm_Title
        {
            get { return m_AddForm_Title; }
        }
        public string AddForm_lblPath
        {
            get { return m_AddForm_lblPath; }
        }
        public string AddForm_lblName
        {
            get { return m_AddForm_lblName; }
        }
        public string AddForm_lblOpition
        {
            get { return m_AddForm_lblOpition; }
        }
        public string AddForm_lblIcon
        {
            get { return m_AddForm_lblIcon; }
        }
        public string AddForm_btnBrowse
        {
            get { return m_AddForm_btnBrowse; }
        }
        public string AddForm_btnClear
        {
            get { return m_AddForm_btnClear; }
        }
        public string AddForm_btnOK
        {
            get { return m_AddForm_btnOK; }
        }
        public string AddForm_btnCancel
        {
            get { return m_AddForm_btnCancel; }
        }
        public string MainForm_lblItemViewTitleIcon
        {
            get { return m_MainForm_lblItemViewTitleIcon; }
        }
        public string MainForm_lblItemViewTitleName
        {
            get { return m_MainForm_lblItemViewTitleName; }
        }
        public string MainForm_lblItemViewTitleEdit
        {
            get { return m_MainForm_lblItemViewTitleEdit; }
        }
        public string MainForm_lblItemViewTitleSort
        {
            get { return m_MainForm_lblItemViewTitleSort; }
        }
        /// <summary>
        /// Warning and message texts for the main form. Like every property here, they are fixed
        /// once the provider has been constructed.
        /// </summary>
        public string MainForm_SelectAppWarningText
        {
            get { return m_MainForm_SelectAppWarningText; }
        }
        public string MainForm_VALBERIOSaveFailWarningText
        {
            get { return m_MainForm_VALBERIOSaveFailWarningText; }
        }
        public string MainForm_ResetWarningText
        {
            get { return m_MainForm_ResetWarningText; }
        }
        public string MainForm_FileSelectWarningText
        {
            get { return m_MainForm_FileSelectWarningText; }
        }
        public string MainForm_SelectWarningTitle
        {
            get { return m_MainForm_SelectWarningTitle; }
        }
        public string MainForm_BtnEdit
        {
            get { return m_MainForm_BtnEdit; }
        }
        public string MainForm_Title
        {
            get { return m_MainForm_Title; }
        }
        public string MainForm_btnReset
        {
            get { return m_MainForm_btnReset; }
        }
        public string MainForm_btnExcute
        {
            get { return m_MainForm_btnExcute; }
        }
        public string MainForm_btnCancel
        {
            get { return m_MainForm_btnCancel; }
        }
        public string MainForm_btnOK
        {
            get { return m_MainForm_btnOK; }
        }
        public string MainForm_lblLanucherTitle
        {
            get { return m_MainForm_lblLanucherTitle; }
        }
        public string MainForm_tabLauncherPageTitle
        {
            get { return m_MainForm_tabLauncherPageTitle; }
        }
        public string MainForm_tabSoundPageTitle
        {
            get { return m_MainForm_tabSoundPageTitle; }
        }
        public string MainForm_tabVersionPageTitle
        {
            get { return m_MainForm_tabVersionPageTitle; }
        }
        public string MainForm_lblSound
        {
            get { return m_MainForm_lblSound; }
        }
        public string MainForm_gpbSoundTitle
        {
            get { return m_MainForm_gpbSoundTitle; }
        }
        public string MainForm_lblVersion
        {
            get { return m_MainForm_lblVersion; }
        }
        public string MainForm_lblCopyright
        {
            get { return m_MainForm_lblCopyright; }
        }
        public string MainForm_lblCorp
        {
            get { return m_MainForm_lblCorp; }
        }
        // インスタンスを返却する
        public static StringProvider GetInstance()
        {
            // Every call takes the lock, even after the instance exists, so only one thread can
            // create it and two first callers cannot each build a provider. Construction,
            // including the whole LoadString pass, runs inside the lock. A second caller therefore
            // waits until all fields are filled rather than seeing a half-loaded instance.
            lock (m_createLock)
            {
                // If the constructor throws, this assignment never happens and the lock statement
                // still releases the lock. The field stays null, so the next call tries to build
                // the instance again from scratch.
                if (m_stringProvider == null)
                {
                    // インスタンスを生成し、生成したインスタンスから
                    // 文字情報を取得する
                    m_stringProvider = new StringProvider();
                }

            }
            // Returned outside the lock. Once set, the field is never reset by this class, so
            // every call after the first successful one returns the same object.
            return m_stringProvider;
        }

        // 文字プロバイダクラスのコンストラクタ
        private StringProvider()
        {
            // 文字ローダを生成
            m_stringLoader = new StringLoader();

            // 文字を文字プロバイダに取得する
            LoadString();
        }

        // アプリケーションのリソースから文字情報を取得するメソッド
        private void LoadString()
        {
            // First block: texts. Each key is the property name exactly, so
            // GetString("AddForm_Title") fills AddForm_Title. Changing a key here without renaming
            // the matching resource entry makes the loader look up a different entry.
            m_AddForm_Title = m_stringLoader.GetString("AddForm_Title");
            m_AddForm_lblPath = m_stringLoader.GetString("AddForm_lblPath");
            m_AddForm_lblName = m_stringLoader.GetString("AddForm_lblName");
            // The key keeps the spelling lblOpition and must match the resource entry letter for
            // letter. The same holds for lblLanucherTitle and btnExcute further down.
            m_AddForm_lblOpition = m_stringLoader.GetString("AddForm_lblOpition");
            m_AddForm_lblIcon = m_stringLoader.GetString("AddForm_lblIcon");
            m_AddForm_btnBrowse = m_stringLoader.GetString("AddForm_btnBrowse");
            m_AddForm_btnClear = m_stringLoader.GetString("AddForm_btnClear");
            m_AddForm_btnOK = m_stringLoader.GetString("AddForm_btnOK");
            m_AddForm_btnCancel = m_stringLoader.GetString("AddForm_btnCancel");
            // Column titles for the main form's item list, read the same way as the add form
            // texts.
            m_MainForm_lblItemViewTitleIcon = m_stringLoader.GetString("MainForm_lblItemViewTitleIcon");
            m_MainForm_lblItemViewTitleName = m_stringLoader.GetString("MainForm_lblItemViewTitleName");
            m_MainForm_lblItemViewTitleEdit = m_stringLoader.GetString("MainForm_lblItemViewTitleEdit");
            m_MainForm_lblItemViewTitleSort = m_stringLoader.GetString("MainForm_lblItemViewTitleSort");
            // The order of these calls has no effect on the result, because each assignment
            // depends only on its own key and never reads another field.
            m_MainForm_SelectAppWarningText = m_stringLoader.GetString("MainForm_SelectAppWarningText");
            m_MainForm_VALBERIOSaveFailWarningText = m_stringLoader.GetString("MainForm_VALBERIOSaveFailWarningText");
            m_MainForm_VRLSaveFailWarningText = m_stringLoader.GetString("MainForm_VRLSaveFailWarningText");
            m_MainForm_SKeySaveFailWarningText = m_stringLoader.GetString("MainForm_SKeySaveFailWarningText");
            m_MainForm_SoundSaveFailWarningText = m_stringLoader.GetString("MainForm_SoundSaveFailWarningText");
            m_MainForm_ResetWarningText = m_stringLoader.GetString("MainForm_ResetWarningText");
            m_MainForm_FileSelectWarningText = m_stringLoader.GetString("MainForm_FileSelectWarningText");
            m_MainForm_SelectWarningTitle = m_stringLoader.GetString("MainForm_SelectWarningTitle");
            m_MainForm_BtnEdit = m_stringLoader.GetString("MainForm_BtnEdit");
            m_MainForm_Title = m_stringLoader.GetString("MainForm_Title");
            m_MainForm_btnReset = m_stringLoader.GetString("MainForm_btnReset");
            m_MainForm_btnExcute = m_stringLoader.GetString("MainForm_btnExcute");
            m_MainForm_btnCancel = m_stringLoader.GetString("MainForm_btnCancel");
            m_MainForm_btnOK = m_stringLoader.GetString("MainForm_btnOK");
            m_MainForm_lblLanucherTitle = m_stringLoader.GetString("MainForm_lblLanucherTitle");
            m_MainForm_tabLauncherPageTitle = m_stringLoader.GetString("MainForm_tabLauncherPageTitle");
            m_MainForm_tabSoundPageTitle = m_stringLoader.GetString("MainForm_tabSoundPageTitle");
            m_MainForm_tabVersionPageTitle = m_stringLoader.GetString("MainForm_tabVersionPageTitle");
            m_MainForm_lblSound = m_stringLoader.GetString("MainForm_lblSound");
            m_MainForm_gpbSoundTitle = m_stringLoader.GetString("MainForm_gpbSoundTitle");
            m_MainForm_lblVersion = m_stringLoader.GetString("MainForm_lblVersion");
            m_MainForm_lblCopyright = m_stringLoader.GetString("MainForm_lblCopyright");
            m_MainForm_lblCorp = m_stringLoader.GetString("MainForm_lblCorp");
            // General values not tied to one form, including the application names and the
            // registry path and key names.
            m_NotSetAppText = m_stringLoader.GetString("NotSetAppText");
            m_XmlWarningText = m_stringLoader.GetString("XmlWarningText");
            m_ApplicationName = m_stringLoader.GetString("ApplicationName");
            m_ApplicationShortName = m_stringLoader.GetString("ApplicationShortName");
            m_ApplicationPath = m_stringLoader.GetString("ApplicationPath");
            m_AppRegPath = m_stringLoader.GetString("AppRegPath");
            m_AppRegKey = m_stringLoader.GetString("AppRegKey");
            m_AppRegNamePath = m_stringLoader.GetString("AppRegNamePath");
            m_AppRegNameKey = m_stringLoader.GetString("AppRegNameKey");
            m_AppFrom = m_stringLoader.GetString("AppFrom");
            m_IconNo = m_stringLoader.GetString("IconNo");
            // Font is read in the text block, ahead of the size strings in the second block. The
            // split into blocks is grouping only, since no assignment reads another field.
            m_Font = m_stringLoader.GetString("Font");

            // Second block: layout positions, widths and font sizes, stored exactly as the loader
            // returns them with no numeric check.
            m_AddForm_Label_LocationX = m_stringLoader.GetString("AddForm_Label_LocationX");
            m_AddForm_TextBox_LocationX = m_stringLoader.GetString("AddForm_TextBox_LocationX");
            m_AddForm_btnBrowse_Width = m_stringLoader.GetString("AddForm_btnBrowse_Width");
            m_AddForm_btnClear_Width = m_stringLoader.GetString("AddForm_btnClear_Width");
            m_MainForm_b3_Width = m_stringLoader.GetString("MainForm_b3_Width");
            m_MainForm_btnSave_Width = m_stringLoader.GetString("MainForm_btnSave_Width");
            m_AddForm_btnBrowse_LocationX = m_stringLoader.GetString("AddForm_btnBrowse_LocationX");
            m_AddForm_pbSonyIcon_LocationX = m_stringLoader.GetString("AddForm_pbSonyIcon_LocationX");
            m_AddForm_rbAppIconSelect_LocationX = m_stringLoader.GetString("AddForm_rbAppIconSelect_LocationX");
            m_AddForm_pbAppIcon_LocationX = m_stringLoader.GetString("AddForm_pbAppIcon_LocationX");
            // Font sizes for the tab titles, form title, list view columns, edit buttons, labels
            // and group box. Each comes from its own key, so each can differ independently.
            m_TabControlTitle_FontSize = m_stringLoader.GetString("TabControlTitle_FontSize");
            m_MainFormTitle_FontSize = m_stringLoader.GetString("MainFormTitle_FontSize");
            m_ListViewColumnTitle_FontSize = m_stringLoader.GetString("ListViewColumnTitle_FontSize");
            m_ListViewButtonEdit_FontSize = m_stringLoader.GetString("ListViewButtonEdit_FontSize");
            m_MainFormButton_FontSize = m_stringLoader.GetString("MainFormButton_FontSize");
            m_MainFormLabel_FontSize = m_stringLoader.GetString("MainFormLabel_FontSize");
            m_GroupBoxTitle_FontSize = m_stringLoader.GetString("GroupBoxTitle_FontSize");
            m_MainForm_FontSize = m_stringLoader.GetString("MainForm_FontSize");
            m_AddForm_FontSize = m_stringLoader.GetString("AddForm_FontSize");
            m_AddFormLabel_FontSize = m_stringLoader.GetString("AddFormLabel_FontSize");
            m_AddFormTextBox_FontSize = m_stringLoader.GetString("AddFormTextBox_FontSize");
            m_AddFormButton_FontSize = m_stringLoader.GetString("AddFormButton_FontSize");
            // Last assignment: when LoadString returns, all 71 backing fields have been set. If
            // any GetString call throws, the later calls are skipped and the exception leaves the
            // constructor, so GetInstance stores no partly filled provider.
            m_ListView_FontSize = m_stringLoader.GetString("ListView_FontSize");
        }

        /// <summary>
        /// Lock object for GetInstance. Although declared last, it is a static field with an
        /// initializer, so it is created during type initialization before GetInstance first runs.
        /// A lock on null would throw, so this field must stay non-null.
        /// </summary>
        private static object m_createLock = new object();    // 排他処理用のオブジェクト

    }
}
