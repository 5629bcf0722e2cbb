using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using Parameters;

namespace DXApplication1
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Invoke targets
        private void ChangeControlText(Control ctrl, string text)
        {
            ctrl.Text = text;
        }

        private void ChangeButtonEnable_del(Control ctrl, bool enable)
        {
            ctrl.Enabled = enable;
        }

        private void HideDockPanel_del(DockPanel pnl)
        {
            pnl.Hide();
        }

        private void ChangeCheckBoxStatus(CheckEdit ctrl, bool check)
        {
            ctrl.Checked = check;
        }

        private void ChangeComboIndex(ComboBoxEdit ctrl, byte index)
        {
            ctrl.SelectedIndex = index;
        }

        /// <summary>
        /// These set a control's text or a check box through Invoke when called off the thread
        /// that created it.
        /// </summary>
        private void SetControlText(Control ctrl, string text)
        {
            if (ctrl.InvokeRequired)
                ctrl.Invoke(new ChangeMyTextDelegate(ChangeControlText), new object[] { ctrl, text });
            else
                ChangeControlText(ctrl, text);
        }

        private void SetCheckBox(CheckEdit ctrl, bool check)
        {
            if (ctrl.InvokeRequired)
                ctrl.Invoke(new ChangeCheckBoxStatusDeligate(ChangeCheckBoxStatus), new object[] { ctrl, check });
            else
                ChangeCheckBoxStatus(ctrl, check);
        }
        #endregion

        #region App config and template
        /// <summary>
        /// A path under the user's application-data folder. The constants use Windows separators,
        /// so they are turned into this system's.
        /// </summary>
        private static string AppDataPath(string path)
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + path).Replace('\\', Path.DirectorySeparatorChar);
        }

        private static string ConfigFile
        {
            get { return AppDataPath(parameters.CONFIG_DIRECTORY + parameters.CONFIG_FILE_NAME); }
        }

        /// <summary>
        /// Reads the saved port into Com. On the first run the port is still unset, so the file is
        /// created empty and the connect scan starts with the listed ports.
        /// </summary>
        private void GetAppConfig()
        {
            if (!File.Exists(ConfigFile))
            {
                UpdateAppConfig();
                return;
            }

            string port = File.ReadAllText(ConfigFile).Trim();
            if (port != "")
                Com.SetComPort(port);
        }

        /// <summary>
        /// Saves the port that answered, so the next connect tries it first.
        /// </summary>
        private void UpdateAppConfig()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.WriteAllText(ConfigFile, Com.GetComPort() ?? "");
        }

        /// <summary>
        /// Loads the empty programming template: from the install folder, else from beside the
        /// program, else from the user's application-data folder. It is read from a stream, so a
        /// Save asks for a new file name and the template stays as it is.
        /// </summary>
        private void LoadEmptySpreadsheet()
        {
            string[] templates =
            {
                parameters.TEMPLATE_PATH + parameters.TEMPLATE_FILE_NAME,
                Application.StartupPath + parameters.TEMPLATE_FILE_NAME,
                AppDataPath(parameters.TEMPLATE_APP_PATH)
            };

            foreach (string template in templates)
            {
                string file = template.Replace('\\', Path.DirectorySeparatorChar);
                if (File.Exists(file))
                {
                    using (FileStream stream = File.OpenRead(file))
                    {
                        Settings_spread.LoadDocument(stream, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
                    }
                    return;
                }
            }
        }
        #endregion

        #region Lock commands
        /// <summary>
        /// Sends a request up to COM_SENDRETRIES times. Each try pumps messages until answered()
        /// is true, a packet CRC result or CRC error comes in, or wait milliseconds pass. The
        /// caller clears its receive flag first.
        /// </summary>
        private void SendWithRetries(Action send, Func<bool> answered, int wait)
        {
            for (int tries = 0; (tries < parameters.COM_SENDRETRIES) && !answered(); tries++)
            {
                RX_CRCError = 0;
                send();
                WaitForReply(answered, wait);
            }
        }

        private void WaitForReply(Func<bool> answered, int wait)
        {
            long start_time = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
            while (!answered() && (Com.GetPacketCRCResult() == 0) && (RX_CRCError == 0) &&
                   (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - start_time < wait))
                Application.DoEvents();
        }

        /// <summary>
        /// Asks the lock for its settings; the receive thread parses the reply, fills the panel
        /// (FillPrameters) and sets RX_Settings.
        /// </summary>
        private void Cmd_GetLockSettings()
        {
            RX_Settings = 0;
            SendWithRetries(Com.Get_Settings, () => RX_Settings != 0, parameters.WAIT_GETSETINGS);
        }

        /// <summary>
        /// Unlocks the lock's EEPROM for an erase or a write. RX_EEPROMUnlock is 1 when unlocked,
        /// 2 when refused and 0 with no reply.
        /// </summary>
        private void Cmd_UnlockEEPROM()
        {
            RX_EEPROMUnlock = 0;
            SendWithRetries(Com.UnlockEEPROMWrite, () => RX_EEPROMUnlock != 0, parameters.WAIT_UNLOCKEEPROM);
        }

        /// <summary>
        /// True when the lock's dotted firmware version is at or above the minimum. The version
        /// from the About reply carries trailing '\0's.
        /// </summary>
        private bool FirmwareCompatibility(string firmware, string minimum)
        {
            Version lockVersion, minimumVersion;
            return Version.TryParse(firmware.TrimEnd('\0', ' '), out lockVersion) &&
                   Version.TryParse(minimum, out minimumVersion) && lockVersion >= minimumVersion;
        }

        /// <summary>
        /// A 16-bit value as four hex digits, low byte first, as the lock sends and reads them.
        /// </summary>
        private static string Hex16(ushort value)
        {
            return (value & 0xFF).ToString("X2") + (value >> 8).ToString("X2");
        }
        #endregion

        #region Settings panel
        /// <summary>
        /// Puts the settings the lock sent into the controls. It runs on the receive thread, so
        /// each control is set through Invoke when it asks for it.
        /// </summary>
        private void FillPrameters()
        {
            string unitID = new string(Settings_s.UnitIDnumber).TrimEnd('\0');
            SetControlText(UnitID_edit, unitID);
            SetControlText(MF_UnitID_edit, unitID);
            SetControlText(AutoLock_edit, Settings_s.AutoLockTime.ToString());

            SetCheckBox(OpenAccess_check, Settings_s.OpenAccessMode == 1);

            byte lockMode = Settings_s.LockMode;
            if (DC_Lock_combo.InvokeRequired)
                DC_Lock_combo.Invoke(new ChangeComboIndexDeligate(ChangeComboIndex), new object[] { DC_Lock_combo, lockMode });
            else
                ChangeComboIndex(DC_Lock_combo, lockMode);

            SetControlText(LockMode_main_lbl, Settings_s.OpenAccessMode == 1 ? parameters.OPENACCESSSTR : DC_Lock_combo.Properties.Items[lockMode].ToString());

            if (FirmwareCompatibility(FirmwareV_edit.Text, parameters.COMPATABILITY_0240))
            {
                SetControlText(Lock1_Scale_spin, Settings_s.Lock1_Scale.ToString());
                SetControlText(Lock1_lockdelay_spin, Settings_s.lock1_LockingDelay.ToString());
                SetControlText(Lock1_unlockdelay_spin, Settings_s.lock1_UnlockingDelay.ToString());
                SetControlText(Lock2_Scale_spin, Settings_s.Lock2_Scale.ToString());
                SetControlText(Lock2_lockdelay_spin, Settings_s.lock2_LockingDelay.ToString());
                SetControlText(Lock2_unlockdelay_spin, Settings_s.lock2_UnlockingDelay.ToString());
            }
        }

        /// <summary>
        /// Blanks the settings fields after a disconnect. It may run on the receive thread.
        /// </summary>
        private void ClearSettingsPanel()
        {
            SetControlText(UnitID_edit, "");
            SetControlText(AutoLock_edit, "");
            SetCheckBox(OpenAccess_check, false);
        }

        private void Setup_btn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            KL_Settings_pnl.Show();
        }

        private void KL_Settings_Cancel_btn_Click(object sender, EventArgs e)
        {
            KL_Settings_pnl.Hide();
        }

        private void DC_Lock_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DC_Lock_combo.SelectedIndex >= 0)
                Settings_s.LockMode = (byte)DC_Lock_combo.SelectedIndex;
        }

        private void OpenAccess_check_CheckedChanged(object sender, EventArgs e)
        {
            Settings_s.OpenAccessMode = (byte)(OpenAccess_check.Checked ? 1 : 0);
        }

        private void DCL_Mode_Help_btn_Click(object sender, EventArgs e)
        {
            MessageBox.Show(parameters.DC_MODE_HELP, parameters.DC_MODE_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void LockHelp_btn_Click(object sender, EventArgs e)
        {
            MessageBox.Show(labelControl7.Text + " and " + labelControl8.Text + " set latches 1 and 2.\r\n" +
                            labelControl4.Text + ": " + Lock1_Scale_spin.Properties.MinValue + " to " + Lock1_Scale_spin.Properties.MaxValue + "\r\n" +
                            labelControl5.Text + ": " + Lock1_lockdelay_spin.Properties.MinValue + " to " + Lock1_lockdelay_spin.Properties.MaxValue + "\r\n" +
                            labelControl6.Text + ": " + Lock1_unlockdelay_spin.Properties.MinValue + " to " + Lock1_unlockdelay_spin.Properties.MaxValue,
                            LockHelp_btn.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Sends the settings in the layout the settings reply has, then each latch's delays where
        /// the firmware has them, then commits them to EEPROM. A settings or latch write is
        /// acknowledged with RX_SettingWrite 3, the commit with 1.
        /// </summary>
        private void KL_Settings_Save_btn_Click(object sender, EventArgs e)
        {
            uint autoLock;
            if (!uint.TryParse(AutoLock_edit.Text, out autoLock) || (autoLock > parameters.AUTOLOCK_MAX))
            {
                MessageBox.Show("Auto-Lock Time must be a number from 0 to " + parameters.AUTOLOCK_MAX + ".", "Lock Settings",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Settings_s.AutoLockTime = (ushort)autoLock;

            // Lock modes 2 and 3 go back to their wire codes.
            byte lockMode = Settings_s.LockMode;
            if (lockMode == 2)
                lockMode = 3;
            else if (lockMode == 3)
                lockMode = 2;

            string settings = Settings_s.SettingsVer.ToString("X2") + Hex16(Settings_s.AutoLockTime) +
                              Settings_s.OpenAccessMode.ToString("X2") + Settings_s.Unused_2.ToString("X2") + lockMode.ToString("X2");
            foreach (char c in UnitID_edit.Text.PadRight(10, '\0').Substring(0, 10))
                settings += ((byte)c).ToString("X2");

            RX_SettingWrite = 0;
            SendWithRetries(() => Com.Save_Settings(settings), () => RX_SettingWrite != 0, parameters.WAIT_WRITESETTINGS);
            bool saved = RX_SettingWrite == 3;

            if (saved && FirmwareCompatibility(FirmwareV_edit.Text, parameters.COMPATABILITY_0240))
            {
                saved = SaveLockDelay("1", Lock1_Scale_spin, Lock1_lockdelay_spin, Lock1_unlockdelay_spin) &&
                        SaveLockDelay("2", Lock2_Scale_spin, Lock2_lockdelay_spin, Lock2_unlockdelay_spin);
            }

            if (saved)
            {
                RX_SettingWrite = 0;
                SendWithRetries(Com.Save_SettingstoEEPROM, () => RX_SettingWrite != 0, parameters.WAIT_WRITESETTINGS);
                saved = RX_SettingWrite == 1;
            }

            if (saved)
            {
                // The panel and the main screen then show what the lock now holds.
                Cmd_GetLockSettings();
                MessageBox.Show("Settings saved to lock.", "Lock Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Unable to save settings to lock.", "Lock Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// One latch's scale, lock delay and unlock delay, in the layout of the settings reply.
        /// </summary>
        private bool SaveLockDelay(string latch, SpinEdit scale, SpinEdit lockDelay, SpinEdit unlockDelay)
        {
            string config = ((byte)scale.Value).ToString("X2") + Hex16((ushort)lockDelay.Value) + Hex16((ushort)unlockDelay.Value);

            RX_SettingWrite = 0;
            SendWithRetries(() => Com.Save_LockDelayConfig(config, latch), () => RX_SettingWrite != 0, parameters.WAIT_WRITESETTINGS);
            return RX_SettingWrite == 3;
        }

        private void Format_btn_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MessageBox.Show("Factory reset will delete all users and settings on the lock.\r\n" +
                                                    "Continue?",
                                                    "Factory Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            Cmd_UnlockEEPROM();
            if (RX_EEPROMUnlock != 1)
            {
                MessageBox.Show("Unable to unlock EEPROM for factory reset.", "Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RX_EraseFormat = 0;
            RX_CRCError = 0;
            Com.FactoryReset();
            WaitForReply(() => RX_EraseFormat != 0, parameters.WAIT_FACTORY_RESET);

            if (RX_EraseFormat == 1)
            {
                // The panel then shows the lock's default settings.
                Cmd_GetLockSettings();
                MessageBox.Show("Factory reset complete.", "Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (RX_EraseFormat == 2)
                MessageBox.Show("Lock refused the factory reset.", "Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Response Timeout. Factory reset failed.", "Factory Reset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void CycleTest_btn_Click_1(object sender, EventArgs e)
        {
            ushort seconds;
            if (!ushort.TryParse(CycleTestTime_edit.Text, out seconds))
            {
                MessageBox.Show("Cycle test time must be a number of seconds.", "Cycle Test", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Com.Send_CycleTestData(Hex16(seconds));
        }
        #endregion
    }
}
