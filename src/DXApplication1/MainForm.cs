/*
 * Finds the lock on a serial port, connects to it and mirrors its state on the ribbon form. The
 * user presses Connect, and a handler walks the machine's COM ports. On each one it sends a
 * wake-up and an about request, then polls receive flags until a reply, a CRC result or a timeout
 * ends the wait. A reply enables the setup and read/save buttons and asks for the lock settings.
 * Disconnecting, or a failed session, resets the controls through Invoke-aware helpers so the
 * receive thread started at load can also call them.
 */
using System;
using System.IO.Ports;
using Communication;
using Parameters;
using DevExpress.Utils;
using DevExpress.XtraWaitForm;

// ReSharper disable UseNullPropagation

namespace DXApplication1
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// One shared instance serves connect, disconnect and shutdown; it keeps the port chosen by
        /// SetComPort, and the next OpenCommunication call opens that port.
        /// </summary>
        readonly CommunicationClass Com = new CommunicationClass();
        private string FileLocation = "c:\\";
        /// <summary>
        /// Started in MainForm_Load and aborted in both exit paths; it is not marked as a
        /// background thread, so as a foreground thread it would keep the process alive if left
        /// running.
        /// </summary>
        private System.Threading.Thread RXpackets_Thread;
        public User_Struct User_s;
        public DatabaseInfo_struct DatabaseInfo_s;
        public Settings_Struct Settings_s;
        public LockStatusStruct LockStatus;

        private const byte P_ADDRESS = 0x01;
        private const byte P_RW = 0x03;
        private const byte P_REGISTER = 0x04;
        private const byte P_DATA = 0x06;

        // LockStatus bits
        private const byte S_WRITElOCK = 0x01;
        /// <summary>
        /// Together with S_WRITElOCK above, these masks run from 0x01 to 0x80 with one bit each, so
        /// several states can share one LockStatus byte and be tested separately with &amp;.
        /// </summary>
        private const byte S_WIRTESUCCESS = 0x02;
        private const byte S_FORMATTINGEEPROM = 0x04;
        private const byte S_LOCKERROR = 0x08;
        private const byte S_SETTINGSCHANGED = 0x10;
        private const byte S_B5 = 0x20;
        private const byte S_B6 = 0x40;
        private const byte S_B7 = 0x80;

        /// <summary>
        /// Field widths in characters; LENGTH_PIN (4) and LENGTH_EMPLAYEENUM (12) agree with the
        /// Pin and EmployeeNum arrays allocated in MainForm_Load.
        /// </summary>
        private const byte LENGTH_NICKNAME = 10;
        private const byte LENGTH_RX_PIN = 5;
        private const byte LENGTH_PIN = 4;
        private const byte LENGTH_MAX_CARDSCAN = 10;
        private const byte LENGTH_SAVED_CARDSCAN = 4;
        private const byte LENGTH_EMPLAYEENUM = 12;
        private const byte LENGTH_FACILITYCODE = 1;

        /// <summary>
        /// Direction codes: 1 means read and 0 means write.
        /// </summary>
        private const byte READ = 1;
        private const byte WRITE = 0;


        // Receive Flags
        private byte RX_SettingWrite;
        /// <summary>
        /// In the connect loop 0 means nothing has arrived and 1 means a reply has been seen; the
        /// form clears a flag before waiting on it so an earlier reply is not counted twice.
        /// </summary>
        private byte RX_EEPROMUnlock;
        private byte RX_RecordWrite;
        private byte RX_RecordRead;
        private byte RX_CRCError;
        private byte RX_About;
        private byte RX_EraseFormat;
        private byte RX_Settings;
        /// <summary>
        /// Set to 1 in both exit paths before the receive thread is aborted.
        /// </summary>
        private byte ShuttingDown;

        /// <summary>
        /// Becomes true only after an about reply has been received, and is cleared again by
        /// ComPortClosedSet.
        /// </summary>
        private bool F_UART_Open;
        private bool InManufactureMode;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem Connect_btn;
        private DevExpress.XtraBars.BarButtonItem Setup_btn;
        private DevExpress.XtraBars.BarButtonItem Exit_btn;
        private DevExpress.XtraEditors.LabelControl FV_lbl;
        private DevExpress.XtraEditors.TextEdit FirmwareV_edit;
        private DevExpress.XtraEditors.TextEdit FirmwarN_edit;
        private DevExpress.XtraEditors.LabelControl FirmwareN_lbl;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel KL_Settings_pnl;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl LockUnitID_lbl;
        private DevExpress.XtraEditors.TextEdit UnitID_edit;
        private DevExpress.XtraEditors.LabelControl LockMode_lbl;
        private DevExpress.XtraEditors.LabelControl Autolock_lbl;
        private DevExpress.XtraEditors.TextEdit AutoLock_edit;
        private DevExpress.XtraEditors.SimpleButton KL_Settings_Save_btn;
        private DevExpress.XtraEditors.SimpleButton KL_Settings_Cancel_btn;
        private DevExpress.XtraBars.Docking.DockPanel IE_pnl;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraBars.BarButtonItem Records_btn;
        private DevExpress.XtraEditors.SimpleButton IE_Save_btn;
        private DevExpress.XtraEditors.SimpleButton IE_Read_btn;
        private DevExpress.XtraEditors.SimpleButton IE_Cancel_btn;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl Settings_spread;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem1;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem2;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem3;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem4;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem5;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem6;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem7;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem8;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem9;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem spreadsheetCommandBarButtonItem10;
        private DevExpress.XtraSpreadsheet.UI.FileRibbonPage fileRibbonPage1;
        private DevExpress.XtraSpreadsheet.UI.CommonRibbonPageGroup commonRibbonPageGroup1;
        private DevExpress.XtraSpreadsheet.UI.InfoRibbonPageGroup infoRibbonPageGroup1;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController spreadsheetBarController1;
        private DevExpress.XtraEditors.SimpleButton Format_btn;
        private DevExpress.XtraEditors.TextEdit MF_UnitID_edit;
        private DevExpress.XtraEditors.LabelControl UnitID_lbl;
        private ProgressPanel Progress_pnl;
        private DevExpress.XtraEditors.ComboBoxEdit DC_Lock_combo;
        private System.Windows.Forms.Timer Startup_timer;
        private DevExpress.XtraEditors.LabelControl lbl_maxminutes;
        private DevExpress.XtraEditors.TextEdit UIFirmwareV_edit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit FacilityCode_edit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit CardNumber_edit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton DCL_Mode_Help_btn;
        private DevExpress.XtraBars.Docking.DockPanel DatabaseReadOptions_pnl;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        private DevExpress.XtraEditors.SimpleButton Read_btn;
        private DevExpress.XtraEditors.SimpleButton CancelRead_btn;
        private DevExpress.XtraEditors.CheckEdit NewSpreadsheet_check;
        private DevExpress.XtraEditors.CheckEdit Ask_check;
        private DevExpress.XtraEditors.CheckEdit UpdateCurrent_check;
        private DevExpress.XtraEditors.LabelControl OpenAccess_lbl;
        private DevExpress.XtraEditors.CheckEdit OpenAccess_check;
        private DevExpress.XtraEditors.SimpleButton Add_btn;
        private DevExpress.XtraEditors.SimpleButton CheckSpreadsheet_btn;
        private DevExpress.XtraEditors.SpinEdit Lock1_Scale_spin;
        private DevExpress.XtraEditors.SpinEdit Lock2_unlockdelay_spin;
        private DevExpress.XtraEditors.SpinEdit Lock2_lockdelay_spin;
        private DevExpress.XtraEditors.SpinEdit Lock2_Scale_spin;
        private DevExpress.XtraEditors.SpinEdit Lock1_unlockdelay_spin;
        private DevExpress.XtraEditors.SpinEdit Lock1_lockdelay_spin;
        private DevExpress.XtraEditors.SimpleButton LockHelp_btn;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl LockMode_main_lbl;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SimpleButton CycleTest_btn;
        private DevExpress.XtraEditors.TextEdit CycleTestTime_edit;
        private DevExpress.XtraEditors.LabelControl labelControl10;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the three dock panels and keeps Setup disabled until a lock answers, then prepares
        /// buffers, reads the config and starts receiving.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            IE_pnl.Hide();
            KL_Settings_pnl.Hide();
            DatabaseReadOptions_pnl.Hide();

            Setup_btn.Enabled = false;

            // The buffers are allocated here, so any use before the form has loaded finds them
            // unset.
            User_s.CardScan = new char[8];
            User_s.Pin = new char[4];
            User_s.EmployeeNum = new char[12];
            Settings_s.UnitIDnumber = new char[10];

            GetAppConfig();

            F_UART_Open = false;
            // The receive thread starts before any port is open and runs for the life of the form.
            RXpackets_Thread = new System.Threading.Thread(ProcessRxPackets_Thread);
            RXpackets_Thread.Start();

            Resize += Mainform_resize;

            LoadEmptySpreadsheet();
        }

        /// <summary>
        /// A hidden dock panel is shown briefly while its height is set to the form height, then
        /// hidden again, so a later Show opens it at the current size without changing its visible
        /// state now.
        /// </summary>
        private void Mainform_resize(object sender, EventArgs e)
        {
            var showIEpnl = false;
            if (IE_pnl.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                IE_pnl.Show();
                showIEpnl = true;
            }

            IE_pnl.Height = Height;

            if (showIEpnl) IE_pnl.Hide();
        }

        /// <summary>
        /// Closing with the window's close box runs the same three shutdown steps as the Exit
        /// button, in the same order: flag, abort the thread, close the port.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            ShuttingDown = 1;
            RXpackets_Thread.Abort();
            if (Com.IsComOpen() == 1) Com.CloseCommunication();
        }

        private void Exit_btn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShuttingDown = 1;
            RXpackets_Thread.Abort();
            if (Com.IsComOpen() == 1) Com.CloseCommunication();
            Close();
        }

        /// <summary>
        /// Puts the product version into the window title once the form is up.
        /// </summary>
        private void Startup_timer_Tick(object sender, EventArgs e)
        {
            try
            {
                var version = System.Windows.Forms.Application.ProductVersion;

                // ActiveForm is null when no form of the app has focus; the empty catch then
                // swallows the exception, the timer stays enabled and the title is retried on the
                // next tick.
                System.Windows.Forms.Form.ActiveForm.Text =
                    "Brirefen Keyless Lock    Version: " + version;

                // Disabling the timer only after the title is set makes the timer one-shot on
                // success.
                Startup_timer.Enabled = false;
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// A second click while the port is open disconnects instead of searching.
        /// </summary>
        private void Connect_btn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Com.IsComOpen();
            if (Com.IsComOpen() == 1)
            {
                ComPortClosedSet();
                return;
            }

            // With no ports present the search stops at once with a warning.
            var portNames = SerialPort.GetPortNames();
            var numOfPorts = portNames.Length;
            if (numOfPorts == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Communication ports found.", "COM Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            byte timeoutCount = 0;

            var findComPort = false;
            // The loop runs numOfPorts + 1 times because the first pass tries the port already
            // held by Com and each later pass tries portNames[i - 1]. For example, with COM1 and
            // COM3: pass 0 tries the stored port, pass 1 tries COM1, pass 2 tries COM3, and after
            // that i equals numOfPorts and nothing further is set.
            for (var i = 0; i <= numOfPorts; i++)
            {
                // If the port opens, the lock is probed; if it does not open, the next name is
                // queued in the else branch.
                if (Com.OpenCommunication())
                {
                    timeoutCount = 0;

                    // After the wake-up, the code waits WAIT_COMWAKEUP milliseconds in a loop that
                    // pumps messages with DoEvents, so the window keeps repainting while it waits.
                    Com.WakeUpPowerBoard();
                    var milliTime = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    while (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - milliTime < parameters.WAIT_COMWAKEUP)
                        System.Windows.Forms.Application.DoEvents();

                    // Up to COM_SENDRETRIES about requests are sent, and sending stops early once
                    // RX_About is set.
                    while (timeoutCount < parameters.COM_SENDRETRIES && RX_About == 0)
                    {
                        RX_CRCError = 0;
                        Com.Get_About();

                        milliTime = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
                        // Each wait ends on the first of four events: an about reply, a nonzero
                        // packet CRC result from Com, a CRC error flag, or WAIT_GETABOUT
                        // milliseconds passing.
                        while ((RX_About == 0) && (Com.GetPacketCRCResult() == 0) && (RX_CRCError == 0) &&
                               (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - milliTime < parameters.WAIT_GETABOUT))
                            System.Windows.Forms.Application.DoEvents();

                        if (RX_About == 0)
                        {
                            RX_CRCError = 0;
                            timeoutCount++;
                        }

                        // On the third unanswered request the port is closed and the next name is
                        // queued, or, past the last name, the search ends with a message.
                        if (timeoutCount == 3)
                        {
                            Com.CloseCommunication();
                            findComPort = true;
                            if (i < numOfPorts)
                            {
                                Com.SetComPort(portNames[i]);
                            }
                            else
                            {
                                // findComPort is cleared here, so a search that fails on every
                                // port does not save the config.
                                Com.CloseCommunication();
                                findComPort = false;
                                System.Windows.Forms.MessageBox.Show("Unable to find lock.", "COM Error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                        }
                    }

                    // Only an about reply marks the link open and leads to the settings request.
                    if (RX_About == 1)
                    {
                        F_UART_Open = true;
                        // RX_About is cleared so that the next connect attempt waits for a fresh
                        // reply.
                        RX_About = 0;

                        Cmd_GetLockSettings();

                        Connect_btn.Caption = "Disconnect";
                        Setup_btn.Enabled = true;

                        IE_Save_btn.Enabled = true;
                        IE_Read_btn.Enabled = true;

                        break;
                    }
                }
                else
                {
                    // A port that will not open also counts as a port change, even on the last
                    // pass where no new name is set.
                    findComPort = true;
                    if (i < numOfPorts)
                    {
                        Com.SetComPort(portNames[i]);
                    }
                }
            }

            // The config is saved only when the search moved to another port, which means
            // findComPort is still true.
            if (findComPort)
            {
                UpdateAppConfig();
            }
        }

        /// <summary>
        /// Returns the form to its disconnected state. It may run off the UI thread, so the buttons
        /// and panels are changed through Invoke when InvokeRequired is true.
        /// </summary>
        private void ComPortClosedSet()
        {
            F_UART_Open = false;
            if (Com.IsComOpen() == 1) Com.CloseCommunication();


            Connect_btn.Caption = "Connect";

            ClearMainFormTextBoxes();

            try
            {
                Setup_btn.Enabled = false;
            }
            catch
            {
            }

            // ChangeButtonEnable_del receives the button and the new Enabled value, so one
            // delegate type serves both IE buttons.
            if (IE_Save_btn.InvokeRequired)
            {
                ChangeButtonEnableDeligate d = ChangeButtonEnable_del;
                IE_Save_btn.Invoke(d, new object[] { IE_Save_btn, false });
            }
            else
            {
                IE_Save_btn.Enabled = false;
            }


            if (IE_Read_btn.InvokeRequired)
            {
                ChangeButtonEnableDeligate d = ChangeButtonEnable_del;
                IE_Read_btn.Invoke(d, new object[] { IE_Read_btn, false });
            }
            else
            {
                IE_Read_btn.Enabled = false;
            }

            ClearSettingsPanel();
            fileRibbonPage1.Visible = false;

            if (IE_pnl.InvokeRequired)
            {
                HideDockPanel d = HideDockPanel_del;
                IE_pnl.Invoke(d, new object[] { IE_pnl });
            }
            else
            {
                IE_pnl.Hide();
            }

            if (KL_Settings_pnl.InvokeRequired)
            {
                HideDockPanel d = HideDockPanel_del;
                // Invoking through IE_pnl still runs the hide of KL_Settings_pnl on the thread
                // that owns both panels.
                IE_pnl.Invoke(d, new object[] { KL_Settings_pnl });
            }
            else
            {
                KL_Settings_pnl.Hide();
            }
        }

        /// <summary>
        /// Clears every firmware and identity field, calling Invoke for each control that reports
        /// InvokeRequired.
        /// </summary>
        private void ClearMainFormTextBoxes()
        {
            if (FirmwareV_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                FirmwareV_edit.Invoke(d, new object[] { FirmwareV_edit, "" });
            }
            else
            {
                FirmwareV_edit.Text = "";
            }


            if (FirmwarN_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                FirmwarN_edit.Invoke(d, new object[] { FirmwarN_edit, "" });
            }
            else
            {
                FirmwarN_edit.Text = "";
            }

            if (UIFirmwareV_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                UIFirmwareV_edit.Invoke(d, new object[] { UIFirmwareV_edit, "" });
            }
            else
            {
                UIFirmwareV_edit.Text = "";
            }

            if (FacilityCode_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                FacilityCode_edit.Invoke(d, new object[] { FacilityCode_edit, "" });
            }
            else
            {
                FacilityCode_edit.Text = "";
            }


            if (CardNumber_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                CardNumber_edit.Invoke(d, new object[] { CardNumber_edit, "" });
            }
            else
            {
                CardNumber_edit.Text = "";
            }

            if (MF_UnitID_edit.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                MF_UnitID_edit.Invoke(d, new object[] { MF_UnitID_edit, "" });
            }
            else
            {
                MF_UnitID_edit.Text = "";
            }


            // The lock-mode label is reset to "-" instead of empty, which is its placeholder while
            // nothing is connected.
            if (LockMode_main_lbl.InvokeRequired)
            {
                ChangeMyTextDelegate d = ChangeControlText;
                LockMode_main_lbl.Invoke(d, new object[] { LockMode_main_lbl, "-" });
            }
            else
            {
                LockMode_main_lbl.Text = "-";
            }
        }
    }
}
