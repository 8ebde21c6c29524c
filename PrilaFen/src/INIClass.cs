namespace PrilaFen
{
    /// <summary>
    /// Named only by MainWindow's unused iniClassObj field; nothing calls it, so it has no members.
    /// </summary>
    internal class INIClass
    {
    }
}
