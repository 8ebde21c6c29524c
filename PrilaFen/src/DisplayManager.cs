using System;
using Microsoft.Win32;

namespace PrilaFen
{
    /// <summary>
    /// Switches WPF hardware acceleration for the current user around a launcher run, and records
    /// in the launcher's own key the value that was there before the change.
    /// </summary>
    class DisplayManager
    {
        //Display Settings
        private const string REG_PATH = @"software\microsoft\Avalon.Graphics";
        private const string REG_KEY = "DisableHWAcceleration";

        //PELVOVAN Registry Path'
        private const string REG_FLAG_PATH = @"software\Sony Corporation\PELVOVAN Launcher";
        private const string REG_FLAG_KEY = "ChangedFlag";

        private const string KEY_SET = "DisplaySetting";
        private const string KEY_NULL = "NULL";
        private const string KEY_USED = "USED";

        /// <summary>
        /// Written to DisableHWAcceleration: 1 turns WPF hardware rendering off, and 0 turns it
        /// back on.
        /// </summary>
        private const int DEFAUL_VALUE = 1;
        private const int RECOVERY_VALUE = 0;

        // Display Type
        private const string REG_DISPLAY_PATH = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E968-E325-11CE-BFC1-08002BE10318}";
        private const string REG_DISPLAY_KEY = "ProviderName";
        private const string STRING_INTEL = "Intel";
        private const string STRING_PROPERTIES = "Properties";
        private static string _SetValue = String.Empty;
        /// <summary>
        /// int.MinValue means the value could not be read, and int.MaxValue means the
        /// Avalon.Graphics key is missing. Both values come from GetStatus.
        /// </summary>
        private static int _iDisplayStatus = int.MinValue;

        /// <summary>
        /// Returns an empty string when the key had to be created, when the value is absent, or
        /// when any registry call fails.
        /// </summary>
        private static string GetFlag()
        {
            RegistryKey pKey = null;

            string strValue = string.Empty;
            try
            {
                // Search key
                pKey = Registry.CurrentUser.OpenSubKey(REG_FLAG_PATH, true);
                if (pKey == null)
                {
                    // If key is not exist, does newly created.
                    pKey = Registry.CurrentUser.CreateSubKey(REG_FLAG_PATH);
                    if (pKey != null)
                    {
                        pKey.SetValue(REG_FLAG_KEY, string.Empty);
                    }
                }
                else
                {
                    // Does get value
                    strValue = pKey.GetValue(REG_FLAG_KEY, string.Empty).ToString();
                }

                if (pKey != null)
                {
                    pKey.Close();
                }
            }
            catch
            {
                // none opration
            }

            return strValue;
        }

        /// <summary>
        /// True only after the value was written and flushed. Any exception yields false.
        /// </summary>
        private static bool SetFlag(string strFlag)
        {
            RegistryKey pKey = null;
            bool bRet = false;

            try
            {
                // Search key
                pKey = Registry.CurrentUser.OpenSubKey(REG_FLAG_PATH, true);
                if (pKey == null)
                {
                    // If key is not exist, does newly created.
                    pKey = Registry.CurrentUser.CreateSubKey(REG_FLAG_PATH);
                }

                if (pKey != null)
                {
                    // Does set flag
                    pKey.SetValue(REG_FLAG_KEY, strFlag);
                    pKey.Flush();
                    bRet = true;
                }

                // Does close key
                if (pKey != null)
                {
                    pKey.Close();
                }

            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        public static void DisplayBegin()
        {
            // Clears the stored flag first, so an empty flag after this call means the setting was
            // left as it was found.
            SetFlag(string.Empty);

            // If display of a target is not intel, does setting of software rendrering.
            bool bDisplayTypeIsIntel = DisplayTypesIsIntel();
            if (!bDisplayTypeIsIntel)
            {
                // Example: a stored 0 is replaced with 1 and the flag becomes "0". A stored 1 is
                // left alone and the flag stays empty.
                _iDisplayStatus = GetStatus();
                // When the key or value is missing or unreadable, the key is created with 1 and
                // "0" is recorded as the value to restore.
                if (int.MinValue == _iDisplayStatus || int.MaxValue == _iDisplayStatus)
                {
                    // Searching is NG              : DIsable hw acceleration
                    // Keyert do not exist          : Enable  hw acceleration

                    // Create key
                    CreateKey();

                    // Mask set value for recoverig
                    _SetValue = RECOVERY_VALUE.ToString();
                }
                else if (DEFAUL_VALUE != _iDisplayStatus)
                {
                    SetStatus(DEFAUL_VALUE);// Enable
                    _SetValue = _iDisplayStatus.ToString();
                }

                if (_SetValue != string.Empty)
                {
                    // Menthy SetFlag
                    SetFlag(_SetValue);
                }
            }

        }

        public static bool DisplayEnd()
        {
            bool bRetStatus = true;

            // Writes back the value that DisplayBegin recorded in the flag; an empty flag means
            // the setting was left as it was found. The write fails if the Avalon.Graphics key
            // does not exist, because SetStatus never creates it.
            string strFlag = GetFlag();
            if (strFlag != string.Empty)
            {
                bRetStatus = SetStatus(Convert.ToInt32(strFlag));
            }
            // Both the restore and the flag reset must succeed.
            bRetStatus = SetFlag(string.Empty) && bRetStatus;

            return bRetStatus;
        }

        private static int GetStatus()
        {
            int iStatus = int.MinValue;
            RegistryKey pRegKey = null;

            try
            {
                pRegKey = Registry.CurrentUser.OpenSubKey(REG_PATH);

                if (null == pRegKey)
                {
                    iStatus = int.MaxValue;// Not Exist
                }
                else
                {
                    // A value of any type other than DWORD makes the cast throw, and that is
                    // reported as int.MinValue, the same as a missing value.
                    iStatus = (int)pRegKey.GetValue(REG_KEY, int.MinValue);
                }
            }
            catch (Exception)
            {
                iStatus = int.MinValue;// Error
            }

            if (pRegKey != null)
            {
                pRegKey.Close();
            }

            return iStatus;
        }

        private static bool SetStatus(int iStatus)
        {
            RegistryKey pRegKey = null;

            try
            {
                // The key is opened writable but never created here, so a missing key returns
                // false without writing anything.
                pRegKey = Registry.CurrentUser.OpenSubKey(REG_PATH, true);

                if (null == pRegKey)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // setup
                pRegKey.SetValue(REG_KEY, iStatus, RegistryValueKind.DWord);
                pRegKey.Flush();
            }
            catch (Exception)
            {
                if (pRegKey != null)
                {
                    pRegKey.Close();
                }

                return false;
            }

            pRegKey.Close();

            return true;
        }

        private static bool CreateKey()
        {
            RegistryKey pRegKey = null;

            try
            {
                //OpensubKey
                pRegKey = Registry.CurrentUser.CreateSubKey(REG_PATH);

                if (pRegKey != null)
                {
                    pRegKey.SetValue(REG_KEY, DEFAUL_VALUE, RegistryValueKind.DWord);
                }
                pRegKey.Flush();
            }
            catch (Exception)
            {
                return false;
            }

            if (pRegKey != null)
            {
                pRegKey.Close();
            }

            return true;
        }

        private static bool DisplayTypesIsIntel()
        {
            RegistryKey pKeyInstance = null;
            bool bIsIntel = false;

            // Display setting is found.
            try
            {
                pKeyInstance = Registry.LocalMachine.OpenSubKey(REG_DISPLAY_PATH, false);
                if (pKeyInstance != null)
                {
                    // Each numbered subkey is one display adapter instance. "Properties" is not an
                    // adapter and is skipped.
                    string[] strDisplayClassKeys = pKeyInstance.GetSubKeyNames();

                    if (strDisplayClassKeys.Length > 0)
                    {
                        foreach (string str in strDisplayClassKeys)
                        {
                            if (!str.Equals(STRING_PROPERTIES))
                            {
                                RegistryKey pKey = pKeyInstance.OpenSubKey(str, false);

                                if (pKey != null)
                                {
                                    // An adapter without ProviderName counts as not Intel. Any
                                    // exception leaves the result as read so far, and false takes
                                    // the non-Intel path.
                                    string strProviderName = pKey.GetValue(REG_DISPLAY_KEY, string.Empty).ToString();
                                    // One Intel adapter is enough, whatever the order of the
                                    // subkeys. The match is case-sensitive.
                                    bIsIntel = bIsIntel || strProviderName.Contains(STRING_INTEL);
                                    pKey.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // doing nothing
            }

            if (pKeyInstance != null)
            {
                pKeyInstance.Close();
            }

            return bIsIntel;
        }
    }
}
