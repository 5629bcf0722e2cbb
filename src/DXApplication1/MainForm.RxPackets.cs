/*
 * Runs a background loop that polls the communication layer for response packets from a lock unit
 * and decodes each one by the two-digit command code it carries. Decoded values go into the shared
 * structures LockStatus, User_s, DatabaseInfo_s and Settings_s and into RX_ flag fields, or into
 * editor controls, marshalled onto the UI thread when needed. The settings decode reads
 * FirmwareV_edit.Text, which the About branch fills, to decide which optional fields the packet
 * holds. The rest handles the enrolment panel: it copies a scanned card into the selected
 * spreadsheet row and writes a decoded user record from User_s into its worksheet row.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using System.Globalization;
using Communication;
using Parameters;

namespace DXApplication1
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Never returns. Each pass sleeps briefly, fetches one packet, decodes it and then checks
        /// the port state, so it is meant to run on its own thread rather than the UI thread.
        /// </summary>
        public void ProcessRxPackets_Thread()
        {

            // Any exception in one pass is caught below, so a malformed packet ends only that pass
            // and the loop keeps polling.
            while (true)
            {
                try
                {
                    char[] RxPacket = new char[40];
                    // A one-millisecond sleep keeps the poll from spinning a core at full speed
                    // when no data is waiting.
                    System.Threading.Thread.Sleep(1);
                    // The array allocated above is replaced by whatever GetRXData returns, so the
                    // packet length is set by the communication layer.
                    RxPacket = Com.GetRXData();

                    // A zero first character is taken to mean no packet arrived this pass, and
                    // nothing is decoded.
                    if (RxPacket[0] != 0)
                    {
                        int Status = 0;
                        int i = 0;
                        char[] d = new char[3];
                        char[] e = new char[5];


                        // Header layout: positions 1-2 hold a decimal format version, position 3 a
                        // one-digit status and positions 4-5 the decimal command code. Every
                        // payload starts at position 6.
                        int RxFormatVers = Int32.Parse(new String(new char[] { RxPacket[1], RxPacket[2], '\0', '\0' }));
                        Status = Int32.Parse(new String(new char[] { RxPacket[3], '\0', '\0', '\0' }));
                        int OkToProceed = Int32.Parse(new String(new char[] { RxPacket[4], RxPacket[5], '\0', '\0' }));


                        // The command code picks the decoder. Codes without a case here, such as
                        // 3, 5, 8 and 12, fall through without any effect.
                        switch (OkToProceed)
                        {
                            case 13:     //CRC Error
                                RX_CRCError = 1;
                                break;

                            case 0:  //Status Commmand
                                byte Lock1Status;
                                byte Lock2Status;

                                // Each field here is a single ASCII digit, and subtracting 0x30
                                // turns the character '0'..'9' into the number 0..9.
                                Lock1Status = (byte)(RxPacket[6] - 0x30);
                                Lock2Status = (byte)(RxPacket[7] - 0x30);  //Is this even used?

                                // The raw digit is cast straight to LockingStates, so the enum's
                                // numeric values must match the digits the unit sends.
                                LockStatus.Lock1 = (LockingStates)(RxPacket[8] - 0x30);
                                LockStatus.Motor1 = (byte)(RxPacket[9] - 0x30);
                                LockStatus.Lock2 = (LockingStates)(RxPacket[10] - 0x30);
                                LockStatus.Motor2 = (byte)(RxPacket[11] - 0x30);
                                break;

                            // The payload holds three version strings starting at position 7. Each
                            // is read up to a carriage return, a comma or its own stop letter, and
                            // no more than 20 characters are taken.
                            case 1:   //About Command
                                char[] FirmwareNoStr = new char[20];
                                char[] UIFirmwareNoStr = new char[20];
                                int g = 0;

                                // The stop letter 'v' ends the firmware number, so a reply like
                                // "1234v0250,..." splits into "1234" and then the version.
                                for (g = 0; ((RxPacket[6 + g + 1] != '\r') && (RxPacket[6 + g + 1] != 'v') && (RxPacket[6 + g + 1] != ',') && g < 20); g++)
                                {
                                    FirmwareNoStr[g] = RxPacket[6 + g + 1];
                                }

                                String tempstr = new string((FirmwareNoStr));
                                // Controls must be updated on the UI thread. Invoke runs
                                // ChangeControlText there and blocks this thread until it is done.
                                if (FirmwarN_edit.InvokeRequired)
                                {
                                    ChangeMyTextDelegate del = new ChangeMyTextDelegate(ChangeControlText);
                                    FirmwarN_edit.Invoke(del, new object[] { FirmwarN_edit, tempstr });
                                }

                                else
                                {
                                    FirmwarN_edit.Text = tempstr;
                                }

                                // Steps g past the delimiter that ended the first field, so the
                                // next loop starts on the first character of the version.
                                g++;
                                // The buffer is reused for the second field. Clearing it keeps a
                                // shorter version from keeping tail characters of the firmware
                                // number.
                                Array.Clear(FirmwareNoStr, 0, FirmwareNoStr.Length);

                                // Here h indexes the output and g keeps advancing through the
                                // packet, so g carries the position into the third field.
                                for (int h = 0; ((RxPacket[6 + g + 1] != '\r') && (RxPacket[6 + g + 1] != 'u') && (RxPacket[6 + g + 1] != ',') && h < 20); g++)
                                {
                                    FirmwareNoStr[h++] = RxPacket[6 + g + 1];
                                }

                                String tempstr2 = new string((FirmwareNoStr));

                                if (FirmwareV_edit.InvokeRequired)
                                {
                                    ChangeMyTextDelegate del = new ChangeMyTextDelegate(ChangeControlText);
                                    FirmwareV_edit.Invoke(del, new object[] { FirmwareV_edit, tempstr2 });
                                }

                                else
                                {
                                    FirmwareV_edit.Text = tempstr2;
                                }

                                // Skips the delimiter after the version, which is the 'u' or comma
                                // that stopped the previous loop.
                                g++;

                                for (int i2 = 0; ((RxPacket[6 + g + 1] != '\r') && (RxPacket[6 + g + 1] != ',') && i2 < 20); g++)
                                {
                                    UIFirmwareNoStr[i2++] = RxPacket[6 + g + 1];
                                }

                                String tempstr3 = new string((UIFirmwareNoStr));

                                if (UIFirmwareV_edit.InvokeRequired)
                                {
                                    ChangeMyTextDelegate del = new ChangeMyTextDelegate(ChangeControlText);
                                    UIFirmwareV_edit.Invoke(del, new object[] { UIFirmwareV_edit, tempstr3 });
                                }

                                else
                                {
                                    UIFirmwareV_edit.Text = tempstr3;
                                }

                                // Set only after all three controls have been updated, so code
                                // that watches RX_About sees complete text.
                                RX_About = 1;
                                break;

                            case 2:      //EEPROM Unlock
                                // The acknowledgment digit at position 6 maps '1' to 1 and
                                // anything else to 2. Zero is left for whatever resets the flag.
                                if (RxPacket[6] == '1')
                                    RX_EEPROMUnlock = 1;
                                else
                                    RX_EEPROMUnlock = 2;

                                break;

                            case 6:      //Record Write
                                break;

                            case 7:      //Record Read
                                break;

                            case 9:      //Erase Format Database
                                if (RxPacket[6] == '1')
                                    RX_EraseFormat = 1;
                                else
                                    RX_EraseFormat = 2;

                                break;

                            case 10:       //User Record
                                // Status 1 marks a read reply carrying data. Any other status is
                                // treated as the acknowledgment of a record write.
                                if (Status == 1)
                                {
                                    // A '0' marker means a user record follows. From position 7
                                    // the layout is valid (1 char), employee number (12),
                                    // supervisor digit (1), card scan (8) and PIN (4).
                                    if (RxPacket[6] == '0')
                                    {
                                        i = 1;

                                        // A raw 0xFF character is kept as is rather than
                                        // digit-decoded, because subtracting 0x30 from it would
                                        // give a meaningless value.
                                        if (RxPacket[6 + i] == 0xFF)
                                            User_s.valid = 0xFF;
                                        else
                                            User_s.valid = (byte)(RxPacket[6 + i] - 0x30);
                                        i++;

                                        for (byte IE = 0; IE < 12; IE++)
                                            User_s.EmployeeNum[IE] = RxPacket[6 + i++];

                                        User_s.Supervisor = (byte)(RxPacket[6 + i++] - 0x30);

                                        for (byte IE = 0; IE < 8; IE++)
                                            User_s.CardScan[IE] = RxPacket[6 + i++];

                                        for (byte IE = 0; IE < 4; IE++)
                                            User_s.Pin[IE] = RxPacket[6 + i++];

                                        RX_RecordRead = 1;

                                    }
                                    else if (RxPacket[6] == '1')  //No users found
                                    {
                                        // Database info: two 16-bit counts of four hex characters
                                        // each, then a 32-bit location of eight hex characters.
                                        i = 1;
                                        char[] BitLoc = new char[8];
                                        // The unit sends the low byte first. The pairs are swapped
                                        // into a big-endian string, so wire "3412" becomes "1234",
                                        // which parses to 0x1234 = 4660. The unset slots of the
                                        // 8-character buffer stay NUL.
                                        BitLoc[2] = RxPacket[6 + i++];
                                        BitLoc[3] = RxPacket[6 + i++];
                                        BitLoc[0] = RxPacket[6 + i++];
                                        BitLoc[1] = RxPacket[6 + i++];
                                        DatabaseInfo_s.HowManyRecords = UInt16.Parse(new String(BitLoc), System.Globalization.NumberStyles.HexNumber);

                                        BitLoc[2] = RxPacket[6 + i++];
                                        BitLoc[3] = RxPacket[6 + i++];
                                        BitLoc[0] = RxPacket[6 + i++];
                                        BitLoc[1] = RxPacket[6 + i++];
                                        DatabaseInfo_s.ValidRecords = UInt16.Parse(new String(BitLoc), System.Globalization.NumberStyles.HexNumber);

                                        // The same byte reversal over four bytes: wire "78563412"
                                        // is rearranged to "12345678" before it is parsed as hex.
                                        BitLoc[6] = RxPacket[6 + i];
                                        BitLoc[7] = RxPacket[6 + i + 1];
                                        BitLoc[4] = RxPacket[6 + i + 2];
                                        BitLoc[5] = RxPacket[6 + i + 3];
                                        BitLoc[2] = RxPacket[6 + i + 4];
                                        BitLoc[3] = RxPacket[6 + i + 5];
                                        BitLoc[0] = RxPacket[6 + i + 6];
                                        BitLoc[1] = RxPacket[6 + i + 7];

                                        DatabaseInfo_s.FirstFormattedLocation = UInt32.Parse(new String(BitLoc), System.Globalization.NumberStyles.HexNumber);

                                        // 2 tells the waiting read that the lock has no more users.
                                        RX_RecordRead = 2;
                                    }
                                }
                                else
                                {
                                    if (RxPacket[6] == '1')
                                        RX_RecordWrite = 1;
                                    else
                                        RX_RecordWrite = 2;
                                }
                                break;

                            case 15:    //User Record No Pin
                                // The existing note says "No More Records", but this branch only
                                // copies the character at position 9 into CardScan[0] and signals
                                // a completed read.
                                if (Status == 1)  //No More Records
                                {
                                    User_s.CardScan[0] = RxPacket[9];
                                    RX_RecordRead = 1;
                                }
                                else
                                {
                                    // As in the other write replies, '1' at position 6 means
                                    // success (1) and any other character means failure (2).
                                    if (RxPacket[6] == '1')
                                        RX_RecordWrite = 1;
                                    else
                                        RX_RecordWrite = 2;
                                }
                                break;

                            case 11:     //Setttings Command
                                // Status 1 carries the settings block as hex pairs. The running
                                // index i must advance by exactly the width of every field, even a
                                // skipped one, or every later field would be read from the wrong
                                // position.
                                if (Status == 1)
                                {
                                    // The two-character buffer d has a third slot that stays NUL,
                                    // so each Byte.Parse sees two hex digits, for example "1E"
                                    // giving 30.
                                    i = 0;
                                    d[0] = RxPacket[6 + i++];
                                    d[1] = RxPacket[6 + i++];

                                    Settings_s.SettingsVer = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                    // The auto-lock time uses the same low-byte-first swap as the
                                    // record counts, so wire "2C01" gives 0x012C = 300.
                                    char[] BitLoc = new char[4];
                                    BitLoc[2] = RxPacket[6 + i++];
                                    BitLoc[3] = RxPacket[6 + i++];
                                    BitLoc[0] = RxPacket[6 + i++];
                                    BitLoc[1] = RxPacket[6 + i++];

                                    Settings_s.AutoLockTime = UInt16.Parse(new String(BitLoc), System.Globalization.NumberStyles.HexNumber);


                                    // Firmware whose version fails this check still sends these
                                    // two characters, so the else branch skips them and sets the
                                    // mode to 0.
                                    if (FirmwareCompatibility(FirmwareV_edit.Text, parameters.COMPATABILITY_0250))
                                    {
                                        d[0] = RxPacket[6 + i++];
                                        d[1] = RxPacket[6 + i++];

                                        Settings_s.OpenAccessMode = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);
                                    }
                                    else
                                    {
                                        Settings_s.OpenAccessMode = 0;
                                        i += 2;
                                    }

                                    // Same pattern: the field is always in the packet and is only
                                    // decoded when the version check passes.
                                    if (FirmwareCompatibility(FirmwareV_edit.Text, parameters.COMPATABILITY_NONE))
                                    {
                                        d[0] = RxPacket[6 + i++];
                                        d[1] = RxPacket[6 + i++];

                                        Settings_s.Unused_2 = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);
                                    }
                                    else
                                    {
                                        Settings_s.Unused_2 = 0;
                                        i += 2;
                                    }

                                    //Lock Mode
                                    d[0] = RxPacket[6 + i++];
                                    d[1] = RxPacket[6 + i++];

                                    Settings_s.LockMode = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                    // The unit's codes 2 and 3 for lock mode are swapped on
                                    // receipt, so a received 2 is stored as 3 and a received 3 as
                                    // 2. Any code that sends the mode back must apply the same
                                    // swap.
                                    if (Settings_s.LockMode == 2)
                                        Settings_s.LockMode = 3;
                                    else if (Settings_s.LockMode == 3)
                                        Settings_s.LockMode = 2;



                                    // Ten hex pairs, 20 packet characters in all, each decoded to
                                    // one character of the unit ID by Com.hex_decode_toChar.
                                    for (byte j = 0; j < 10; j++)
                                    {
                                        d[0] = RxPacket[6 + i++];
                                        d[1] = RxPacket[6 + i++];

                                        Settings_s.UnitIDnumber[j] = Com.hex_decode_toChar(d);
                                    }

                                    // Unlike the fields above, this block takes no packet space
                                    // when the version check fails, since the else path has no
                                    // skip. The CRC is then read right after the unit ID.
                                    if (FirmwareCompatibility(FirmwareV_edit.Text, parameters.COMPATABILITY_0240))
                                    {
                                        d[0] = RxPacket[6 + i++];
                                        d[1] = RxPacket[6 + i++];

                                        Settings_s.Lock1_Scale = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                        // Each 16-bit delay is four hex characters, low byte
                                        // first, swapped into the 5-character buffer e whose last
                                        // slot stays NUL.
                                        e[2] = RxPacket[6 + i++];
                                        e[3] = RxPacket[6 + i++];
                                        e[0] = RxPacket[6 + i++];
                                        e[1] = RxPacket[6 + i++];

                                        Settings_s.lock1_LockingDelay = UInt16.Parse(new String(e), System.Globalization.NumberStyles.HexNumber);

                                        e[2] = RxPacket[6 + i++];
                                        e[3] = RxPacket[6 + i++];
                                        e[0] = RxPacket[6 + i++];
                                        e[1] = RxPacket[6 + i++];

                                        Settings_s.lock1_UnlockingDelay = UInt16.Parse(new String(e), System.Globalization.NumberStyles.HexNumber);

                                        d[0] = RxPacket[6 + i++];
                                        d[1] = RxPacket[6 + i++];

                                        Settings_s.Lock2_Scale = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                        e[2] = RxPacket[6 + i++];
                                        e[3] = RxPacket[6 + i++];
                                        e[0] = RxPacket[6 + i++];
                                        e[1] = RxPacket[6 + i++];

                                        Settings_s.lock2_LockingDelay = UInt16.Parse(new String(e), System.Globalization.NumberStyles.HexNumber);

                                        e[2] = RxPacket[6 + i++];
                                        e[3] = RxPacket[6 + i++];
                                        e[0] = RxPacket[6 + i++];
                                        e[1] = RxPacket[6 + i++];

                                        Settings_s.lock2_UnlockingDelay = UInt16.Parse(new String(e), System.Globalization.NumberStyles.HexNumber);
                                    }

                                    d[0] = RxPacket[6 + i++];
                                    d[1] = RxPacket[6 + i++];

                                    Settings_s.CRC = Byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                    // The parameter display is filled before RX_Settings is
                                    // raised, so a waiter that sees the flag also finds the
                                    // controls updated.
                                    FillPrameters();
                                    RX_Settings = 1;  //Read the settings

                                }
                                else
                                {
                                    // Write acknowledgment: position 6 equal to '1' and position 7
                                    // equal to '1' gives 1, '1' then any other character gives 2,
                                    // and any other first character gives 3.
                                    if (RxPacket[6] == '1')
                                    {
                                        if (RxPacket[7] == '1')   //Write the settings
                                        {
                                            RX_SettingWrite = 1;
                                        }
                                        else
                                        {
                                            RX_SettingWrite = 2;
                                        }
                                    }
                                    else
                                    {
                                        RX_SettingWrite = 3;
                                    }
                                }
                                break;

                            case 14:     //Write Serial Number
                                // Only failure is reported, by the same code 3 the settings write
                                // uses. Success leaves RX_SettingWrite untouched.
                                if (Status != 1)
                                {
                                    RX_SettingWrite = 3;
                                }
                                break;

                            case 4:       //Scan Card
                                // Only status 0 with '1' at position 6 counts as a card read. The
                                // facility code is two hex characters at 9-10 and the card number
                                // four at 11-14, parsed in wire order without any byte swap.
                                if ((Status == 0) && RxPacket[6] == '1')
                                {
                                    byte tempCode = 0;
                                    ushort tempCardNumber = 0;

                                    d[0] = RxPacket[9];
                                    d[1] = RxPacket[10];
                                    tempCode = byte.Parse(new String(d), System.Globalization.NumberStyles.HexNumber);

                                    // Example: "1A" and "0457" give facility 26 and card 1111,
                                    // shown as "026" and "01111" after padding.
                                    tempCardNumber = ushort.Parse(new String(new char[] { RxPacket[11], RxPacket[12], RxPacket[13], RxPacket[14] }), System.Globalization.NumberStyles.HexNumber);

                                    if (CardNumber_edit.InvokeRequired)
                                    {
                                        ChangeMyTextDelegate del = new ChangeMyTextDelegate(ChangeControlText);
                                        // When OpenAccessMode is not 0, "NA" is shown instead of
                                        // the card number. The facility code is shown either way.
                                        if (Settings_s.OpenAccessMode == 0)
                                            CardNumber_edit.Invoke(del, new object[] { CardNumber_edit, tempCardNumber.ToString().PadLeft(5, '0') });
                                        else
                                            CardNumber_edit.Invoke(del, new object[] { CardNumber_edit, "NA" });
                                    }

                                    else
                                    {
                                        if (Settings_s.OpenAccessMode == 0)
                                            CardNumber_edit.Text = tempCardNumber.ToString().PadLeft(5, '0');
                                        else
                                            CardNumber_edit.Text = "NA";

                                    }

                                    if (FacilityCode_edit.InvokeRequired)
                                    {
                                        ChangeMyTextDelegate del = new ChangeMyTextDelegate(ChangeControlText);
                                        FacilityCode_edit.Invoke(del, new object[] { FacilityCode_edit, tempCode.ToString().PadLeft(3, '0') });
                                    }

                                    else
                                        FacilityCode_edit.Text = tempCode.ToString().PadLeft(3, '0');
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown in a modal box on this thread, which pauses polling until
                    // it is dismissed. ShuttingDown equal to 1 suppresses the box so teardown does
                    // not pop errors.
                    if (ShuttingDown != 1)
                        MessageBox.Show(ex.Message, "Process RX Pkts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The port check runs every pass, including passes that threw. ComPortClosedSet is
                // called when the port was open and IsComOpen reports 2.
                if (F_UART_Open == true)
                {
                    if (Com.IsComOpen() == 2)
                    {
                        ComPortClosedSet();
                    }
                }
            }

        }

        private void Add_btn_Click(object sender, EventArgs e)
        {
            // Nothing happens until a card has been scanned and the facility box holds text.
            if (FacilityCode_edit.Text != "")
            {
                try
                {
                    Worksheet ws = Settings_spread.Document.Worksheets[0];
                    // The row is taken from the digits of the selected cell's A1 reference: "C5"
                    // yields "5", and subtracting one gives the zero-based row 4 used by Cells.
                    String SelectedCell = ws.SelectedCell.GetReferenceA1();
                    char[] cellArr = new char[40];
                    char[] CellNum = new char[40];
                    int cellnumindex = 0;

                    cellArr = SelectedCell.ToArray();

                    // Only digits are copied, so column letters are dropped. The rest of CellNum
                    // stays NUL.
                    for (int i = 0; i < 40 && i < cellArr.Length; i++)
                    {
                        if ((cellArr[i] >= '0') && (cellArr[i] <= '9'))
                        {
                            CellNum[cellnumindex] = cellArr[i];
                            cellnumindex++;
                        }
                    }

                    Int16 CellNumInt = Convert.ToInt16(new String(CellNum));
                    CellNumInt--;
                    ws.Cells[CellNumInt, parameters.SH_FACILITY].Value = FacilityCode_edit.Text;
                    ws.Cells[CellNumInt, parameters.SH_CARDSCAN].Value = CardNumber_edit.Text;

                    // TextValue is null when the cell holds no text, so an existing role is left
                    // alone. A new row gets "User" in normal mode and "Admin" when OpenAccessMode
                    // is not 0.
                    if (ws.Cells[CellNumInt, parameters.SH_SUPERVISORUSER].Value.TextValue == null)
                    {
                        if (Settings_s.OpenAccessMode == 0)
                            ws.Cells[CellNumInt, parameters.SH_SUPERVISORUSER].Value = "User";
                        else
                            ws.Cells[CellNumInt, parameters.SH_SUPERVISORUSER].Value = "Admin";
                    }
                }
                catch (Exception)
                {

                }
            }

        }

        /// <summary>
        /// Opens the import/export panel, shows its ribbon page and enables card adding.
        /// IE_Cancel_btn_Click reverses this.
        /// </summary>
        private void Records_btn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Clear_IE_Controls();
            fileRibbonPage1.Visible = true;
            Add_btn.Enabled = true;
            ribbonControl1.SelectedPage = fileRibbonPage1;
            IE_pnl.Show();
        }

        private void IE_Read_btn_Click(object sender, EventArgs e)
        {
            //move to middle of mainform
            System.Drawing.Point point1 = new System.Drawing.Point(Form.ActiveForm.Location.X + (Form.ActiveForm.Width / 2) - DatabaseReadOptions_pnl.Width / 2, Form.ActiveForm.Location.Y + (Form.ActiveForm.Height / 2) - DatabaseReadOptions_pnl.Height / 2);
            DatabaseReadOptions_pnl.FloatLocation = point1;
            UpdateCurrent_check.Enabled = true;
            DatabaseReadOptions_pnl.Show();
        }

        private void IE_Cancel_btn_Click(object sender, EventArgs e)
        {
            // The sheet is reset to the empty template before the panel is hidden, so rows entered
            // in the session are dropped.
            LoadEmptySpreadsheet();
            fileRibbonPage1.Visible = false;
            Add_btn.Enabled = false;
            IE_pnl.Hide();
        }

        private void Clear_IE_Controls()
        {

        }



        //Once a record has been found, add it to the data sheet object
        private byte SaveRecordToSpreadsheet(ushort Record)
        {
            // Nothing changes status, so the method returns 0.
            byte status = 0;
            byte tempCode = 0;
            ushort tempNum = 0;


            Worksheet ws = Settings_spread.Document.Worksheets[0];

            // "000000001234" becomes "1234". An all-zero number becomes an empty string.
            string empNo = new string(User_s.EmployeeNum).TrimStart(new Char[] { '0' });   //Strip off localzeros
            ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value = empNo;   

            // Only 0 and 1 are mapped. Any other supervisor value leaves the cell as it was.
            if (User_s.Supervisor == 0)
                ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "User";
            else if (User_s.Supervisor == 1)
                ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "Admin";

            // Card scan characters 2-3 are the hex facility code and 4-7 the hex card number. For
            // example "..1A0457" gives facility "26" without padding and card "01111", matching
            // the scan display.
            tempCode = byte.Parse(new String((new char[] { User_s.CardScan[2], User_s.CardScan[3], '\0' })), System.Globalization.NumberStyles.HexNumber);
            tempNum = ushort.Parse(new String((new char[] { User_s.CardScan[4], User_s.CardScan[5], User_s.CardScan[6], User_s.CardScan[7] })), System.Globalization.NumberStyles.HexNumber);
            ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_FACILITY].Value = tempCode.ToString();   //Strip off localzeros
            ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value = tempNum.ToString().PadLeft(5, '0');

            string tempPin = new String(User_s.Pin);
            // An all-zero PIN is treated as no PIN and written as an empty cell. Any other PIN is
            // padded to LENGTH_PIN.
            if (tempPin == "0000")
                tempPin = "";

            if (tempPin != "")
                ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value = tempPin.ToString().PadLeft(LENGTH_PIN, '0');
            else
                ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value = tempPin;    //Put in Null String if no code

            // Every saved record is assigned lock unit "1".
            ws.Cells[Record + parameters.SH_HEADEROFFSET, parameters.SH_LOCKUNITID].Value = "1";

            return status;
        }
    }


}
