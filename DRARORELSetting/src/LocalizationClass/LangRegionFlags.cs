/*
 * Declares two enums that give each language name and each region name its own fixed integer
 * value.
 */
namespace DRAROREL_Setting.LocalizationClass
{
    public enum Lang_Flag
    {
        JPN = 17,
        ENG = 9,
        DEU = 7,
        FRA = 12,
        ITA = 16,
        RUS = 25,
        EST = 10,
        KOR = 18,
        CN_CHS = 4,
        CN_CHT = 31748,
        NL = 19,
        NL_NL = 1043,
    }
    public enum Region_Flag
    {
        /// <summary>
        /// Zero makes NONE the default of any unassigned Region_Flag.
        /// </summary>
        NONE = 0,
        US = 1033,
        UK = 2057,
    }
}
