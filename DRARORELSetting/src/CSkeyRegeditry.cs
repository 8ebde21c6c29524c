/*
 * Chooses which installed program a per-user registry key should start, from candidate entries
 * kept under a machine-wide registry key. Construction opens the per-user parent and child keys,
 * the machine-wide candidate list and a second machine key read by GetVDTV. resetApp collects
 * candidates through GetSkeyHkmList and ReadAppValue, deletes the per-user child key with
 * CleanApp, and writes the chosen candidate through SetApp. SetApp also reopens the child handle
 * that GetApp and CheckHcuSkey read from. Every other method uses these handles, so CloseReg comes
 * after them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace DRAROREL_Setting
{
    class CSkeyRegeditry
    {
        /// <summary>
        /// Opened when the object is built, so it creates the per-user child key if it is absent;
        /// CleanApp can later delete that key under this handle until SetApp reopens it.
        /// </summary>
        private RegistryKey HcuAppKey = Registry.CurrentUser.CreateSubKey(m_strReg);
        /// <summary>
        /// Each subkey of this machine-wide key is one candidate program that resetApp can choose.
        /// </summary>
        private RegistryKey HkmAppKey = Registry.LocalMachine.CreateSubKey(m_strHkm);
        private RegistryKey HcuSKey = Registry.CurrentUser.CreateSubKey(m_strSkeyReg);
        /// <summary>
        /// OpenSubKey returns null when the key does not exist, which is why CloseReg checks it and
        /// GetVDTV's reads sit in a try block.
        /// </summary>
        RegistryKey HKMVDTV = Registry.LocalMachine.OpenSubKey(m_vdtv);

        private const string m_strAppPath = "AppPath";
        private const string m_strAppName = "AppTitle";
        private const string m_strWorkFolder = "AppWorkFolder";
        private const string m_strDescription = "Description";
        private const string m_strOption = "AppParam";
        private const string m_strAppId = "AppId";
        private const string m_strReg = @"Software\Sony Corporation\VAIO Event Service\Settings\VESTransform\S Key StartUp";
        private const string m_strSkeyReg = @"Software\Sony Corporation\VAIO Event Service\Settings\VESTransform";
        private const string m_strHkm = @"Software\Sony Corporation\VAIO Launcher\Remocon Launcher\Skey\Applications";
        private const string m_vdtv = @"SOFTWARE\Sony Corporation\VAIO Digital TV\VDTV";

        /// <summary>
        /// 設定Skey Reg
        /// </summary>
        /// <param name="sAppInfo">Skey Info struct</param>
        public bool SetApp(SkeyStruct sAppInfo)
        {
            RegistryKey rkRoot = null;
            try
            {
                string sKeyName = "S Key StartUp";
                rkRoot = HcuSKey.CreateSubKey(sKeyName);

                // A candidate may lack the description, parameter or work folder; those are
                // stored empty. If a write fails, the catch returns false, and values already
                // written stay in the key.
                rkRoot.SetValue(m_strAppName, sAppInfo.strAppName.Trim());
                rkRoot.SetValue(m_strAppPath, sAppInfo.strAppPath.Trim());
                rkRoot.SetValue(m_strDescription, (sAppInfo.strDescription ?? string.Empty).Trim());
                rkRoot.SetValue(m_strOption, (sAppInfo.strOption ?? string.Empty).Trim());
                rkRoot.SetValue(m_strWorkFolder, (sAppInfo.strWorkFolder ?? string.Empty).Trim());

                rkRoot.Close();
                // CleanApp may have deleted the key HcuAppKey was opened on; read the new one.
                HcuAppKey.Close();
                HcuAppKey = HcuSKey.OpenSubKey(sKeyName);
            }
            catch
            {
                if (rkRoot != null)
                {
                    rkRoot.Close();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get SKey Reg Info
        /// </summary>
        /// <param name="sAppInfo">Skey Info struct</param>
        /// <returns>true:false</returns>
        public bool GetApp(ref SkeyStruct sAppInfo)
        {
            try
            {
                // These read through the handle opened when the object was constructed, or by the
                // last SetApp. A missing value comes back as null without failing.
                sAppInfo.strAppName = (string)HcuAppKey.GetValue(m_strAppName);
                sAppInfo.strAppPath = (string)HcuAppKey.GetValue(m_strAppPath);
                sAppInfo.strDescription = (string)HcuAppKey.GetValue(m_strDescription);
                sAppInfo.strOption = (string)HcuAppKey.GetValue(m_strOption);
                sAppInfo.strWorkFolder = (string)HcuAppKey.GetValue(m_strWorkFolder);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reset SKey 
        /// </summary>
        /// <param name="sAppInfo">return Skey Info</param>
        /// <returns>Fasle或True</returns>
        public bool resetApp(ref SkeyStruct sAppInfo)
        {
            List<SkeyStruct> SkeyInfoList = new List<SkeyStruct>();

            bool blEnable = false;
            bool blResult = false;

            // Fails only when the candidate key can't be listed; an empty list still passes and
            // leads to a false result below.
            blEnable = GetSkeyHkmList(ref SkeyInfoList);           
            
            if (blEnable == false)
            {
                return false;
            }
            // The per-user key is removed before any choice, so if no candidate's program file
            // exists, the method returns false with that key gone and sAppInfo unchanged.
            CleanApp();
            int i = 0;
            bool hasEXE = false;
            // Keeps the existing candidate with the highest AppId, the first one winning ties.
            // Example with ids [5 (file missing), 3, 7]: c=1 fails 3>5 but takes the second
            // branch, so i=1; c=2 passes 7>3, so i=2 and 7 is written.
            for (int c = 0; c < SkeyInfoList.Count; c++)
            {
                bool FileExists = File.Exists(SkeyInfoList[c].strAppPath);
                if (FileExists == true)
                {
                    // Index i starts at 0 even if entry 0's file is missing, so the first
                    // comparison is against that entry's AppId.
                    if (SkeyInfoList[c].iAppId > SkeyInfoList[i].iAppId)
                    {                        
                        // Removes the earlier pick's key so the new candidate is written into a
                        // fresh key.
                        CleanApp();
                        blResult = this.SetApp(SkeyInfoList[c]);
                        sAppInfo = SkeyInfoList[c];
                        i = c;
                        hasEXE = true;
                    }
                    // Takes the first existing file when it did not beat entry 0's AppId. After
                    // any pick, hasEXE stays true and this branch is never taken again.
                    if (i == 0 && hasEXE == false)
                    {
                        blResult = this.SetApp(SkeyInfoList[c]);
                        sAppInfo = SkeyInfoList[c];
                        i = c;
                        hasEXE = true;
                    }
                }
            }
            // True only if the last SetApp call made here succeeded.
            return blResult;
        }

        public void CloseReg()
        {
            // After this, every handle is closed, so the other methods no longer work on this
            // object.
            HcuAppKey.Close();
            HkmAppKey.Close();
            HcuSKey.Close();
            if (HKMVDTV != null)
            {
                HKMVDTV.Close();
            }
        }

        private bool GetSkeyHkmList(ref List<SkeyStruct> vRegSkeyInfoList)
        {
            try
            {
                
                // Subkey names are only used to open each entry; the name stored in the list comes
                // from the entry's AppTitle value.
                string[] keysArr = HkmAppKey.GetSubKeyNames();
                if (keysArr == null)
                {
                    return false;
                }

                foreach (string str in keysArr)
                {
                    try
                    {
                        SkeyStruct RegistryInfo = new SkeyStruct();
                        RegistryInfo.strAppName = str;
                        bool blEnable = ReadAppValue(HkmAppKey, str, ref RegistryInfo);
                        if (blEnable == true)
                        {
                            vRegSkeyInfoList.Add(RegistryInfo);
                        }
                    }
                    catch
                    {
                        // A failure here ends the scan but keeps the entries already collected,
                        // and the method still returns true.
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
        //Read reg
        private bool ReadAppValue(RegistryKey key, string str, ref SkeyStruct RegistryInfo)
        {
            
            RegistryKey Hkmkey = null;
            try
            {
                // An entry is accepted only if it has an AppTitle value and an AppId that unboxes
                // to int; a missing or non-integer AppId throws, which the catch turns into false.
                Hkmkey = key.OpenSubKey(str, true);
                RegistryInfo.strAppName = (string)Hkmkey.GetValue(m_strAppName);
                if (RegistryInfo.strAppName == null)
                {
                    Hkmkey.Close();
                    return false;
                }
                RegistryInfo.strAppName = (string)Hkmkey.GetValue(m_strAppName);               
                RegistryInfo.strAppPath = (string)Hkmkey.GetValue(m_strAppPath);
                RegistryInfo.strDescription = (string)Hkmkey.GetValue(m_strDescription);
                RegistryInfo.strOption = (string)Hkmkey.GetValue(m_strOption);
                RegistryInfo.strWorkFolder = (string)Hkmkey.GetValue(m_strWorkFolder);
                RegistryInfo.iAppId = (int)Hkmkey.GetValue(m_strAppId);                
                Hkmkey.Close();
                // Runs after the entry's own values are read, so it can replace the path and work
                // folder.
                GetVDTV(ref RegistryInfo);

            }
            catch
            {
                if (Hkmkey != null)
                {
                    Hkmkey.Close();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 確認是否被使用過
        /// </summary>
        /// <returns>true:false</returns>
        public bool CheckHcuSkey()
        {
            try
            {
                // Reports true only when the per-user key, as last opened, holds an AppTitle
                // value; a missing value or a failing read both give false.
                string AppName = (string)HcuAppKey.GetValue(m_strAppName);
                if (AppName == null)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 清除Reg裡的dir
        /// </summary>               
        private void CleanApp()
        {
            try
            {
                // Removes the child key with any subkeys; the exception thrown when the key is
                // already absent is ignored.
                HcuSKey.DeleteSubKeyTree("S Key StartUp");
            }
            catch
            {

            }

        }
        /// <summary>
        /// 強制設定VDTV的Skey
        /// </summary>
        /// <param name="RegistryInfo">VDTV skey info</param>
        private void GetVDTV(ref SkeyStruct RegistryInfo)
        {
            string strAppPath = @"\\Program Files\\Sony\\VAIO Digital TV\\VDTV.exe";
            string strWorkFolder = @"\\Program Files\\Sony\\VAIO Digital TV";

            // Applies only to the entry whose AppTitle equals this literal exactly.
            if (RegistryInfo.strAppName == "VAIO Digital TV")
            {
                try
                {
                    // If HKMVDTV is null, this throws and the catch leaves the entry's values
                    // unchanged.
                    strAppPath = (string)HKMVDTV.GetValue("InstalledPath");
                    strWorkFolder = (string)HKMVDTV.GetValue("WorkingDir");
                }
                catch
                {
                    return;
                }
                // The path and the work folder are replaced together, and only when both values
                // exist.
                if (strAppPath != null && strWorkFolder != null)
                {
                    RegistryInfo.strAppPath = strAppPath;
                    RegistryInfo.strWorkFolder = strWorkFolder;
                }
            }
        }
    }
}
