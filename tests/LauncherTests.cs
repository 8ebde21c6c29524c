/*
 * Tests the launcher's assembly, referenced under the extern alias Launcher, without WPF:
 * DisplayManager's handling of the DisableHWAcceleration value and the flags of its own
 * Cregeditry, against the same temporary registry. Acceleration sets up each display case, and the
 * cases run in a fixed order because DisplayBegin keeps what it recorded.
 */
extern alias Launcher;

using Microsoft.Win32;
using Xunit;
using DisplayManager = Launcher::PrilaFen.DisplayManager;
using LauncherRegistry = Launcher::PrilaFen.Cregeditry;

namespace Tests
{
    /// <summary>
    /// What of the launcher (WPF) runs without WPF: its display setting and its registry flags.
    /// </summary>
    public class LauncherTests : RegistryTest
    {
        /// <summary>
        /// Holds DisableHWAcceleration, which DisplayBegin and DisplayEnd read and write.
        /// </summary>
        private const string Avalon = @"Software\Microsoft\Avalon.Graphics";
        /// <summary>
        /// Holds ChangedFlag, which records what DisplayBegin changed so DisplayEnd can put it
        /// back.
        /// </summary>
        private const string Flag = @"Software\Sony Corporation\PELVOVAN Launcher";

        private static void Acceleration(int? value)
        {
            // With false, DeleteSubKeyTree does not throw when the key is absent, so null leaves
            // no value at all.
            Registry.CurrentUser.DeleteSubKeyTree(Avalon, false);
            if (value.HasValue)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Avalon))
                {
                    key.SetValue("DisableHWAcceleration", value.Value, RegistryValueKind.DWord);
                }
            }
        }

        [Fact]
        public void DisplayBeginTurnsAccelerationOffOnlyWhereItWasOnAndDisplayEndPutsBackWhatItRecorded()
        {
            // One run a start: DisplayBegin keeps what it recorded, so the cases go in this order.
            Acceleration(1);
            // A value already at 1 is left alone, nothing is recorded, and DisplayEnd keeps 1.
            DisplayManager.DisplayBegin();
            Assert.Equal(1, Value(Avalon, "DisableHWAcceleration"));
            Assert.Equal("", Value(Flag, "ChangedFlag"));
            Assert.True(DisplayManager.DisplayEnd());
            Assert.Equal(1, Value(Avalon, "DisableHWAcceleration"));

            // With this adapter entry present, DisplayBegin leaves a 0 value as it is; the SYSTEM
            // tree is deleted afterwards so later cases run without it.
            using (RegistryKey adapter = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E968-E325-11CE-BFC1-08002BE10318}\0000"))
            {
                adapter.SetValue("ProviderName", "Intel Corporation");
            }
            Acceleration(0);
            DisplayManager.DisplayBegin();
            Assert.Equal(0, Value(Avalon, "DisableHWAcceleration"));
            Registry.LocalMachine.DeleteSubKeyTree("SYSTEM");

            Acceleration(null);
            // With no value, DisplayBegin writes 1 and records "0"; DisplayEnd writes 0 back and
            // empties the flag.
            DisplayManager.DisplayBegin();
            Assert.Equal(1, Value(Avalon, "DisableHWAcceleration"));
            Assert.Equal("0", Value(Flag, "ChangedFlag"));
            Assert.True(DisplayManager.DisplayEnd());
            Assert.Equal(0, Value(Avalon, "DisableHWAcceleration"));
            Assert.Equal("", Value(Flag, "ChangedFlag"));

            Acceleration(0);
            // A 0 value without the adapter entry is likewise set to 1, with "0" recorded.
            DisplayManager.DisplayBegin();
            Assert.Equal(1, Value(Avalon, "DisableHWAcceleration"));
            Assert.Equal("0", Value(Flag, "ChangedFlag"));
        }

        [Fact]
        public void SoundDoubleStartAndDeleteOnInitFlags()
        {
            LauncherRegistry registry = new LauncherRegistry();
            // Each setter returns true, and the getter reads back what was set.
            Assert.True(registry.setVolState(true));
            Assert.True(registry.GetVolState());
            Assert.True(registry.setVolState(false));
            Assert.False(registry.GetVolState());

            // The double-start state starts true and round-trips through SetDoubleState.
            Assert.True(registry.GetDoubleState());
            Assert.True(registry.SetDoubleState(false));
            Assert.False(registry.GetDoubleState());
            registry.SetDoubleState(true);
            Assert.True(registry.GetDoubleState());

            // Deleting on init starts enabled; DoDelReg removes the whole ApplicationList tree,
            // and SetDelRegDisable turns the flag off.
            Assert.True(registry.GetDelRegEnable());
            Registry.CurrentUser.CreateSubKey(Launcher + @"\Launcher\ApplicationList\TV").Close();
            registry.DoDelReg();
            Assert.Null(Registry.CurrentUser.OpenSubKey(Launcher + @"\Launcher\ApplicationList"));
            registry.SetDelRegDisable();
            Assert.False(registry.GetDelRegEnable());
        }
    }
}
