using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using Xunit;

namespace KeylessLock.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void ConnectShowsTheLockAndARestartTriesItsPortFirst()
        {
            // Starting with no config file means the port read back at the end can only come from
            // this run's connect.
            File.Delete(App.ConfigFile);
            using (var app = new App())
            {
                // A firmware number longer than the version leaves nothing in the version.
                lock (App.Lock) App.Lock.FirmwareNumber = "100100200";
                app.Connect();
                Assert.Equal("100100200", app.Text("FirmwarN_edit").TrimEnd('\0'));
                Assert.Equal("0.2.5.0", app.Text("FirmwareV_edit").TrimEnd('\0'));
                Assert.Equal("1.0.2.0", app.Text("UIFirmwareV_edit").TrimEnd('\0'));
                Assert.Equal("1000000001", app.Text("MF_UnitID_edit"));
                Assert.Equal("Keypad", app.Text("LockMode_main_lbl"));
                Assert.True(app.Ui(() => app.Field<BarItem>("Setup_btn").Enabled));
                // Connecting saved the port in the config file, and the second App below starts
                // from that file.
                Assert.Equal(App.AppPort, File.ReadAllText(App.ConfigFile).Trim());
            }
            // A fresh program, not yet connected, already holds the saved port in Com.
            using (var app = new App())
                Assert.Equal(App.AppPort, app.Ui(() => app.Field<Communication.CommunicationClass>("Com").GetComPort()));
        }

        [Fact]
        public void ConnectWithNothingAnsweringStaysDisconnected()
        {
            File.Delete(App.ConfigFile);
            using (var app = new App(unplugged: true))
            {
                app.Click("Connect_btn");
                // The scan ends with the code's message when its last port opened, else by
                // saving the port it switched to.
                bool told = App.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")
                                              ? (bool?)true : new FileInfo(App.ConfigFile).Length > 0 ? (bool?)false : null).Value;
                // WaitFor stops only on a non-null result. The bool? is true for an open message
                // box, false once the config file has content, and null to keep polling.
                if (told)
                {
                    var dialog = app.NextDialog();
                    Assert.Equal("Unable to find lock.", dialog.Message);
                    dialog.Answer(DialogResult.OK);
                }
                // Either way the form must end disconnected, with setup disabled and no firmware
                // shown.
                Assert.Equal("Connect", app.Ui(() => app.Field<BarItem>("Connect_btn").Caption));
                Assert.False(app.Ui(() => app.Field<BarItem>("Setup_btn").Enabled));
                Assert.Equal("", app.Text("FirmwareV_edit"));
            }
        }

        [Fact]
        public void SecondClickDisconnectsAndClearsTheForm()
        {
            using (var app = new App())
            {
                app.Connect();
                // Opening the settings panel first lets the test check that disconnecting hides
                // it.
                app.Click("Setup_btn");
                App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("KL_Settings_pnl").Visibility == DockVisibility.Visible));
                app.Click("Connect_btn");
                App.WaitFor(() => app.Ui(() => app.Field<BarItem>("Connect_btn").Caption) == "Connect");
                // A 0 from IsComOpen means the second click closed the port.
                Assert.Equal(0, app.Ui(() => app.Field<Communication.CommunicationClass>("Com").IsComOpen()));
                Assert.Equal("", app.Text("MF_UnitID_edit"));
                Assert.Equal("", app.Text("FirmwareV_edit"));
                Assert.Equal("", app.Text("UnitID_edit"));
                Assert.Equal("", app.Text("AutoLock_edit"));
                Assert.Equal("-", app.Text("LockMode_main_lbl"));
                Assert.Equal(DockVisibility.Hidden, app.Ui(() => app.Field<DockPanel>("KL_Settings_pnl").Visibility));
                Assert.False(app.Ui(() => app.Field<BarItem>("Setup_btn").Enabled));
            }
        }

        [Theory]
        [InlineData("0.2.3.0")]
        [InlineData("0.2.5.0")]
        public void SettingsReplyFillsThePanelAsTheFirmwareGates(string firmware)
        {
            using (var app = new App(firmware))
            {
                lock (App.Lock)
                {
                    App.Lock.Settings.AutoLockTime = 300;
                    App.Lock.Settings.OpenAccessMode = 1;
                    App.Lock.Settings.LockMode = 2;
                    App.Lock.Settings.UnitID = "GATE000042";
                    App.Lock.Settings.Scale = new byte[] { 12, 20 };
                    App.Lock.Settings.LockDelay = new ushort[] { 300, 4000 };
                    App.Lock.Settings.UnlockDelay = new ushort[] { 500, 65000 };
                }
                app.Connect();
                bool newer = firmware == "0.2.5.0";
                Assert.Equal("GATE000042", app.Text("UnitID_edit"));
                Assert.Equal("300", app.Text("AutoLock_edit"));
                // Wire code 2 is stored as mode 3.
                Assert.Equal(3, app.Ui(() => app.Field<ComboBoxEdit>("DC_Lock_combo").SelectedIndex));
                Assert.Equal(newer, app.Ui(() => app.Field<CheckEdit>("OpenAccess_check").Checked));
                // When open access is shown, it replaces the lock mode name in the mode label.
                Assert.Equal(newer ? "Open Access" : "Keypad with Prox Lock - Mode 2", app.Text("LockMode_main_lbl"));
                decimal[] latches = app.Ui(() => new[] { "Lock1_Scale_spin", "Lock1_lockdelay_spin", "Lock1_unlockdelay_spin", "Lock2_Scale_spin", "Lock2_lockdelay_spin", "Lock2_unlockdelay_spin" }
                    .Select(n => app.Field<SpinEdit>(n).Value).ToArray());
                // The spins are read for lock 1 and then lock 2. Newer firmware therefore gives
                // Scale[0], LockDelay[0], UnlockDelay[0] and then the [1] entries: 12, 300, 500,
                // 20, 4000, 65000. Older firmware leaves the spins at 5, 1, 1.
                Assert.Equal(newer ? new decimal[] { 12, 300, 500, 20, 4000, 65000 } : new decimal[] { 5, 1, 1, 5, 1, 1 }, latches);
            }
        }
    }
}
