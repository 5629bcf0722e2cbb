using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Parameters;

namespace DXApplication1
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the users (or, in open-access mode, the open-access list) from the lock and puts
        /// them in the sheet as the read options say.
        /// </summary>
        private void Read_btn_Click(object sender, EventArgs e)
        {
            List<User_Struct> users = new List<User_Struct>();

            DatabaseReadOptions_pnl.Hide();
            Progress_pnl.BringToFront();
            Progress_pnl.Visible = true;

            if (Settings_s.OpenAccessMode == 0)
            {
                // Records are asked for in turn until the lock answers that it has no more.
                for (ushort record = 0; record < parameters.EE_MAXRECORDS; record++)
                {
                    Progress_pnl.Description = "Reading: User " + record.ToString();
                    if (!ReadRecord(() => Com.Get_Record(record)))
                        return;
                    if (RX_RecordRead != 1)
                        break;

                    // The receive thread reuses User_s's buffers for the next record.
                    User_Struct user = User_s;
                    user.CardScan = (char[])User_s.CardScan.Clone();
                    user.Pin = (char[])User_s.Pin.Clone();
                    user.EmployeeNum = (char[])User_s.EmployeeNum.Clone();
                    users.Add(user);
                }
            }
            else
            {
                // One open-access entry per facility code; the lock marks those it holds with '1'.
                for (ushort facility = 0; facility < 256; facility++)
                {
                    Progress_pnl.Description = "Reading: Open Access User " + facility.ToString();
                    if (!ReadRecord(() => Com.Get_OARecord(facility)))
                        return;

                    if (User_s.CardScan[0] == '1')
                    {
                        User_Struct user = new User_Struct();
                        user.CardScan = ("00" + facility.ToString("X2") + "0000").ToCharArray();
                        user.Pin = "0000".ToCharArray();
                        user.EmployeeNum = new string('0', parameters.LENGTH_EMPLAYEENUM).ToCharArray();
                        users.Add(user);
                    }
                }
            }

            Progress_pnl.Visible = false;

            if (NewSpreadsheet_check.Checked)
            {
                LoadEmptySpreadsheet();
                SaveRecordsToNewSpreadsheet((ushort)users.Count, users.ToArray());
            }
            else if (Settings_s.OpenAccessMode == 0)
            {
                UpdateRecordsInSpreadsheet((ushort)users.Count, users.ToArray(), Ask_check.Checked);
            }
            else
            {
                OA_UpdateRecordsInSpreadsheet((ushort)users.Count, users.ToArray(), Ask_check.Checked);
            }
        }

        /// <summary>
        /// Sends one record request with retries. False, after telling the user, when the lock
        /// does not answer.
        /// </summary>
        private bool ReadRecord(Action request)
        {
            RX_RecordRead = 0;
            SendWithRetries(request, () => RX_RecordRead != 0, parameters.WAIT_GETRECORD);
            if (RX_RecordRead != 0)
                return true;

            Progress_pnl.Visible = false;
            MessageBox.Show("Record read timed out.", "Read Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void CancelRead_btn_Click(object sender, EventArgs e)
        {
            DatabaseReadOptions_pnl.Hide();
        }

        private void NewSpreadsheet_check_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCurrent_check.Checked = !NewSpreadsheet_check.Checked;
        }

        private void UpdateCurrent_check_CheckedChanged(object sender, EventArgs e)
        {
            NewSpreadsheet_check.Checked = !UpdateCurrent_check.Checked;
        }

        private void CheckSpreadsheet_btn_Click(object sender, EventArgs e)
        {
            // The button is hidden; Save_NormalDb and Save_OpenAccessDb check each row as they
            // write it.
        }
    }
}
