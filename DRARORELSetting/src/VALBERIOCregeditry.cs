/*
 * Keeps a per-user registry list of application entries in step with an XML tool catalog beside
 * the executable. GetXmlData parses the catalog into StructAppInfo records, GetAppPath resolves
 * each record's path from the XML, an alternate path or HKCU/HKLM values according to its iAppFrom
 * code, and InsertApp and AccessRegistry write and read one subkey per AppId under
 * ApplicationList. GetAppsInfoList seeds that key from the XML when it is absent and returns a
 * sorted list with icons; GetAppsInfolist and GetAppsInfolistTemp reconcile catalog and registry
 * and renumber the order. DoDelReg and resetApp delete the key so the next load reseeds it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml;
using System.Resources;
using System.IO.MemoryMappedFiles;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Collections.Generic;

using DRAROREL_Setting.LocalizationClass;

namespace DRAROREL_Setting
{
    /// <summary>
    /// The only mutable fields are m_strVdtvPath and m_strVdtvWordDir, which GetVDTV overwrites;
    /// registry keys are opened per call and passed between methods rather than kept in fields.
    /// </summary>
    public class VALBERIOCregeditry
    {
        #region member
        /// <summary>
        /// Shared localization provider: supplies the warning and not-set texts and the alternate
        /// XML element names that GetXmlData accepts besides the fixed ones.
        /// </summary>
        private StringProvider m_stringProvider = StringProvider.GetInstance();
        /// <summary>
        /// Pixel sizes requested from GetIconEx: 32 fills the smallIcon field, 256 fills bigIcon.
        /// </summary>
        private const int m_iSmallIconSize = 32;
        private const int m_iBigIconSize = 256;

        // registry parameters
        private const string m_DrarorelRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Launcher\ApplicationList";
        /// <summary>
        /// VolState lives under this key. The key just above, m_DrarorelRegPosition, is the HKCU
        /// key where each app is a subkey named by its AppId; m_DrarorelRegReset is that key's
        /// parent, from which DoDelReg and resetApp delete the ApplicationList subtree.
        /// </summary>
        private const string m_DrarorelRegSetting = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Setting";
        private const string m_DrarorelRegReset = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher\Launcher";

        /// <summary>
        /// Opened under Registry.LocalMachine by CheckVALBERIOShow, unlike the per-user keys above.
        /// </summary>
        private const string m_RegCheckVALBERIOShowPath = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher";
        private const string m_RegCheckVALBERIOShowKey = @"IsVALBERIOShow";

        // registry value name
        private const string m_strAppPath = "ApplicationPath";
        /// <summary>
        /// Most of these names serve both as registry value names and as XML element names, so
        /// InsertApp, ReadAppValue and GetXmlData share one spelling; renaming one changes both the
        /// stored format and the accepted XML.
        /// </summary>
        private const string m_strAppName = "ApplicationName";
        private const string m_strWorkDirectory = "WorkDirectory";
        private const string m_strOptionStart = "OptionStart";
        private const string m_strOptionEnd = "OptionEnd";
        private const string m_strIconFile = "IconFile";
        private const string m_iIconID = "IconID";
        private const string m_iIconNo = "IconNo";
        private const string m_iHideFlag = "HideFlag";
        private const string m_iIconFlag = "IconFlag";
        private const string m_strAppDefineName = "AppDefineName";
        private const string m_iAppShowOrder = "AppShowOrder";
        private const string m_iAppFrom = "AppFrom";
        private const string m_strInfoRegPath = "InfoRegPath";
        private const string m_strInfoKey = "InfoKey";
        private const string m_strNameRegPath = "NameRegPath";
        private const string m_strNameKey = "NameKey";

        /// <summary>
        /// IconID encoding used by CheckIcon and SetNoFileIcon: an ID of 20 or more means IconFlag
        /// 1 with IconNo = ID - 20, a nonzero ID below 20 means IconFlag 0 with IconNo = ID, and 0
        /// means the ID has already been split. For example ID 23 becomes flag 1, number 3.
        /// </summary>
        private const int iCustom = 20;
        private const int iUseAppIcon = 1;
        /// <summary>
        /// HideFlag values; AddToShownList keeps only entries holding 0.
        /// </summary>
        private const int iHide = 1;
        private const int iShow = 0;
        private const int iDefaultIcon = 0;

        private const string m_strExplanation = "Explanation";
        private const string m_bVolState = "VolState";

        /// <summary>
        /// Drive-relative; GetFullPath prefixes the Program Files drive before GetAppsInfolist
        /// compares it with entry paths.
        /// </summary>
        private const string m_strMcePath = @"\Windows\ehome\ehshell.exe";

        /// <summary>
        /// Source codes stored in iAppFrom. The + 2 makes the numbering 0, then 2 through 9, so 1
        /// is not a member: entries with iAppFrom 1 fall to GetAppPath's default branch and keep
        /// their stored path, and the 2 written by SetAppInfoToNull selects GetPathFromXmlCustom.
        /// HCU members read Registry.CurrentUser, HLM members Registry.LocalMachine.
        /// </summary>
        enum CheckAppPath_Flag
        {
            GetPathFromXmlDefault,
            GetPathFromXmlCustom = CheckAppPath_Flag.GetPathFromXmlDefault + 2,
            AppSelectOne,
            GetPathFromRegHCU,
            GetNameXmlPathRegHCU,
            GetPathNameFromHCU,
            GetPathFromRegHLM,
            GetNameXmlPathRegHLM,
            GetPathNameFromHLM
        };

        #region Vdtv
        /// <summary>
        /// Value names under m_strVdtvRegPosition in HKLM that GetVDTV reads into m_strVdtvPath and
        /// m_strVdtvWordDir.
        /// </summary>
        private const string m_strVdtvRegPath = @"InstalledPath";
        private const string m_strVdtvRegWordDir = @"WorkingDir";
        private const string m_strVdtvRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV\VDTV";
        private const string m_strVDTV = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV";

        /// <summary>
        /// Defaults that every GetVDTV call overwrites, with null when the HKLM value is missing.
        /// </summary>
        private string m_strVdtvPath = @"\\Program Files\\Sony\\PELVOVAN Digital TV\\VDTV.exe";
        private string m_strVdtvWordDir = @"\\Program Files\\Sony\\PELVOVAN Digital TV";
        #endregion

        /// <summary>
        /// Drive-relative; when an entry with this full path is in the list, GetAppsInfolist drops
        /// the entry at the full m_strMcePath.
        /// </summary>
        private const string m_strLensPath = @"\Program Files\Pixela\StationTVDigital\StationTVDigital.exe";
        #endregion

        #region import dll function
        /// <summary>
        /// Native icon loader from ExtractIcon.dll; getBmpfromICON treats a zero handle from it as
        /// no icon.
        /// </summary>
        [DllImport("ExtractIcon.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetIconEx(String pFileName, int cxIcon, int cyIcon);
        /// <summary>
        /// A false result from this native check makes GetAppsInfolist remove the entry at the full
        /// m_strMcePath.
        /// </summary>
        [DllImport("ExtractIcon.dll", CharSet = CharSet.Unicode)]
        public extern static bool CheckHardware();
        #endregion

        #region dll function
        /// <summary>
        /// Deletes the whole ApplicationList subtree under HKCU, so the next GetAppsInfoList call
        /// finds no key and reseeds it from the XML. A missing parent key does nothing, and any
        /// exception, such as DeleteSubKeyTree on a missing subtree, is swallowed.
        /// </summary>
        public void DoDelReg()
        {
            try
            {
                RegistryKey rk1 = Registry.CurrentUser.OpenSubKey(
                        m_DrarorelRegReset, true);
                if (rk1 != null)
                {
                    rk1.DeleteSubKeyTree(DelRegKey);
                    rk1.Close();
                }

            }
            catch { }            
        }

        /// <summary>
        /// DelRegEnable sits beside the launcher keys, not under ApplicationList, so deleting that
        /// subtree does not reset it.
        /// </summary>
        private const string DelRegFlagPath = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher";
        private const string DelRegFlagKey = @"DelRegEnable";
        private const string DelRegKey = @"ApplicationList";

        /// <summary>
        /// Reports whether the DelRegEnable value is nonzero. The key is created if absent, a
        /// missing value counts as 1, and any exception, such as a non-numeric value, leaves the
        /// result true; only a stored 0 returns false.
        /// </summary>
        public bool GetDelRegEnable()
        {
            int nData = 0;
            bool bEnableFlag = true;

            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(
                        DelRegFlagPath);

                // CreateSubKey only creates the key here; no value is written, so a fresh key
                // still reads the default 1.
                if (rk == null)
                {
                    rk = Registry.CurrentUser.CreateSubKey(DelRegFlagPath);
                }

                nData = Convert.ToInt32(rk.GetValue(DelRegFlagKey, 1));
                if (nData == 0)
                {
                    bEnableFlag = false;
                }

                rk.Close();

            }
            catch { }

            return bEnableFlag;
        }

        /// <summary>
        /// Writes DelRegEnable = 0 as a DWORD so later GetDelRegEnable calls return false; failures
        /// are ignored silently.
        /// </summary>
        public void SetDelRegDisable()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(
                        DelRegFlagPath, true);

                if (rk == null)
                {
                    rk = Registry.CurrentUser.CreateSubKey(DelRegFlagPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                rk.SetValue(DelRegFlagKey, 0, RegistryValueKind.DWord);
                
                rk.Close();
            }
            catch { }
        }

        #endregion

        #region Get AppInfo from registry
        /// <summary>
        /// Seeds ApplicationList from the XML catalog: entries whose file is missing become not-set
        /// slots, then each is written with show order 1..n in XML order. On an unreadable XML the
        /// localized warning is shown and false returned; the key created at the start stays,
        /// empty, so GetAppsInfoList will not try to seed it again.
        /// </summary>
        private bool InitAppsInfoList()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegPosition);

            List<StructAppInfo> vecXmlApps = new List<StructAppInfo>();

            if (!GetXmlData(ref vecXmlApps))
            {
                rk.Close();

                System.Windows.Forms.MessageBox.Show(m_stringProvider.XmlWarningText);
                return false;
            }

            // With bFirst true, missing apps are blanked instead of dropped, so every XML record
            // gets a subkey.
            CheckAppExist(vecXmlApps, true);

            for (int i = 0; i < vecXmlApps.Count; i++)
            {
                // The 1-based list index becomes the stored order: the third XML record gets
                // AppShowOrder 3.
                vecXmlApps[i].iAppShowOrder = i + 1;
                InsertApp(vecXmlApps[i], rk);
            }

            rk.Close();

            return true;
        }

        /// <summary>
        /// Splits IconID into IconFlag and IconNo and then zeroes IconID, the state SetNoFileIcon
        /// expects. StructAppInfo is a reference type here (its fields are assigned through list
        /// indexers), so the changes land on the caller's entry. Example: ID 23 gives flag 1,
        /// number 3; ID 5 gives flag 0, number 5; ID 0 leaves flag and number as they were.
        /// </summary>
        private void CheckIcon(StructAppInfo AppInfo)
        {

            if (AppInfo.iIconID >= iCustom)
            {
                AppInfo.iIconFlag = iUseAppIcon;
                AppInfo.iIconNo = AppInfo.iIconID - iCustom;
            }

            else if (AppInfo.iIconID != iDefaultIcon)
            {
                AppInfo.iIconFlag = iDefaultIcon;
                AppInfo.iIconNo = AppInfo.iIconID;
            }

            AppInfo.iIconID = iDefaultIcon;

        }

        /// <summary>
        /// Reverses CheckIcon for an app whose file is missing: when IconID is 0 the entry is
        /// hidden and flag and number are packed back into IconID, so a later CheckIcon can restore
        /// them. Example: flag 1, number 3 gives ID 23; flag 0, number 5 gives ID 5. An entry whose
        /// IconID is already nonzero keeps ID and number and only has its flag cleared.
        /// </summary>
        private void SetNoFileIcon(StructAppInfo AppInfo)
        {

            if (AppInfo.iIconID == iDefaultIcon)
            {
                AppInfo.iHideFlag = iHide;
                if (iUseAppIcon == AppInfo.iIconFlag)
                {
                    AppInfo.iIconID = AppInfo.iIconNo + iCustom;
                }
                else if (AppInfo.iIconID == iDefaultIcon)
                {
                    AppInfo.iIconID = AppInfo.iIconNo;
                }

                // IconNo is overwritten after packing, so the earlier number survives only inside
                // IconID.
                AppInfo.iIconNo = 9;
            }

            AppInfo.iIconFlag = iDefaultIcon;
        }

        /// <summary>
        /// Resolves each entry's path through GetAppPath, which may itself rewrite strAppPath or
        /// swap fields, then sets visibility and icon fields. A found file shows the entry and
        /// unpacks its icon. A missing file blanks the entry when bFirst and otherwise hides it
        /// with its icon packed. An empty resolved path always ends hidden, and only
        /// registry-sourced entries get their icon packed then.
        /// </summary>
        private void CheckAppExist(List<StructAppInfo> AppInfoList, bool bFirst)
        {
            for (int i = 0; i < AppInfoList.Count; i++)             
            {
                // Empty means the stored path was empty or the registry key named by the entry
                // could not be opened.
                string strPath = GetAppPath(AppInfoList[i]);
                if (strPath != string.Empty)
                {
                    if (CheckFileExist(strPath))
                    {
                        AppInfoList[i].iHideFlag = iShow;
                        CheckIcon(AppInfoList[i]);
                    }

                    else if (bFirst)
                    {
                        SetAppInfoToNull(AppInfoList[i]);
                    }

                    else
                    {
                        SetNoFileIcon(AppInfoList[i]);
                    }

                }

                else
                {   //Web
                    if (bFirst)
                    {
                        SetAppInfoToNull(AppInfoList[i]);
                    }
                    // After SetAppInfoToNull the code is 2, which matches no case here, so during
                    // seeding the icon is not packed on this path.
                    CheckAppPath_Flag iFromFlag = (CheckAppPath_Flag)AppInfoList[i].iAppFrom;
                    switch (iFromFlag)
                    {
                        
                        case CheckAppPath_Flag.GetPathFromRegHCU:
                        case CheckAppPath_Flag.GetNameXmlPathRegHCU:
                        case CheckAppPath_Flag.GetPathNameFromHCU:
                        case CheckAppPath_Flag.GetPathFromRegHLM:
                        case CheckAppPath_Flag.GetNameXmlPathRegHLM:
                        case CheckAppPath_Flag.GetPathNameFromHLM:
                            SetNoFileIcon(AppInfoList[i]);
                            break;
                    }

                    AppInfoList[i].iHideFlag = iHide;
                }
            }

        }

        /// <summary>
        /// File.Exists returns false rather than throwing for null, empty or invalid paths.
        /// </summary>
        private bool CheckFileExist(string strAppPath)
        {
            bool bFileExist = File.Exists(strAppPath);

            return bFileExist;
        }

        /// <summary>
        /// Turns an entry into a not-set user slot: the AppId is kept, the source becomes 2
        /// (GetPathFromXmlCustom), the name becomes UserDefine, the display name takes the
        /// provider's not-set text, and path, work directory, start option, icon and registry
        /// lookup fields are cleared. OptionEnd, IconFile, Explanation, IconFlag, HideFlag and the
        /// show order are left as read.
        /// </summary>
        private void SetAppInfoToNull(StructAppInfo m_vAppInfo)
        {
            string sNotSet = m_stringProvider.NotSetAppText;
            m_vAppInfo.iAppFrom = 2;
            m_vAppInfo.iIconID = iDefaultIcon;    //icon null
            m_vAppInfo.strAppPath = string.Empty;   //path
            m_vAppInfo.strAppName = "UserDefine";   //appname
            m_vAppInfo.strAppDefineName = sNotSet;
            m_vAppInfo.strWorkDirectory = string.Empty; // wordpath
            m_vAppInfo.strOptionStart = string.Empty;
            m_vAppInfo.iIconNo = iDefaultIcon;    //iconid
            m_vAppInfo.strRegInfoPath = string.Empty;   //rp
            m_vAppInfo.strRegInfoKey = string.Empty;    //rk
            m_vAppInfo.strRegAppNamePath = string.Empty;    //np
            m_vAppInfo.strRegAppNameKey = string.Empty;                                       //nk
        }

        /// <summary>
        /// Loads 32 and 256 pixel bitmaps from the executable only for entries with IconFlag 1, the
        /// ones CheckIcon marked as using the app's own icon; other entries' icons are not set
        /// here.
        /// </summary>
        private void SetCustomIcon(List<StructAppInfo> AppInfoList)
        {
            for (int i = 0; i < AppInfoList.Count; i++)
            {
                if (iUseAppIcon == AppInfoList[i].iIconFlag)
                {
                    AppInfoList[i].smallIcon = getBmpfromICON(AppInfoList[i].strAppPath, m_iSmallIconSize, m_iSmallIconSize);
                    AppInfoList[i].bigIcon = getBmpfromICON(AppInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);
                }
            }
        }

        /// <summary>
        /// Source 4: reads value strRegInfoKey under HKCU\strRegInfoPath and, when non-empty,
        /// stores it as the app path. A missing value makes GetValue return null and ToString
        /// throw, which is caught as empty, so the previous path is kept and returned. Only an
        /// unopenable key returns empty, which CheckAppExist treats as no path.
        /// </summary>
        private string GetFromRegHCU(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(strRegInfoPath);

            if (rk != null)
            {
                string strGetPath;
                try
                {
                    strGetPath = rk.GetValue(strRegInfoKey).ToString();
                }
                catch
                {
                    strGetPath = string.Empty;
                }
                if (string.Empty != strGetPath)
                {
                    AppInfo.strAppPath = strGetPath;
                }

                rk.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 5: same lookup, but the value is a folder and strRegAppNameKey is appended as the
        /// file name, e.g. value C:\Tools\ plus key app.exe gives C:\Tools\app.exe. No separator is
        /// inserted, so one of the two parts must supply it.
        /// </summary>
        private string GetAppPathFromRegHCU(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            string strRegAppNameKey = AppInfo.strRegAppNameKey;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(strRegInfoPath);

            if (rk != null)
            {
                string strGetPath;
                try
                {
                    strGetPath = rk.GetValue(strRegInfoKey).ToString();
                }
                catch
                {
                    strGetPath = string.Empty;
                }

                if (string.Empty != strGetPath)
                {
                    AppInfo.strAppPath = strGetPath + strRegAppNameKey;
                }
                rk.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 6: folder and file name both come from HCU values, the folder from
        /// strRegInfoPath/strRegInfoKey and the name from strRegAppNamePath/strRegAppNameKey. Both
        /// keys must open or the result is empty; if either value is missing or empty the previous
        /// path is kept.
        /// </summary>
        private string GetAllFromRegHCU(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            string strRegAppNameKey = AppInfo.strRegAppNameKey;
            string strRegAppNamePath = AppInfo.strRegAppNamePath;
            RegistryKey rk_1 = Registry.CurrentUser.OpenSubKey(strRegInfoPath);
            RegistryKey rk_2 = Registry.CurrentUser.OpenSubKey(strRegAppNamePath);

            if (rk_1 != null && rk_2 != null)
            {
                string strGetPath_1, strGetPath_2;
                try
                {
                    strGetPath_1 = rk_1.GetValue(strRegInfoKey).ToString();
                    strGetPath_2 = rk_2.GetValue(strRegAppNameKey).ToString();
                }
                catch
                {
                    strGetPath_1 = string.Empty;
                    strGetPath_2 = string.Empty;
                }

                if (string.Empty != strGetPath_1
                    && string.Empty != strGetPath_2)
                {
                    AppInfo.strAppPath = strGetPath_1 + strGetPath_2;
                }

                rk_1.Close();
                rk_2.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 7: the HKLM counterpart of GetFromRegHCU, with the same fallback to the previous
        /// path when the value is missing or empty.
        /// </summary>
        private string GetFromRegHLM(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(strRegInfoPath);

            if (rk != null)
            {
                string strGetPath;
                try
                {
                    strGetPath = rk.GetValue(strRegInfoKey).ToString();
                }
                catch
                {
                    strGetPath = string.Empty;
                }

                if (string.Empty != strGetPath)
                {
                    AppInfo.strAppPath = strGetPath;
                }

                rk.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 8: the HKLM counterpart of GetAppPathFromRegHCU; folder value and file name are
        /// joined without a separator.
        /// </summary>
        private string GetAppPathFromRegHLM(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            string strRegAppNameKey = AppInfo.strRegAppNameKey;
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(strRegInfoPath);

            if (rk != null)
            {
                string strGetPath;
                try
                {
                    strGetPath = rk.GetValue(strRegInfoKey).ToString();
                }
                catch
                {
                    strGetPath = string.Empty;
                }

                if (string.Empty != strGetPath)
                {
                    AppInfo.strAppPath = strGetPath + strRegAppNameKey;
                }

                rk.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 9: the HKLM counterpart of GetAllFromRegHCU; both keys must open and both values
        /// be non-empty for the path to change.
        /// </summary>
        private string GetAllFromRegHLM(StructAppInfo AppInfo)
        {
            string strRegInfoPath = AppInfo.strRegInfoPath;
            string strRegInfoKey = AppInfo.strRegInfoKey;
            string strRegAppNameKey = AppInfo.strRegAppNameKey;
            string strRegAppNamePath = AppInfo.strRegAppNamePath;
            RegistryKey rk_1 = Registry.LocalMachine.OpenSubKey(strRegInfoPath);
            RegistryKey rk_2 = Registry.LocalMachine.OpenSubKey(strRegAppNamePath);

            if (rk_1 != null && rk_2!=null)
            {
                string strGetPath_1, strGetPath_2;
                try
                {
                    strGetPath_1 = rk_1.GetValue(strRegInfoKey).ToString();
                    strGetPath_2 = rk_2.GetValue(strRegAppNameKey).ToString();
                }
                catch
                {
                    strGetPath_1 = string.Empty;
                    strGetPath_2 = string.Empty;
                }

                if (string.Empty != strGetPath_1 
                    && string.Empty != strGetPath_2 )
                {
                    AppInfo.strAppPath = strGetPath_1 + strGetPath_2;
                }

                rk_1.Close();
                rk_2.Close();

                return AppInfo.strAppPath;
            }

            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Source 3 chooses between two candidates. The primary is strAppPath; the alternative's
        /// drive-relative path sits in strRegInfoPath and its name, option, work directory and icon
        /// number in other spare fields. When the primary file is missing but the alternative
        /// exists, each pair is swapped, so the unused candidate stays in the spare fields and a
        /// later run can swap back if the files change. If neither exists, nothing changes.
        /// </summary>
        private string SelectAPP(StructAppInfo AppInfo)
        {
            if (!CheckFileExist(AppInfo.strAppPath)
                && CheckFileExist(GetFullPath(AppInfo.strRegInfoPath)))
            {
                string strTemp = AppInfo.strAppPath;
                AppInfo.strAppPath = GetFullPath(AppInfo.strRegInfoPath);
                // GetFullPath prefixed a drive such as C:, so Substring(2) makes the old path
                // drive-relative again: C:\A\a.exe becomes \A\a.exe. strAppPath must have at least
                // two characters here.
                AppInfo.strRegInfoPath = strTemp.Substring(2);

                strTemp = AppInfo.strAppDefineName;
                AppInfo.strAppDefineName = AppInfo.strRegInfoKey;
                AppInfo.strRegInfoKey = strTemp;

                strTemp = AppInfo.strOptionStart;
                AppInfo.strOptionStart = AppInfo.strExplanation;
                AppInfo.strExplanation = strTemp;

                // The directory pair is swapped only when an alternative directory is given; an
                // empty or null current directory is stored as empty rather than cut.
                if (AppInfo.strRegAppNamePath != string.Empty)
                {
                    strTemp = AppInfo.strWorkDirectory;
                    AppInfo.strWorkDirectory = GetFullPath(AppInfo.strRegAppNamePath);
                    AppInfo.strRegAppNamePath = string.IsNullOrEmpty(strTemp) ? string.Empty : strTemp.Substring(2);
                }

                if (AppInfo.strRegAppNameKey != string.Empty)
                {
                    strTemp = AppInfo.iIconNo.ToString();
                    // strRegAppNameKey must hold integer text here; Convert.ToInt32 throws
                    // otherwise, and the exception leaves SelectAPP.
                    AppInfo.iIconNo = Convert.ToInt32(AppInfo.strRegAppNameKey);
                    AppInfo.strRegAppNameKey = strTemp;
                }
            }
            return AppInfo.strAppPath;
        }

        /// <summary>
        /// Dispatches on iAppFrom to get the path to check. An empty strAppPath returns empty for
        /// every source, so registry sources are looked up only when some path is already stored.
        /// XML sources and codes outside the enum, including 1, return the stored path unchanged.
        /// </summary>
        private string GetAppPath(StructAppInfo AppInfo)
        {
            if (string.Empty != AppInfo.strAppPath)
            {
                CheckAppPath_Flag eAppFrom = (CheckAppPath_Flag)AppInfo.iAppFrom;

                switch (eAppFrom)
                {
                    case CheckAppPath_Flag.GetPathFromXmlDefault:
                    case CheckAppPath_Flag.GetPathFromXmlCustom:
                        return AppInfo.strAppPath;
                    case CheckAppPath_Flag.AppSelectOne:
                        return SelectAPP(AppInfo);
                    case CheckAppPath_Flag.GetPathFromRegHCU:
                        return GetFromRegHCU(AppInfo);
                    case CheckAppPath_Flag.GetNameXmlPathRegHCU:
                        return GetAppPathFromRegHCU(AppInfo);
                    case CheckAppPath_Flag.GetPathNameFromHCU:
                        return GetAllFromRegHCU(AppInfo);
                    case CheckAppPath_Flag.GetPathFromRegHLM:
                        return GetFromRegHLM(AppInfo);
                    case CheckAppPath_Flag.GetNameXmlPathRegHLM:
                        return GetAppPathFromRegHLM(AppInfo);
                    case CheckAppPath_Flag.GetPathNameFromHLM:
                        return GetAllFromRegHLM(AppInfo);
                    default:
                        return AppInfo.strAppPath;
                }
            }

            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Exchange sort by ascending AppShowOrder, in place. Example: orders 3,1,2 become 1,2,3.
        /// Equal orders need not keep their relative order: 2a,2b,1 becomes 1,2b,2a.
        /// </summary>
        private void SortList(List<StructAppInfo> AppInfoList)
        {
            if (AppInfoList.Count >= 1)
            {
                for (int j = 0; j < AppInfoList.Count - 1; j++)
                {
                    for (int k = j + 1; k < AppInfoList.Count; k++)
                    {
                        if (AppInfoList[j].iAppShowOrder > AppInfoList[k].iAppShowOrder)
                        {
                            StructAppInfo tempAppInfo = AppInfoList[j];
                            AppInfoList[j] = AppInfoList[k];
                            AppInfoList[k] = tempAppInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends only entries with HideFlag 0, in list order; the target list is not cleared
        /// first.
        /// </summary>
        private void AddToShownList(List<StructAppInfo> AppInfoList, List<StructAppInfo> AppShownInfoList)
        {
            for (int i = 0; i < AppInfoList.Count; i++)
            {
                if (AppInfoList[i].iHideFlag == iShow)
                {
                    AppShownInfoList.Add(AppInfoList[i]);
                }
            }
        }
        #endregion

        #region Get AppInfo
        /// <summary>
        /// Loads the stored list for display. If ApplicationList is absent it is seeded from the
        /// XML first; a seeding failure returns false and leaves the caller's list untouched.
        /// Entries then go through CheckAppExist without seeding, sorting and icon loading. These
        /// changes stay in memory; nothing is written back here, and the caller's list is replaced
        /// by a new one.
        /// </summary>
        public bool GetAppsInfoList(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            // OpenSubKey, not CreateSubKey, so the key's absence can be detected.
            RegistryKey existKey = Registry.CurrentUser.OpenSubKey(m_DrarorelRegPosition);
            if (existKey == null)
            {
                bool bInitOk = InitAppsInfoList();
                if (!bInitOk)
                {
                    Registry.CurrentUser.Close();
                    return false;
                }
            }
            else
            {
                existKey.Close();
            }

            RegistryKey key = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegPosition);

            List <StructAppInfo> vecTempListInfo = new List<StructAppInfo>();

            AccessRegistry(key, ref vecTempListInfo);
            // Must run before SortList and SetCustomIcon: GetAppPath can change strAppPath, and
            // CheckIcon sets the IconFlag that SetCustomIcon checks.
            CheckAppExist(vecTempListInfo, false);
            SortList(vecTempListInfo);
            SetCustomIcon(vecTempListInfo);

            m_vRegistryInfoList = vecTempListInfo;

            Registry.CurrentUser.Close();
            key.Close();

            return true;
        }

       
        /// <summary>
        /// Reconciles the XML catalog with the stored entries and rewrites the registry. Results
        /// are appended to the caller's list, because vecTempListInfo is that same list object;
        /// pass an empty list to get only the merged entries. Returns false only when the XML can't
        /// be read.
        /// </summary>
        public bool GetAppsInfolist(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            List<StructAppInfo> vecTempListInfo = m_vRegistryInfoList;
            List<StructAppInfo> vXmlApps = new List<StructAppInfo>();
            List<StructAppInfo> vecFinalList = new List<StructAppInfo>();

           
            if (!GetXmlData(ref vXmlApps))
            {
                System.Windows.Forms.MessageBox.Show(m_stringProvider.XmlWarningText);
                return false;
            }
            
            List<StructAppInfo> vecRegAppList = new List<StructAppInfo>();
            RegistryKey key = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegPosition);

            AccessRegistry(key, ref vecRegAppList);
            // When both HKLM install values exist, the entry with this AppId in both the XML and
            // the registry lists takes the installed path and working directory.
            if (GetVDTV())
            {
                for (int i = 0; i < vXmlApps.Count; i++)
                    if (vXmlApps[i].strAppId.Trim() == "K-browser")
                    {
                        vXmlApps[i].strAppPath = m_strVdtvPath;
                        vXmlApps[i].strWorkDirectory = m_strVdtvWordDir;
                    }
                for (int i = 0; i < vecRegAppList.Count; i++)
                {
                    if (vecRegAppList[i].strAppId.Trim() == "K-browser")
                    {
                        vecRegAppList[i].strAppPath = m_strVdtvPath;
                        vecRegAppList[i].strWorkDirectory = m_strVdtvWordDir;
                    }
                }
            }

            // XML candidates: UserDefine slots always, as hidden entries with source 1 so
            // GetAppPath keeps their path; other tools only when their executable exists.
            for (int i = 0; i < vXmlApps.Count; i++)
            {
                if (vXmlApps[i].strAppId.Trim() == "UserDefine")
                {
                    vXmlApps[i].iAppFrom = 1;
                    vXmlApps[i].iHideFlag = iHide;
                    vecFinalList.Add(vXmlApps[i]);
                    continue;
                }

                // strAppPath was already made absolute by GetFullPath during parsing.
                bool exists = File.Exists(vXmlApps[i].strAppPath);
                if (exists)
                {
                    vecFinalList.Add(vXmlApps[i]);
                }
            }

            bool foundflag = false;
            for (int i = 0; i < vecFinalList.Count; i++)
            {
                foundflag = false;
                for (int j = 0; j < vecRegAppList.Count; j++)
                {
                    // A stored entry with the same AppId wins over the XML record, keeping its
                    // values and order. For a UserDefine slot whose stored file is gone, the XML
                    // record is used instead, taking over the stored show order. A stored
                    // UserDefine whose file exists gets its small icon loaded and is kept.
                    if (vecFinalList[i].strAppId == vecRegAppList[j].strAppId)
                    {
                        if (vecRegAppList[j].strAppId == "UserDefine")
                        {
                            bool bTempExist = File.Exists(vecRegAppList[j].strAppPath);
                            if (bTempExist)
                            {
                                vecRegAppList[j].smallIcon = getBmpfromICON(vecRegAppList[j].strAppPath, m_iSmallIconSize, m_iSmallIconSize);
                            }
                            else
                            {
                                vecFinalList[i].iAppShowOrder = vecRegAppList[j].iAppShowOrder;
                                vecTempListInfo.Add(vecFinalList[i]);
                                foundflag = true;
                                break;
                            }
                        }
                        vecTempListInfo.Add(vecRegAppList[j]);
                        foundflag = true;
                        break;
                    }
                }
                if (!foundflag)
                {
                    // New XML tools get order 10, so the sort below places them after stored
                    // entries numbered up to 9.
                    vecFinalList[i].iAppShowOrder = 10;
                    vecTempListInfo.Add(vecFinalList[i]);
                }
            }

            #region del mcepath
            // The last non-UserDefine entry at the full m_strMcePath is removed when the list also
            // holds an entry at the full m_strLensPath, or when CheckHardware returns false.
            bool bLensFlag = false;
            int nMceIndex = -1;

            for (int z = 0; z < vecTempListInfo.Count; z++)
            {
                if (GetFullPath(m_strLensPath) == vecTempListInfo[z].strAppPath)
                {
                    bLensFlag = true;
                }

                if (GetFullPath(m_strMcePath) == vecTempListInfo[z].strAppPath
                    && vecTempListInfo[z].strAppId != "UserDefine")
                {
                    nMceIndex = z;
                }
            }

            if (nMceIndex != -1)
            {
                if (bLensFlag || !CheckHardware())
                {
                    vecTempListInfo.RemoveAt(nMceIndex);
                }
            }
            #endregion


            // Every stored entry that was read is deleted before rewriting, so stored apps no
            // longer among the candidates, because they left the XML or their file is gone, vanish
            // from the registry. Subkeys ReadAppValue rejected are not in vecRegAppList and
            // remain.
            for (int i = 0; i < vecRegAppList.Count; i++)
            {
                DeleteApp(vecRegAppList[i].strAppId, key);
            }

            // Selection sort that renumbers as it goes: position j gets the smallest remaining
            // order, is numbered j+1 and written. m_vRegistryInfoList and vecTempListInfo are the
            // same list, so comparisons read the list being sorted. Example: orders 10,2,5 become
            // 2,5,10 and are stored as 1,2,3.
            if (vecTempListInfo.Count >= 1)
            {
                for (int j = 0; j < vecTempListInfo.Count - 1; j++)
                {
                    int nTempMinIndex = j;
                    for (int k = j + 1; k < vecTempListInfo.Count; k++)
                    {
                        if (m_vRegistryInfoList[k].iAppShowOrder < m_vRegistryInfoList[nTempMinIndex].iAppShowOrder)
                        {
                            nTempMinIndex = k;
                        }
                    }

                    if (nTempMinIndex != j)
                    {
                        StructAppInfo tempAppInfo = vecTempListInfo[j];
                        vecTempListInfo[j] = vecTempListInfo[nTempMinIndex];
                        vecTempListInfo[nTempMinIndex] = tempAppInfo;
                    }
                    vecTempListInfo[j].iAppShowOrder = j + 1;
                    InsertApp(vecTempListInfo[j], key);
                }

                // The loop stops one short, so the last entry is numbered and written here.
                vecTempListInfo[vecTempListInfo.Count - 1].iAppShowOrder = vecTempListInfo.Count;
                InsertApp(vecTempListInfo[vecTempListInfo.Count - 1], key);
            }
            key.Close();
            
            return true;
        }


        /// <summary>
        /// Reconciles in place instead of rewriting: stored entries whose XML tool no longer has an
        /// existing file are deleted, XML tools with an existing file and no subkey are inserted,
        /// then all subkeys are reread, ordered and renumbered. Stored entries absent from the XML
        /// are left alone, and results with icons are appended to the caller's list.
        /// </summary>
        public bool GetAppsInfolistTemp(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            List<StructAppInfo> vecTempXmlList = new List<StructAppInfo>();
            List<StructAppInfo> vecFinalList = new List<StructAppInfo>();

            if (!GetXmlData(ref vecTempXmlList))
            {
                System.Windows.Forms.MessageBox.Show(m_stringProvider.XmlWarningText);
                return false;
            }

            for (int i = 0; i < vecTempXmlList.Count; i++)
            {
                bool exists = File.Exists(vecTempXmlList[i].strAppPath);
                if (exists)
                {
                    vecFinalList.Add(vecTempXmlList[i]);
                }
            }

            List<StructAppInfo> vecRegAPPs = new List<StructAppInfo>();
            RegistryKey key = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegPosition);

            AccessRegistry(key, ref vecRegAPPs);


            // XML records whose AppId already has a subkey; an AppId repeated in the XML adds its
            // record more than once.
            List<StructAppInfo> vecTempAPPs = new List<StructAppInfo>();
            for (int i = 0; i < vecTempXmlList.Count; i++)
            {
                for (int j = 0; j < vecRegAPPs.Count; j++)
                {
                    if (vecTempXmlList[i].strAppId == vecRegAPPs[j].strAppId)
                    {
                        vecTempAPPs.Add(vecTempXmlList[i]);
                    }
                }
            }


            // With no overlap, every XML tool with an existing file is inserted with the show
            // order it was parsed with.
            if (vecTempAPPs.Count == 0)
            {
                for (int i = 0; i < vecFinalList.Count; i++)
                {
                    InsertApp(vecFinalList[i], key);
                }
            }

            else
            {
                // A delete or insert happens only when the scan reaches the last element without a
                // match, so an empty vecFinalList runs no inner loop and deletes nothing.
                for (int i = 0; i < vecTempAPPs.Count; i++)
                {
                    bool hasdone = false;
                    for (int j = 0; j < vecFinalList.Count; j++)
                    {
                        if (vecTempAPPs[i].strAppId == vecFinalList[j].strAppId)
                        {
                            hasdone = true;
                            break;
                        }

                        if (hasdone == false && j == vecFinalList.Count - 1)
                        {
                            DeleteApp(vecTempAPPs[i].strAppId, key);
                        }
                    }
                }

                for (int j = 0; j < vecFinalList.Count; j++)
                {
                    bool hasdone = false;
                    for (int i = 0; i < vecTempAPPs.Count; i++)
                    {
                        if (vecFinalList[j].strAppId == vecTempAPPs[i].strAppId)
                        {
                            hasdone = true;
                            break;
                        }

                        if (hasdone == false && i == vecTempAPPs.Count - 1)
                        {
                            InsertApp(vecFinalList[j], key);
                        }
                    }
                }
            }


            // Rereads all subkeys, including those just inserted, into the caller's list; the
            // sorting below works on that whole list.
            bool bRet = AccessRegistry(key, ref m_vRegistryInfoList);
            if (!bRet)
            {
                return false;
            }

            try
            {
                if (m_vRegistryInfoList.Count > 1)
                {

                    // Bubble sort by AppShowOrder: Count-1 passes over adjacent pairs.
                    for (int k = 1; k < m_vRegistryInfoList.Count; k++)
                    for (int i = 0; i < m_vRegistryInfoList.Count - 1; i++)
                    {
                        if (m_vRegistryInfoList[i].iAppShowOrder > m_vRegistryInfoList[i + 1].iAppShowOrder)
                        {
                            StructAppInfo tempAppInfo = m_vRegistryInfoList[i];
                            m_vRegistryInfoList[i] = m_vRegistryInfoList[i + 1];
                            m_vRegistryInfoList[i + 1] = tempAppInfo;
                        }

                    }

                    // Entries with order 0 are rotated from the front to the end, at most Count
                    // times. Example: orders 0,0,3,5 become 3,5,0,0.
                    for (int k = 0; k < m_vRegistryInfoList.Count; k++)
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
            catch { }
            
            if (m_vRegistryInfoList.Count > 0)
            {
                for (int i = 0; i < m_vRegistryInfoList.Count; i++)
                {
                    // Stored order is rewritten as 1..n to match the final positions, and both
                    // icon sizes are loaded for every entry regardless of IconFlag.
                    m_vRegistryInfoList[i].iAppShowOrder = i + 1;
                    SetShowOrder(m_vRegistryInfoList[i].strAppId, m_vRegistryInfoList[i].iAppShowOrder, key);
                    m_vRegistryInfoList[i].smallIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iSmallIconSize, m_iSmallIconSize);
                    m_vRegistryInfoList[i].bigIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);
                }
            }

            key.Close();
            return true;
        }

        #endregion

        #region Get data from xml file
        /// <summary>
        /// Reads VALBERIO_tools.xml from the program folder as a flat stream. Fields accumulate into one
        /// record, and the record is appended and a new one started only when a NameKey element is
        /// read, under either tag name. Any element after that belongs to the next record. Every
        /// tag can also be matched under the names supplied by the localization provider.
        /// </summary>
        private bool GetXmlData(ref List<StructAppInfo> vXmlInfoList)
        {
            string toolapp = m_stringProvider.ApplicationName;
            string toolappexepath = m_stringProvider.ApplicationPath;
            string toolexepenameRegPath = m_stringProvider.AppRegPath;
            string toolexepenameRegKeyPath = m_stringProvider.AppRegKey;
            string toolappRegNamePath = m_stringProvider.AppRegNamePath;
            string toolappRegNameKey = m_stringProvider.AppRegNameKey;
            string toolappfrom = m_stringProvider.AppFrom;
            string toolappshortName = m_stringProvider.ApplicationShortName;
            string toolIconNo = m_stringProvider.IconNo;

            XmlTextReader reader = null;
            try
            {
                // The catalog is read from the application base directory; a missing file throws
                // and the method returns false.
                string filepath = System.AppDomain.CurrentDomain.BaseDirectory + "\\VALBERIO_tools.xml";

                reader = new XmlTextReader(filepath);
                // With a null resolver the reader does not fetch external DTDs or entities.
                reader.XmlResolver = null;
                // One record is filled across many elements and only added and replaced when a
                // NameKey element is reached.
                StructAppInfo tempAppInfo = new StructAppInfo();

                // For a text-only element, ReadString leaves the reader on its end tag, so after
                // one check consumes an element the later checks in the same pass see a
                // non-element node and skip.
                while (reader.Read())
                {
                    //get app id
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "TOOL")
                    {
                        reader.MoveToAttribute("AppId");
                        tempAppInfo.strAppId = reader.Value;
                        reader.MoveToElement();
                    }
                    
                    //get app path （DRAROREL）
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strAppPath)
                    {
                        tempAppInfo.strAppPath = reader.ReadString();
                        tempAppInfo.strAppPath = GetFullPath(tempAppInfo.strAppPath);
                    }

                    //get app name （DRAROREL）
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strAppName)
                    {
                        tempAppInfo.strAppName = reader.ReadString();
                    }

                    //get app Working Directory (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strWorkDirectory)
                    {
                        tempAppInfo.strWorkDirectory = reader.ReadString();
                        if (tempAppInfo.strWorkDirectory != string.Empty)
                        {
                            tempAppInfo.strWorkDirectory = GetFullPath(tempAppInfo.strWorkDirectory);
                        }
                    }

                    //get Option Start （DRAROREL）
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strOptionStart)
                    {
                        tempAppInfo.strOptionStart = reader.ReadString();
                    }

                    //get Option End (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strOptionEnd)
                    {
                        tempAppInfo.strOptionEnd = reader.ReadString();
                    }
  
                    //get Icon File (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strIconFile)
                    {
                        tempAppInfo.strIconFile = reader.ReadString();
                    }

                    //get Icon ID (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_iIconID)
                    {
                        string temp = reader.ReadString();
                        // A single-space text leaves the previous IconID in place; any other
                        // unparsable text, including empty, sets 0.
                        if (" " != temp)
                        {
                            try
                            {
                                tempAppInfo.iIconID = Int32.Parse(temp);
                            }
                            catch
                            {
                                tempAppInfo.iIconID = 0;
                            }
                        }
                    }

                    //get Icon No (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_iIconNo)
                    {
                        string temp = reader.ReadString();
                        if (" " != temp)
                        {
                            try
                            {
                                tempAppInfo.iIconNo = Int32.Parse(temp);
                            }
                            catch
                            {
                                tempAppInfo.iIconNo = 0;
                            }
                        }
                    }

                    //get app define name (DRAROREL)
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "ShortName")
                    {
                        tempAppInfo.strAppDefineName = reader.ReadString();
                    }

                    //get explanation
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strExplanation)
                    {
                        tempAppInfo.strExplanation = reader.ReadString();
                    }

                    //get app from
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_iAppFrom)
                    {
                        // This parse has no guard: empty or non-numeric text throws, aborting the
                        // whole read with false while records already added stay in the list.
                        tempAppInfo.iAppFrom = Convert.ToInt32(reader.ReadString());
                    }

                    //get info reg path
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strInfoRegPath)
                    {
                        tempAppInfo.strRegInfoPath = reader.ReadString();
                    }

                    //get info key
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strInfoKey)
                    {
                        tempAppInfo.strRegInfoKey = reader.ReadString();
                    }

                    //get name reg path
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strNameRegPath)
                    {
                        tempAppInfo.strRegAppNamePath = reader.ReadString();
                    }
                    //get app name
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolapp)
                    {
                        // The following checks accept the same fields under the names supplied by
                        // the localization provider, so a record may mix both spellings.
                        tempAppInfo.strAppName = reader.ReadString();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolappexepath)
                    {
                        tempAppInfo.strAppPath = reader.ReadString();
                        tempAppInfo.strAppPath = GetFullPath(tempAppInfo.strAppPath);
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolexepenameRegPath)
                    {
                        tempAppInfo.strRegInfoPath = reader.ReadString();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolexepenameRegKeyPath)
                    {
                        tempAppInfo.strRegInfoKey = reader.ReadString();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolappRegNamePath)
                    {
                        tempAppInfo.strRegAppNamePath = reader.ReadString();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolappfrom)
                    {
                        tempAppInfo.iAppFrom = Convert.ToInt32(reader.ReadString());
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolappshortName)
                    {
                        tempAppInfo.strAppDefineName = reader.ReadString();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolIconNo)
                    {
                        tempAppInfo.iIconNo = Convert.ToInt32(reader.ReadString());
                    }
                    // NameKey closes a record: fields after it go to the next record, and a record
                    // without one is never added.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == m_strNameKey)
                    {
                        tempAppInfo.strRegAppNameKey = reader.ReadString();
                        vXmlInfoList.Add(tempAppInfo);
                        tempAppInfo = new StructAppInfo();
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == toolappRegNameKey)
                    {
                        tempAppInfo.strRegAppNameKey = reader.ReadString();
                        vXmlInfoList.Add(tempAppInfo);
                        tempAppInfo = new StructAppInfo();
                    }
                }
            }

            catch
            {
                // Records parsed before the failure remain in the caller's list; callers treat
                // false as a failed read and show the warning.
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return true;
        }


        #endregion

        #region Application Cregeditry Access

        /// <summary>
        /// Reads every subkey of key as one entry named by the subkey, appending without clearing
        /// the list. Entries ReadAppValue rejects are skipped; an exception inside the loop stops
        /// the scan but still returns true with what was collected. Only a failure to list the
        /// subkeys returns false.
        /// </summary>
        private bool AccessRegistry(RegistryKey key, ref List<StructAppInfo> RegistryInfoList)    //get value from registry
        {
            try
            {
                string[] subkeyname = key.GetSubKeyNames();
                if (subkeyname == null)
                {
                    return false;
                }

                foreach (string str in subkeyname)
                {
                    try
                    {
                        StructAppInfo tempRegistryInfo = new StructAppInfo();
                        tempRegistryInfo.strAppId = str;
                        bool bret = ReadAppValue(key, str, ref tempRegistryInfo);

                        if (bret)
                        {
                            RegistryInfoList.Add(tempRegistryInfo);
                        }
                    }
                    catch
                    {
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

        /// <summary>
        /// Fills one entry from its subkey. A missing ApplicationName rejects it. Integers are
        /// unboxed with (int), so a missing or non-DWORD value throws and also rejects the entry; a
        /// missing string value just becomes null.
        /// </summary>
        private bool ReadAppValue(RegistryKey key, string str, ref StructAppInfo RegistryInfo)
        {
            RegistryKey PAppKeySubKey = null;
            try
            {
                PAppKeySubKey = key.OpenSubKey(str, true);

                RegistryInfo.strAppName = (string)PAppKeySubKey.GetValue(m_strAppName);
                if (RegistryInfo.strAppName == null)
                {
                    PAppKeySubKey.Close();
                    return false;
                }
                RegistryInfo.strAppPath = (string)PAppKeySubKey.GetValue(m_strAppPath);
                RegistryInfo.iIconFlag = (int)PAppKeySubKey.GetValue(m_iIconFlag);
                RegistryInfo.iIconID = (int)PAppKeySubKey.GetValue(m_iIconID);
                RegistryInfo.iIconNo = (int)PAppKeySubKey.GetValue(m_iIconNo);
                RegistryInfo.iHideFlag = (int)PAppKeySubKey.GetValue(m_iHideFlag);
                RegistryInfo.strAppDefineName = (string)PAppKeySubKey.GetValue(m_strAppDefineName);
                RegistryInfo.strIconFile = (string)PAppKeySubKey.GetValue(m_strIconFile);
                RegistryInfo.strOptionEnd = (string)PAppKeySubKey.GetValue(m_strOptionEnd);
                RegistryInfo.strOptionStart = (string)PAppKeySubKey.GetValue(m_strOptionStart);
                RegistryInfo.strWorkDirectory = (string)PAppKeySubKey.GetValue(m_strWorkDirectory);
                RegistryInfo.iAppShowOrder = (int)PAppKeySubKey.GetValue(m_iAppShowOrder);
                RegistryInfo.strExplanation = (string)PAppKeySubKey.GetValue(m_strExplanation);
                RegistryInfo.iAppFrom = (int)PAppKeySubKey.GetValue(m_iAppFrom);
                RegistryInfo.strRegInfoPath = (string)PAppKeySubKey.GetValue(m_strInfoRegPath);
                RegistryInfo.strRegInfoKey = (string)PAppKeySubKey.GetValue(m_strInfoKey);
                RegistryInfo.strRegAppNamePath = (string)PAppKeySubKey.GetValue(m_strNameRegPath);
                RegistryInfo.strRegAppNameKey = (string)PAppKeySubKey.GetValue(m_strNameKey);

                PAppKeySubKey.Close();
            }
            catch
            {
                if (PAppKeySubKey != null)
                {
                    PAppKeySubKey.Close();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates or opens the subkey named by AppId and overwrites eighteen values; other values
        /// already there stay. int fields are stored as DWORD. SetValue throws on a null string,
        /// which returns false after the values before it have been written.
        /// </summary>
        private bool InsertApp(StructAppInfo AppData, RegistryKey AppReg)
        {
            try
            {
                RegistryKey AppKeySubKey = AppReg.CreateSubKey(AppData.strAppId);
                AppKeySubKey.SetValue(m_strAppPath, AppData.strAppPath);
                AppKeySubKey.SetValue(m_strAppName, AppData.strAppName);
                AppKeySubKey.SetValue(m_strWorkDirectory, AppData.strWorkDirectory);
                AppKeySubKey.SetValue(m_strOptionStart, AppData.strOptionStart);
                AppKeySubKey.SetValue(m_strOptionEnd, AppData.strOptionEnd);
                AppKeySubKey.SetValue(m_strIconFile, AppData.strIconFile);
                AppKeySubKey.SetValue(m_iIconID, AppData.iIconID);
                AppKeySubKey.SetValue(m_iIconNo, AppData.iIconNo);
                AppKeySubKey.SetValue(m_iHideFlag, AppData.iHideFlag);
                AppKeySubKey.SetValue(m_iIconFlag, AppData.iIconFlag);
                AppKeySubKey.SetValue(m_strAppDefineName, AppData.strAppDefineName);
                AppKeySubKey.SetValue(m_iAppShowOrder, AppData.iAppShowOrder);
                AppKeySubKey.SetValue(m_strExplanation, AppData.strExplanation);
                AppKeySubKey.SetValue(m_iAppFrom, AppData.iAppFrom);
                AppKeySubKey.SetValue(m_strInfoRegPath, AppData.strRegInfoPath);
                AppKeySubKey.SetValue(m_strInfoKey, AppData.strRegInfoKey);
                AppKeySubKey.SetValue(m_strNameRegPath, AppData.strRegAppNamePath);
                AppKeySubKey.SetValue(m_strNameKey, AppData.strRegAppNameKey);
                AppKeySubKey.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DeleteSubKeyTree throws for a missing subkey, so false means it didn't exist or couldn't
        /// be deleted.
        /// </summary>
        public bool DeleteApp(string AppId, RegistryKey AppReg)
        {
            try
            {
                AppReg.DeleteSubKeyTree(AppId);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts an icon handle to a WPF BitmapSource by copying the pixels of a 32-bit
        /// premultiplied GDI+ bitmap into a byte array. GDI+ stores Format32bppPArgb as B,G,R,A
        /// bytes, the layout of Pbgra32, so no channel swap is needed. cx and cy go to
        /// BitmapSource.Create as horizontal and vertical DPI; the pixel size comes from the icon.
        /// Returns null if creation fails.
        /// </summary>
        public static BitmapSource HiconTransformToWPFBmp(System.IntPtr hIcon, int cx, int cy)
        {
            System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(hIcon);
            icon.ToBitmap().Dispose();
            System.Drawing.Bitmap bmp = icon.ToBitmap();

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);

            System.Drawing.Imaging.BitmapData data = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            IntPtr pBitmap = data.Scan0;

            // Four bytes per pixel, which equals stride times height because a 32-bit row is
            // width*4 bytes. Example: a 32x32 icon copies 4096 bytes.
            int iBitmapByte = bmp.Width * bmp.Height * 4;

            byte[] buffer = new byte[iBitmapByte];

            System.Runtime.InteropServices.Marshal.Copy(pBitmap, buffer, 0, iBitmapByte);

            int nStride = data.Stride;

            BitmapSource bmpReturn = null;

            try
            {
                System.Windows.Media.Imaging.BitmapPalette paltte = BitmapPalettes.Halftone256;
                bmpReturn = BitmapSource.Create(bmp.Width, bmp.Height, cx, cy, System.Windows.Media.PixelFormats.Pbgra32, paltte, buffer, nStride);
            }
            catch (Exception)
            {
                bmp.UnlockBits(data);
                bmp.Dispose();
                return null;
            }

            bmp.UnlockBits(data);
            bmp.Dispose();

            return bmpReturn;
        }

        /// <summary>
        /// Asks the native loader for a cx by cy icon of the file and returns it as a GDI+ Bitmap,
        /// or null for a zero handle. Trim drops spaces around the stored path; a null path throws.
        /// </summary>
        public System.Drawing.Bitmap getBmpfromICON(string strPath, int cx, int cy)
        {
            System.IntPtr iTemp = GetIconEx(strPath.Trim(), cx, cy);

            if (iTemp.ToInt32() != 0)
            {
                return System.Drawing.Icon.FromHandle(iTemp).ToBitmap();
            }

            return null;
        }

        /// <summary>
        /// Rewrites only AppShowOrder of an existing entry; for a missing subkey OpenSubKey returns
        /// null, the SetValue call on it throws, and false is returned.
        /// </summary>
        private bool SetShowOrder(string AppId, int iAppShowOrder, RegistryKey AppReg)
        {
            try
            {
                RegistryKey AppKeySubKey = AppReg.OpenSubKey(AppId, true);
                AppKeySubKey.SetValue(m_iAppShowOrder, iAppShowOrder);
                AppKeySubKey.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes a drive-relative path absolute on the Program Files drive: the Program Files
        /// folder is split at ':' and its drive letter kept. Example: Program Files at D:\Program
        /// Files and input " \Tools\a.exe" give D:\Tools\a.exe. Null and a single space come back
        /// unchanged; an empty input gives just the drive, e.g. D:.
        /// </summary>
        private string GetFullPath(string strInPath)
        {
            if (strInPath == null || " " == strInPath)
            {
                return strInPath;
            }

            string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            char cx = ':';
            char[] cTemp = new char[1];
            cTemp[0] = cx;
            string[] strTemp = strPath.Split(cTemp);
            string strDriveName = strTemp[0];
            strDriveName += ":";

            return strDriveName + strInPath.Trim();
        }
        #endregion 

        #region Get info
        /// <summary>
        /// Sets the count to 4 and appends four fixed lines; lines already in the list are kept.
        /// </summary>
        public bool GetTelbeTixInfo(ref StructAppDetailInfo AppDetailInfo)
        {
            AppDetailInfo.iInfoCount = 4;
            AppDetailInfo.vInfoList.Add("This is the firist info");
            AppDetailInfo.vInfoList.Add("This is the second info");
            AppDetailInfo.vInfoList.Add("This is the third info");
            AppDetailInfo.vInfoList.Add("This is the fourth info");
           
            return true;
        }

        /// <summary>
        /// Same four fixed lines and count as GetTelbeTixInfo.
        /// </summary>
        public bool GetVideoExplorerInfo(ref StructAppDetailInfo VideoExplorerInfo)
        {
            VideoExplorerInfo.iInfoCount = 4;
            VideoExplorerInfo.vInfoList.Add("This is the firist info");
            VideoExplorerInfo.vInfoList.Add("This is the second info");
            VideoExplorerInfo.vInfoList.Add("This is the third info");
            VideoExplorerInfo.vInfoList.Add("This is the fourth info");

            return true;
        }

        #endregion

        #region M2 dll function

        /// <summary>
        /// Overwrites the values of each listed entry. Subkeys not in the list are left in place.
        /// The first entry that fails to be written returns false.
        /// </summary>
        public bool SaveApp(List<StructAppInfo> m_vRegistryInfoList)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegPosition);

            foreach (StructAppInfo appInfo in m_vRegistryInfoList)
            {
                try
                {
                    if (!InsertApp(appInfo, key))
                    {
                        key.Close();
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

            key.Close();
            return true;
        }

        /// <summary>
        /// Deletes ApplicationList and reloads through GetAppsInfoList, which reseeds from the XML
        /// and replaces the caller's list. A missing ApplicationList makes DeleteSubKeyTree throw,
        /// so false is returned without reloading. Once the delete succeeds the result is true,
        /// whatever GetAppsInfoList reports.
        /// </summary>
        public bool resetApp(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(
                m_DrarorelRegReset);
            
            try
            {
                key.DeleteSubKeyTree(DelRegKey);
                key.Close();

                GetAppsInfoList(ref m_vRegistryInfoList);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces null with empty in six optional string fields so InsertApp's SetValue calls,
        /// which throw on null, can write them; path, name and registry lookup fields are not
        /// touched.
        /// </summary>
        private void checkeApp(ref StructAppInfo StructApp)
        {
            if(StructApp.strAppDefineName == null)
                StructApp.strAppDefineName = "";
            if(StructApp.strIconFile == null)
                StructApp.strIconFile = "";

            if(StructApp.strOptionEnd == null)
                StructApp.strOptionEnd = "";

            if (StructApp.strOptionStart == null)
                StructApp.strOptionStart = "";

            if (StructApp.strWorkDirectory == null)
                StructApp.strWorkDirectory = "";

            if(StructApp.strExplanation == null)
                StructApp.strExplanation = "";
        }

        /// <summary>
        /// Stores 1 or 0 as an int, and so as a DWORD, under the Setting key, creating it if
        /// needed; GetVolState reads it back.
        /// </summary>
        public bool setVolState(bool bVolState)
        {
            try
            {
                int nVolState = 0;
                if (bVolState)
                {
                    nVolState = 1;
                }

                RegistryKey key = Registry.CurrentUser.CreateSubKey(
                    m_DrarorelRegSetting);

                key.SetValue(m_bVolState, nVolState);
                key.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when VolState is 1. A missing value is first written as DWORD 1, so
        /// the default is true; a non-DWORD value fails the (int) unboxing, and any failure returns
        /// false.
        /// </summary>
        public bool GetVolState()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(
                    m_DrarorelRegSetting);

                string[] names = key.GetValueNames();
                bool bFlag = false;

                for (int i = 0; i < key.ValueCount; i++)
                {
                    if (m_bVolState == names[i])
                    {
                        bFlag = true;
                    }
                }

                if (bFlag == false)
                {
                    key.SetValue(m_bVolState, 1, RegistryValueKind.DWord);
                }
                int nVolState = (int)key.GetValue(m_bVolState);

                key.Close();


                bool bReturn = false;

                if (nVolState == 1)
                {
                    bReturn = true;
                }

                return bReturn;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the installed path and working directory from HKLM into m_strVdtvPath and
        /// m_strVdtvWordDir and returns true only when both exist. A missing key makes the GetValue
        /// call on null throw, caught as false. The fields are assigned before the null check, so a
        /// missing value leaves null in its field even when false is returned.
        /// </summary>
        private bool GetVDTV()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(
                m_strVdtvRegPosition);
            try
            {
                m_strVdtvPath = (string)key.GetValue(m_strVdtvRegPath);
                m_strVdtvWordDir = (string)key.GetValue(m_strVdtvRegWordDir);
                                
                if (m_strVdtvPath == null || m_strVdtvWordDir == null)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
            return true;
        }

        // reg get the value of IsVALBERIOShow
        public int CheckVALBERIOShow()
        {
            // Reads IsVALBERIOShow from HKLM as an integer. A missing key throws on the null
            // reference and returns 1; an existing key without the value returns 0, since
            // Convert.ToInt32 maps null to 0; non-numeric text throws and also returns 1.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(
                m_RegCheckVALBERIOShowPath);
            try
            {
                return Convert.ToInt32(key.GetValue(m_RegCheckVALBERIOShowKey));
            }
            catch
            {
                return 1;
            }          
        }

        #endregion
    }
}
