/*
 * Holds one application entry's path, name, working folder, description, start option and numeric
 * id.
 */
namespace DRAROREL_Setting
{
    public struct SkeyStruct
    {
        public string strAppPath;
        public string strAppName;
        public string strWorkFolder;
        public string strDescription;
        public string strOption;
        public int iAppId;
    }
}
