using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using LockStandIn;
using Xunit;

namespace KeylessLock.Tests
{
    public class SettingsTests
    {
        static void OpenSettings(App app)
        {
            app.Connect();
            app.Click("Setup_btn");
            App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("KL_Settings_pnl").Visibility == DockVisibility.Visible));
        }

        static void Type(App app, string unitID, string autoLock, int lockMode, bool openAccess, params decimal[] latches)
        {
            // All editors are set in one Invoke on the UI thread. Latch values go to the spins in
            // the listed order, and any spin past the values given keeps what it held.
            app.Ui(() =>
            {
                app.Field<TextEdit>("UnitID_edit").Text = unitID;
                app.Field<TextEdit>("AutoLock_edit").Text = autoLock;
                app.Field<ComboBoxEdit>("DC_Lock_combo").SelectedIndex = lockMode;
                app.Field<CheckEdit>("OpenAccess_check").Checked = openAccess;
                string[] spins = { "Lock1_Scale_spin", "Lock1_lockdelay_spin", "Lock1_unlockdelay_spin", "Lock2_Scale_spin", "Lock2_lockdelay_spin", "Lock2_unlockdelay_spin" };
                for (int i = 0; i < latches.Length; i++) app.Field<SpinEdit>(spins[i]).EditValue = latches[i];
            });
        }

        /// <summary>
        /// The message is read when the Dialog is built, so it is still available after the box is
        /// answered.
        /// </summary>
        static string SaveAndAnswer(App app)
        {
            app.Click("KL_Settings_Save_btn");
            var dialog = app.NextDialog();
            dialog.Answer(DialogResult.OK);
            return dialog.Message;
        }

        [Fact]
        public void SaveReachesTheLockEepromAndANewConnectReadsItBack()
        {
            using (var app = new App())
            {
                OpenSettings(app);
                // Combo index 2, then six latch values: lock 1 scale, lock delay and unlock delay,
                // then the same for lock 2.
                Type(app, "DOOR000007", "600", 2, true, 9, 250, 750, 30, 1200, 64000);
                Assert.Equal("Settings saved to lock.", SaveAndAnswer(app));
                Assert.Equal("DOOR000007", app.Text("MF_UnitID_edit"));
                Assert.Equal(Parameters.parameters.OPENACCESSSTR, app.Text("LockMode_main_lbl"));
                LockSettings saved;
                lock (App.Lock) saved = App.Lock.Eeprom.Copy();
                Assert.Equal("DOOR000007", saved.UnitID);
                Assert.Equal(600, saved.AutoLockTime);
                Assert.Equal(3, saved.LockMode);   // mode 2 goes out as wire code 3
                Assert.Equal(1, saved.OpenAccessMode);
                Assert.Equal(new byte[] { 9, 30 }, saved.Scale);
                Assert.Equal(new ushort[] { 250, 1200 }, saved.LockDelay);
                Assert.Equal(new ushort[] { 750, 64000 }, saved.UnlockDelay);

                // Disconnecting and connecting again refills the panel from the lock, so the
                // values must survive the round trip: wire code 3 comes back as index 2.
                app.Click("Connect_btn");
                App.WaitFor(() => app.Text("MF_UnitID_edit") == "");
                app.Connect();
                Assert.Equal("DOOR000007", app.Text("UnitID_edit"));
                Assert.Equal("600", app.Text("AutoLock_edit"));
                Assert.Equal(2, app.Ui(() => app.Field<ComboBoxEdit>("DC_Lock_combo").SelectedIndex));
                Assert.True(app.Ui(() => app.Field<CheckEdit>("OpenAccess_check").Checked));
                Assert.Equal(64000m, app.Ui(() => app.Field<SpinEdit>("Lock2_unlockdelay_spin").Value));
            }
        }

        [Fact]
        public void SaveOnFirmwareBefore0240SendsNoLatchRequest()
        {
            using (var app = new App("0.2.3.0"))
            {
                OpenSettings(app);
                // Only three latch values are typed, and this older firmware should get none of
                // them.
                Type(app, "OLD", "10", 1, false, 9, 250, 750);
                Assert.Equal("Settings saved to lock.", SaveAndAnswer(app));
                Assert.Equal(app.Ui(() => app.Field<ComboBoxEdit>("DC_Lock_combo").Properties.Items[1].ToString()), app.Text("LockMode_main_lbl"));
                lock (App.Lock)
                {
                    // A unit ID shorter than the field arrives padded with NULs.
                    Assert.Equal("OLD", App.Lock.Eeprom.UnitID.TrimEnd('\0'));
                    Assert.Equal(1, App.Lock.Eeprom.LockMode);
                    Assert.Equal(new byte[] { 5, 5 }, App.Lock.Eeprom.Scale);
                    Assert.DoesNotContain(App.Lock.Requests, r => r.StartsWith("00014"));
                }
            }
        }

        [Theory]
        [InlineData("70000")]
        [InlineData("ten")]
        public void AutoLockOutOfRangeIsRefusedAndNothingSent(string autoLock)
        {
            using (var app = new App())
            {
                OpenSettings(app);
                int sent;
                // The request count taken before Save lets the test prove that Save sent nothing.
                lock (App.Lock) sent = App.Lock.Requests.Count;
                Type(app, "NEVER", autoLock, 0, false);
                Assert.StartsWith("Auto-Lock Time must be a number", SaveAndAnswer(app));
                lock (App.Lock)
                {
                    Assert.Equal(sent, App.Lock.Requests.Count);
                    Assert.Equal("1000000001", App.Lock.Settings.UnitID);
                }
            }
        }

        [Fact]
        public void HelpButtonsShowTheirHelpAndCloseHidesThePanel()
        {
            using (var app = new App())
            {
                OpenSettings(app);
                app.Click("DCL_Mode_Help_btn");
                var dialog = app.NextDialog();
                // The DC mode help box takes its caption and text from Parameters. The lock help
                // is checked only for two of its range lines.
                Assert.Equal(Parameters.parameters.DC_MODE_NAME, dialog.Caption);
                Assert.Equal(Parameters.parameters.DC_MODE_HELP, dialog.Message);
                dialog.Answer(DialogResult.OK);

                app.Click("LockHelp_btn");
                dialog = app.NextDialog();
                Assert.Contains("Scale: 1 to 40", dialog.Message);
                Assert.Contains("Unlock Delay: 1 to 65535", dialog.Message);
                dialog.Answer(DialogResult.OK);

                app.Click("KL_Settings_Cancel_btn");
                // Cancel only hides the panel.
                App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("KL_Settings_pnl").Visibility == DockVisibility.Hidden));
            }
        }

        [Fact]
        public void FactoryResetReturnsTheLockToItsDefaults()
        {
            using (var app = new App())
            {
                lock (App.Lock)
                {
                    App.Lock.Settings.UnitID = "RESETME001";
                    App.Lock.Settings.AutoLockTime = 99;
                    // One user and one open access entry are seeded so the reset has something to
                    // erase.
                    App.Lock.Users.Add(new UserRecord { EmployeeNum = "000000000042", Supervisor = '1', CardScan = "001F04D2", Pin = "1234" });
                    App.Lock.OpenAccess.Add(31);
                }
                OpenSettings(app);
                app.Click("Format_btn");
                var confirm = app.NextDialog();
                Assert.Equal("Factory Reset", confirm.Caption);
                // Yes confirms the reset, and a second box reports the result.
                confirm.Answer(DialogResult.Yes);
                var result = app.NextDialog();
                Assert.Equal("Factory reset complete.", result.Message);
                result.Answer(DialogResult.OK);
                lock (App.Lock)
                {
                    Assert.Equal("1000000001", App.Lock.Settings.UnitID);
                    Assert.Equal(5, App.Lock.Settings.AutoLockTime);
                    Assert.Empty(App.Lock.Users);
                    Assert.Empty(App.Lock.OpenAccess);
                }
                // The form reloads the panel from the lock after the reset.
                Assert.Equal("1000000001", app.Text("UnitID_edit"));
            }
        }

        [Fact]
        public void CycleTestSendsTheSecondsAndRefusesLetters()
        {
            using (var app = new App())
            {
                OpenSettings(app);
                app.Ui(() => app.Field<TextEdit>("CycleTestTime_edit").Text = "30");
                app.Click("CycleTest_btn");
                // CycleTestSeconds starts at -1 for each App, so 30 can only come from this click.
                App.WaitFor(() => App.Lock.CycleTestSeconds == 30);

                // With letters in the field, the click shows a box captioned Cycle Test instead of
                // sending.
                app.Ui(() => app.Field<TextEdit>("CycleTestTime_edit").Text = "soon");
                app.Click("CycleTest_btn");
                var dialog = app.NextDialog();
                Assert.Equal("Cycle Test", dialog.Caption);
                dialog.Answer(DialogResult.OK);
            }
        }
    }
}
