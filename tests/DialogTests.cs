/*
 * Drives the settings dialog end to end: each test opens MainForm, works its list views, embedded
 * row buttons, mouse handlers and editor dialogs, then checks the visible rows, the backing
 * StructAppInfo lists and the values stored in the registry. Modal editors are scripted through
 * WhenShown, which queues the test's steps to run once the dialog has loaded; an exception raised
 * there is kept in m_failures and rethrown from Dispose. Every opened form must be passed to
 * Close, which also disposes the editors the form keeps. Tests that reopen the form check that
 * what was saved is read back at the next start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAROREL_Setting;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings dialog as the program runs it: MainForm shown, driven through its buttons and
    /// handlers, with the registry in a temporary folder.
    /// </summary>
    public class DialogTests : RegistryTest
    {
        /// <summary>
        /// Each entry has its own subkey under this list, named by its app id, holding AppShowOrder
        /// and HideFlag; Order and Value read them from here.
        /// </summary>
        private const string LauncherList = Launcher + @"\Launcher\ApplicationList";
        /// <summary>
        /// The remote list's counterpart of LauncherList, read by the same helpers.
        /// </summary>
        private const string RemoteList = Remote + @"\Launcher\Applications";

        /// <summary>
        /// Open shows the form and pumps messages so its load handling has filled both lists before
        /// the test reads them.
        /// </summary>
        private static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Disposes the form and the editors it made (owned dialogs that the program keeps for
        /// its whole run), so that none is left for the finalizer.
        /// </summary>
        private static void Close(MainForm form)
        {
            // The icon dialog is reached through the editor, so it is fetched and disposed before
            // the editor itself.
            VALBERIOAddAppForm editor = (VALBERIOAddAppForm)Get(form, "m_newVALBERIOAppForm");
            ((Form)Get(editor, "m_changeIconForm")).Dispose();
            editor.Dispose();
            ((Form)Get(form, "m_newAppForm")).Dispose();
            form.Dispose();
        }

        /// <summary>
        /// The same flag chooses the list in Data, so a view and its data list always come as a
        /// matched pair.
        /// </summary>
        private static ListViewEx View(MainForm form, bool launcher)
        {
            return (ListViewEx)Get(form, launcher ? "AMBListView_Main" : "ListView_Main");
        }

        private static List<StructAppInfo> Data(MainForm form, bool launcher)
        {
            return (List<StructAppInfo>)Get(form, launcher ? "m_vVALBERIORegistryInfoList" : "m_vRegistryInfoList");
        }

        /// <summary>The control embedded in the given column of the row now at that index.</summary>
        private static Control Cell(ListViewEx view, int row, int column)
        {
            // The match uses the item's current Index, so after a row moves the lookup follows its
            // new place. As the tests use them, column 0 holds the icon picture, 2 the edit
            // button, 3 the up button and 4 the down button. First throws if no control sits
            // there.
            return view._embeddedControls.Cast<EmbeddedControl>().First(ec => ec.Item.Index == row && ec.Column == column).Control;
        }

        private static string[] Names(ListViewEx view)
        {
            // SubItems[1] is the column that shows the display name.
            return view.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        private static void AssertOrder(MainForm form, bool launcher, params string[] names)
        {
            // The view and the data list are compared against the same names, so a move that
            // updates only one of them fails here.
            Assert.Equal(names, Names(View(form, launcher)));
            Assert.Equal(names, Data(form, launcher).Select(a => a.strAppDefineName).ToArray());
        }

        /// <summary>Shows a tab page (0 launcher, 1 remote setting, 2 shortcut key, 3 sound).</summary>
        private static void Page(MainForm form, int index)
        {
            ((TabControl)Get(form, "tabControl")).SelectedIndex = index;
            // Pumping messages lets the page change be handled before the next step.
            Application.DoEvents();
        }

        private static void Click(object form, string button)
        {
            ((Button)Get(form, button)).PerformClick();
            // PerformClick raises Click at once; DoEvents then runs whatever that handler posted.
            Application.DoEvents();
        }

        private static void Click(Control control)
        {
            ((Button)control).PerformClick();
            Application.DoEvents();
        }

        private static void Mouse(MainForm form, string handler, ListViewEx view, int row, bool upperHalf)
        {
            // The y offset picks the upper or lower half of the row; for bounds with Top 40 and
            // Bottom 57, y is 42 or 55.
            Rectangle r = view.Items[row].GetBounds(ItemBoundsPortion.Entire);
            int y = upperHalf ? r.Top + 2 : r.Bottom - 2;
            // The handler is called directly with the view as sender, not through real mouse
            // input.
            Call(form, handler, view, new MouseEventArgs(MouseButtons.Left, 1, 100, y, 0));
        }

        private static int Order(string list, string appId)
        {
            // The stored order is 1-based, as the tests show by expecting 1 for the first row.
            return (int)Value(list + "\\" + appId, "AppShowOrder");
        }

        /// <summary>
        /// Exceptions from steps that run inside a modal dialog's message loop are kept here
        /// instead of escaping from it.
        /// </summary>
        private readonly List<Exception> m_failures = new List<Exception>();

        /// <summary>
        /// Runs the action inside the dialog once it is shown (ShowDialog is modal). A failure
        /// closes the dialog and fails the test.
        /// </summary>
        private void WhenShown(Form dialog, Action action)
        {
            // The handler is declared before it is assigned so it can refer to itself and unhook.
            EventHandler handler = null;
            handler = delegate
            {
                // Unhooking makes each registration run once, so the same editor can be shown
                // again with new steps, as the editor tests do three times.
                dialog.Load -= handler;
                // BeginInvoke defers the steps until Load has returned and the modal loop runs, so
                // a click on btnOk can close the dialog and let ShowDialog return.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        m_failures.Add(e);
                        // Closing the dialog after a failure lets ShowDialog return instead of
                        // waiting forever.
                        dialog.Close();
                    }
                });
            };
            dialog.Load += handler;
        }

        public override void Dispose()
        {
            // The base disposal runs first, then only the first recorded failure is rethrown to
            // fail the test.
            base.Dispose();
            if (m_failures.Count > 0)
            {
                throw m_failures[0];
            }
        }

        [Fact]
        public void LauncherArrowsMoveRowsAndApplySavesTheOrder()
        {
            MainForm form = Open();
            ListViewEx view = View(form, true);
            // The last row, 設定されていません, is stored under the id UserDefine, as the saved orders
            // show.
            AssertOrder(form, true, "テレビ", "ビデオ", "ミュージック", "フォト", "設定されていません");
            // Up is disabled on the first row and down on the last.
            Assert.False(Cell(view, 0, 3).Enabled);
            Assert.False(Cell(view, 4, 4).Enabled);

            // Down on row 0 swaps rows 0 and 1 (ビデオ, テレビ, ...); down on row 3 then swaps フォト with
            // the last row.
            Click(Cell(view, 0, 4));
            Click(Cell(view, 3, 4));
            AssertOrder(form, true, "ビデオ", "テレビ", "ミュージック", "設定されていません", "フォト");
            Assert.False(Cell(view, 0, 3).Enabled);
            Assert.True(Cell(view, 1, 3).Enabled);
            Assert.True(Cell(view, 3, 4).Enabled);
            Assert.False(Cell(view, 4, 4).Enabled);

            // Up on row 1 brings テレビ back to the top; down on the new row 1, ビデオ, swaps it with
            // ミュージック.
            Click(Cell(view, 1, 3));
            Click(Cell(view, 1, 4));
            AssertOrder(form, true, "テレビ", "ミュージック", "ビデオ", "設定されていません", "フォト");

            Click(form, "valberioApplyButton");
            // Apply writes positions 1 to 5 under each app id in the current list order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { "TV", "Music", "Video", "UserDefine", "Photo" }.Select(id => Order(LauncherList, id)));
            Close(form);

            // A fresh form reads the saved order back.
            form = Open();
            AssertOrder(form, true, "テレビ", "ミュージック", "ビデオ", "設定されていません", "フォト");
            Close(form);
        }

        [Fact]
        public void DraggingARowShowsTheDropLineAndMovesIt()
        {
            MainForm form = Open();
            ListViewEx view = View(form, true);
            // Dragging row 0 over the upper half of row 3 marks the line before row 3 and leaves
            // LineAfter at -1.
            Mouse(form, "AMBListView_Main_MouseDown", view, 0, true);
            Mouse(form, "AMBListView_Main_MouseMove", view, 3, true);
            Assert.Equal(3, view.LineBefore);
            Assert.Equal(-1, view.LineAfter);
            // Over the lower half of row 2 the mark moves to after row 2.
            Mouse(form, "AMBListView_Main_MouseMove", view, 2, false);
            Assert.Equal(-1, view.LineBefore);
            Assert.Equal(2, view.LineAfter);
            // Releasing there places テレビ after the former row 2, and the drop line is cleared.
            Mouse(form, "AMBListView_Main_MouseUp", view, 2, false);
            AssertOrder(form, true, "ビデオ", "ミュージック", "テレビ", "フォト", "設定されていません");
            Assert.Equal(-1, view.LineAfter);
            // The up buttons follow the rows' new places: disabled on row 0, enabled on row 2.
            Assert.False(Cell(view, 0, 3).Enabled);
            Assert.True(Cell(view, 2, 3).Enabled);

            // Released outside the list: the activity hook finishes the drop at the last position.
            Mouse(form, "AMBListView_Main_MouseDown", view, 4, true);
            Mouse(form, "AMBListView_Main_MouseMove", view, 0, true);
            // The release comes through MainMouseUp with a null sender and no row position; the
            // drop uses the last line shown, before row 0, so the dragged last row becomes first.
            Call(form, "MainMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            AssertOrder(form, true, "設定されていません", "ビデオ", "ミュージック", "テレビ", "フォト");
            Assert.False(Cell(view, 4, 4).Enabled);
            Assert.True(Cell(view, 3, 4).Enabled);

            ListViewEx remote = View(form, false);
            // The remote list has its own handlers; its row 3 is dropped above row 0 in the same
            // way.
            Mouse(form, "ListView_Main_MouseDown", remote, 3, true);
            Mouse(form, "ListView_Main_MouseMove", remote, 0, true);
            Mouse(form, "ListView_Main_MouseUp", remote, 0, true);
            AssertOrder(form, false, "設定されていません", "テレビ", "ビデオ", "インターネット");
            Page(form, 1);
            // The remote list is stored by btnSave on page 1, not by the launcher's Apply.
            Click(form, "btnSave");
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { "UserDefine", "TV", "Video", "Browser" }.Select(id => Order(RemoteList, id)));
            Close(form);
        }

        /// <summary>Opens the dialog while the named catalogue is away, answering its warning.</summary>
        private static MainForm OpenWithout(string catalogue)
        {
            // The catalogue file lives beside the test binaries and is renamed so the form starts
            // without it.
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, catalogue);
            System.IO.File.Move(path, path + ".away");
            // Exactly one message box is expected during start; it is answered OK so the modal box
            // does not block.
            List<string> warning = AnswerMessageBox("OK");
            try
            {
                MainForm form = Open();
                Assert.Single(warning);
                return form;
            }
            finally
            {
                // The file is put back even if Open or the assertion fails, so later steps and
                // tests find it.
                System.IO.File.Move(path + ".away", path);
            }
        }

        [Fact]
        public void ListsEmptyAtStartWorkAgainAfterReset()
        {
            Close(Open());
            MainForm form = OpenWithout("tools.xml");
            // Without tools.xml the remote list starts empty.
            Assert.Empty(Data(form, false));
            // A click on a launcher row ends there: moving on draws no drop line.
            ListViewEx view = View(form, true);
            // MouseUp right after MouseDown ends the drag, so the later move marks no drop line.
            Mouse(form, "AMBListView_Main_MouseDown", view, 0, true);
            Mouse(form, "AMBListView_Main_MouseUp", view, 0, true);
            Mouse(form, "AMBListView_Main_MouseMove", view, 3, true);
            Assert.Equal(-1, view.LineBefore);

            Page(form, 1);
            // Reset shows a message box that must be answered; it reloads the remote list from the
            // catalogue now back in place.
            AnswerMessageBox("OK");
            Click(form, "btnReset");
            // Down on row 0 swaps テレビ and ビデオ, the first two rows after reset.
            Click(Cell(View(form, false), 0, 4));
            AssertOrder(form, false, "ビデオ", "テレビ", "インターネット", "設定されていません");
            Click(form, "btnSave");
            Assert.Equal(1, Order(RemoteList, "Video"));
            Close(form);

            // Removing the stored launcher entries means the next start has neither registry
            // entries nor the launcher catalogue to fill the list from.
            Registry.CurrentUser.DeleteSubKeyTree(LauncherList);
            form = OpenWithout("VALBERIO_tools.xml");
            Assert.Empty(Data(form, true));
            AnswerMessageBox("OK");
            // Recover rebuilds the launcher list once the catalogue is back, and down on row 0
            // again puts ビデオ first.
            Click(form, "valberioRecoverButton");
            Click(Cell(View(form, true), 0, 4));
            AssertOrder(form, true, "ビデオ", "テレビ", "ミュージック", "フォト", "設定されていません");
            Click(form, "valberioApplyButton");
            Assert.Equal(1, Order(LauncherList, "Video"));
            Close(form);
        }

        [Fact]
        public void UncheckingHidesAnEntryAndSavingStoresIt()
        {
            MainForm form = Open();
            ListViewEx view = View(form, true);
            // The row is focused before it is unchecked, as a click by the user would do.
            view.Items[1].Focused = true;
            view.Items[1].Checked = false;
            // Unchecking sets iHideFlag to 1 in the data, and Apply stores it as HideFlag under
            // the Video key.
            Assert.Equal(1, Data(form, true)[1].iHideFlag);
            Click(form, "valberioApplyButton");
            Assert.Equal(1, (int)Value(LauncherList + @"\Video", "HideFlag"));

            Close(form);
        }

        [Fact]
        public void LauncherEditorChangesNameAndIconAndClearEmptiesTheEntry()
        {
            MainForm form = Open();
            ListViewEx view = View(form, true);
            VALBERIOAddAppForm editor = (VALBERIOAddAppForm)Get(form, "m_newVALBERIOAppForm");
            ChangeIconForm icons = (ChangeIconForm)Get(editor, "m_changeIconForm");
            // Steps are registered before the edit button is clicked, since that click shows the
            // editor modally and returns only once it closes.
            WhenShown(editor, delegate
            {
                Assert.Equal(":/Programs/Video/video.exe", ((TextBox)Get(editor, "tbExePath")).Text);
                ((TextBox)Get(editor, "tbDisplayName")).Text = "ムービー";
                // Likewise, the icon dialog's steps are registered before btnChangeIcon_Click
                // shows it from within the editor.
                WhenShown(icons, delegate
                {
                    Assert.True(icons.CurSelIconNo != 20);
                    // The icon choices are radio buttons whose Tag holds the icon number; exactly
                    // one has Tag 20.
                    RadioButton appIcon = ((Control)Get(icons, "flpIcons")).Controls.Cast<RadioButton>().Single(rb => (int)rb.Tag == 20);
                    Assert.True(appIcon.Enabled);
                    appIcon.Checked = true;
                    Click(icons, "btnOk");
                });
                Call(editor, "btnChangeIcon_Click", null, EventArgs.Empty);
                // The editor takes over the number picked in the icon dialog.
                Assert.Equal(20, editor.CurSelIconNo);
                Click(editor, "btnOk");
            });
            Click(Cell(view, 1, 2));
            StructAppInfo video = Data(form, true)[1];
            Assert.Equal("ムービー", view.Items[1].SubItems[1].Text);
            Assert.Equal("ムービー", video.strAppDefineName);
            // After the edit the entry has iIconFlag 1, and column 0 shows the very image held in
            // smallIcon.
            Assert.Equal(1, video.iIconFlag);
            Assert.Same(video.smallIcon, ((PictureBox)Cell(view, 1, 0)).Image);

            // Keeping the program icon for a program that has none: the default image stands in.
            WhenShown(editor, delegate
            {
                ((TextBox)Get(editor, "tbExePath")).Text = Folder + "/none.exe";
                WhenShown(icons, delegate { Click(icons, "btnOk"); });
                Call(editor, "btnChangeIcon_Click", null, EventArgs.Empty);
                Assert.Equal(20, editor.CurSelIconNo);
                Click(editor, "btnOk");
            });
            Click(Cell(view, 1, 2));
            Assert.Equal(Folder + "/none.exe", Data(form, true)[1].strAppPath);
            // smallIcon is still set even though that program does not exist.
            Assert.NotNull(Data(form, true)[1].smallIcon);

            // Picking another icon and cancelling gives back the earlier choice.
            WhenShown(editor, delegate
            {
                WhenShown(icons, delegate
                {
                    ((Control)Get(icons, "flpIcons")).Controls.Cast<RadioButton>().Single(rb => (int)rb.Tag == 5).Checked = true;
                    // Cancel discards the radio choice, so the editor still holds 20.
                    Click(icons, "btnCancel");
                });
                Call(editor, "btnChangeIcon_Click", null, EventArgs.Empty);
                Assert.Equal(20, editor.CurSelIconNo);
                // Clear then OK empties the entry: name 設定されていません, empty path, hidden, strAppName
                // UserDefine.
                Click(editor, "btnClear");
                Click(editor, "btnOk");
            });
            Click(Cell(view, 1, 2));
            video = Data(form, true)[1];
            Assert.Equal("設定されていません", view.Items[1].SubItems[1].Text);
            Assert.Equal("", video.strAppPath);
            Assert.Equal(1, video.iHideFlag);
            Assert.Equal("UserDefine", video.strAppName);
            Close(form);
        }

        [Fact]
        public void EditorsWarnOfANameWithoutAProgram()
        {
            MainForm form = Open();
            VALBERIOAddAppForm editor = (VALBERIOAddAppForm)Get(form, "m_newVALBERIOAppForm");
            List<string> warnings = null, iconWarnings = null;
            WhenShown(editor, delegate
            {
                // After Clear only a name is typed, so OK shows a warning titled 警告 and the editor
                // stays open.
                Click(editor, "btnClear");
                ((TextBox)Get(editor, "tbDisplayName")).Text = "名前だけ";
                warnings = AnswerMessageBox("OK");
                Click(editor, "btnOk");
                Assert.True(editor.Visible);
                // Changing the icon with no program gives the same warning; Cancel then closes the
                // editor.
                iconWarnings = AnswerMessageBox("OK");
                Call(editor, "btnChangeIcon_Click", null, EventArgs.Empty);
                Click(editor, "btnCancel");
            });
            Click(Cell(View(form, true), 0, 2));
            Assert.Equal(new[] { "警告" }, warnings);
            Assert.Equal(new[] { "警告" }, iconWarnings);
            // The cancelled edit leaves the first entry's program path as it was.
            Assert.Equal(":/Programs/TV/tv.exe", Data(form, true)[0].strAppPath);
            Close(form);
        }

        [Fact]
        public void RemoteUserEntryIsEditedThroughAddAppForm()
        {
            // Install provides an existing program file and returns its path.
            string program = Install("Mine/mine.exe");
            MainForm form = Open();
            // The remote list's user entry is edited through m_newAppForm, not the launcher
            // editor.
            AddAppForm editor = (AddAppForm)Get(form, "m_newAppForm");
            WhenShown(editor, delegate
            {
                // The user entry starts with an empty display name.
                Assert.Equal("", ((TextBox)Get(editor, "tbDisplayName")).Text);
                ((TextBox)Get(editor, "tbExePath")).Text = program;
                ((TextBox)Get(editor, "tbDisplayName")).Text = "マイアプリ";
                Click(editor, "btnOk");
            });
            Page(form, 1);
            // Row 3 of the remote list is the user entry; its edit button opens the editor.
            Click(Cell(View(form, false), 3, 2));
            StructAppInfo mine = Data(form, false)[3];
            Assert.Equal("マイアプリ", View(form, false).Items[3].SubItems[1].Text);
            Assert.Equal(program, mine.strAppPath);
            // A new entry with a program starts visible and checked.
            Assert.Equal(0, mine.iHideFlag);
            Assert.True(View(form, false).Items[3].Checked);

            // Unchecking hides it; with its program present it stays hidden at the next start.
            View(form, false).Items[3].Focused = true;
            View(form, false).Items[3].Checked = false;
            Assert.Equal(1, mine.iHideFlag);
            Click(form, "btnSave");
            // Save stores the path and the hide flag under the UserDefine key.
            Assert.Equal(program, Value(RemoteList + @"\UserDefine", "ApplicationPath"));
            Assert.Equal(1, (int)Value(RemoteList + @"\UserDefine", "HideFlag"));
            Close(form);

            // At the next start the name is kept and the row stays unchecked, since its program
            // exists.
            form = Open();
            Assert.Equal("マイアプリ", View(form, false).Items[3].SubItems[1].Text);
            Assert.False(View(form, false).Items[3].Checked);
            Close(form);
        }

        [Fact]
        public void AddAppFormAddsOnlyWithAProgram()
        {
            string program = Install("Mine/mine.exe");
            // The editor is used on its own here, with a fresh Cregeditry for its registry access.
            AddAppForm editor = new AddAppForm();
            editor.RegistryObj = new Cregeditry();

            // IsModifyState false puts the editor in adding mode.
            editor.IsModifyState = false;
            WhenShown(editor, delegate { Click(editor, "btnCancel"); });
            editor.ShowDialog();
            // Cancel leaves StAppInfo without a name, meaning nothing was added.
            Assert.Null(editor.StAppInfo.strAppName);

            List<string> warnings = null;
            WhenShown(editor, delegate
            {
                ((TextBox)Get(editor, "tbDisplayName")).Text = "名前だけ";
                warnings = AnswerMessageBox("OK");
                // OK with a name but no program only warns; Cancel then closes, and still nothing
                // is added.
                Click(editor, "btnOk");
                Click(editor, "btnCancel");
            });
            editor.ShowDialog();
            Assert.Equal(new[] { "警告" }, warnings);
            Assert.Null(editor.StAppInfo.strAppName);

            WhenShown(editor, delegate
            {
                ((TextBox)Get(editor, "tbExePath")).Text = program;
                ((TextBox)Get(editor, "tbDisplayName")).Text = "マイアプリ";
                ((TextBox)Get(editor, "tbOptionStart")).Text = "-full";
                Click(editor, "btnOk");
            });
            // With path, name and start option filled, OK returns an entry with id UserDefine,
            // iAppFrom 1, iHideFlag 0 and iIconNo 7, holding the typed values.
            editor.ShowDialog();
            StructAppInfo added = editor.StAppInfo;
            Assert.Equal("UserDefine", added.strAppId);
            Assert.Equal(1, added.iAppFrom);
            Assert.Equal("マイアプリ", added.strAppName);
            Assert.Equal(program, added.strAppPath);
            Assert.Equal("-full", added.strOptionStart);
            Assert.Equal(0, added.iHideFlag);
            Assert.Equal(7, added.iIconNo);
            editor.Dispose();
        }

        private static void Candidate(string name, string title, string path, int id)
        {
            // Each candidate is a subkey of SKeyCandidates under the local-machine hive, named by
            // name and holding the shortcut fields; AppId is stored as a DWord.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SKeyCandidates + "\\" + name))
            {
                key.SetValue("AppTitle", title);
                key.SetValue("AppPath", path);
                key.SetValue("AppWorkFolder", "");
                key.SetValue("Description", title + " を実行。");
                key.SetValue("AppParam", "");
                key.SetValue("AppId", id, RegistryValueKind.DWord);
            }
        }

        [Fact]
        public void ShortcutPageStoresItsFieldsAndResetPicksTheInstalledCandidate()
        {
            Candidate("a", "Alpha", Install("A/a.exe"), 3);
            Candidate("b", "Beta", Install("B/b.exe"), 7);
            // Gamma's program is absent, so Gamma must not be chosen; the form is expected to
            // start with Beta.
            Candidate("c", "Gamma", Folder + "/missing.exe", 9);
            MainForm form = Open();
            Assert.Equal("Beta", ((TextBox)Get(form, "tbSettingName")).Text);

            Page(form, 2);
            ((TextBox)Get(form, "tbSettingName")).Text = "Alpha";
            ((TextBox)Get(form, "tbExePath")).Text = "/x/alpha.exe";
            ((TextBox)Get(form, "tbWorkPath")).Text = "/x";
            // OK on the shortcut page writes the three text boxes to SKeyUser.
            Click(form, "btnOK");
            Assert.Equal("Alpha", Value(SKeyUser, "AppTitle"));
            Assert.Equal("/x/alpha.exe", Value(SKeyUser, "AppPath"));
            Assert.Equal("/x", Value(SKeyUser, "AppWorkFolder"));

            // Reset asks a question titled 警告; answering OK puts Beta back both in the text box
            // and in the registry.
            List<string> question = AnswerMessageBox("OK");
            Click(form, "btnResetSKey");
            Assert.Equal(new[] { "警告" }, question);
            Assert.Equal("Beta", ((TextBox)Get(form, "tbSettingName")).Text);
            Assert.Equal("Beta", Value(SKeyUser, "AppTitle"));
            Close(form);
        }

        [Fact]
        public void SoundStateIsStoredByApplyAndShownAtTheNextStart()
        {
            MainForm form = Open();
            // checkBox1 holds the sound state and starts checked.
            CheckBox sound = (CheckBox)Get(form, "checkBox1");
            Assert.True(sound.Checked);
            sound.Checked = false;
            // Setting Checked raises no Click, so the click handler is called directly to record
            // the change.
            Call(form, "checkBox1_Click", sound, EventArgs.Empty);
            Click(form, "valberioApplyButton");
            // Apply writes VolState 0 under both the launcher and the remote Setting keys.
            Assert.Equal(0, (int)Value(Launcher + @"\Setting", "VolState"));
            Assert.Equal(0, (int)Value(Remote + @"\Setting", "VolState"));
            Close(form);

            form = Open();
            // The next start shows the stored state.
            Assert.False(((CheckBox)Get(form, "checkBox1")).Checked);
            Close(form);
        }

        [Fact]
        public void OkSavesAndClosesWhileCancelClosesWithoutSaving()
        {
            MainForm form = Open();
            Click(Cell(View(form, true), 0, 4));
            // Cancel disposes the form without saving, so TV keeps position 1; Close still runs to
            // dispose the editors the form kept.
            Click(form, "btnCommonCancel");
            Assert.True(form.IsDisposed);
            Close(form);
            Assert.Equal(1, Order(LauncherList, "TV"));

            form = Open();
            Click(Cell(View(form, true), 0, 4));
            Page(form, 1);
            Click(Cell(View(form, false), 0, 4));
            // OK saves both lists before closing, so ビデオ is first in each.
            Click(form, "btnCommonOK");
            Assert.True(form.IsDisposed);
            Close(form);
            Assert.Equal(1, Order(LauncherList, "Video"));
            Assert.Equal(1, Order(RemoteList, "Video"));
        }
    }
}
