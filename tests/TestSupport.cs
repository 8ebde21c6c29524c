/*
 * Gives each test a fresh set of registry keys and a temporary working folder that holds dummy
 * program files. It also offers reflection helpers to read and write non-public fields and call
 * methods, a reader for registry values, and a timer that answers a message box. The constructor
 * runs before every test, and Dispose restores the old working directory and then removes the
 * folder. Parallel runs are disabled because every test shares the process-wide current directory
 * and registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A clean registry for this program (test.sh points HOME and MONO_REGISTRY_PATH at temporary
    /// folders), and a working folder where the catalogues' programs exist: under Mono the system
    /// drive is "", so "/Programs/TV/tv.exe" is looked up as ":/Programs/TV/tv.exe" here.
    /// </summary>
    public abstract class RegistryTest : IDisposable
    {
        protected const string Launcher = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\AV Mode Launcher";
        protected const string Remote = @"SOFTWARE\Sony Corporation\PELVOVAN Launcher\Remocon Launcher";
        protected const string SKeyUser = @"Software\Sony Corporation\VAIO Event Service\Settings\VESTransform\S Key StartUp";
        protected const string SKeyCandidates = @"Software\Sony Corporation\VAIO Launcher\Remocon Launcher\Skey\Applications";
        protected readonly string Folder;
        private readonly string m_oldFolder = Environment.CurrentDirectory;

        protected RegistryTest()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                foreach (string key in new[] { @"SOFTWARE\Sony Corporation", @"Software\Microsoft\Avalon.Graphics", @"SYSTEM\CurrentControlSet" })
                {
                    // DeleteSubKeyTree throws ArgumentException when the key is absent, so a first
                    // run with an empty registry still succeeds.
                    try { root.DeleteSubKeyTree(key); } catch (ArgumentException) { }
                }
            }
            // The "N" format gives 32 hex digits without hyphens, so each test gets its own
            // folder.
            Folder = Path.Combine(Path.GetTempPath(), "launcher-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // This must come after the folder exists, so that relative program paths resolve
            // inside it.
            Environment.CurrentDirectory = Folder;
            foreach (string program in new[] { "TV/tv.exe", "Video/video.exe", "Music/music.exe", "Photo/photo.exe", "Browser/browser.exe" })
            {
                Install(program);
            }
        }

        /// <summary>Creates the program file that a catalogue path "/Programs/NAME" resolves to.</summary>
        protected string Install(string program)
        {
            // For "TV/tv.exe" the relative part is ":/Programs/TV/tv.exe", so the file lands at
            // Folder/:/Programs/TV/tv.exe.
            string path = Path.Combine(Folder, ":/Programs/" + program);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, program);
            return path;
        }

        protected void Uninstall(string program)
        {
            File.Delete(Path.Combine(Folder, ":/Programs/" + program));
        }

        protected static object Get(object target, string field)
        {
            // If no field has that name, GetField returns null and the call fails with a
            // NullReferenceException.
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        protected static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        protected static object Call(object target, string method, params object[] args)
        {
            // The args must match the method's parameters in number and type, or Invoke throws.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        protected static object Value(string key, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
            {
                // Null covers both a missing key and a missing value.
                return k == null ? null : k.GetValue(name);
            }
        }

        /// <summary>
        /// Answers the next message box with the button of that text; the returned list receives
        /// the box's caption once it has been answered.
        /// </summary>
        protected static List<string> AnswerMessageBox(string button)
        {
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks on the UI message loop, and a modal box keeps that loop
            // running, so the tick runs while the box is open.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    // The box is recognised only by its form type name.
                    if (box.GetType().Name != "MessageBoxForm") continue;
                    foreach (Control control in box.Controls)
                    {
                        if (control is Button && control.Text == button)
                        {
                            // Stopping first means only one box is answered.
                            timer.Stop();
                            // The caption is recorded before the click, because the click closes
                            // the box.
                            captions.Add(box.Text);
                            ((Button)control).PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
            return captions;
        }

        public virtual void Dispose()
        {
            // Leaving the folder before deleting it keeps it from being the current directory when
            // it is removed.
            Environment.CurrentDirectory = m_oldFolder;
            Directory.Delete(Folder, true);
        }
    }
}
