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
        private static string[] Names(List<StructAppInfo> list)
        {
            return list.Select(a => a.strAppDefineName).ToArray();
        }

        [Fact]
        public void RemoteListHoldsInstalledProgramsAndKeepsTheStoredOrder()
        {
            Uninstall("Video/video.exe");
            List<StructAppInfo> list = new List<StructAppInfo>();
            Assert.True(new Cregeditry().GetAppsInfolist(ref list));
            Assert.Equal(new[] { "テレビ", "インターネット", "設定されていません" }, Names(list));
            Assert.Equal(1, list[2].iAppFrom);
            Assert.Equal(1, list[2].iHideFlag);

            list.Reverse();
            for (int i = 0; i < list.Count; i++) list[i].iAppShowOrder = i + 1;
            Assert.True(new Cregeditry().SaveApp(list));

            // A program installed since keeps its catalogue place after the stored ones; one
            // removed since is dropped.
            Install("Video/video.exe");
            Uninstall("Browser/browser.exe");
            list = new List<StructAppInfo>();
            new Cregeditry().GetAppsInfolist(ref list);
            Assert.Equal(new[] { "設定されていません", "テレビ", "ビデオ" }, Names(list));
            Assert.Equal(new[] { 1, 2, 3 }, list.Select(a => a.iAppShowOrder));
        }

        [Fact]
        public void LauncherListIsSeededFromTheCatalogueThenReadFromTheRegistry()
        {
            Uninstall("Music/music.exe");
            List<StructAppInfo> list = new List<StructAppInfo>();
            Assert.True(new VALBERIOCregeditry().GetAppsInfoList(ref list));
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
            Assert.Equal(new[] { 1, 2, 9 }, new[] { tv.iHideFlag, tv.iIconID, tv.iIconNo });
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
            Candidate("gone", Folder + "/gone.exe", 9);
            Assert.False(new CSkeyRegeditry().resetApp(ref chosen));
            Assert.False(new CSkeyRegeditry().CheckHcuSkey());

            Candidate("low", Install("Low/low.exe"), 3);
            Candidate("high", Install("High/high.exe"), 7);
            Candidate("first", Install("First/first.exe"), 5);
            Assert.True(new CSkeyRegeditry().resetApp(ref chosen));
            Assert.Equal("high", chosen.strAppName);

            // The stored choice is what the next start reads.
            SkeyStruct stored = new SkeyStruct();
            CSkeyRegeditry next = new CSkeyRegeditry();
            Assert.True(next.CheckHcuSkey());
            next.GetApp(ref stored);
            Assert.Equal("high", stored.strAppName);
            Assert.Equal(chosen.strAppPath, stored.strAppPath);
        }
    }
}
