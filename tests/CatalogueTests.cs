/*
 * Runs the settings part's catalogue and registry readers, adding or removing programs with
 * Install and Uninstall and writing registry keys directly. The remote list test checks ordering
 * across saves and installs. The launcher tests check seeding, hiding and path lookup. Further
 * tests check the warning for missing catalogues and how the shortcut reset picks a candidate.
 * Tests that rename catalogue files restore them in finally blocks so later tests see the
 * originals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DRAROREL_Setting;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings part's own classes reading the catalogues and the registry, and storing them.
    /// </summary>
    public class CatalogueTests : RegistryTest
    {
        /// <summary>
        /// Display names in list order, the form most assertions compare.
        /// </summary>
        private static string[] Names(List<StructAppInfo> list)
        {
            return list.Select(a => a.strAppDefineName).ToArray();
        }

        [Fact]
        public void RemoteListHoldsInstalledProgramsAndKeepsTheStoredOrder()
        {
            // With video absent, the list holds the two installed programs plus the user entry,
            // which reads as not set with iAppFrom 1 and iHideFlag 1, matching what AddAppForm
            // uses for its user entry with no path.
            Uninstall("Video/video.exe");
            List<StructAppInfo> list = new List<StructAppInfo>();
            Assert.True(new Cregeditry().GetAppsInfolist(ref list));
            Assert.Equal(new[] { "テレビ", "インターネット", "設定されていません" }, Names(list));
            Assert.Equal(1, list[2].iAppFrom);
            Assert.Equal(1, list[2].iHideFlag);

            list.Reverse();
            // Renumbering after Reverse stores the order 設定されていません 1, インターネット 2, テレビ 3.
            for (int i = 0; i < list.Count; i++) list[i].iAppShowOrder = i + 1;
            Assert.True(new Cregeditry().SaveApp(list));

            // A program installed since keeps its catalogue place after the stored ones; one
            // removed since is dropped.
            Install("Video/video.exe");
            Uninstall("Browser/browser.exe");
            list = new List<StructAppInfo>();
            new Cregeditry().GetAppsInfolist(ref list);
            // The stored order without the removed インターネット, then the new ビデオ, renumbered without
            // gaps: テレビ moves from 3 to 2.
            Assert.Equal(new[] { "設定されていません", "テレビ", "ビデオ" }, Names(list));
            Assert.Equal(new[] { 1, 2, 3 }, list.Select(a => a.iAppShowOrder));

            // The media center entry is dropped where the hardware check fails, as it does here.
            // Its drive-prefixed backslash path is here one file name in the working folder.
            File.WriteAllText("mce", "mce");
            File.Move("mce", @":\Windows\ehome\ehshell.exe");
            string catalogue = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tools.xml");
            string text = File.ReadAllText(catalogue);
            File.Move(catalogue, catalogue + ".kept");
            // The extra TOOL is spliced in before the closing TOOLS tag, and the original is
            // parked as tools.xml.kept.
            File.WriteAllText(catalogue, text.Replace("</TOOLS>", "<TOOL AppId=\"MCE\"><ApplicationPath>\\Windows\\ehome\\ehshell.exe</ApplicationPath>"
                + "<ApplicationName>MCE</ApplicationName><WorkDirectory>\\Windows\\ehome</WorkDirectory><OptionStart></OptionStart><OptionEnd></OptionEnd>"
                + "<IconFile></IconFile><IconID>0</IconID><IconNo>1</IconNo><ShortName>MCE</ShortName><Explanation></Explanation></TOOL></TOOLS>"));
            try
            {
                list = new List<StructAppInfo>();
                new Cregeditry().GetAppsInfolist(ref list);
                // The list is unchanged, so the added entry never appears.
                Assert.Equal(new[] { "設定されていません", "テレビ", "ビデオ" }, Names(list));
            }
            finally
            {
                File.Delete(catalogue);
                File.Move(catalogue + ".kept", catalogue);
            }
        }

        [Fact]
        public void LauncherListIsSeededFromTheCatalogueThenReadFromTheRegistry()
        {
            Uninstall("Music/music.exe");
            List<StructAppInfo> list = new List<StructAppInfo>();
            Assert.True(new VALBERIOCregeditry().GetAppsInfoList(ref list));
            // Seeding gives five entries. The uninstalled music entry becomes a hidden not-set
            // entry with iAppFrom 2 and an empty path, while photo keeps iIconNo 16 and TV keeps
            // iIconNo 2.
            Assert.Equal(new[] { "テレビ", "ビデオ", "設定されていません", "フォト", "設定されていません" }, Names(list));
            StructAppInfo tv = list[0], music = list[2], photo = list[3];
            Assert.Equal(new[] { 0, 2, 0 }, new[] { tv.iHideFlag, tv.iIconNo, tv.iIconFlag });
            Assert.Equal(16, photo.iIconNo);
            Assert.Equal(new[] { 1, 2 }, new[] { music.iHideFlag, music.iAppFrom });
            Assert.Equal("", music.strAppPath);

            // Once seeded, a program that has gone stays listed, hidden, its icon kept in IconID.
            Uninstall("TV/tv.exe");
            list = new List<StructAppInfo>();
            new VALBERIOCregeditry().GetAppsInfoList(ref list);
            tv = list.Single(a => a.strAppName == "テレビ");
            // TV's earlier iIconNo 2 now sits in iIconID, and iIconNo has become 9.
            Assert.Equal(new[] { 1, 2, 9 }, new[] { tv.iHideFlag, tv.iIconID, tv.iIconNo });
        }

        /// <summary>
        /// Writes a launcher entry under HKCU with blank text values, zero flags and order, IconNo
        /// 1, and the given AppFrom, path and two lookup pairs; the entry's id serves as both of
        /// its names.
        /// </summary>
        private static void Entry(string id, int appFrom, string path, string infoPath, string infoKey, string namePath, string nameKey)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Launcher + @"\Launcher\ApplicationList\" + id))
            {
                foreach (string name in new[] { "WorkDirectory", "OptionStart", "OptionEnd", "IconFile", "Explanation" })
                {
                    key.SetValue(name, "");
                }
                foreach (string name in new[] { "IconID", "IconFlag", "HideFlag", "AppShowOrder" })
                {
                    key.SetValue(name, 0, RegistryValueKind.DWord);
                }
                key.SetValue("IconNo", 1, RegistryValueKind.DWord);
                key.SetValue("AppFrom", appFrom, RegistryValueKind.DWord);
                key.SetValue("ApplicationName", id);
                key.SetValue("AppDefineName", id);
                key.SetValue("ApplicationPath", path);
                key.SetValue("InfoRegPath", infoPath);
                key.SetValue("InfoKey", infoKey);
                key.SetValue("NameRegPath", namePath);
                key.SetValue("NameKey", nameKey);
            }
        }

        [Fact]
        public void LauncherEntriesFindTheirProgramThroughTheRegistryOrTheAlternate()
        {
            // Install returns the program path; the trailing slash makes folder + mine.exe the
            // expected full path.
            string folder = Path.GetDirectoryName(Install("Mine/mine.exe")) + "/";
            // The same Dir and Name values go under both HKCU and HKLM.
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = root.CreateSubKey(@"SOFTWARE\Sony Corporation\Mine\Folder"))
                {
                    key.SetValue("Dir", folder);
                }
                using (RegistryKey key = root.CreateSubKey(@"SOFTWARE\Sony Corporation\Mine\File"))
                {
                    key.SetValue("Name", "mine.exe");
                }
            }
            // Both entries point at the missing /x, so their paths must come from the Dir and Name
            // values, giving the installed mine.exe, shown and not hidden.
            Entry("FromUser", 6, "/x", @"SOFTWARE\Sony Corporation\Mine\Folder", "Dir", @"SOFTWARE\Sony Corporation\Mine\File", "Name");
            Entry("FromMachine", 9, "/x", @"SOFTWARE\Sony Corporation\Mine\Folder", "Dir", @"SOFTWARE\Sony Corporation\Mine\File", "Name");
            // The program is gone and its alternate is there; the entry has no working folder.
            Entry("Alternate", 3, Folder + "/gone.exe", "/Programs/Photo/photo.exe", "フォト", "/Programs/Photo", "");

            List<StructAppInfo> list = new List<StructAppInfo>();
            Assert.True(new VALBERIOCregeditry().GetAppsInfoList(ref list));
            foreach (string id in new[] { "FromUser", "FromMachine" })
            {
                StructAppInfo entry = list.Single(a => a.strAppName == id);
                Assert.Equal(folder + "mine.exe", entry.strAppPath);
                Assert.Equal(0, entry.iHideFlag);
            }
            StructAppInfo alternate = list.Single(a => a.strAppName == "Alternate");
            // As these asserts trace, the alternate path and working folder come from InfoRegPath
            // and NameRegPath with a leading colon, and the display name comes from InfoKey.
            Assert.Equal(":/Programs/Photo/photo.exe", alternate.strAppPath);
            Assert.Equal(":/Programs/Photo", alternate.strWorkDirectory);
            Assert.Equal("フォト", alternate.strAppDefineName);
            Assert.Equal(0, alternate.iHideFlag);
        }

        [Fact]
        public void MissingCataloguesGiveTheirWarning()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "tools.xml", "VALBERIO_tools.xml" })
            {
                File.Move(Path.Combine(baseDir, name), Path.Combine(baseDir, name + ".away"));
            }
            try
            {
                List<StructAppInfo> list = new List<StructAppInfo>();
                // Each reader must show exactly one message, return false and add nothing to the
                // list.
                List<string> remote = AnswerMessageBox("OK");
                Assert.False(new Cregeditry().GetAppsInfolist(ref list));
                List<string> launcher = AnswerMessageBox("OK");
                Assert.False(new VALBERIOCregeditry().GetAppsInfoList(ref list));
                Assert.Single(remote);
                Assert.Single(launcher);
                Assert.Empty(list);
            }
            finally
            {
                foreach (string name in new[] { "tools.xml", "VALBERIO_tools.xml" })
                {
                    File.Move(Path.Combine(baseDir, name + ".away"), Path.Combine(baseDir, name));
                }
            }
        }

        /// <summary>
        /// Writes a shortcut candidate under HKLM: its title, program path, empty folder,
        /// description and parameter, and the numeric AppId used for ranking.
        /// </summary>
        private static void Candidate(string name, string path, int id)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SKeyCandidates + "\\" + name))
            {
                key.SetValue("AppTitle", name);
                key.SetValue("AppPath", path);
                key.SetValue("AppWorkFolder", "");
                key.SetValue("Description", "");
                key.SetValue("AppParam", "");
                key.SetValue("AppId", id, RegistryValueKind.DWord);
            }
        }

        [Fact]
        public void ShortcutResetPicksTheInstalledCandidateWithTheHighestId()
        {
            SkeyStruct chosen = new SkeyStruct();
            // A lone candidate whose program is missing makes resetApp fail, and CheckHcuSkey then
            // also reports false.
            Candidate("gone", Folder + "/gone.exe", 9);
            Assert.False(new CSkeyRegeditry().resetApp(ref chosen));
            Assert.False(new CSkeyRegeditry().CheckHcuSkey());

            // Among installed ids 3, 7 and 5, id 7 wins even though it is written second, and
            // gone's id 9 is passed over because its program is absent.
            Candidate("low", Install("Low/low.exe"), 3);
            Candidate("high", Install("High/high.exe"), 7);
            Candidate("first", Install("First/first.exe"), 5);
            CSkeyRegeditry registry = new CSkeyRegeditry();
            Assert.True(registry.resetApp(ref chosen));
            Assert.Equal("high", chosen.strAppName);
            // The same object reads the new choice, though resetApp has deleted and remade its key.
            SkeyStruct read = new SkeyStruct();
            Assert.True(registry.CheckHcuSkey());
            Assert.True(registry.GetApp(ref read));
            Assert.Equal("high", read.strAppName);

            // The stored choice is what the next start reads.
            SkeyStruct stored = new SkeyStruct();
            // A fresh CSkeyRegeditry reads the same title and path, so the choice is persisted in
            // the registry, not held in memory.
            CSkeyRegeditry next = new CSkeyRegeditry();
            Assert.True(next.CheckHcuSkey());
            next.GetApp(ref stored);
            Assert.Equal("high", stored.strAppName);
            Assert.Equal(chosen.strAppPath, stored.strAppPath);

            // A candidate without description, parameter or working folder is stored with them empty.
            Candidate("bare", Install("Bare/bare.exe"), 8);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SKeyCandidates + @"\bare", true))
            {
                key.DeleteValue("Description");
                key.DeleteValue("AppParam");
                key.DeleteValue("AppWorkFolder");
            }
            // bare's id 8 beats high's 7, so this reset picks bare and must store its deleted
            // values.
            Assert.True(next.resetApp(ref chosen));
            Assert.Equal("bare", Value(SKeyUser, "AppTitle"));
            Assert.Equal("", Value(SKeyUser, "Description"));
        }
    }
}
