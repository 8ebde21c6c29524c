/*
 * Keeps a per-user registry list of launcher applications in step with a tools.xml catalog beside
 * the executable, and reads and writes a few launcher settings. GetXmlData parses the catalog.
 * AccessRegistry and ReadAppValue load the stored entries, one subkey per AppId. GetAppsInfolist
 * merges the two lists, drops entries whose executables are missing, sorts by show order and
 * rewrites every subkey numbered from 1. SaveApp writes an edited list back, resetApp deletes the
 * stored list and rebuilds it from the catalog, and the icon helpers turn a native icon handle
 * into GDI+ or WPF bitmaps.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Windows.Media;
using System.Windows.Controls;

namespace DRAROREL_Setting
{
    /// <summary>
    /// The only mutable state is m_strVdtvPath and m_strVdtvWordDir, which GetVDTV overwrites from
    /// the local-machine registry.
    /// </summary>
    public class Cregeditry
    {
        /// <summary>
        /// Pixel size of the small icon, which both merge methods load into smallIcon.
        /// </summary>
        private const int m_iSmallIconSize = 32;
        /// <summary>
        /// Pixel size of the big icon, loaded into bigIcon by GetAppsInfolistTemp only.
        /// </summary>
        private const int m_iBigIconSize = 256;
        /// <summary>
        /// Default path and working directory for the entry with the special AppId tested in
        /// GetAppsInfolist. GetVDTV replaces both before they are used.
        /// </summary>
        private  string m_strVdtvPath = @"\\Program Files\\Sony\\PELVOVAN Digital TV\\VDTV.exe";
        private  string m_strVdtvWordDir = @"\\Program Files\\Sony\\PELVOVAN Digital TV";
        /// <summary>
        /// Per-user key under which each application is a subkey named by its AppId, holding the
        /// values named below.
        /// </summary>
        private const string m_DrarorelRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\Remocon Launcher\Launcher\Applications";
        /// <summary>
        /// Per-user key that holds the VolState value.
        /// </summary>
        private const string m_DrarorelRegSetting = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\Remocon Launcher\Setting";
        /// <summary>
        /// Parent of the Applications key; resetApp deletes that child tree from here.
        /// </summary>
        private const string m_DrarorelRegReset = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\Remocon Launcher\Launcher";
        //check vrlshow
        private const string m_RegCheckVRLShowPath = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\Remocon Launcher";
        /// <summary>
        /// Local-machine value read by CheckVRLShow.
        /// </summary>
        private const string m_RegCheckVRLShowKey = "IsVRLShow";

        /// <summary>
        /// Value names shared by the registry subkeys and, for most of them, the tools.xml element
        /// names. The catalog uses ShortName where the registry uses AppDefineName, and it has no
        /// IconFlag, HideFlag, AppShowOrder or AppFrom elements.
        /// </summary>
        private const string m_strAppPath = "ApplicationPath";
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
        /// <summary>
        /// Message box text shown whenever GetXmlData fails.
        /// </summary>
        private const string m_strxmlwarning = "tools.xmlが見つかりませんでした。またはエラーが発生しました。";
        private const string m_strExplanation = "Explanation";
        private const string m_bVolState = "VolState";
        /// <summary>
        /// Drive-relative path compared after GetFullPath adds the Program Files drive letter.
        /// </summary>
        private const string m_strMcePath = @"\Windows\ehome\ehshell.exe";

        /// <summary>
        /// Value names read from m_strVdtvRegPosition by GetVDTV.
        /// </summary>
        private const string m_strVdtvRegPath = "InstalledPath";
        private const string m_strVdtvRegWordDir = "WorkingDir";
        private const string m_strVdtvRegPosition = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV\VDTV";
        private const string m_strVDTV = @"SOFTWARE\Sony Corporation\PELVOVAN Digital TV";
        /// <summary>
        /// Drive-relative path whose presence in the merged list decides whether the m_strMcePath
        /// entry is kept.
        /// </summary>
        private const string m_strLensPath = @"\Program Files\Pixela\StationTVDigital\StationTVDigital.exe";
        /// <summary>
        /// Native helper that returns an icon handle of the requested size for a file, or zero when
        /// it gives none.
        /// </summary>
        [DllImport("ExtractIcon.dll", EntryPoint = "GetIconEx", CharSet = CharSet.Unicode)]
        public static  extern IntPtr GetIconEx(string pFileName, int cxIcon, int cyIcon);
        /// <summary>
        /// Native check consulted only when deciding whether to keep the m_strMcePath entry.
        /// </summary>
        [DllImport("ExtractIcon.dll", EntryPoint = "CheckHardware", CharSet = CharSet.Unicode)]
        public static  extern bool CheckHardware();
        /// <summary>
        /// Merges catalog and registry, appends the result to the caller's list and rewrites the
        /// whole registry list. It returns false only when the catalog cannot be read, and in that
        /// case the registry is left untouched.
        /// </summary>
        public bool GetAppsInfolist(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            // This is an alias, not a copy. Additions land in the caller's list, and the sort
            // below reads through m_vRegistryInfoList while swapping through
            // m_vRegistryInfoListUser, which works because both name the same list.
            List<StructAppInfo> m_vRegistryInfoListUser = m_vRegistryInfoList;
            List<StructAppInfo> vXmlInfoList = new List<StructAppInfo>();
            List<StructAppInfo> vXmlInfoListUser = new List<StructAppInfo>();

            if (!GetXmlData(ref vXmlInfoList))
            {
                System.Windows.Forms.MessageBox.Show(Cregeditry.m_strxmlwarning);
                return false;
            }
            //先读ｒｕｌｅ。进行替换处理
            List<StructAppInfo> OldApps = new List<StructAppInfo>();
            // CreateSubKey opens the key when it exists and creates it otherwise, so a first run
            // yields an empty OldApps.
            RegistryKey Key = Registry.CurrentUser.CreateSubKey(Cregeditry.m_DrarorelRegPosition);
            AccessRegistry(Key, ref OldApps);
            // When the install path and working directory both exist under local machine, every
            // entry with the special AppId gets them, catalog and stored alike. Whichever copy
            // survives the merge then points at the installed location.
            if (GetVDTV())
            {
                for (int i = 0; i < vXmlInfoList.Count; i++)
                {
                    if (vXmlInfoList[i].strAppId.Trim() == "K-browser")
                    {
                        vXmlInfoList[i].strAppPath = m_strVdtvPath;
                        vXmlInfoList[i].strWorkDirectory = m_strVdtvWordDir;

                    }
                }
                for (int i = 0; i < OldApps.Count; i++)
                {
                    if (OldApps[i].strAppId.Trim() == "K-browser")
                    {
                        OldApps[i].strAppPath = m_strVdtvPath;
                        OldApps[i].strWorkDirectory = m_strVdtvWordDir;

                    }
                }
            }


            //对获取到的数据进行初期化。查看数据和文件存否差异
            for (int i = 0; i < vXmlInfoList.Count; i++)
            {
                // UserDefine entries survive without an executable and are marked AppFrom 1 and
                // HideFlag 1. Any other catalog app survives only if its full path exists on disk;
                // a missing one never reaches the list, and its stored subkey is deleted further
                // down.
                if (vXmlInfoList[i].strAppId.Trim() == "UserDefine")
                {
                    vXmlInfoList[i].iAppFrom = 1;
                    vXmlInfoList[i].iHideFlag = 1;
                    vXmlInfoListUser.Add(vXmlInfoList[i]);
                }
                else if (File.Exists(vXmlInfoList[i].strAppPath))
                {
                    vXmlInfoListUser.Add(vXmlInfoList[i]);
                }
            }

            //从用户的列表中取出进入【应用程序列表】中去。区分新旧以及排序
            bool bFound = false;
            // For each surviving catalog entry, a stored entry with the same id wins, so user
            // edits and order are kept. Stored entries with no surviving catalog counterpart are
            // dropped.
            for (int i = 0; i < vXmlInfoListUser.Count; i++)
            {
                bFound = false;
                // Matching is by AppId, with case ignored as in registry key names (Mono's
                // registry gives them back in lower case). The first stored entry with the same id
                // wins and the rest are ignored.
                for (int j = 0; j < OldApps.Count; j++)
                {
                    if (string.Equals(vXmlInfoListUser[i].strAppId, OldApps[j].strAppId, StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(OldApps[j].strAppId, "UserDefine", StringComparison.OrdinalIgnoreCase))
                        {
                            // A stored UserDefine entry whose executable exists is kept and gets a
                            // fresh 32-pixel icon. Otherwise the catalog UserDefine entry replaces
                            // it but inherits its show order.
                            if (File.Exists(OldApps[j].strAppPath))
                            {
                                OldApps[j].smallIcon = getBmpfromICON(OldApps[j].strAppPath, m_iSmallIconSize, m_iSmallIconSize);
                            }
                            else
                            {
                                vXmlInfoListUser[i].iAppShowOrder = OldApps[j].iAppShowOrder;
                                m_vRegistryInfoListUser.Add(vXmlInfoListUser[i]);
                                bFound = true;
                                break;
                            }
                        }
                        m_vRegistryInfoListUser.Add(OldApps[j]);
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    // A new app gets order 10, so it sorts among the stored orders rather than
                    // strictly last. With stored orders 1 to 3 it ends fourth; with stored orders
                    // 1 to 12 it lands near tenth.
                    vXmlInfoListUser[i].iAppShowOrder = 10;
                    m_vRegistryInfoListUser.Add(vXmlInfoListUser[i]);
                }
            }
            // Looks for the lens executable anywhere in the list, and for the last non-UserDefine
            // entry whose path equals the full m_strMcePath. This UserDefine test is
            // case-sensitive, unlike the matching above.
            bool bIsLensExist = false;
            int nMcePos = -1;
            //删掉麦步和lens
            for (int i = 0; i < m_vRegistryInfoListUser.Count; i++)
            {
                if (GetFullPath(m_strLensPath) == m_vRegistryInfoListUser[i].strAppPath)
                {
                    bIsLensExist = true;
                }
                if (GetFullPath(m_strMcePath) == m_vRegistryInfoListUser[i].strAppPath && m_vRegistryInfoListUser[i].strAppId != "UserDefine")
                {
                    nMcePos = i;
                }

            }
            if (nMcePos != -1)
            {
                // That entry stays only when the lens executable is absent and CheckHardware
                // returns true. Short-circuiting means CheckHardware is called only in that case.
                if (bIsLensExist != true && CheckHardware() == true)
                {

                }
                else
                {
                    m_vRegistryInfoListUser.RemoveAt(nMcePos);
                }
            }

            // Every stored subkey is removed before re-inserting, so dropped apps disappear and
            // survivors are rewritten with new orders. A failed delete just returns false.
            for (int i = 0; i < OldApps.Count; i++)
            {
                DeleteApp(OldApps[i].strAppId, Key);
            }
            // Selection sort ascending by iAppShowOrder. Each position is renumbered i + 1 and
            // written as soon as it is fixed; later comparisons use only indices above i, so the
            // new numbers never affect the sort. For example, A=10, B=2, C=10 becomes B, A, C,
            // stored as 1, 2, 3.
            if (m_vRegistryInfoListUser.Count >= 1)
            {
                for (int i = 0; i < m_vRegistryInfoListUser.Count - 1; i++)
                {
                    int min = i;
                    for (int j = i + 1; j < m_vRegistryInfoListUser.Count; j++)
                    {
                        if (m_vRegistryInfoList[j].iAppShowOrder < m_vRegistryInfoList[min].iAppShowOrder)
                        {
                            min = j;
                        }
                    }
                    if (min != i)
                    {
                        StructAppInfo appTemp = m_vRegistryInfoListUser[i];
                        m_vRegistryInfoListUser[i] = m_vRegistryInfoListUser[min];
                        m_vRegistryInfoListUser[min] = appTemp;
                    }
                    m_vRegistryInfoListUser[i].iAppShowOrder = i + 1;
                    InsertApp(m_vRegistryInfoListUser[i], Key);
                }
                // The inner loop stops one short, so the last entry is numbered Count and written
                // here.
                m_vRegistryInfoListUser[m_vRegistryInfoListUser.Count - 1].iAppShowOrder = m_vRegistryInfoListUser.Count;
                InsertApp(m_vRegistryInfoListUser[m_vRegistryInfoListUser.Count - 1], Key);
            }
            Key.Close();
            return true;
        }

        /// <summary>
        /// A second merge that keeps stored entries and their settings, inserts catalog apps that
        /// are not yet stored, and deletes stored ones whose catalog executable is missing. It then
        /// reads the whole registry list back into the caller's list, sorted and renumbered with
        /// icons. Stored ids absent from the catalog are left alone.
        /// </summary>
        public bool GetAppsInfolistTemp(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            List<StructAppInfo> vXmlInfoList = new List<StructAppInfo>();
            List<StructAppInfo> vXmlInfoList2 = new List<StructAppInfo>();
            if (!GetXmlData(ref vXmlInfoList))
            {
                System.Windows.Forms.MessageBox.Show(m_strxmlwarning);
                return false;
            }
            for (int i = 0; i < vXmlInfoList.Count; i++)
            {
                // Only catalog apps whose full path exists go into vXmlInfoList2; SameApps below
                // is built from the unfiltered list.
                bool vxmlfile = File.Exists(vXmlInfoList[i].strAppPath);
                if (vxmlfile)
                {
                    vXmlInfoList2.Add(vXmlInfoList[i]);
                }
            }
          

            //对已有注册项进行如下处理：用XML文件中读入的应用程序ID在已有的AppId里面查找，如
            //果未找到，将此应用程序信息插入注册表，并更新AppList。如果找到，
            //那么更新AppList
            List<StructAppInfo> SameApps = new List<StructAppInfo>();
            RegistryKey Key = Registry.CurrentUser.CreateSubKey(Cregeditry.m_DrarorelRegPosition);
            List<StructAppInfo> OldApps = new List<StructAppInfo>();
            AccessRegistry(Key, ref OldApps);
            // Ids must match exactly, including case.
            for (int i = 0; i < vXmlInfoList.Count; i++)
            {
                for (int j = 0; j < OldApps.Count; j++)
                {
                    if (vXmlInfoList[i].strAppId == OldApps[j].strAppId)
                    {
                        SameApps.Add(vXmlInfoList[i]);
                    }
                }
            }
            // With no overlap, every installed catalog app is written as it stands, including its
            // catalog show order.
            if (SameApps.Count == 0)
            {
                for (int i = 0; i < vXmlInfoList2.Count; i++)
                {
                    InsertApp(vXmlInfoList2[i], Key);
                }
            }
            else
            {
                // A stored app whose catalog entry is not installed is deleted. The delete fires
                // at the last index only when no match was seen, so an empty vXmlInfoList2 means
                // the inner loop never runs and nothing is deleted.
                for (int i = 0; i < SameApps.Count; i++)
                {
                    bool Flag = false;
                    for (int j = 0; j < vXmlInfoList2.Count; j++)
                    {
                        if (SameApps[i].strAppId == vXmlInfoList2[j].strAppId)
                        {
                            Flag = true;
                            break;
                        }
                        if (!Flag && j == vXmlInfoList2.Count - 1)
                        {
                            DeleteApp(SameApps[i].strAppId, Key);
                        }
                    }
                }
                // An installed catalog app whose id is not already stored is inserted; SameApps is
                // non-empty in this branch, so the inner loop runs.
                for (int i = 0; i < vXmlInfoList2.Count; i++)
                {
                    bool Flag = false;
                    for (int j = 0; j < SameApps.Count; j++)
                    {
                        if (vXmlInfoList2[i].strAppId == SameApps[j].strAppId)
                        {
                            Flag = true;
                            break;
                        }
                        if (!Flag && j == SameApps.Count - 1)
                        {
                            InsertApp(vXmlInfoList2[i], Key);
                        }
                    }
                }
            }
            // AccessRegistry appends, so entries already in the caller's list are sorted and
            // renumbered together with the registry ones.
            bool bRs = AccessRegistry(Key, ref m_vRegistryInfoList);

            if (bRs != true)
            {
                return false;
            }
            try
            {
            // Bubble sort ascending by order. Then entries with order 0 are rotated from the front
            // to the end: 0, 0, 2, 5 becomes 2, 5, 0, 0. If every order is 0, the rotation runs
            // Count times and leaves the list as sorted. Exceptions in this block are swallowed.
            if (m_vRegistryInfoList.Count > 1)
            {
                for (int i = 1; i < m_vRegistryInfoList.Count; i++)
                {
                    for (int j = 0; j < m_vRegistryInfoList.Count - 1; j++)
                    {
                        if (m_vRegistryInfoList[j].iAppShowOrder > m_vRegistryInfoList[j + 1].iAppShowOrder)
                        {
                            StructAppInfo temp = m_vRegistryInfoList[j];
                            m_vRegistryInfoList[j] = m_vRegistryInfoList[j + 1];
                            m_vRegistryInfoList[j + 1] = temp;
                        }
                    }
                }
                for (int i = 0; i < m_vRegistryInfoList.Count; i++)
                {
                    if (m_vRegistryInfoList[0].iAppShowOrder != 0)
                    {
                        break;
                    }
                    StructAppInfo tempapp = m_vRegistryInfoList[0];
                    m_vRegistryInfoList.RemoveAt(0);
                    m_vRegistryInfoList.Add(tempapp);
                }

            }
            }
            catch
            { }
            if (m_vRegistryInfoList.Count > 0)
            {

                // Renumbers from 1, writes only the AppShowOrder value of each subkey, and loads
                // both icon sizes from strAppPath. A null path throws from Trim inside
                // getBmpfromICON, and nothing here catches it.
                for (int i = 0; i < m_vRegistryInfoList.Count; i++)

                {

                    m_vRegistryInfoList[i].iAppShowOrder = i + 1;

                    SetShowOrder(m_vRegistryInfoList[i].strAppId, m_vRegistryInfoList[i].iAppShowOrder, Key);

                    m_vRegistryInfoList[i].smallIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iSmallIconSize, m_iSmallIconSize);

                    m_vRegistryInfoList[i].bigIcon = getBmpfromICON(m_vRegistryInfoList[i].strAppPath, m_iBigIconSize, m_iBigIconSize);

                }

            }

            Key.Close();
            return true;

        }

        /*
        ***********************************************
        * FUNCTION:GetXmlData                         *
        * PARAMETERS: vXmlInfoList                    *
        *    vXmlInfoList:  ref type                  *
        *    list which store app infomation          *
        * Description:                                *
        *    get app infomation from tools.xml        *
        ***********************************************
        */

        private bool GetXmlData(ref List<StructAppInfo> vXmlInfoList)
        {
            // Streams tools.xml and gathers fields into one StructAppInfo. That object is appended
            // and replaced only when an Explanation element is read, so Explanation must end each
            // TOOL's data. Fields of a TOOL without one carry into the next entry, where later
            // elements override earlier ones. A fresh object is needed each time because the list
            // holds references.
            XmlTextReader Reader = null;
            try
            {
                // The catalog is read from the application's base directory, not the working
                // directory.
                string path = System.AppDomain.CurrentDomain.BaseDirectory + @"\tools.xml";
                Reader = new XmlTextReader(path);
                // A null resolver keeps the reader from fetching external resources such as a
                // referenced DTD.
                Reader.XmlResolver = null;

                StructAppInfo VLdata = new StructAppInfo();

                while (Reader.Read())
                {
                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == "TOOL")
                    {
                        Reader.MoveToAttribute("AppId");
                        VLdata.strAppId = Reader.Value;
                        Reader.MoveToElement();
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strAppPath)
                    {
                        VLdata.strAppPath = Reader.ReadString();
                        // A path such as \Program Files\X\x.exe becomes C:\Program Files\X\x.exe
                        // when Program Files is on C.
                        VLdata.strAppPath = GetFullPath(VLdata.strAppPath);
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strAppName)
                    {
                        VLdata.strAppName = Reader.ReadString();
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strWorkDirectory)
                    {
                        VLdata.strWorkDirectory = Reader.ReadString();
                        VLdata.strWorkDirectory = GetFullPath(VLdata.strWorkDirectory);
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strOptionStart)
                    {
                        VLdata.strOptionStart = Reader.ReadString();
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strOptionEnd)
                    {
                        VLdata.strOptionEnd = Reader.ReadString();
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_strIconFile)
                    {
                        VLdata.strIconFile = Reader.ReadString();
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_iIconID)
                    {
                        string strTemp = Reader.ReadString();
                        // A single-space value leaves the field unchanged, which is 0 on a fresh
                        // object, and a non-integer becomes 0.
                        if (" " != strTemp)
                        {
                            try
                            {
                                VLdata.iIconID = int.Parse(strTemp);
                            }
                            catch
                            {
                                VLdata.iIconID = 0;
                            }
                        }
                    }

                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == m_iIconNo)
                    {
                        string strTemp = Reader.ReadString();
                        if (" " != strTemp)
                        {
                            try
                            {
                                VLdata.iIconNo = int.Parse(strTemp);
                            }
                            catch
                            {
                                VLdata.iIconNo = 0;
                            }
                        }
                    }
                    // The catalog's ShortName fills strAppDefineName, which is stored as
                    // AppDefineName.
                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == "ShortName")
                    {
                        VLdata.strAppDefineName = Reader.ReadString();
                    }
                    if (Reader.NodeType == XmlNodeType.Element && Reader.Name == Cregeditry.m_strExplanation)
                    {
                        VLdata.strExplanation = Reader.ReadString();
                        vXmlInfoList.Add(VLdata);
                        VLdata = new StructAppInfo();
                    }
                }
            }
            catch
            {
                // Entries appended before the error stay in the caller's list even though false is
                // returned.
                return false;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
           
            return true;
        }

        /*
         ***********************************************
         * FUNCTION:AccessRegistry                     *
         * PARAMETERS:                                 *
         *    key: RegistryKey type                    *
         *    which store root registry path           *
         *    return RegistryInfoList                  *
         *    this list store all registry information *
         ***********************************************
        */

        private bool AccessRegistry(RegistryKey key, ref List<StructAppInfo> RegistryInfoList)
        {
            // Appends one entry per subkey, using the subkey name as the AppId, and skips entries
            // ReadAppValue rejects. An exception inside the loop stops the enumeration but keeps
            // earlier entries and still returns true. False comes only when listing the subkeys
            // fails.
            try
            {
                //get subkey names
                string[] sk = key.GetSubKeyNames();
                if (sk == null)
                {
                    return false;
                }
                //get all value from every subkeyname
                foreach (string str in sk)
                {
                    try
                    {
                        StructAppInfo RegistryInfo = new StructAppInfo();
                        RegistryInfo.strAppId = str;
                        bool Rs = ReadAppValue(key, str, ref RegistryInfo);
                        if (Rs)
                        {
                            RegistryInfoList.Add(RegistryInfo);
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

        /**********************************************************
         * FUNCTION:ReadAppValue                                  *
         * PARAMETERS:                                            *
         *    key: RegistryKey type                               *
         *       which is the registry of VLapp                   *
         *    str: string type                                    *
         *       which is the AppId of every application          *
         *    return RegistryInfo                                 *
         *       which contain all registry information of one app*
         **********************************************************
        */

        private bool ReadAppValue(RegistryKey key, string str, ref StructAppInfo RegistryInfo)
        {
            RegistryKey AppKey = null;
            try
            {
                // The subkey is opened writable. A missing one returns null, and the resulting
                // exception makes the method return false.
                AppKey = key.OpenSubKey(str, true);

                RegistryInfo.strAppName = (string)(AppKey.GetValue(m_strAppName));
                // A subkey without ApplicationName is not treated as an application.
                if (RegistryInfo.strAppName == null)
                {
                    AppKey.Close();
                    return false;
                }
                RegistryInfo.strAppPath = (string)(AppKey.GetValue(m_strAppPath));
                // Casting a missing value to int throws, so all six integer values must exist as
                // DWORDs or the entry is rejected. Missing strings simply stay null.
                RegistryInfo.iIconFlag = (int)(AppKey.GetValue(m_iIconFlag));
                RegistryInfo.iIconID = (int)(AppKey.GetValue(m_iIconID));
                RegistryInfo.iIconNo = (int)(AppKey.GetValue(m_iIconNo));
                RegistryInfo.iHideFlag = (int)(AppKey.GetValue(m_iHideFlag));
                RegistryInfo.strAppDefineName = (string)(AppKey.GetValue(m_strAppDefineName));
                RegistryInfo.strIconFile = (string)(AppKey.GetValue(m_strIconFile));
                RegistryInfo.strOptionEnd = (string)(AppKey.GetValue(m_strOptionEnd));
                RegistryInfo.strOptionStart = (string)(AppKey.GetValue(m_strOptionStart));
                RegistryInfo.strWorkDirectory = (string)(AppKey.GetValue(m_strWorkDirectory));
                //FindOrder begin
                RegistryInfo.iAppShowOrder = (int)(AppKey.GetValue(m_iAppShowOrder));
                //FindOrder end
                RegistryInfo.strExplanation = (string)(AppKey.GetValue(m_strExplanation));
                RegistryInfo.iAppFrom = (int)AppKey.GetValue(m_iAppFrom);

                AppKey.Close();

            }
            catch
            {
                if (AppKey != null)
                {
                    AppKey.Close();
                }
                return false;
            }
            return true;
        }


        /*
         *******************************************
         * FUNCTION:InsertApp                      *
         * PARAMETERS:                             *
         *    AppData: StructAppInfo type          *
         *       insert into registry              * 
         *******************************************
        */
        private bool InsertApp(StructAppInfo AppData, RegistryKey AppReg)
        {
            try
            {
                // CreateSubKey opens an existing subkey, so its values are overwritten and any
                // other values in it are kept.
                RegistryKey temKey = AppReg.CreateSubKey(AppData.strAppId);

                // SetValue rejects null. A null string field therefore ends the method with false,
                // leaving the values written before it in place. Integers are stored as DWORDs,
                // matching the casts in ReadAppValue.
                temKey.SetValue(m_strAppPath, AppData.strAppPath);
                temKey.SetValue(m_strAppName, AppData.strAppName);
                temKey.SetValue(m_strWorkDirectory, AppData.strWorkDirectory);
                temKey.SetValue(m_strOptionStart, AppData.strOptionStart);
                temKey.SetValue(m_strOptionEnd, AppData.strOptionEnd);
                temKey.SetValue(m_strIconFile, AppData.strIconFile);
                temKey.SetValue(m_iIconID, AppData.iIconID);
                temKey.SetValue(m_iIconNo, AppData.iIconNo);
                temKey.SetValue(m_iHideFlag, AppData.iHideFlag);
                temKey.SetValue(m_iIconFlag, AppData.iIconFlag);
                temKey.SetValue(m_strAppDefineName, AppData.strAppDefineName);
                //FindOrder begin
                temKey.SetValue(m_iAppShowOrder, AppData.iAppShowOrder);
                temKey.SetValue(m_strExplanation, AppData.strExplanation);
                temKey.SetValue(m_iAppFrom, AppData.iAppFrom);
                //FindOrder end
                temKey.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /*************************************
         * FUNCTION: DeleteApp               * 
         * PARAMETER:                        *
         *    AppId: string type             *
         *    AppReg: RegistryKey type       *
         *       delete according to AppId   *
         *************************************
        */

        public bool DeleteApp(string AppId, RegistryKey   AppReg)
        {
            try
            {
                // Removes the subkey with all its children; a missing subkey throws and gives
                // false.
                AppReg.DeleteSubKeyTree(AppId);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Converts an icon handle into a WPF BitmapSource by copying the pixels of its GDI+
        /// bitmap.
        /// </summary>
        public static BitmapSource HiconTransformToWPFBmp(IntPtr hIcon, int cx, int cy)
        {
            Icon icon = System.Drawing.Icon.FromHandle(hIcon);
            System.Drawing.Image imgTmp = icon.ToBitmap();
            imgTmp.Dispose();
            Bitmap bmp = icon.ToBitmap();
            Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
            // Premultiplied 32-bit ARGB is laid out in memory as B, G, R, A bytes, which is the
            // layout WPF's Pbgra32 expects.
            BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            IntPtr headBmp = bmpData.Scan0;
            // With four bytes per pixel each row is exactly Width * 4 bytes, so this equals stride
            // * height. A 32 by 32 icon gives stride 128 and 4096 bytes.
            int bufferSize = bmp.Width * bmp.Height * 4;
            byte[] bmpBuffer = new byte[bufferSize];
            Marshal.Copy(headBmp, bmpBuffer, 0, bufferSize);

            int stride = bmpData.Stride;
            BitmapSource renderBmp = null;
            try
            {
                BitmapPalette pals = BitmapPalettes.Halftone256;
                // cx and cy become the horizontal and vertical DPI of the result; the pixel size
                // comes from the icon bitmap.
                renderBmp = BitmapSource.Create(bmp.Width, bmp.Height,
                    cx, cy,
                    System.Windows.Media.PixelFormats.Pbgra32, pals, bmpBuffer, stride);
            }
            catch (Exception)
            {
                // On failure the lock is released and the bitmap disposed before null is returned.
                bmp.UnlockBits(bmpData);
                bmp.Dispose();
                return null;
            }
            bmp.UnlockBits(bmpData);
            bmp.Dispose();
            return renderBmp;
        }
        public Bitmap getBmpfromICON(string strPath, int cx, int cy)
        {
            
            // strPath must not be null, because Trim is called on it. A zero handle from the
            // native helper yields null, which callers store as the icon.
            IntPtr imgICON = GetIconEx(strPath.Trim(), cx, cy);
            if(imgICON.ToInt32()!=0)
            return Icon.FromHandle(imgICON).ToBitmap();
            return null;
        } 
       /*************************************
       * FUNCTION: SetShowOrder            * 
       * PARAMETER:                        *
       *    AppId: string type             *
       *    AppReg: RegistryKey type       *
       *    iAppShowOrder: int type        *
       *       set order according to AppId*
       *************************************
      */
        private bool SetShowOrder(string AppId, int iAppShowOrder, RegistryKey AppReg)
        {
            try
            {
                // A missing subkey makes OpenSubKey return null, and the resulting exception gives
                // false. Only AppShowOrder is touched.
                RegistryKey AppKey = AppReg.OpenSubKey(AppId, true);
                AppKey.SetValue(m_iAppShowOrder, iAppShowOrder);
                AppKey.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /*
        ***************************************************
        * FUNCTION: GetFullPath                           *
        * PARAMETERS:                                     *
        *    strInPath: string type                       *
        *       from xml file, is the application path    *
        *    return strAppPath: string type               *
        *       in registry, is the application full path *
        ***************************************************
       */

        private string GetFullPath(string strInPath)
        {
            // Null and a single space come back unchanged, while an empty string becomes just the
            // drive, such as C:.
            if (strInPath == null || " " == strInPath)
            {
                return strInPath;
            }
            //do replacement
            string strSysPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Takes the text before the first colon of the Program Files path and prefixes it to
            // the trimmed input. With C:\Program Files, \Tools\a.exe becomes C:\Tools\a.exe.
            string[] tempStr;
            char[] chr = { ':' };
            tempStr = strSysPath.Split(chr);
            string strTemp;
            strTemp = tempStr[0];
            strTemp += ":";
            string strAppPath = strTemp + strInPath.Trim();
            return strAppPath;
        }
        public bool GetSoNetInfo(ref StructAppDetailInfo AppDetailInfo)
        {
            // Appends four fixed strings to vInfoList, which must already exist, and sets
            // iInfoCount to 4 whatever the list held before.
            AppDetailInfo.iInfoCount = 4;
            AppDetailInfo.vInfoList.Add("This is the firist info");
            AppDetailInfo.vInfoList.Add("This is the second info");
            AppDetailInfo.vInfoList.Add("This is the third info");
            AppDetailInfo.vInfoList.Add("This is the fourth info");

            return true;
        }

        public bool GetVideoExplorerInfo(ref StructAppDetailInfo VideoExplorerInfo)
        {
            // Same fixed filling as GetSoNetInfo, applied to the given structure.
            VideoExplorerInfo.iInfoCount = 4;
            VideoExplorerInfo.vInfoList.Add("This is the firist info");
            VideoExplorerInfo.vInfoList.Add("This is the second info");
            VideoExplorerInfo.vInfoList.Add("This is the third info");
            VideoExplorerInfo.vInfoList.Add("This is the fourth info");

            return true;
        }
        /*
       ***************************************************
       * FUNCTION: SaveApp                               *
       * PARAMETERS:                                     *
       *    m_vRegistryInfoList: app list                *
       *       save data to registry                     *
       ***************************************************
      */
        public bool SaveApp(List<StructAppInfo> m_vRegistryInfoList)
        {
            // Writes each entry over its subkey. Subkeys of apps missing from the list are not
            // deleted.
            RegistryKey Key = Registry.CurrentUser.CreateSubKey(m_DrarorelRegPosition);
            foreach (StructAppInfo vData in m_vRegistryInfoList)
            {
                try
                {
                    StructAppInfo structApp = vData;
                    // structApp refers to the same object as the list element, so the list item's
                    // null strings are replaced too. The InsertApp result is not checked; false is
                    // returned only when an exception escapes, such as from a null element.
                    checkeApp(ref structApp);
                    InsertApp(structApp, Key);
                }
                catch
                {
                    return false;
                }
            }
            Key.Close();
            return true;
        }

        /*
        ***************************************************
        * FUNCTION: resetApp                              *
        * PARAMETERS:                                     *
        *    m_vRegistryInfoList: app list                *
        *       rebuild registry data from tools.xml      *
        ***************************************************
       */
        public bool resetApp(ref List<StructAppInfo> m_vRegistryInfoList)
        {
            // Deletes the whole Applications tree and rebuilds it from the catalog. If that tree
            // is missing, the delete throws and false is returned with nothing rebuilt.
            RegistryKey KeyPara = Registry.CurrentUser.CreateSubKey(m_DrarorelRegReset);
            try
            {
                KeyPara.DeleteSubKeyTree("Applications");

                KeyPara.Close();

                RegistryKey DrarorelKey = Registry.CurrentUser.CreateSubKey(m_DrarorelRegPosition);

                List<StructAppInfo> vXmlInfoList = new List<StructAppInfo>();
                // The catalog is checked before the rebuild, so an unreadable catalog leaves the
                // registry list empty.
                if (!GetXmlData(ref vXmlInfoList))
                {
                    System.Windows.Forms.MessageBox.Show(m_strxmlwarning);
                    return false;
                }
                // With the registry now empty, every surviving catalog entry gets order 10. The
                // strict comparison never swaps equal orders, so catalog order is kept and
                // numbered from 1. This call's return value is ignored.
                GetAppsInfolist(ref m_vRegistryInfoList);
                DrarorelKey.Close();
            }
            catch
            {
                return false;

            }


            return true;
        }

        /*
        ***************************************************
        * FUNCTION: checkeApp                             *
        * PARAMETERS:                                     *
        *    StructApp: StructAppInfo type                *
        *       replace null strings with empty strings   *
        ***************************************************
       */
        private void checkeApp(ref StructAppInfo StructApp)
        {
            // Only these six optional strings are covered; strAppPath and strAppName may still be
            // null when passed to InsertApp.
            if (StructApp.strAppDefineName == null)
            {
                StructApp.strAppDefineName = "";
            }
            if (StructApp.strIconFile == null)
            {
                StructApp.strIconFile = "";
            }
            if (StructApp.strOptionEnd == null)
            {
                StructApp.strOptionEnd = "";
            }
            if (StructApp.strOptionStart == null)
            {
                StructApp.strOptionStart = "";
            }
            if (StructApp.strWorkDirectory == null)
            {
                StructApp.strWorkDirectory = "";
            }
            if (StructApp.strExplanation == null)
            {
                StructApp.strExplanation = "";
            }
        }
        public bool setVolState(bool bVolState)
        {
            try
            {
                // Stored as DWORD 1 or 0, the form GetVolState reads.
                int iVolState = bVolState ? 1 : 0;
                RegistryKey Key = Registry.CurrentUser.CreateSubKey(m_DrarorelRegSetting);
                Key.SetValue(m_bVolState, iVolState);
                Key.Close();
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
                RegistryKey Key = Registry.CurrentUser.CreateSubKey(m_DrarorelRegSetting);
                string[] nameOfValues = Key.GetValueNames();
                bool bNot = false;

                // A missing VolState value is first written as 1, so the setting defaults to on.
                for (int i = 0; i < Key.ValueCount; i++)
                {
                    if (m_bVolState == nameOfValues[i])
                    {
                        bNot = true;
                    }
                }
                if (!bNot)
                {
                    Key.SetValue(m_bVolState, 1);
                }
                // Only a stored 1 gives true. A value that is not a DWORD throws, and the result
                // is false.
                int iVolState = (int)Key.GetValue(m_bVolState);
                Key.Close();
                bool bVolState = false;

                bVolState = (iVolState == 1) ? true : false;
                return bVolState;
            }
            catch
            {
                return false;
            }
        }

        private bool GetVDTV()
        {
            // A missing key gives null, which throws inside the try and returns false; finally
            // closes the key only when it opened.
            RegistryKey Key = Registry.LocalMachine.OpenSubKey(m_strVdtvRegPosition);
            try
            {
                // The fields are assigned before the null check, so a false result can leave them
                // null. GetAppsInfolist uses them only after a true result.
                m_strVdtvPath = (string)(Key.GetValue(m_strVdtvRegPath));
                m_strVdtvWordDir = (string)(Key.GetValue(m_strVdtvRegWordDir));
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
                if (Key != null)
                {
                    Key.Close();
                }
            }
        }
        public int CheckVRLShow()
        {
            RegistryKey Key = Registry.LocalMachine.OpenSubKey(m_RegCheckVRLShowPath);
            try
            {
                // A missing value is null, which Convert.ToInt32 turns into 0. A missing key or a
                // non-numeric value throws, and the result is 1.
                return Convert.ToInt32(Key.GetValue(m_RegCheckVRLShowKey));
            }
            catch
            {
                return 1;
            }
            finally
            {
                if (Key != null)
                {
                    Key.Close();
                }
            }
        }
    }
}
