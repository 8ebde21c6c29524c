/*
 * Keeps a per-user registry list of launchable applications, with one subkey per AppId, and merges
 * it with entries parsed from an XML file in the application's base directory. GetAppPath picks
 * how each entry's executable path is found from its numeric iAppFrom code: straight from the XML,
 * by swapping to an alternate program, or from HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE values.
 * File.Exists then decides whether the entry is shown or only flagged hidden. GetAppsInfoList
 * seeds the registry from the XML on first use and then reads it. GetAppsInfolist and
 * GetAppsInfolistTemp reconcile the stored entries with the XML and write them back. Icons come as
 * native handles from an external DLL and are turned into WPF BitmapSource objects, and small
 * setting flags live under separate keys.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using DRAROREL_Setting;

namespace PrilaFen
{
    /// <summary>
    /// Keeps the launcher's application list under HKEY_CURRENT_USER, one subkey per AppId, merged
    /// from VALBERIO_tools.xml. Most methods swallow exceptions and report failure through a bool or a
    /// default value.
    /// </summary>
    internal class Cregeditry
    {
        /// <summary>
        /// Singleton shared by every method here: it supplies the warning text shown when the XML
        /// cannot be read, the placeholder display name, and alternative element names that
        /// GetXmlData accepts in addition to the fixed ones.
        /// </summary>
        DRAROREL_Setting.LocalizationClass.StringProvider m_stringProvider = DRAROREL_Setting.LocalizationClass.StringProvider.GetInstance();

        //读取图标的大小
        public static int iBigIconSize = 96;
        /// <summary>
        /// The icon requests in this class pass m_iSmallIconSize and m_iBigIconSize to GetIconEx
        /// rather than these two public values.
        /// </summary>
        public static int iSmallIconSize = 80;

        /// <summary>
        /// Each value is passed as both width and height. SetCustomIcon uses 100 and 256, while
        /// GetAppsInfolist and GetAppsInfolistTemp request 256 for both the small and the big icon.
        /// </summary>
        private const int m_iSmallIconSize = 100;
        private const int m_iBigIconSize = 256;

        /// <summary>
        /// Instance state that GetVDTV overwrites from HKEY_LOCAL_MACHINE. GetAppsInfolist copies
        /// both fields into the "K-browser" entry only when GetVDTV returns true, so these initial
        /// values are used only if that entry takes them before any successful read.
        /// </summary>
        private string m_strVdtvPath = @"\\Program Files\\Sony\\PELVOVAN Digital TV\\VDTV.exe";
        private string m_strVdtvWordDir = @"\\Program Files\\Sony\\PELVOVAN Digital TV";

        #region 检查文件路径标志
        //扩展类型
        enum CheckAppPath_Flag
        {
            /// <summary>
            /// The values are stored in iAppFrom and GetAppPath casts them back. Value 1 has no
            /// member here: GetAppsInfolist uses it to mark user-defined entries, and GetAppPath
            /// sends it to the default branch, which returns strAppPath unchanged.
            /// </summary>
            GetPathFromXmlDefault     = 0, //从xml文件中获取路径（缺省软件）
            GetPathFromXmlCustom      = 2, //从xml文件中获取路径(客户软件)
            /// <summary>
            /// Handled by SelectAPP, which swaps an entry's own fields with alternate ones held in
            /// its registry-related fields when only the alternate executable exists.
            /// </summary>
            AppSelectOne              = 3, //用其他软件替代用于
            GetPathFromRegHCU         = 4, //从注册表获取路径
            /// <summary>
            /// The directory is read from the strRegInfoPath/strRegInfoKey value, and the file name
            /// stored in strRegAppNameKey is appended to it without a separator.
            /// </summary>
            GetNameXmlPathRegHCU      = 5, //目录名来自xml文件且目录名来自注册表的HKEY_CURRENT_USER
            /// <summary>
            /// Both parts come from the registry: the directory from strRegInfoPath/strRegInfoKey
            /// and the file name from the value strRegAppNameKey under the key strRegAppNamePath.
            /// The two are concatenated only when both are non-empty.
            /// </summary>
            GetPathNameFromHCU        = 6, //路径和目录名fromHKEY_CURRENT_USER
            /// <summary>
            /// Same three resolution schemes as the HKEY_CURRENT_USER values above, but read
            /// through Registry.LocalMachine.
            /// </summary>
            GetPathFromRegHLM         = 7, //从注册表获取路径
            GetNameXmlPathRegHLM      = 8, //目录名来自xml文件且目录名来自注册表的HKEY_LOCAL_MACHINE
            GetPathNameFromHLM        = 9, //路径和目录名fromHKEY_LOCAL_MACHINE
        }

        #endregion

        #region
        // 可以通过DLLimport来调用非托管代码
        [DllImport("ExtractIcon.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetIconEx(string pFileName, int cxIcon, int cyIcon);
        #endregion

        #region

        /// <summary>
        /// Called only by GetAppsInfolist, and only when no entry matched the second fixed path.
        /// Its result decides whether the entry whose path equals GetFullPath(m_strMcePath) is
        /// dropped.
        /// </summary>
        [DllImport("ExtractIcon.dll", CharSet = CharSet.Unicode)]
        public static extern bool CheckHardware();
        #endregion
        #region 常量定义

        //
        //注册表目录名
        //
        private const string m_DrarorelRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Launcher\ApplicationList";
        /// <summary>
        /// Holds the VolState and DoubleStart values, separate from the application list so that
        /// deleting the list leaves these settings intact.
        /// </summary>
        private const string m_DrarorelRegSetting  = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Setting";

        //
        //注册表键值名
        //
        private const string m_DrarorelRegReset       = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Launcher";
        /// <summary>
        /// These value names are shared by InsertApp (writing) and ReadAppValue (reading); renaming
        /// one makes entries already stored unreadable, because ReadAppValue rejects an entry whose
        /// integer values are missing.
        /// </summary>
        private const string m_strAppPath         = "ApplicationPath";
        private const string m_strAppName         = "ApplicationName";
        private const string m_strWorkDirectory   = "WorkDirectory";
        private const string m_strOptionStart     = "OptionStart";
        private const string m_strOptionEnd       = "OptionEnd";
        private const string m_strIconFile        = "IconFile";
        private const string m_iIconID            = "IconID";
        private const string m_iIconNo            = "IconNo";
        private const string m_iHideFlag          = "HideFlag";
        private const string m_iIconFlag          = "IconFlag";
        private const string m_strAppDefineName   = "AppDefineName";
        private const string m_iAppShowOrder      = "AppShowOrder";
        private const string m_iAppFrom           = "AppFrom";
        private const string m_strInfoRegPath     = "InfoRegPath";
        private const string m_strInfoKey         = "InfoKey";
        private const string m_strNameRegPath     = "NameRegPath";
        private const string m_strNameKey         = "NameKey";
        /// <summary>
        /// IconID threshold used by CheckIcon: an IconID of 20 or more means "use the executable's
        /// own icon" at index IconID minus 20.
        /// </summary>
        private const int    iCustom              = 20;
        /// <summary>
        /// Value of iIconFlag that makes SetCustomIcon load icons from the executable itself.
        /// </summary>
        private const int    iUseAppIcon          = 1;
        /// <summary>
        /// iHideFlag values: only entries holding iShow (0) are copied into the lists handed back
        /// to callers; hidden entries stay in the registry.
        /// </summary>
        private const int    iHide                = 1;
        private const int    iShow                = 0;
        private const int    iDefaultIcon         = 0;
        private const string m_strExplanation     = "Explanation";
        private const string m_bVolState          = "VolState";

        //Media Center程序路径
        private const string m_strMcePath = @"\Windows\ehome\ehshell.exe";

        //VDTV应用程序
        private const string m_strVdtvRegPath = @"InstalledPath";
        /// <summary>
        /// Value names read by GetVDTV from the HKEY_LOCAL_MACHINE key below to fill m_strVdtvPath
        /// and m_strVdtvWordDir.
        /// </summary>
        private const string m_strVdtvRegWordDir = @"WorkingDir";
        private const string m_strVdtvRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV\VDTV";
        private const string m_strVDTV = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV";

        //
        //应用程序路径
        //
        //Lens Explorer程序路径
        private const string m_strLensPath = @"\Program Files\Pixela\StationTVDigital\StationTVDigital.exe";
        #endregion

        #region 删除AVリモコンランチャ注册表信息

        /// <summary>
        /// DelRegEnable lives one level above ApplicationList, so deleting the list through
        /// DoDelReg does not reset this flag.
        /// </summary>
        private const string DelRegFlagPath = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher";
        private const string DelRegFlagKey = "DelRegEnable";
        /// <summary>
        /// Subkey name removed by DoDelReg; it is the last segment of m_DrarorelRegPosition.
        /// </summary>
        private const string DelRegKey = "ApplicationList";

        /// <summary>
        /// Removes every stored application entry at once, so the next GetAppsInfoList finds no key
        /// and seeds a fresh list from the XML through InitAppsInfoList. A missing key or subtree,
        /// or any other error, is ignored silently.
        /// </summary>
        public void DoDelReg()
        {
            try {
                RegistryKey DelReg = Registry.CurrentUser.OpenSubKey(m_DrarorelRegReset, true);
                if (DelReg != null) {
                    DelReg.DeleteSubKeyTree(DelRegKey);

                    DelReg.Close();
                }
            } catch {
                ;
            }
        }
        /// <summary>
        /// Returns false only when DelRegEnable exists and converts to 0. A missing value defaults
        /// to 1, and any exception leaves the preset true, so callers get "enabled" whenever the
        /// flag cannot be read.
        /// </summary>
        public bool GetDelRegEnable()
        {
            // 読み込みに失敗した場合は有効にしておきたいので予め設定しておく
            int       iReadValue = 0;
            bool      bIsDelEnable = true; 

            try {
                // Opened read-only; if absent it is created so that later reads find it, although
                // this method writes no value.
                RegistryKey vSettingReg = Registry.CurrentUser.OpenSubKey(DelRegFlagPath);
                if (vSettingReg == null) {
                    vSettingReg = Registry.CurrentUser.CreateSubKey(DelRegFlagPath);
                }

                // Convert.ToInt32 accepts a DWORD or a numeric string value; a non-numeric string
                // throws and the catch leaves the result true.
                iReadValue  = Convert.ToInt32(vSettingReg.GetValue(DelRegFlagKey, 1));
                if (iReadValue == 0)
                    bIsDelEnable = false; 

                vSettingReg.Close();
            } catch {
                ;
            }

            return bIsDelEnable;
        }
        /// <summary>
        /// Writes DelRegEnable as a DWORD 0, after which GetDelRegEnable returns false until the
        /// value is changed again.
        /// </summary>
        public void SetDelRegDisable()
        {
            try {
                RegistryKey vSettingReg = Registry.CurrentUser.OpenSubKey(DelRegFlagPath, true);
                if (vSettingReg == null) {
                    // Used only when the writable open finds no key; the created key is writable,
                    // so the SetValue below can proceed.
                    vSettingReg = Registry.CurrentUser.CreateSubKey(DelRegFlagPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                vSettingReg.SetValue(DelRegFlagKey, 0, RegistryValueKind.DWord);

                vSettingReg.Close();
            } catch {
                ;
            }
        }
        #endregion
        #region 初始化程序信息

        /// <summary>
        /// First-run seeding of the application list. It reads the XML, turns entries whose
        /// executable is missing into placeholders, numbers the show order by XML position and
        /// writes each entry. If the XML cannot be read it shows a warning and returns false,
        /// leaving the newly created key empty.
        /// </summary>
        private bool InitAppsInfoList ()
        {
            // CreateSubKey opens the list key writable, creating it when missing, which InsertApp
            // needs in order to add subkeys.
            RegistryKey m_XmlInfoReg = Registry.CurrentUser.CreateSubKey(m_DrarorelRegPosition);


            //读取VAIO遥控器器＋默认的配置文件
            List< StructAppInfo > m_vDefaultAppInfoList = new List< StructAppInfo >();
            if (!GetXmlData( ref m_vDefaultAppInfoList )) {
                m_XmlInfoReg.Close();

                // Shown before returning false, so a failed parse always produces one message box
                // from this path.
                System.Windows.MessageBox.Show( m_stringProvider.XmlWarningText );
                return false;
            }

            //检查软件是否存在
            CheckAppExist(m_vDefaultAppInfoList, true);

            //确定显示順序
            for (int i = 0; i < m_vDefaultAppInfoList.Count; i++) {
                // Order follows XML position only: three entries get 1, 2 and 3, whatever order
                // fields they carried.
                m_vDefaultAppInfoList[i].iAppShowOrder = i + 1;
                InsertApp(m_vDefaultAppInfoList[i], m_XmlInfoReg);
            }

            m_XmlInfoReg.Close();
            return true;
        }

        //-----------------------------------------------------
        //检查文件是否存在
        //-----------------------------------------------------
        private void CheckAppExist(List<StructAppInfo> AppInfoList, bool bFirst)
        {
            //缺省程序列表
            for (int i = 0; i < AppInfoList.Count; i++) {
                // Besides returning a path, GetAppPath can rewrite the entry itself: the
                // registry-based schemes set strAppPath, and SelectAPP swaps several fields.
                string strAppPath = GetAppPath(AppInfoList[i]);

                if (string.Empty != strAppPath) {
                    // A found executable is shown and has its icon fields normalised by CheckIcon;
                    // entries that are not found skip CheckIcon, so their IconID keeps its raw
                    // value.
                    if (CheckFileExist(strAppPath)) {
                        AppInfoList[i].iHideFlag = Cregeditry.iShow;
                        CheckIcon(AppInfoList[i]);
                    }
                    else {
                        // Only during first seeding (bFirst true) is a missing or unresolved entry
                        // replaced by a placeholder. On later reads it keeps its stored data and
                        // is only hidden, so it can reappear once the file exists again.
                        if (bFirst) {

                            //替换错误的链接应用程序
                            SetAppInfoToNull(AppInfoList[i]);
                        }
                        AppInfoList[i].iHideFlag = Cregeditry.iHide;
                    }
                }
                else {
                    if (bFirst) {

                        //替换空队列的连接应用程序
                        SetAppInfoToNull(AppInfoList[i]);
                    }
                    AppInfoList[i].iHideFlag = Cregeditry.iHide;
                }
            }
        }

        //-----------------------------------------------------
        //检查文件是否存在
        //-----------------------------------------------------
        private bool CheckFileExist(string strAppPath)
        {
            bool bRet = File.Exists(strAppPath);
            return bRet;
        }

        //获取图标ID值
        private void CheckIcon(StructAppInfo AppInfo)
        {
            // Worked cases: IconID 23 gives IconFlag 1 and IconNo 3; IconID 5 gives IconNo 5 with
            // IconFlag unchanged; IconID 0 leaves IconNo as it was.
            if (AppInfo.iIconID >= Cregeditry.iCustom) {
                AppInfo.iIconFlag = Cregeditry.iUseAppIcon;
                AppInfo.iIconNo   = AppInfo.iIconID - Cregeditry.iCustom;
            }
            else if (AppInfo.iIconID != Cregeditry.iDefaultIcon) {
                AppInfo.iIconNo = AppInfo.iIconID;
            }
            // Resetting IconID to 0 makes the conversion one-shot: a second call for the same
            // entry does not subtract 20 again or overwrite IconNo.
            AppInfo.iIconID = Cregeditry.iDefaultIcon;
        }

        //添加连接错误应用程序
        private void SetAppInfoToNull(StructAppInfo m_vAppInfo)
        {
            // Turns an entry into the "not set" placeholder while keeping its AppId, so it is
            // written back under the same subkey. With strAppPath emptied, later GetAppPath calls
            // return an empty string and the entry stays hidden.
            string strName     = m_stringProvider.NotSetAppText; 
            string strDefname  = @"UserDefine";
            // The placeholder is marked as coming from the custom XML source (2), so GetAppPath
            // returns its empty path directly instead of trying registry lookups.
            int    iAppFrom    = Convert.ToInt32(CheckAppPath_Flag.GetPathFromXmlCustom);
            int    iNull       = 0;
            m_vAppInfo.strAppPath         = string.Empty;
            m_vAppInfo.strAppName         = strDefname;
            m_vAppInfo.strAppDefineName   = strName;
            m_vAppInfo.strWorkDirectory   = string.Empty;
            m_vAppInfo.strOptionStart     = string.Empty;
            m_vAppInfo.iIconNo            = iNull;
            m_vAppInfo.strRegInfoPath     = string.Empty;
            m_vAppInfo.strRegInfoKey      = string.Empty;
            m_vAppInfo.strRegAppNamePath  = string.Empty;
            m_vAppInfo.strRegAppNameKey   = string.Empty;
            m_vAppInfo.iAppFrom = iAppFrom;
            m_vAppInfo.iIconID       = iNull;
        }
        /// <summary>
        /// For each entry with iIconFlag equal to 1, loads the executable's icon at 100 and 256
        /// pixels into smallIcon and bigIcon; other entries keep whatever icons they already had.
        /// </summary>
        private void SetCustomIcon(List<StructAppInfo> AppInfoList)
        {
            //检查自定义图标
            for (int i = 0; i < AppInfoList.Count; i++) {
                if (Cregeditry.iUseAppIcon == AppInfoList[i].iIconFlag) {
                    AppInfoList[i].smallIcon = getBmpfromICON(AppInfoList[i].strAppPath, m_iSmallIconSize, m_iSmallIconSize);
                    AppInfoList[i].bigIcon = getBmpfromICON(AppInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);
                }
            }
        }
        //
        //获取注册表信息
        //
        //---------------------------------------------------------
        //获取缺省路径
        //从HKEY_CURRENT_USER
        //---------------------------------------------------------
        private string GetFromRegHCU(StructAppInfo AppInfo)
        {
            // Returns an empty string when the key is missing. When the key opens, a missing value
            // (ToString on null throws and is caught) or an empty value keeps the existing
            // strAppPath, so the XML path acts as fallback.
            string str_RegPosition = AppInfo.strRegInfoPath;
            string str_RegKey      = AppInfo.strRegInfoKey;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg = Registry.CurrentUser.OpenSubKey(str_RegPosition);
            if (vInfoReg != null) {
                //获取缺省路径
                string strReg;		
                try {
                    strReg  = vInfoReg.GetValue(str_RegKey).ToString();
                }
                catch {
                    strReg  = string.Empty;
                }

                if (string.Empty != strReg) {
                    // Writes the resolved path into the entry itself, so it is persisted when the
                    // entry is later passed to InsertApp.
                    AppInfo.strAppPath = strReg;
                }


                vInfoReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //---------------------------------------------------------
        //获取应用程序范围内的缺省路径
        //从HKEY_CURRENT_USER
        //---------------------------------------------------------
        private string GetAppPathFromRegHCU(StructAppInfo AppInfo)
        {
            // strRegAppNameKey holds the file name taken from the XML here, not a registry value
            // name as in GetAllFromRegHCU.
            string str_RegPosition = AppInfo.strRegInfoPath;
            string str_RegKey      = AppInfo.strRegInfoKey;
            string str_RegAppName  = AppInfo.strRegAppNameKey;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg = Registry.CurrentUser.OpenSubKey(str_RegPosition);
            if (vInfoReg != null)
            {
                //获取缺省路径
                string strReg;		
		
                try
                {
                    strReg  = vInfoReg.GetValue(str_RegKey).ToString();
                }
                catch
                {
                    strReg  = string.Empty;
                }

                if (string.Empty != strReg)
                {
                    // No separator is inserted: a value "C:\Tools\" with a file name "app.exe"
                    // gives "C:\Tools\app.exe", so the registry value must end with a backslash.
                    AppInfo.strAppPath   = strReg + str_RegAppName;
                }


                vInfoReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //---------------------------------------------------------
        //获取路径和应用程序目录名
        //从HKEY_CURRENT_USER
        //---------------------------------------------------------
        private string GetAllFromRegHCU(StructAppInfo AppInfo)
        {
            string str_RegPosition    = AppInfo.strRegInfoPath;
            string str_RegKey         = AppInfo.strRegInfoKey;
            string str_RegAppName_Key = AppInfo.strRegAppNameKey;
            string str_RegAppName     = AppInfo.strRegAppNamePath;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg    = Registry.CurrentUser.OpenSubKey(str_RegPosition);
            // The directory and the file name may sit under different keys; both keys must open or
            // the method returns an empty string.
            RegistryKey vAppNameReg = Registry.CurrentUser.OpenSubKey(str_RegAppName);
            if ((vInfoReg != null) && (vAppNameReg != null))
            {
                //获取缺省路径和应用程序名
                string strPath, strName;		
                try
                {
                    strPath  = vInfoReg.GetValue(str_RegKey).ToString();
                    strName  = vAppNameReg.GetValue(str_RegAppName_Key).ToString();
                }
                catch
                {
                    strPath  = string.Empty;
                    strName  = string.Empty;
                }

                // A failure reading either value clears both, so a path is only built from a
                // complete pair; otherwise strAppPath keeps its earlier content.
                if ((string.Empty != strPath) && (string.Empty != strName))
                {
                    AppInfo.strAppPath = strPath + strName;
                }

                vInfoReg.Close();
                vAppNameReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //---------------------------------------------------------
        //获取缺省路径
        //从HKEY_LOCAL_MACHINE
        //---------------------------------------------------------
        private string GetFromRegHLM(StructAppInfo AppInfo)
        {
            // Mirror of GetFromRegHCU that reads from HKEY_LOCAL_MACHINE, with the same fallback
            // to the existing strAppPath.
            string str_RegPosition = AppInfo.strRegInfoPath;
            string str_RegKey      = AppInfo.strRegInfoKey;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg = Registry.LocalMachine.OpenSubKey(str_RegPosition);
            if (vInfoReg != null)
            {
                //获取缺省路径
                string strReg;		
                try
                {
                    strReg  = vInfoReg.GetValue(str_RegKey).ToString();
                }
                catch
                {
                    strReg  = string.Empty;
                }

                if (string.Empty != strReg)
                {
                    AppInfo.strAppPath = strReg;
                }


                vInfoReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //---------------------------------------------------------
        //获取应用程序范围内的缺省路径
        //从HKEY_LOCAL_MACHINE
        //---------------------------------------------------------
        private string GetAppPathFromRegHLM(StructAppInfo AppInfo)
        {
            // Mirror of GetAppPathFromRegHCU against HKEY_LOCAL_MACHINE: the registry directory
            // plus the XML file name, concatenated without a separator.
            string str_RegPosition = AppInfo.strRegInfoPath;
            string str_RegKey      = AppInfo.strRegInfoKey;
            string str_RegAppName  = AppInfo.strRegAppNameKey;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg = Registry.LocalMachine.OpenSubKey(str_RegPosition);
            if (vInfoReg != null)
            {
                //获取缺省路径
                string strReg;		
		
                try
                {
                    strReg  = vInfoReg.GetValue(str_RegKey).ToString();
                }
                catch
                {
                    strReg  = string.Empty;
                }

                if (string.Empty != strReg)
                {
                    AppInfo.strAppPath   = strReg + str_RegAppName;
                }


                vInfoReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //---------------------------------------------------------
        //获取路径和应用程序目录名
        //从HKEY_LOCAL_MACHINE
        //---------------------------------------------------------
        private string GetAllFromRegHLM(StructAppInfo AppInfo)
        {
            // Mirror of GetAllFromRegHCU against HKEY_LOCAL_MACHINE: both keys must open and both
            // values be non-empty.
            string str_RegPosition    = AppInfo.strRegInfoPath;
            string str_RegKey         = AppInfo.strRegInfoKey;
            string str_RegAppName_Key = AppInfo.strRegAppNameKey;
            string str_RegAppName     = AppInfo.strRegAppNamePath;

            //
            //获取软件安装路径
            //
            RegistryKey vInfoReg    = Registry.LocalMachine.OpenSubKey(str_RegPosition);
            RegistryKey vAppNameReg = Registry.LocalMachine.OpenSubKey(str_RegAppName);
            if ((vInfoReg != null) && (vAppNameReg != null))
            {
                //获取缺省路径和应用程序名
                string strPath, strName;
		
                try
                {
                    strPath  = vInfoReg.GetValue(str_RegKey).ToString();
                    strName  = vAppNameReg.GetValue(str_RegAppName_Key).ToString();
                }
                catch
                {
                    strPath  = string.Empty;
                    strName  = string.Empty;
                }

                if ((string.Empty != strPath) && (string.Empty != strName))
                {
                    AppInfo.strAppPath = strPath + strName;
                }

                vInfoReg.Close();
                vAppNameReg.Close();

                //AppPath
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        // //
        // //用其他软件替代用于，保留快捷方式
        // // 
        private string SelectAPP(StructAppInfo AppInfo)
        {
            // Swaps only when the entry's own executable is missing and the alternate one, stored
            // drive-less in strRegInfoPath, exists. The pairs exchanged are path and
            // strRegInfoPath, display name and strRegInfoKey, start option and explanation, work
            // directory and strRegAppNamePath, and icon number and strRegAppNameKey.
            if (!CheckFileExist(AppInfo.strAppPath) && CheckFileExist(GetFullPath(AppInfo.strRegInfoPath)))
            {
                //临时数据用于相互代替
                string strTemp;

                //交换路径
                strTemp                  = AppInfo.strAppPath;
                AppInfo.strAppPath       = GetFullPath(AppInfo.strRegInfoPath);
                // Substring(2) drops the first two characters. For a path built by GetFullPath
                // these are the drive letter and colon, e.g. "C:\Program Files\A.exe" becomes
                // "\Program Files\A.exe", so GetFullPath can expand it again if the entry is
                // swapped back later.
                AppInfo.strRegInfoPath   = strTemp.Substring(2);          //去掉路径开头的\\

                //交换类型介绍
                strTemp                  = AppInfo.strAppDefineName;
                AppInfo.strAppDefineName = AppInfo.strRegInfoKey;
                AppInfo.strRegInfoKey    = strTemp;

                //交换选项
                strTemp                  = AppInfo.strOptionStart;
                AppInfo.strOptionStart   = AppInfo.strExplanation;
                AppInfo.strExplanation   = strTemp;

                //换目录
                if (AppInfo.strRegAppNamePath != string.Empty)
                {
                    strTemp                  = AppInfo.strWorkDirectory;
                    AppInfo.strWorkDirectory = GetFullPath(AppInfo.strRegAppNamePath);
                    // The work directory is swapped only when an alternate one exists; an empty or
                    // null current directory is stored as empty.
                    AppInfo.strRegAppNamePath= string.IsNullOrEmpty(strTemp) ? string.Empty : strTemp.Substring(2); //去掉路径开头的\\
                }

                if (AppInfo.strRegAppNameKey != string.Empty)
                {
                    strTemp                = AppInfo.iIconNo.ToString();
                    // strRegAppNameKey must hold a number here; a non-numeric value throws
                    // FormatException out of this method.
                    AppInfo.iIconNo        = Convert.ToInt32(AppInfo.strRegAppNameKey);
                    AppInfo.strRegAppNameKey = strTemp;
                }
            }
            return AppInfo.strAppPath;
        }

        //---------------------------------------------------------
        //执行命令
        //---------------------------------------------------------
        private string GetAppPath(StructAppInfo AppInfo)
        {
            // An empty strAppPath short-circuits every scheme and yields an empty string, which
            // CheckAppExist treats as "not found". This holds for placeholders even when registry
            // fields are set.
            if (string.Empty != AppInfo.strAppPath)
            {

                //类型路径返回检查
                CheckAppPath_Flag vCheckAppPath_Flag = (CheckAppPath_Flag)AppInfo.iAppFrom;

                // Unknown codes, including 1 used for user-defined entries, fall through to the
                // default branch and return strAppPath unchanged.
                switch (vCheckAppPath_Flag)
                {
                    //从xml文件获取路径
                    case CheckAppPath_Flag.GetPathFromXmlDefault:
                    case CheckAppPath_Flag.GetPathFromXmlCustom:
                    {
                        return AppInfo.strAppPath;
                    }

                    //查看其他软件用于替代
                    case CheckAppPath_Flag.AppSelectOne:
                    {
                        return SelectAPP(AppInfo);
                    }

                    //从HKEY_CURRENT_USER注册表中获取路径
                    case CheckAppPath_Flag.GetPathFromRegHCU:
                    {
                        return GetFromRegHCU(AppInfo);
                    }

                    //从HKEY_CURRENT_USER注册表获取的路径＋xml文件获取的目录名
                    //主要用于某些软件掉配置文件的路径
                    case CheckAppPath_Flag.GetNameXmlPathRegHCU:
                    {
                        return GetAppPathFromRegHCU(AppInfo);
                    }

                    //从HKEY_CURRENT_USER注册表中获取路径＋目录名
                    case CheckAppPath_Flag.GetPathNameFromHCU:
                    {
                        return GetAllFromRegHCU(AppInfo);
                    }

                    //从HKEY_LOCAL_MACHINE注册表中获取路径
                    case CheckAppPath_Flag.GetPathFromRegHLM:
                    {
                        return GetFromRegHLM(AppInfo);
                    }

                    //从HKEY_LOCAL_MACHINE注册表获取的路径＋xml文件获取的目录名
                    //主要用于某些软件掉配置文件的路径
                    case CheckAppPath_Flag.GetNameXmlPathRegHLM:
                    {
                        return GetAppPathFromRegHLM(AppInfo);
                    }

                    //从HKEY_LOCAL_MACHINE注册表中获取路径＋目录名
                    case CheckAppPath_Flag.GetPathNameFromHLM:
                    {
                        return GetAllFromRegHLM(AppInfo);
                    }

                    //其他
                    default:
                    break;
                }       
                return AppInfo.strAppPath;
            }
            return string.Empty;
        }

        //
        //排列軟件List
        //
        private void SortList(List<StructAppInfo> AppInfoList)
        {
            // An in-place exchange sort ascending by iAppShowOrder, quadratic in the list length.
            // Equal orders are never swapped; an empty or single-item list is left as is.
            if (AppInfoList.Count >= 1)
            {
                for (int i = 0; i < AppInfoList.Count - 1; i++)
                {
                    for (int n = i + 1; n < AppInfoList.Count; n++)
                    {
                        if (AppInfoList[i].iAppShowOrder > AppInfoList[n].iAppShowOrder)
                        {
                            StructAppInfo tempAppInfo = AppInfoList[i];
                            AppInfoList[i] = AppInfoList[n];
                            AppInfoList[n] = tempAppInfo;
                        }
                    }
                }
            }
        }

        //
        //重置activedApp列表
        //
        private void AddToShownList(List<StructAppInfo> AppInfoList, List< StructAppInfo> AppShownInfoList)
        {
            // Appends only entries with iHideFlag 0 and never clears the target, so anything the
            // caller's list already held stays ahead of them.
            for (int i = 0; i<AppInfoList.Count; i++)
            {
                if (AppInfoList[i].iHideFlag == Cregeditry.iShow)
                {
                    AppShownInfoList.Add(AppInfoList[i]);
                }
            }
        }

        //
        //获取软件启动画面软件信息数据
        //
        public bool GetAppsInfoList(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            // Reads the stored list without merging the XML. It seeds the registry from the XML
            // when the list key is missing, re-checks the files, sorts and hands visible entries
            // to the caller, then loads their custom icons. Hide flags found here are not written
            // back to the registry.
            bool bRet;

            //检查注册表是否存在
            RegistryKey vExistReg = Registry.CurrentUser.OpenSubKey(m_DrarorelRegPosition);
            if (vExistReg == null)
            {
                //载入说明

                bRet = InitAppsInfoList();
                if (!bRet)
                {
                    Registry.CurrentUser.Close();
                    return false;
                }

            }
            else
            {
                vExistReg.Close();
            }

            // Reopened writable with CreateSubKey because InitAppsInfoList closed its own handle
            // after seeding.
            RegistryKey m_AppInfoReg   = Registry.CurrentUser.CreateSubKey(m_DrarorelRegPosition);

            //从注册表读出存储的程序信息
            List<StructAppInfo> m_vActiveAppInfoList = new List<StructAppInfo>();
            // Subkeys lacking an ApplicationName value or any integer value are skipped rather
            // than failing the whole read.
            AccessRegistry(m_AppInfoReg, ref m_vActiveAppInfoList);

            //检查软件是否存在
            CheckAppExist(m_vActiveAppInfoList, false);

            //排序
            SortList(m_vActiveAppInfoList);

            //放入启动画面使用的显示列表中
            AddToShownList(m_vActiveAppInfoList, m_vRegistryInfoList);

            // For custom application start
            SetCustomIcon(m_vRegistryInfoList);

            Registry.CurrentUser.Close();
            m_AppInfoReg.Close();
            return true;
        }
        
        /// <summary>
        /// Rebuilds the stored list from the XML. XML candidates are kept when their executable
        /// exists, or always when their AppId is "UserDefine". Each candidate is matched with a
        /// stored entry by AppId, and stored settings win on a match. Every stored subkey is then
        /// deleted and the merged list rewritten in renumbered order, with visible entries appended
        /// to the caller's list.
        /// </summary>
        public bool GetAppsInfolist( ref List< StructAppInfo > m_vRegistryInfoList )
        {            
            //存放注册表中原有的软件信息
            List< StructAppInfo > m_vActiveAppInfoList = new List< StructAppInfo >();

            //存放从VAIO遥控器启动的与缺省软件配置文件的时候使用的xml中的软件信息
            List< StructAppInfo > m_vXmlAppInfoList    = new List< StructAppInfo >();

            //存放精简的软件信息+用户自定义
            List< StructAppInfo > m_vDefaultInfoList   = new List< StructAppInfo >();

            //获取xml文件数据到m_vXmlAppInfoList
            if (!GetXmlData( ref m_vXmlAppInfoList ))
            {
                // Returns before any registry access, so a bad XML file leaves the stored list
                // untouched.
                System.Windows.MessageBox.Show( m_stringProvider.XmlWarningText );
                return false;
            }

            //存放在xml文件中存在的软件信息
            List< StructAppInfo > m_vReadAppInfoList = new List< StructAppInfo >();


            //从注册表读取软件信息到m_vActiveAppInfoList
            RegistryKey m_AppInfoReg = Registry.CurrentUser.CreateSubKey( m_DrarorelRegPosition );
            // Stored entries are read before anything is deleted, so their order, hide flag and
            // options can be carried over in the merge below.
            AccessRegistry( m_AppInfoReg, ref m_vActiveAppInfoList );



            // GetVDTV also replaces m_strVdtvPath and m_strVdtvWordDir; only on true are they
            // copied into the "K-browser" entries of both lists, compared after trimming the
            // AppId.
            if( GetVDTV() )
            {
                for( int i = 0; i < m_vXmlAppInfoList.Count; i++ )
                {
                    if( m_vXmlAppInfoList[i].strAppId.Trim() == "K-browser" )
                    {
                        m_vXmlAppInfoList[i].strAppPath     = m_strVdtvPath;
                        m_vXmlAppInfoList[i].strWorkDirectory = m_strVdtvWordDir;
                    }
                }

                for (int i = 0; i < m_vActiveAppInfoList.Count; i++)
                {
                    if (m_vActiveAppInfoList[i].strAppId.Trim() == "K-browser")
                    {
                        m_vActiveAppInfoList[i].strAppPath = m_strVdtvPath;
                        m_vActiveAppInfoList[i].strWorkDirectory = m_strVdtvWordDir;
                    }
                }
            }

            //检查配置文件中的程序是否存在
            for( int i = 0; i < m_vXmlAppInfoList.Count; i++ )
            {
                // XML "UserDefine" entries are kept even without an executable; they are marked
                // with iAppFrom 1 and hidden until a stored custom entry supplies real data.
                if( m_vXmlAppInfoList[i].strAppId.Trim()  == "UserDefine" )
                {
                    m_vXmlAppInfoList[i].iAppFrom    = 1;
                    m_vXmlAppInfoList[i].iHideFlag = iHide;

                    //如果错误，作为用户自定义软件
                    m_vReadAppInfoList.Add( m_vXmlAppInfoList[i]);
                }
                else
                {
                    // File.Exists returns false for null or empty paths, so XML entries without a
                    // path are dropped here.
                    bool bExist = File.Exists(m_vXmlAppInfoList[i].strAppPath);
                    //将存在的作为可读入列表保存
                    if( bExist )
                    {
                        m_vReadAppInfoList.Add( m_vXmlAppInfoList[i] );
                    }
                }
            }
                    
            // bUserDefine becomes false once one stored custom entry (iAppFrom 1) is carried over,
            // and bShow becomes false when a shown custom entry's file is gone. Either flag turns
            // the custom branch off for the rest of the merge, so at most one stored custom entry
            // is taken that way.
            bool bShow = true, bExist2 = false, bUserDefine = true;

            //掉膝袄茨芄使用加上xml文件中存在的程序信息
            for( int i = 0; i < m_vReadAppInfoList.Count; i++ )
            {
                bExist2 = false;    
                for( int n = 0; n < m_vActiveAppInfoList.Count; n++ )
                {
                    // Checked before the AppId comparison, so a stored custom entry is taken at
                    // the first outer pass where it is reached, regardless of which XML candidate
                    // is current. A hidden custom entry is added without checking its file.
                    if( bShow    && bUserDefine  != false && m_vActiveAppInfoList[n].iAppFrom == 1 )
                    {
                        //自定义软件的配置文件是用了，显示处理
                        if( m_vActiveAppInfoList[n].iHideFlag == iShow )
                        {
                            bool bExist = File.Exists(m_vActiveAppInfoList[n].strAppPath);
                            if (bExist) {
                                // Both icon fields hold the same 256-pixel BitmapSource object.
                                m_vActiveAppInfoList[n].smallIcon = getBmpfromICON(m_vActiveAppInfoList[n].strAppPath, m_iBigIconSize, m_iBigIconSize);
                                m_vActiveAppInfoList[n].bigIcon = m_vActiveAppInfoList[n].smallIcon;
                            }
                            else
                            {
                                // The missing custom entry is not added, and because bShow is now
                                // false no other stored custom entry can take this branch;
                                // continue moves on to the next stored entry.
                                bShow = false;
                                continue;
                            }
                        }    
                        
                        m_vDefaultInfoList.Add( m_vActiveAppInfoList[n] );
                        bUserDefine = false;
                    }
                    else if( m_vReadAppInfoList[i].strAppId == m_vActiveAppInfoList[n].strAppId )
                    {
                        // A stored "UserDefine" id means the custom slot was never filled. The XML
                        // copy is used with the stored order, and only if no stored custom entry
                        // was carried over already.
                        if( m_vActiveAppInfoList[n].strAppId == "UserDefine" )
                        {
                            //自定义的配置文件的没有用过
                            if( bUserDefine )
                            {
                                m_vReadAppInfoList[i].iAppShowOrder = m_vActiveAppInfoList[n].iAppShowOrder;
                                m_vDefaultInfoList.Add( m_vReadAppInfoList[i] );
                            }

                            bExist2 = true;
                            break;
                        }
                        // On a match the stored entry, not the XML one, is kept, so user changes
                        // to order, hide flag and options survive the rewrite.
                        m_vDefaultInfoList.Add( m_vActiveAppInfoList[n] );
                        bExist2 = true;
                        break;
                    }
                }

                if( !bExist2 )
                {
                    //使用自定义配置文件结果设定应用程序的指定信息
                    if (!(m_vReadAppInfoList[i].strAppId == "UserDefine") || bUserDefine)
                    {
                        // A candidate with no stored entry gets order 10 so that it sorts after
                        // stored entries numbered below 10; renumbering later turns it into a
                        // consecutive position.
                        m_vReadAppInfoList[i].iAppShowOrder = 10;
                        m_vDefaultInfoList.Add(m_vReadAppInfoList[i]);
                    }
                }
            }

            //Big1804 Start

            bool bIsExist = false;
            // Index of the last non-"UserDefine" entry whose path equals
            // GetFullPath(m_strMcePath), or -1 if none; bIsExist records whether any entry's path
            // equals GetFullPath(m_strLensPath).
            int nPos = -1;

            for (int i = 0; i < m_vDefaultInfoList.Count; i++)
            {

                if (GetFullPath(m_strLensPath) == m_vDefaultInfoList[i].strAppPath)
                    bIsExist = true;

                if (GetFullPath(m_strMcePath) == m_vDefaultInfoList[i].strAppPath)
                    if (m_vDefaultInfoList[i].strAppId != "UserDefine")
                        nPos = i;

            }

            if (-1 != nPos)
            {
                // The matched entry is removed when the other path is present; CheckHardware is
                // called only when it is not, and a false result also removes the entry.
                if (bIsExist || !CheckHardware()) {

                    m_vDefaultInfoList.RemoveAt(nPos);
                }
            }

            //Big1804 End

            //m_vActiveAppInfoList delete
            for (int i = 0; i < m_vActiveAppInfoList.Count; i++)
            {
                // Every stored subkey is removed before the rewrite, so stored entries absent from
                // the merged list disappear from the registry. DeleteApp's false result for a
                // missing subkey is ignored.
                DeleteApp(m_vActiveAppInfoList[i].strAppId, m_AppInfoReg);
            }

            //掉屏般锌毓能软件都被排除掉了
            if (m_vDefaultInfoList.Count >= 1)
            {
                    //确定显示顺序
                    for (int i = 0; i < m_vDefaultInfoList.Count-1; i++)
                    {
                        //查找最小值
                        int nMin = i;
                    
                        // A selection sort: the smallest remaining order is swapped into position
                        // i, with the first of equal values kept. Example: orders 10, 2, 5 become
                        // 2, 5, 10 and are then renumbered 1, 2, 3.
                        for (int j = i + 1; j < m_vDefaultInfoList.Count; j++)
                        {
                            if (m_vDefaultInfoList[j].iAppShowOrder <
                                    m_vDefaultInfoList[nMin].iAppShowOrder) {
                                nMin = j;
                            }
                        }

                        if (nMin != i) {
                            StructAppInfo tempAppInfo = m_vDefaultInfoList[i];
                            m_vDefaultInfoList[i]    = m_vDefaultInfoList[nMin];
                            m_vDefaultInfoList[nMin] = tempAppInfo;
                        }

                        //重置Order数字
                        m_vDefaultInfoList[i].iAppShowOrder = i + 1;
                        // Each entry is written as soon as its final position is fixed, hidden
                        // entries included, so the registry holds the whole renumbered list.
                        InsertApp(m_vDefaultInfoList[i], m_AppInfoReg);
                        
                        //将存在的作为可读入列表保存
                        if (iShow == m_vDefaultInfoList[i].iHideFlag) {
                            m_vRegistryInfoList.Add(m_vDefaultInfoList[i]);
                        }
                    }
               
                // The sort loop stops one short of the end, so the last entry, already the
                // largest, is numbered and written here; with a single entry this is the only
                // write.
                m_vDefaultInfoList[m_vDefaultInfoList.Count-1].iAppShowOrder = m_vDefaultInfoList.Count;
                InsertApp(m_vDefaultInfoList[m_vDefaultInfoList.Count-1], m_AppInfoReg);

                    //将存在的作为可读入列表保存
                    if( iShow == m_vDefaultInfoList[m_vDefaultInfoList.Count-1].iHideFlag )
                    {
                        m_vRegistryInfoList.Add( m_vDefaultInfoList[m_vDefaultInfoList.Count-1] );
                    }
            }

            m_AppInfoReg.Close();

            return true;
        }

        /// <summary>
        /// Syncs the stored list with the XML without discarding stored settings. XML entries with
        /// an existing executable are inserted when not stored yet, and stored XML ids whose
        /// executable is missing are deleted. Stored ids unknown to the XML are kept. The result is
        /// re-read, sorted, renumbered, persisted and returned with icons.
        /// </summary>
        public bool GetAppsInfolistTemp(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            // 存放从VAIO遥控器启动的与缺省软件配置文件的时候使用的xml中的软件信息
            List< StructAppInfo > m_vXmlAppInfoList    = new List< StructAppInfo >();

            // 存放精简的软件信息+用户自定义
            List< StructAppInfo > m_vDefaultInfoList   = new List< StructAppInfo >();

            //获取xml文件数据到m_vXmlAppInfoList
            if (!GetXmlData(ref m_vXmlAppInfoList))
            {
                System.Windows.MessageBox.Show( m_stringProvider.XmlWarningText );
                return false;
            }

            //检查配置文件中的程序是否存在
            for( int i = 0; i < m_vXmlAppInfoList.Count; i++ )
            {
                bool bExist = File.Exists(m_vXmlAppInfoList[i].strAppPath);
                //将存在的作为可读入列表保存
                if( bExist )
                {
                    m_vDefaultInfoList.Add( m_vXmlAppInfoList[i] );
                }
            }

            //存放注册表中原有的软件信息
            List<StructAppInfo> modifyAppInfoList = new List<StructAppInfo>();

            //从注册表读取软件信息到m_vActiveAppInfoList
            RegistryKey m_AppInfoReg = Registry.CurrentUser.CreateSubKey( m_DrarorelRegPosition );
            // Subkey names are unique, so each XML entry appears in searchAppInfoList at most once
            // for each XML occurrence of its AppId.
            AccessRegistry( m_AppInfoReg, ref modifyAppInfoList );

            List<StructAppInfo> searchAppInfoList = new List<StructAppInfo>();

            for (int i = 0; i < m_vXmlAppInfoList.Count; i++)
            {
                for (int j = 0; j < modifyAppInfoList.Count; j++)
                {
                    if (m_vXmlAppInfoList[i].strAppId == modifyAppInfoList[j].strAppId)
                    {
                        searchAppInfoList.Add(m_vXmlAppInfoList[i]);
                    }
                }
            }

            // When no XML id is stored yet, every XML entry with an existing executable is
            // written, carrying whatever order value the XML parse left on it.
            if (searchAppInfoList.Count == 0)
            {
                for (int i = 0; i < m_vDefaultInfoList.Count; i++)
                {
                    InsertApp(m_vDefaultInfoList[i], m_AppInfoReg);
                }
            }
            else
            {
                for (int i = 0; i < searchAppInfoList.Count; i++)
                {
                    bool bExist = false;
                    for (int j = 0; j < m_vDefaultInfoList.Count; j++)
                    {
                        if (searchAppInfoList[i].strAppId == m_vDefaultInfoList[j].strAppId)
                        {
                            bExist = true;
                            break;
                        }
                        // The delete fires at the last index only if no match was found, so an XML
                        // entry stored earlier but now missing its executable is removed. If no
                        // XML executable exists at all the inner loop never runs and nothing is
                        // deleted.
                        if (!bExist && j == m_vDefaultInfoList.Count - 1)
                        {
                            DeleteApp(searchAppInfoList[i].strAppId, m_AppInfoReg);
                        }
                    }
                }

                for (int i = 0; i < m_vDefaultInfoList.Count; i++)
                {
                    bool bExist = false;
                    for (int j = 0; j < searchAppInfoList.Count; j++)
                    {
                        if (m_vDefaultInfoList[i].strAppId == searchAppInfoList[j].strAppId)
                        {
                            bExist = true;
                            break;
                        }
                        // Same last-index test in the other direction: an XML entry with an
                        // existing executable that is not stored yet is inserted.
                        if (!bExist && j == searchAppInfoList.Count - 1)
                        {
                            InsertApp(m_vDefaultInfoList[i], m_AppInfoReg);
                        }
                    }
                }
            }

            // Appends to the caller's list instead of replacing it, and reads every stored subkey,
            // including ids unknown to the XML.
            bool bRet = AccessRegistry(m_AppInfoReg, ref m_vRegistryInfoList);
            if (!bRet)
            {
                return false;
            }
            try
            {
                if (m_vRegistryInfoList.Count > 1)
                {
                    // A bubble sort ascending by iAppShowOrder; adjacent equal values are not
                    // swapped, so ties keep their read order.
                    for (int i = 1; i < m_vRegistryInfoList.Count; i++)
                    {
                        for (int j = 0; j < m_vRegistryInfoList.Count - 1; j++)
                        {
                            if (m_vRegistryInfoList[j].iAppShowOrder > m_vRegistryInfoList[j + 1].iAppShowOrder)
                            {
                                StructAppInfo tempAppInfo     = m_vRegistryInfoList[j];
                                m_vRegistryInfoList[j]     = m_vRegistryInfoList[j + 1];
                                m_vRegistryInfoList[j + 1] = tempAppInfo;
                            }
                        }
                    }

                    // Entries with order 0 are rotated to the end one at a time, keeping their
                    // relative order, and the loop stops at the first non-zero order. Example: 0,
                    // 0, 2, 5 becomes 2, 5, 0, 0; if all are 0 the loop runs Count times and the
                    // order is unchanged.
                    for (int i = 0; i < m_vRegistryInfoList.Count; i++)
                    {
                        if (m_vRegistryInfoList[0].iAppShowOrder != 0)
                        {
                            break;
                        }
                        StructAppInfo tempAppInfo = m_vRegistryInfoList[0];
                        m_vRegistryInfoList.RemoveAt(0);
                        m_vRegistryInfoList.Add(tempAppInfo);
                    }
                }
            }
            catch
            {
                ;//什么都不做继续进行
            }

            if (m_vRegistryInfoList.Count > 0)
            {
                for (int i = 0; i < m_vRegistryInfoList.Count; i++)
                {
                    // Renumbering from 1 and writing only the order through SetShowOrder keeps the
                    // registry consistent with the returned sequence; both icon fields are loaded
                    // at 256 pixels.
                    m_vRegistryInfoList[i].iAppShowOrder = i + 1;
                    SetShowOrder(m_vRegistryInfoList[i].strAppId, m_vRegistryInfoList[i].iAppShowOrder, m_AppInfoReg);
                    m_vRegistryInfoList[i].smallIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);
                    m_vRegistryInfoList[i].bigIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);
                }
            }

            m_AppInfoReg.Close();

            return true;
        }
        #endregion
        #region 获取xml数据

        //
        //读取xml文件并返回数据
        //
        private bool GetXmlData ( ref List<StructAppInfo> vXmlInfoList )
        {
            // Element names from the string provider are matched alongside the fixed names, so
            // either spelling fills the same field. Values are gathered into one StructAppInfo
            // across elements, and an entry is complete only when a name-key element arrives.
            string str_ApplicationName      = m_stringProvider.ApplicationName;
            string str_ApplicationPath      = m_stringProvider.ApplicationPath;
            string str_InfoRegPath          = m_stringProvider.AppRegPath;
            string str_InfoKey              = m_stringProvider.AppRegKey;
            string str_NameRegPath          = m_stringProvider.AppRegNamePath;
            string str_NameKey              = m_stringProvider.AppRegNameKey;
            string str_AppFrom              = m_stringProvider.AppFrom;
            string str_ShortName            = m_stringProvider.ApplicationShortName;
            string str_IconNo               = m_stringProvider.IconNo;
            XmlTextReader myReader = null;
            try
            {
                // The XML file is looked up in the application's base directory, not the current
                // working directory.
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "\\VALBERIO_tools.xml";
                myReader = new XmlTextReader (strPath);
                // With no resolver, external resources such as a referenced DTD are not fetched
                // during parsing.
                myReader.XmlResolver = null;
                StructAppInfo AppInfo = new StructAppInfo();
                // Any exception while reading, such as a missing file, malformed XML or a
                // non-numeric AppFrom, ends in the catch and returns false. Entries completed
                // before that point remain in the caller's list.
                while( myReader.Read() )
                {
                    //软件链接
                    if( XmlNodeType.Element == myReader.NodeType && myReader.Name == "TOOL" )
                    {
                        // If the TOOL element has no AppId attribute the reader stays on the
                        // element, whose Value is empty, so strAppId becomes an empty string.
                        myReader.MoveToAttribute("AppId");
                        AppInfo.strAppId          = myReader.Value;

                        //
                        //恢复属性中到元素
                        //
                        myReader.MoveToElement();
                    }
                    //路径
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strAppPath)
                    {
                        // ReadString moves the reader to the end of the element, so the checks
                        // below fail for this node and the next Read continues with the following
                        // sibling.
                        AppInfo.strAppPath          = myReader.ReadString();                            
                        // XML paths are drive-relative and gain the Program Files drive here; the
                        // localized path element further down is stored as written, without this
                        // expansion.
                        AppInfo.strAppPath          = GetFullPath(AppInfo.strAppPath);                  
                    }
                    //名称
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strAppName)
                    {
                        AppInfo.strAppName          = myReader.ReadString();
                    }

                    //目录
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strWorkDirectory)
                    {
                        AppInfo.strWorkDirectory    = myReader.ReadString();
                        // An empty work directory stays empty instead of being expanded to a bare
                        // drive like "C:".
                        if (AppInfo.strWorkDirectory != string.Empty)
                        {
                            AppInfo.strWorkDirectory= GetFullPath(AppInfo.strWorkDirectory);
                        }
                    }

                    //选项
                    if (XmlNodeType.Element == myReader.NodeType && XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strOptionStart)
                    {
                        AppInfo.strOptionStart      = myReader.ReadString();
                    }

                    //结束
                    if (XmlNodeType.Element == myReader.NodeType && XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strOptionEnd)
                    {
                        AppInfo.strOptionEnd        = myReader.ReadString();
                    }

                    //图标
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strIconFile)
                    {
                        AppInfo.strIconFile         = myReader.ReadString();
                    }

                    //获取图标ID
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_iIconID)
                    {
                        string strData              = myReader.ReadString();
                        // A single space leaves iIconID at its current value, and unparsable text
                        // sets it to 0 instead of aborting the parse.
                        if(" " != strData)
                        {
                            try {
                                AppInfo.iIconID     = Int32.Parse(strData);
                            }
                            catch
                            {
                                AppInfo.iIconID     = 0;
                            }
                        }
                    }

                    //获取Icon所在的No
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_iIconNo)
                    {
                        string strData              = myReader.ReadString();
                        if(" " != strData)
                        {
                            try {
                                AppInfo.iIconNo         = Int32.Parse(strData);
                            }
                            catch
                            {
                                AppInfo.iIconNo         = 0;
                            }   
                        }
                    }

                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == "ShortName")
                    {    
                        AppInfo.strAppDefineName    = myReader.ReadString();
                    }

                    //说明
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strExplanation) 
                    {
                        AppInfo.strExplanation      = myReader.ReadString();
                    }

                    //类型
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_iAppFrom)
                    {
                        // Unlike the icon fields, a non-numeric or empty AppFrom throws and makes
                        // the whole parse return false.
                        AppInfo.iAppFrom            = Convert.ToInt32(myReader.ReadString());
                    }

                    //注册表目录
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strInfoRegPath)
                    {
                        AppInfo.strRegInfoPath      = myReader.ReadString();
                    }

                    //键值
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strInfoKey)
                    {
                        AppInfo.strRegInfoKey       = myReader.ReadString();
                    }

                    //文件目录名注册表
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strNameRegPath)
                    {
                        AppInfo.strRegAppNamePath   = myReader.ReadString();
                    }

                    //XML文件中的Name
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_ApplicationName)
                    {
                        AppInfo.strAppName          = myReader.ReadString();
                    }

                    //XML文件中Path
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_ApplicationPath)
                    {
                        AppInfo.strAppPath          = myReader.ReadString();
                    }

                    //XML文件中的AppReg
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_InfoRegPath)
                    {
                        AppInfo.strRegInfoPath      = myReader.ReadString();
                    }

                    //XML文件中的AppKey
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_InfoKey)
                    {
                        AppInfo.strRegInfoKey       = myReader.ReadString();
                    }

                    //XML文件中的AppDirectoryReg
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_NameRegPath)
                    {
                        AppInfo.strRegAppNamePath   = myReader.ReadString();
                    }

                    //XML文件中的AppFrom
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_AppFrom)
                    {
                        AppInfo.iAppFrom            = Convert.ToInt32(myReader.ReadString());
                    }

                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_ShortName)
                    {
                        AppInfo.strAppDefineName    = myReader.ReadString();
                    }

                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_IconNo)
                    {
                        // The localized IconNo element has no fallback: non-numeric text throws
                        // and fails the whole parse, whereas the fixed IconNo element falls back
                        // to 0.
                        AppInfo.iIconNo             = Convert.ToInt32(myReader.ReadString());
                    }
            
                    //XML文件中的AppDirectoryKey,操作完成
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == m_strNameKey)
                    {
                        // The name key must be the last child of each tool: reading it closes the
                        // entry, and any element after it is assigned to the next entry.
                        AppInfo.strRegAppNameKey    = myReader.ReadString();

                        vXmlInfoList.Add( AppInfo );
                        // A fresh object is needed because the list holds a reference to the
                        // completed one.
                        AppInfo = new StructAppInfo();
                    }

                    //XML文件中的AppDirectoryKey,操作完成
                    if (XmlNodeType.Element == myReader.NodeType && myReader.Name == str_NameKey)
                    {
                        AppInfo.strRegAppNameKey    = myReader.ReadString();

                        vXmlInfoList.Add( AppInfo );
                        AppInfo = new StructAppInfo();
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }
            }

            return true;
        }

        //
        //获取注册表中的数据
        //
        private bool AccessRegistry(RegistryKey key, ref List<StructAppInfo> RegistryInfoList)
        {
            try
            {
                // Each subkey name becomes the entry's AppId, so ids never come from stored
                // values.
                string[] keyName = key.GetSubKeyNames();
                if (keyName == null)
                {
                    return false;
                }

                foreach( string strName in keyName)
                {
                    try
                    {
                        StructAppInfo RegistryInfo = new StructAppInfo();
                        RegistryInfo.strAppId = strName;

                        bool bRet = ReadAppValue(key, strName, ref RegistryInfo);
                        // Subkeys that ReadAppValue rejects are skipped silently; the method still
                        // returns true.
                        if (bRet)
                        {
                            RegistryInfoList.Add(RegistryInfo);
                        }
                    }
                    catch
                    {
                        // An exception for one subkey stops the enumeration; entries read so far
                        // stay in the list and the result is still true.
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        //
        //获取注册表中子目录的数据
        //
        private bool ReadAppValue(RegistryKey key, string str, ref StructAppInfo RegistryInfo)
        {
            RegistryKey appKey = null;
            try
            {
                // Opened writable although only reads follow. If the subkey vanished, OpenSubKey
                // returns null and the next GetValue throws into the catch, which returns false.
                appKey = key.OpenSubKey(str, true);

                RegistryInfo.strAppName      = (string) appKey.GetValue(m_strAppName);
                
                // A subkey without ApplicationName is rejected before any other value is read.
                if (RegistryInfo.strAppName == null)
                {
                    appKey.Close();
                    return false;
                }

                RegistryInfo.strAppPath      = (string) appKey.GetValue(m_strAppPath);  
                // Unboxing a missing value (null) or a non-DWORD value throws, so every integer
                // value must exist as a DWORD or the whole entry is rejected. Missing string
                // values are simply left null.
                RegistryInfo.iIconFlag       = (int)    appKey.GetValue(m_iIconFlag);
                RegistryInfo.iIconID         = (int)    appKey.GetValue(m_iIconID);
                RegistryInfo.iIconNo         = (int)    appKey.GetValue(m_iIconNo);
                RegistryInfo.iHideFlag       = (int)    appKey.GetValue(m_iHideFlag);
                RegistryInfo.strAppDefineName= (string) appKey.GetValue(m_strAppDefineName);
                RegistryInfo.strIconFile     = (string) appKey.GetValue(m_strIconFile);
                RegistryInfo.strOptionEnd    = (string) appKey.GetValue(m_strOptionEnd);
                RegistryInfo.strOptionStart  = (string) appKey.GetValue(m_strOptionStart);
                RegistryInfo.strWorkDirectory= (string) appKey.GetValue(m_strWorkDirectory);
                RegistryInfo.iAppShowOrder   = (int)    appKey.GetValue(m_iAppShowOrder);
                RegistryInfo.strExplanation  = (string) appKey.GetValue(m_strExplanation);
                RegistryInfo.iAppFrom        = (int)    appKey.GetValue(m_iAppFrom);      
                RegistryInfo.strRegInfoPath  = (string) appKey.GetValue(m_strInfoRegPath);
                RegistryInfo.strRegInfoKey   = (string) appKey.GetValue(m_strInfoKey);     
                RegistryInfo.strRegAppNamePath = (string) appKey.GetValue(m_strNameRegPath);
                RegistryInfo.strRegAppNameKey  = (string) appKey.GetValue(m_strNameKey);    

                appKey.Close();
            }
            catch
            {
                if (appKey != null)
                {
                    appKey.Close();
                }
                return false;
            }

            return true; 
        }

        //
        //应用软件的连接写入注册表
        //
        private bool InsertApp(StructAppInfo AppData, RegistryKey AppReg)
        { 
            // CreateSubKey opens an existing subkey or creates it, so this both adds and
            // overwrites. Integer fields are written as DWORD, which ReadAppValue expects. A null
            // string field makes SetValue throw and the method returns false after the earlier
            // values were already written.
            try
            {
                RegistryKey nAppReg     = AppReg.CreateSubKey( AppData.strAppId );
                nAppReg.SetValue(m_strAppPath,               AppData.strAppPath        );
                nAppReg.SetValue(m_strAppName,               AppData.strAppName        );   
                nAppReg.SetValue(m_strWorkDirectory,         AppData.strWorkDirectory  );
                nAppReg.SetValue(m_strOptionStart,           AppData.strOptionStart    );
                nAppReg.SetValue(m_strOptionEnd,             AppData.strOptionEnd      );
                nAppReg.SetValue(m_strIconFile,              AppData.strIconFile       );
                nAppReg.SetValue(m_iIconID,                  AppData.iIconID           );
                nAppReg.SetValue(m_iIconNo,                  AppData.iIconNo           );
                nAppReg.SetValue(m_iHideFlag,                AppData.iHideFlag         );
                nAppReg.SetValue(m_iIconFlag,                AppData.iIconFlag         );
                nAppReg.SetValue(m_strAppDefineName,         AppData.strAppDefineName  );
                nAppReg.SetValue(m_iAppShowOrder,            AppData.iAppShowOrder     );
                nAppReg.SetValue(m_strExplanation,           AppData.strExplanation    );
                nAppReg.SetValue(m_iAppFrom,                 AppData.iAppFrom          );
                nAppReg.SetValue(m_strInfoRegPath,           AppData.strRegInfoPath    );
                nAppReg.SetValue(m_strInfoKey,               AppData.strRegInfoKey     );
                nAppReg.SetValue(m_strNameRegPath,           AppData.strRegAppNamePath );
                nAppReg.SetValue(m_strNameKey,               AppData.strRegAppNameKey  );
                nAppReg.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        //
        //从註冊表中刪除快捷方式
        //
        public bool DeleteApp(string AppId, RegistryKey AppReg)
        {
            try
            {
                // DeleteSubKeyTree throws for a missing subkey, which is reported as false;
                // callers here ignore the result.
                AppReg.DeleteSubKeyTree(AppId);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 生成બ飞梢环治
        /// <summary>
        /// 傲HICON旱靡环治O置WPF用环治
        /// </summary>
        /// <param name="hIcon">New Icon Handle</param>
        /// <param name="cx">Width to show</param>
        /// <param name="cy">Height to show</param>
        public static BitmapSource HiconTransformToWPFBmp(IntPtr hIcon, int cx, int cy)
        {
            // Handle to Icon
            Icon icon = Icon.FromHandle(hIcon);

            // 否こ魍fDrawingIcon?只有HBITMAP
            icon.ToBitmap().Dispose();
            // This bitmap is the one used: its pixels are copied out and it is disposed on both
            // the success and the failure paths.
            Bitmap bmp = icon.ToBitmap();
            System.Drawing.Rectangle rct = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);

            // Locking in 32bpp premultiplied ARGB puts the bytes in memory in B, G, R, A order,
            // which matches PixelFormats.Pbgra32 below.
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(rct, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            IntPtr ptr = bmpData.Scan0;

            // For 32 bits per pixel each row is width × 4 bytes, so a 256 × 256 icon copies
            // 262,144 bytes and the stride from bmpData equals width × 4.
            int numBytes = bmp.Width * bmp.Height * 4;
            byte[] argbValues = new byte[numBytes];
            Marshal.Copy(ptr, argbValues, 0, numBytes);
            
            int stride = bmpData.Stride;

            // 由BitmapSource.CracteO置HICON谣BitmapSouece
            BitmapSource source = null;
            try
            {
                // Pbgra32 is not an indexed format, so the pixel data does not depend on the
                // palette passed with it.
                BitmapPalette palette = BitmapPalettes.Halftone256;

                // 合BGRALタBitmapSource.Createz BitmapSource
                source = BitmapSource.Create(bmp.Width, bmp.Height,
                                             cx,
                                             cy,
                                             PixelFormats.Pbgra32,
                                             palette,
                                             argbValues,
                                             stride);
            }
            catch (Exception e)
            {
                e.ToString();
                // On failure the lock is released and the bitmap disposed before returning null,
                // the same cleanup as the success path.
                bmp.UnlockBits(bmpData);
                bmp.Dispose();
                return null;
            }

            // M位 Unlocked the bits.
            bmp.UnlockBits(bmpData);
            bmp.Dispose();
            return source;
        }
        /// <summary>
        /// HICON旱靡BitmapSource
        /// </summary>
        /// <param name="strPath">HICON旱静幻取設vL図ぃ丹螟O膝帽kHANDLE</param>
        /// <param name="cx">XS</param>
        /// <param name="cy">YS</param>
        /// <returns>BitmapSource知图</returns>
        public BitmapSource getBmpfromICON(string strPath, int cx, int cy)
        {
            //呼叫外api cx cy 固定填256n
            IntPtr iconHandle = GetIconEx(strPath.Trim(), cx, cy);

            // A zero handle from the DLL means no icon, and the method returns null. The path is
            // trimmed before the call, so a null path throws here.
            BitmapSource bmp = null;
            if (iconHandle.ToInt32() != 0)
            {
                //hhandle to img
                bmp = HiconTransformToWPFBmp(iconHandle, cx, cy);
            }

            //盎url
            return bmp;
        }

        #endregion

        private bool SetShowOrder(string AppId, int iAppShowOrder, RegistryKey AppReg)
        {
            try
            {
                // OpenSubKey returns null for a missing subkey, making SetValue throw; that is
                // reported as false. Only AppShowOrder is rewritten.
                RegistryKey nAppReg    = AppReg.OpenSubKey( AppId, true );
                nAppReg.SetValue(m_iAppShowOrder,      iAppShowOrder);
                nAppReg.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        private string GetFullPath(string strInPath)
        {
            // A null input or a single space is returned unchanged; an empty string falls through
            // and becomes just the drive, e.g. "C:".
            if (strInPath == null || " " == strInPath)
            {
                return strInPath;
            }

            string systemPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            //
            //完成路径组成
            //
            string[] strsource        = systemPath.Split(new Char[] {':'});
            // The text before the first colon of the Program Files folder is the drive letter.
            // With "C:\Program Files" and input " \Tools\a.exe " the result is "C:" plus the
            // trimmed input, "C:\Tools\a.exe".
            string str          = strsource[0];

            //飧值PATH组成
            str = str  + ":";

            return (str + strInPath.Trim());
        }

        //
        //获取产品说明
        //

        public bool GetSoNetInfo( ref StructAppDetailInfo AppDetailInfo )
        {
            // Sets the count to 4 and appends four fixed strings. vInfoList must already exist,
            // and because it is appended to, repeated calls make the list longer than iInfoCount.
            AppDetailInfo.iInfoCount = 4;
            AppDetailInfo.vInfoList.Add ( "This is the firist info" );
            AppDetailInfo.vInfoList.Add ( "This is the second info" );
            AppDetailInfo.vInfoList.Add ( "This is the third info" );
            AppDetailInfo.vInfoList.Add ( "This is the fourth info" );
            return true;
        }

        public bool GetVideoExplorerInfo( ref StructAppDetailInfo VideoExplorerInfo )
        {
            // Same fixed four strings and count as GetSoNetInfo, with the same append behaviour on
            // repeated calls.
            VideoExplorerInfo.iInfoCount = 4;
            VideoExplorerInfo.vInfoList.Add ( "This is the firist info" );
            VideoExplorerInfo.vInfoList.Add ( "This is the second info" );
            VideoExplorerInfo.vInfoList.Add ( "This is the third info" );
            VideoExplorerInfo.vInfoList.Add ( "This is the fourth info" );
            return true;
        }
        #region set VolState & Get VolState

        /// <summary>
        /// true is stored as 1 and false as 0, as GetVolState and the settings dialog read them.
        /// </summary>
        public bool setVolState( bool bVolState)
        {
            try
            {
                int iVolState = 0;
                if (bVolState)
                {
                    iVolState = 1;
                }

                // CreateSubKey creates the Setting key when it is missing, so a first write needs
                // no prior setup; any registry failure returns false.
                RegistryKey AppInfoReg   = Registry.CurrentUser.CreateSubKey( m_DrarorelRegSetting );
                AppInfoReg.SetValue(m_bVolState, iVolState);
                AppInfoReg.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool GetVolState()
        {
            try
            {
                int iVolState;

                // CreateSubKey guarantees the key exists, so the first read in a fresh profile
                // does not fail.
                RegistryKey vSettingReg = Registry.CurrentUser.CreateSubKey(m_DrarorelRegSetting);
                string[] strValueNames = vSettingReg.GetValueNames();

                bool bExist = false;
                for (int i=0; i < vSettingReg.ValueCount; i++)
                {
                    if (m_bVolState == strValueNames[i])
                        bExist = true;
                }
                    
                    // IfWindow自创建后第一时间读情况下，将该值写入注册表
                    // 保证该值设定为1
                if (!bExist)
                {
                    // A missing VolState is written as 1 before it is read, so the default state
                    // is true and is persisted on the first read.
                    vSettingReg.SetValue( m_bVolState, 1 );
                }


                // Unboxing requires a DWORD value. A string value throws, and the catch then
                // reports true; any non-zero integer also means true.
                iVolState = (int)vSettingReg.GetValue(m_bVolState);
                vSettingReg.Close();

                //检查数值
                bool bVolState = true;

                if( iVolState == 0)
                {
                    bVolState = false;
                }
                return bVolState;
            }
            catch
            {
                return true;
            }
        }
        #endregion

#region 获取vdtv的安装路劲和启动路径

        private bool GetVDTV()
        {

            // A missing key leaves vRootReg null, so the first GetValue throws and the catch
            // returns false.
            RegistryKey vRootReg = Registry.LocalMachine.OpenSubKey(m_strVdtvRegPosition);

            try
            {
                // Both fields are assigned before the null check, so after a false return they may
                // hold null or the registry values; GetAppsInfolist copies them only on true.
                m_strVdtvPath = (string)vRootReg.GetValue(m_strVdtvRegPath);
                m_strVdtvWordDir = (string)vRootReg.GetValue(m_strVdtvRegWordDir);

                if (m_strVdtvPath == null || m_strVdtvWordDir == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (vRootReg != null)
                {
                    vRootReg.Close();
                }
            }
        }

#endregion

        #region GetDoubleState & SetDoubleState
        public bool GetDoubleState()
        {
            try
            {
                // DoubleStart is inverted: 0 means true, and any other integer means false.
                RegistryKey vSettingReg = Registry.CurrentUser.CreateSubKey(m_DrarorelRegSetting);

                // A missing value unboxes null and throws, and a non-DWORD value fails the cast,
                // so both cases return true through the catch.
                int iDoubleState = (int)vSettingReg.GetValue("DoubleStart");
                vSettingReg.Close();

                bool bExist = false;
                if (iDoubleState == 0)
                {
                    bExist = true;
                }

                return bExist;
            }
            catch
            {
                return true;
            }
        }
        public bool SetDoubleState(bool bDbStart)
        {
            try
            {
                // Stored inverted to match GetDoubleState: true writes 0 and false writes 1, so
                // SetDoubleState(x) followed by GetDoubleState() returns x.
                int iDbStart = 1;
                if (bDbStart)
                {
                    iDbStart = 0;
                }

                RegistryKey AppInfoReg = Registry.CurrentUser.CreateSubKey(m_DrarorelRegSetting);

                AppInfoReg.SetValue("DoubleStart", iDbStart);

                AppInfoReg.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
