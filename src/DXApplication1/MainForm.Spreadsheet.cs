/*
 * Moves lock user records between the device and the first worksheet of Settings_spread.
 * UpdateRecordsInSpreadsheet and OA_UpdateRecordsInSpreadsheet merge records read from a lock into
 * an existing sheet, and SaveRecordsToNewSpreadsheet fills a fresh sheet. Each of them marks a row
 * as belonging to a lock by writing "1" in that lock's own column, which is found by matching
 * MF_UnitID_edit.Text against a header row. Saving runs from IE_Save_btn_Click through
 * SaveSpreadsheettoDatabase, which wakes the board, erases the lock database and unlocks the
 * EEPROM, then passes the sheet and the lock column offset to Save_NormalDb or Save_OpenAccessDb.
 * Device replies arrive in form fields such as RX_RecordWrite and RX_EraseFormat, which the code
 * resets before each command and then polls while pumping Windows messages.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.IO.Ports;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;


using XtraMessageBoxArgs = DevExpress.XtraEditors.XtraMessageBoxArgs;
using DevExpress.XtraRichEdit;
using DevExpress.Spreadsheet;
using DevExpress.Utils.Menu;
using System.Globalization;
using Parameters;
using DevExpress.Office.Utils;

namespace DXApplication1
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Merges Records user records read from the lock into the sheet. It first finds or creates
        /// this lock's column, then for each record either sets the lock bit on the matching row or
        /// appends a new row. A record matches only when both its card number and its facility
        /// equal those of an existing row. Any exception, including a non-hex character in
        /// CardScan, ends the merge at that record with a message box, and records already handled
        /// stay in the sheet.
        /// </summary>
        byte UpdateRecordsInSpreadsheet(ushort Records, User_Struct[] user, bool Ask)
        {
            ushort record = 0;
            byte result = 0;
            // By the end of the column search, i holds the absolute worksheet column of this lock,
            // and new_col holds one past the offset of the last non-empty lock header cell seen.
            ushort i = 0, new_col = 0;
            bool col_match = false;

            try
            {
                Worksheet worksheet = Settings_spread.Document.Worksheets[0];

                // find spreadsheet column of lock

                i = 0;
                // Scans the lock header cells from left to right and stops right after the first
                // cell equal to the unit ID. Example: with IDs at offsets 0, 1 and 2 and the unit
                // at offset 1, the loop exits with i at 2 and new_col at 2.
                while((col_match == false) && (i < parameters.EE_MAXLOCKS))
                {
                    string str = worksheet.Cells[parameters.SH_LOCKUNITIDNUM, parameters.SH_LOCKUNITID + i].Value.ToString();
                    if(str == MF_UnitID_edit.Text)
                    {
                        col_match = true;
                    }

                    // Blank cells do not move new_col, so a new lock goes after the last used
                    // column even when blank cells lie between used ones.
                    if(str != "")
                    {
                        new_col = i;
                        new_col++;
                    }

                    i++;
                }

                // On a match, i has already been advanced past the matching cell, so it is stepped
                // back once and turned into an absolute column. In the example above, i becomes
                // SH_LOCKUNITID + 1.
                if(col_match)
                {
                    i--;
                    i += parameters.SH_LOCKUNITID;
                }
                else
                {
                    // No column holds this unit, so it gets the column right after the last used
                    // one. The unit ID is written into the header so that later merges and saves
                    // find it. With used offsets 0 to 2, the new column is SH_LOCKUNITID + 3.
                    i = (ushort)(new_col + parameters.SH_LOCKUNITID);

                    worksheet.Cells[parameters.SH_LOCKUNITIDNUM, i].Value = MF_UnitID_edit.Text;
                    // Lets the form repaint and handle input while the worksheet is being edited.
                    Application.DoEvents();
                }


                for (record = 0 ; record < Records ; record++)
                {
                    byte facility = 0;
                    ushort card = 0;
                    /// <summary>
                    /// Searches whole cell values column by column, so a card text such as "01234"
                    /// does not hit a cell holding "101234".
                    /// </summary>
                    DevExpress.Spreadsheet.SearchOptions options = new DevExpress.Spreadsheet.SearchOptions();
                    options.SearchBy = DevExpress.Spreadsheet.SearchBy.Columns;
                    options.SearchIn = DevExpress.Spreadsheet.SearchIn.Values;
                    options.MatchEntireCellContents = true;
                    int row_match = 0;

                    /// <summary>
                    /// Characters 2 and 3 of CardScan hold the facility in hex, and characters 4 to
                    /// 7 hold the card number in hex. Both are turned into the decimal text the
                    /// sheet shows. Example: "1A" gives facility 26, and "04D2" gives card 1234,
                    /// which is written as "01234".
                    /// </summary>
                    string str_facility = new string(new[] { user[record].CardScan[2], user[record].CardScan[3] });
                    facility = byte.Parse(str_facility, NumberStyles.HexNumber);
                    str_facility = facility.ToString();

                    string str_card = new string(new[] { user[record].CardScan[4], user[record].CardScan[5], user[record].CardScan[6], user[record].CardScan[7] });
                    card = ushort.Parse(str_card, NumberStyles.HexNumber);
                    str_card = card.ToString().PadLeft(5, '0');

                    /// <summary>
                    /// When several cells hold the card text, the last hit in the card column wins,
                    /// and hits in other columns are ignored.
                    /// </summary>
                    var searchResults = worksheet.Search(str_card, options);
                    foreach (Cell cell in searchResults)
                    {
                        if(cell.ColumnIndex == parameters.SH_CARDSCAN)
                        {
                            row_match = cell.RowIndex;
                        }
                    }

                    /// <summary>
                    /// A card number alone does not identify a row. The row counts as a match only
                    /// if its facility cell holds the same decimal facility; otherwise the record
                    /// is treated as new. Row index 0 stands for no match throughout.
                    /// </summary>
                    if((row_match != 0) && (worksheet.Cells[row_match, parameters.SH_FACILITY].Value.ToString() != str_facility))
                    {
                        row_match = 0;
                    }

                    /// <summary>
                    /// In both branches the lock bit goes into column i, which by now is this
                    /// lock's column whether it was found or just created.
                    /// </summary>
                    if (row_match != 0)
                    {
                        // user already exists in spreadsheet

                        if (col_match)
                        {
                            // locked already in database

                            worksheet.Cells[row_match, i].Value = "1";
                        }
                        else
                        {
                            worksheet.Cells[row_match, i].Value = "1";
                        }

                        Application.DoEvents();
                    }
                    else
                    {
                        // New user added to database

                        ushort new_row = 0;


                        // Looks for the first row below the header whose employee ID and card
                        // cells are both blank, checking up to 10000 rows.
                        for (ushort j = 0; j < 10000; j++)
                        {
                            if ((worksheet.Cells[j + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value.ToString() == "") && (worksheet.Cells[j + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value.ToString() == ""))
                            {
                                new_row = (ushort)(j + parameters.SH_HEADEROFFSET);
                                break;
                            }
                        }

                        // Leading zeros of the fixed-width employee number are dropped for the
                        // sheet, so "000123" is stored as "123".
                        string employee_num = new string(user[record].EmployeeNum);
                        employee_num = employee_num.TrimStart(new char[] { '0' });
                        worksheet.Cells[new_row, parameters.SH_EMPLOYEEID].Value = employee_num;

                        // Supervisor 0 maps to "User" and 1 maps to "Admin"; any other value
                        // leaves the role cell untouched.
                        if (user[record].Supervisor == 0)
                        {
                            worksheet.Cells[new_row, parameters.SH_SUPERVISORUSER].Value = "User";
                        }
                        else if (user[record].Supervisor == 1)
                        {
                            worksheet.Cells[new_row, parameters.SH_SUPERVISORUSER].Value = "Admin";
                        }

                        worksheet.Cells[new_row, parameters.SH_FACILITY].Value = facility.ToString();

                        string card_str = card.ToString().PadLeft(5, '0');
                        worksheet.Cells[new_row, parameters.SH_CARDSCAN].Value = card_str;

                        // A PIN of "0000" means no PIN and is stored as a blank cell. Any other
                        // PIN is left-padded with zeros to LENGTH_PIN digits.
                        string pin_str = new string(user[record].Pin);
                        if (pin_str == "0000")
                        {
                            pin_str = "";
                        }

                        if (pin_str != "")
                        {
                            worksheet.Cells[new_row, parameters.SH_PIN].Value = pin_str.ToString().PadLeft(LENGTH_PIN, '0');
                        }
                        else
                        {
                            worksheet.Cells[new_row, parameters.SH_PIN].Value = pin_str;
                        }

                        if (col_match)
                        {
                            //locked already in database
                            worksheet.Cells[new_row, i].Value = "1";
                        }
                        else
                        {
                            worksheet.Cells[new_row, i].Value = "1";
                        }


                        Application.DoEvents();
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are reported here and not rethrown. The returned byte is 0 on every path.
                MessageBox.Show(e.Message, "Update Records in Spreadsheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }



        /// <summary>
        /// Open access counterpart of UpdateRecordsInSpreadsheet. The lock column is found or
        /// created the same way, but each record is keyed by its facility code alone, taken from
        /// CardScan characters 2 and 3. Existing rows only get the lock bit. New rows are written
        /// as admin entries with a blank employee ID and PIN and "NA" as the card.
        /// </summary>
        byte OA_UpdateRecordsInSpreadsheet(ushort Records, User_Struct[] user, bool Ask)
        {
            ushort record = 0;
            byte result = 0;
            ushort i = 0, new_col = 0;
            bool col_match = false;

            try
            {
                Worksheet worksheet = Settings_spread.Document.Worksheets[0];

                // find spreadsheet column of lock

                i = 0;
                // Same header scan as in UpdateRecordsInSpreadsheet. i ends as the absolute column
                // of this lock, which is created after the last used column if it is absent.
                while ((col_match == false) && (i < parameters.EE_MAXLOCKS))
                {
                    string str = worksheet.Cells[parameters.SH_LOCKUNITIDNUM, parameters.SH_LOCKUNITID + i].Value.ToString();
                    if (str == MF_UnitID_edit.Text)
                    {
                        col_match = true;
                    }

                    if (str != "")
                    {
                        new_col = i;
                        new_col++;
                    }

                    i++;
                }

                if (col_match)
                {
                    i--;
                    i += parameters.SH_LOCKUNITID;
                }
                else
                {
                    i = (ushort)(new_col + parameters.SH_LOCKUNITID);

                    worksheet.Cells[parameters.SH_LOCKUNITIDNUM, i].Value = MF_UnitID_edit.Text;
                    Application.DoEvents();
                }


                for (record = 0; record < Records; record++)
                {
                    byte facility = 0;
                    DevExpress.Spreadsheet.SearchOptions options = new DevExpress.Spreadsheet.SearchOptions();
                    options.SearchBy = DevExpress.Spreadsheet.SearchBy.Columns;
                    options.SearchIn = DevExpress.Spreadsheet.SearchIn.Values;
                    options.MatchEntireCellContents = true;
                    int row_match = 0;

                    string str_facility = new string(new[] { user[record].CardScan[2], user[record].CardScan[3] });
                    facility = byte.Parse(str_facility, NumberStyles.HexNumber);
                    str_facility = facility.ToString();

                    /// <summary>
                    /// Searches for the decimal facility text and keeps the last hit that lies in
                    /// the facility column. No card comparison is made, so one row stands for one
                    /// facility.
                    /// </summary>
                    var searchResults = worksheet.Search(str_facility, options);
                    foreach (Cell cell in searchResults)
                    {
                        if (cell.ColumnIndex == parameters.SH_FACILITY)
                        {
                            row_match = cell.RowIndex;
                        }
                    }

                    if (row_match != 0)
                    {
                        // user already exists in spreadsheet

                        if (col_match)
                        {
                            // locked already in database

                            worksheet.Cells[row_match, i].Value = "1";
                        }
                        else
                        {
                            worksheet.Cells[row_match, i].Value = "1";
                        }

                        Application.DoEvents();
                    }
                    else
                    {
                        // New user added to database

                        ushort new_row = 0;


                        // Here a free row needs blank employee ID and facility cells, because open
                        // access rows hold "NA" rather than a blank in the card column.
                        for (ushort j = 0; j < 10000; j++)
                        {
                            if ((worksheet.Cells[j + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value.ToString() == "") && (worksheet.Cells[j + parameters.SH_HEADEROFFSET, parameters.SH_FACILITY].Value.ToString() == ""))
                            {
                                new_row = (ushort)(j + parameters.SH_HEADEROFFSET);
                                break;
                            }
                        }

                        // These placeholder values are the same ones SaveRecordsToNewSpreadsheet
                        // writes in open access mode.
                        worksheet.Cells[new_row, parameters.SH_EMPLOYEEID].Value = "";
                        worksheet.Cells[new_row, parameters.SH_SUPERVISORUSER].Value = "Admin";
                        worksheet.Cells[new_row, parameters.SH_FACILITY].Value = facility.ToString();

                        worksheet.Cells[new_row, parameters.SH_CARDSCAN].Value = "NA";
                        worksheet.Cells[new_row, parameters.SH_PIN].Value = "";
    
                        if (col_match)
                        {
                            //locked already in database
                            worksheet.Cells[new_row, i].Value = "1";
                        }
                        else
                        {
                            worksheet.Cells[new_row, i].Value = "1";
                        }


                        Application.DoEvents();
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Update Records in Spreadsheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }






        /// <summary>
        /// Fills a fresh worksheet from Records lock records, one row per record starting at
        /// SH_HEADEROFFSET, and marks each row in the first lock column, whose header gets the unit
        /// ID. When OpenAccessMode is 1, the sheet is tagged "OA" at SH_OA_Y, SH_OA_X, which
        /// Save_OpenAccessDb checks later. In any nonzero mode, rows carry only a facility, with
        /// the admin role, a blank employee ID and PIN, and "NA" as the card.
        /// </summary>
        byte SaveRecordsToNewSpreadsheet(ushort Records, User_Struct[] user)
        {
            ushort record = 0;
            byte result = 0;


            try
            {
                Worksheet worksheet = Settings_spread.Document.Worksheets[0];

                worksheet.Cells[parameters.SH_LOCKUNITIDNUM, parameters.SH_LOCKUNITID].Value = MF_UnitID_edit.Text;

                if (Settings_s.OpenAccessMode == 1)
                {
                    worksheet.Cells[parameters.SH_OA_Y, parameters.SH_OA_X].Value = "OA";
                }


                    Application.DoEvents();

                for (record = 0; record < Records; record++)
                {
                    byte facility = 0;
                    ushort card = 0;

                    /// <summary>
                    /// Row index equals record index plus SH_HEADEROFFSET, so records land in the
                    /// order the lock returned them, with no search for free rows.
                    /// </summary>
                    if (Settings_s.OpenAccessMode == 0)
                    {
                        string employee_num = new string(user[record].EmployeeNum);
                        employee_num = employee_num.TrimStart(new char[] { '0' });
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value = employee_num;
                    }
                    else
                    {
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value = "";
                    }
 
                    if (Settings_s.OpenAccessMode == 0)
                    {
                        if (user[record].Supervisor == 0)
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "User";
                        }
                        else if (user[record].Supervisor == 1)
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "Admin";
                        }
                    }
                    else
                    {
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "Admin";
                    }
                        

                    /// <summary>
                    /// In both modes the facility comes from CardScan characters 2 and 3 in hex.
                    /// The card number in characters 4 to 7 is used only in normal mode.
                    /// </summary>
                    string facility_str = new string(new[] { user[record].CardScan[2], user[record].CardScan[3] });
                    facility = byte.Parse(facility_str, NumberStyles.HexNumber);
                    worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_FACILITY].Value = facility.ToString();

                    if (Settings_s.OpenAccessMode == 0)
                    {
                        string card_str = new string(new[] { user[record].CardScan[4], user[record].CardScan[5], user[record].CardScan[6], user[record].CardScan[7] });
                        card = ushort.Parse(card_str, NumberStyles.HexNumber);
                        card_str = card.ToString().PadLeft(5, '0');
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value = card_str;

                        string pin_str = new string(user[record].Pin);
                        if (pin_str == "0000")
                        {
                            pin_str = "";
                        }

                        if (pin_str != "")
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value = pin_str.ToString().PadLeft(LENGTH_PIN, '0');
                        }
                        else
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value = pin_str;
                        }
                    }
                    else
                    {
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value = "NA";
                        worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value = "";
                    }

                    /* none exist, need to create column for newly added lock */

                    worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_LOCKUNITID].Value = "1";
                    Application.DoEvents();
                }


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Save Records to New Spreadsheet", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }


        /// <summary>
        /// Asks for confirmation because saving erases the lock's user database before writing. The
        /// ribbon and the import/export buttons stay disabled during the save, because the save
        /// loops pump messages with Application.DoEvents and would otherwise accept a second click
        /// or a mode change midway.
        /// </summary>
        private void IE_Save_btn_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Saving will delete all users on the lock.\r\n" +
                                                    "Continue?",
                                                    "Save Users", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ribbonControl1.Enabled = false;
                IE_Save_btn.Enabled = false;
                IE_Cancel_btn.Enabled = false;
                IE_Read_btn.Enabled = false;

                SaveSpreadsheettoDatabase();

                IE_Save_btn.Enabled = true;
                IE_Cancel_btn.Enabled = true;
                IE_Read_btn.Enabled = true;

                ribbonControl1.Enabled = true;
            }
        }


        /// <summary>
        /// Copies the sheet into the lock. It wakes the power board, finds this lock's column,
        /// unlocks the EEPROM and erases the database, unlocks again for writing, then hands over
        /// to the writer for the current mode. Each failure shows a message, hides the progress
        /// panel and returns without writing any records.
        /// </summary>
        private void SaveSpreadsheettoDatabase()
        {
            byte temp = 0;
            ushort lock_offset = 0;
            bool match = false;


            // Waits WAIT_COMWAKEUP milliseconds after the wake-up call, timed from DateTimeOffset
            // ticks, and keeps pumping messages so the UI stays live.
            Com.WakeUpPowerBoard();
            long start_time = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
            while(DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond  - start_time < parameters.WAIT_COMWAKEUP)
            {
                Application.DoEvents();
            }


            Worksheet worksheet = Settings_spread.Document.Worksheets[0];


            lock_offset = 0;
            // lock_offset is also incremented after the matching cell, so on a match it ends one
            // past the offset and is stepped back below. Example: a unit at offset 2 leaves
            // lock_offset at 3, which is corrected to 2.
            while ((match == false) && (lock_offset < parameters.EE_MAXLOCKS))
            {
                if (worksheet.Cells[parameters.SH_LOCKUNITIDNUM, parameters.SH_LOCKUNITID + lock_offset].Value.ToString() == MF_UnitID_edit.Text)
                {
                    match = true;
                }
                lock_offset++;
            }

            // Without a column for this unit no row can carry its lock bit, so nothing is erased
            // or written.
            if (match == false)
            {
                MessageBox.Show("Unable to find the lock in the database.\r\n" +
                    "No users assigned", "Lock not found.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            lock_offset--;

            Progress_pnl.Description = "Saving: Unlocking Database";
            Progress_pnl.BringToFront();
            Progress_pnl.Visible = true;

            // Only RX_EEPROMUnlock equal to 1 counts as unlocked; any other value aborts before
            // the erase.
            Cmd_UnlockEEPROM();

            if (RX_EEPROMUnlock == 1)
            {

                //erase database 

                if (Settings_s.OpenAccessMode == 0)
                { 
                Progress_pnl.Description = "Saving: Erasing Database";
                }
                else
                 {
                Progress_pnl.Description = "Saving: Erasing Open Access Database";
                 }

                // Sends the erase command up to COM_SENDRETRIES times. Each attempt waits until an
                // erase reply sets RX_EraseFormat, a packet CRC result or CRC error appears, or
                // WAIT_ERASEDATABASE milliseconds pass. The loop ends early once RX_EraseFormat is
                // nonzero.
                RX_EraseFormat = 0;

                for (temp = 0; ((RX_EraseFormat == 0) && (temp < parameters.COM_SENDRETRIES)) ; temp++)
                {
                    RX_CRCError = 0;
                    Com.EraseDatabase();

                    start_time = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    while ((RX_EraseFormat == 0) && (Com.GetPacketCRCResult() == 0) && (RX_CRCError == 0) && (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - start_time < parameters.WAIT_ERASEDATABASE))
                    {
                        Application.DoEvents();
                    }


                }

                // If RX_EraseFormat is still 0, no attempt got an erase reply. A value of 1 is
                // taken as success and 2 as a refusal; both are reset to 0 before the code moves
                // on or returns.
                if (RX_EraseFormat == 0)
                {
                    Progress_pnl.Visible = false;
                    MessageBox.Show("Response Timeout. Could not erase database.\r\n" +
                                    "Aborting Save.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (RX_EraseFormat == 1)
                {
                    RX_EraseFormat = 0;
                }

                else if (RX_EraseFormat == 2)
                {
                    RX_EraseFormat = 0;
                    Progress_pnl.Visible = false;

                    MessageBox.Show("Could not erase database.\r\n" +
                                "Aborting Save.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


            }
            else
            {
                Progress_pnl.Visible = false;
                MessageBox.Show("Unable to unlock EEPROM for database erase.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //end erase database




            Cmd_UnlockEEPROM();
            // The EEPROM is unlocked again for the write stage, and the flag is cleared once it
            // reads 1.
            if (RX_EEPROMUnlock == 1)
            {
                RX_EEPROMUnlock = 0;
            }
            else
            {
                Progress_pnl.Visible = false;
                MessageBox.Show("Unable to unlock EEPROM For Database Write.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // OpenAccessMode 0 writes full user records, and any other value writes facility-only
            // open access records. Both writers get this lock's column offset so that they send
            // only rows whose bit is "1".
            if (Settings_s.OpenAccessMode == 0)
            {
                 Save_NormalDb(worksheet, lock_offset);
            }
            else
            {
                 Save_OpenAccessDb(worksheet, lock_offset);
            }

            return;
        }


        /// <summary>
        /// Walks sheet rows from SH_HEADEROFFSET, up to EE_MAXRECORDS, and sends each row whose bit
        /// in this lock's column is "1" as one record. The record text is the zero-padded employee
        /// ID, a role digit, the facility and card as eight hex digits, and the PIN. Records go to
        /// consecutive slots numbered by new_records, so skipped rows leave no gaps. A formatting
        /// error, or running out of retries after a timeout, stops the loop at that row.
        /// </summary>
        public void Save_NormalDb(Worksheet worksheet, ushort LockOffset)
        {
            ushort record = 0;
            ushort new_records = 0;
            bool endoflist = false;
            ushort EOL_counter = 0;

            byte TempRetry = 0;

            char IdentitySet;

            ushort RetryCounter = 0;
            ushort NoAnswerCounter = 0;
            ushort LockBitOffset = 0;

            long start_time;

            for (record = 0; record < parameters.EE_MAXRECORDS; record++)
            {
                /// <summary>
                /// The column that marks a row as used depends on LockMode: the PIN column when
                /// LockMode is 0, otherwise the facility column.
                /// </summary>
                if (Settings_s.LockMode == 0)
                {
                    LockBitOffset = parameters.SH_PIN;
                }
                else
                {
                    LockBitOffset = parameters.SH_FACILITY;
                }

                /// <summary>
                /// Blank rows are tolerated until a run of them ends the list. The counter resets
                /// on any filled row, and the twelfth blank row in a row stops the scan with
                /// endoflist set.
                /// </summary>
                if (worksheet.Cells[record + parameters.SH_HEADEROFFSET, LockBitOffset].Value.ToString() == "")
                {
                    if (EOL_counter > 10)
                    {
                        endoflist = true;
                        break;
                    }
                    else
                    {
                        EOL_counter++;
                    }
                }
                else
                {
                    EOL_counter = 0;

                    if (worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_LOCKUNITID + LockOffset].Value.ToString() == "1")
                    {
                        // add the entry to the database if the bit is set for the lock

                        string temp = "Saving: User " + record.ToString();
                        Progress_pnl.Description = temp;

                        IdentitySet = '0';
                        uint FacilityVal = 0;
                        uint CardNum = 0;


                        // The employee ID is left-padded with zeros to LENGTH_EMPLAYEENUM, and
                        // commas, semicolons and colons become spaces, so "12;3" becomes "12 3"
                        // with leading zeros added.
                        char[] employee_array = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_EMPLOYEEID].Value.ToString().PadLeft(LENGTH_EMPLAYEENUM, '0').ToArray();
                        for (ushort x = 0; x < employee_array.Length; x++)
                        {
                            if ((employee_array[x] == ',') || (employee_array[x] == ';') || (employee_array[x] == ':'))
                            {
                                employee_array[x] = ' ';
                            }
                        }
                        string employee_str = new string(employee_array);

                        // A blank role is written back to the sheet as "User" before it is read,
                        // so the first-character test below always has a character to look at.
                        if (worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value.ToString() == "")
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "User";
                        }
                        string AdminCell = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value.ToString();

                        // Column 4 holds the facility number. A value above 255 is ignored and
                        // leaves the facility at 0. Text that is not a number stops the whole save.
                        string Facility_cell = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_FACILITY].Value.ToString();
                        if (Facility_cell != "")
                        {
                            try
                            {
                                if (UInt64.Parse(Facility_cell, NumberStyles.Integer) <= 255)
                                {
                                    try
                                    {
                                        FacilityVal = UInt32.Parse(Facility_cell, NumberStyles.Integer);
                                        // Shifting by 16 places the facility in the upper half of
                                        // the 32-bit card value.
                                        FacilityVal = FacilityVal << 16;
                                    }
                                    catch { }
                                }
                            }
                            catch
                            {
                                MessageBox.Show("Record " + (record + 1).ToString() + " Facility Number Formatting Error\r\n" +
                                        "No letters or punctuation", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }

                        string CardNum_cell = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value.ToString();
                        if (CardNum_cell != "")
                        {
                            try
                            {
                                // Card numbers above 65535 are ignored and leave the card part at
                                // 0. Text that is not a number stops the save, as the facility
                                // check does.
                                if (UInt64.Parse(CardNum_cell, NumberStyles.Integer) <= 65535)
                                {
                                    try
                                    {
                                        CardNum = UInt16.Parse(CardNum_cell, NumberStyles.Integer);
                                    }
                                    catch {; }
                                }
                            }
                            catch
                            {
                                MessageBox.Show("Record " + (record + 1).ToString() + " Card Number Formatting Error\r\n" +
                                        "No letters or punctuation", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }


                        // Example: facility 26 and card 1234 give 0x001A04D2, which is sent as
                        // "001A04D2".
                        CardNum = FacilityVal | CardNum;

                        string CardNum_str = (CardNum).ToString("X8");


                        // An empty PIN cell becomes all zeros after padding and passes the check
                        // below. Values up to 9999 are accepted.
                        string Pin_cell = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_PIN].Value.ToString().PadLeft(LENGTH_PIN, '0');

                        try
                        {
                            if (UInt64.Parse(Pin_cell, NumberStyles.Integer) > 9999)
                            {
                                MessageBox.Show("Record " + (record + 1).ToString() + " PIN Formatting Error\r\n" +
                                        "Max 4 digit PIN", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Record " + (record + 1).ToString() + " PIN Formatting Error\r\n" +
                                        "No letters or punctuation", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }

                        // Only the first letter of the role is tested, so any role starting with
                        // 'A' or 'a' is sent as admin.
                        char[] temp1 = AdminCell.ToCharArray(0, 1);

                        if ((temp1[0] == 'A') || (temp1[0] == 'a'))
                        {
                            IdentitySet = '1';
                        }


                        // Fields are joined without separators, in the order employee ID, role
                        // digit, card hex, PIN.
                        string write_str = employee_str + IdentitySet.ToString() + CardNum_str + Pin_cell;
                        // Reply flags are cleared before sending so the wait below reacts only to
                        // the reply to this write.
                        RX_CRCError = 0;

                        RX_RecordWrite = 0;


                        // The slot number is new_records, the count of records the lock has
                        // accepted so far, not the sheet row.
                        Com.Write_Record(new_records, write_str);

                        start_time = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
                        // Waits for a write reply, a packet CRC result, a CRC error or
                        // WAIT_WRITERECORD milliseconds, whichever comes first.
                        while ((RX_RecordWrite == 0) && (Com.GetPacketCRCResult() == 0) && (RX_CRCError == 0) && (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - start_time < parameters.WAIT_WRITERECORD))
                        {
                            Application.DoEvents();
                        }
                        // With no reply, the row is retried by stepping record back so that the
                        // loop's increment returns to it. Once TempRetry reaches COM_SENDRETRIES
                        // the save stops. NoAnswerCounter counts attempts that ended with a CRC
                        // error.
                        if (RX_RecordWrite == 0)
                        {
                            if (RX_CRCError == 1)
                            {
                                NoAnswerCounter++;
                            }
                            RX_CRCError = 0;
                            if (TempRetry < parameters.COM_SENDRETRIES)
                            {
                                TempRetry++;
                                RetryCounter++;
                                record--;
                                continue;
                            }
                            else
                            {
                                MessageBox.Show("Record write timed out.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                        }
                        else if (RX_RecordWrite == 1)
                        {
                            // Reply 1 means the write was accepted: the retry count resets, and
                            // the next record uses the next slot.
                            TempRetry = 0;
                            new_records++;
                        }

                        else if (RX_RecordWrite == 2)
                        {
                            // Reply 2 retries the same row as a timeout does. When retries run
                            // out, the row is skipped instead of stopping the save, and it uses no
                            // slot.
                            if (TempRetry < parameters.COM_SENDRETRIES)
                            {
                                TempRetry++;
                                record--;
                            }

                            else
                            {
                                TempRetry = 0;
                            }
                        }




                    }
                }

            }


            Progress_pnl.Visible = false;

            // The success message appears only when the scan hit a run of blank rows or record
            // equals 2000. Stopping on an error leaves endoflist false.
            if ((record == 2000) || (endoflist == true))
            {
                MessageBox.Show("Finished writing " + new_records.ToString() + " records to lock " + MF_UnitID_edit.Text, "Write Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Open access writer. It walks up to 256 sheet rows and, for each row with this lock's bit
        /// set, sends the row's facility number to the lock with Write_OARecord. Rows with a blank
        /// facility count toward the blank-row run that ends the list, as in Save_NormalDb, and
        /// timeouts and replies follow the same retry rules.
        /// </summary>
        public void Save_OpenAccessDb(Worksheet worksheet, ushort LockOffset)
        {
            ushort record = 0;
            bool endoflist = false;
            ushort EOL_counter = 0;

            byte TempRetry = 0;

            


            ushort RetryCounter = 0;
            ushort NoAnswerCounter = 0;
            ushort LockBitOffset = 0;

            ushort FacilityVal = 0;

            long start_time;

            ushort TotalRecords = 0;
            bool ExcelIsOpenAccess = false;

            // The "OA" tag written by SaveRecordsToNewSpreadsheet marks a sheet created in open
            // access mode. On such sheets, each sent row also gets "Admin" and "NA" written back
            // into its role and card cells.
            if (worksheet.Cells[parameters.SH_OA_Y, parameters.SH_OA_X].Value.TextValue =="OA") 
            {
                ExcelIsOpenAccess =true;
            }

 

            for (record = 0; record < 256; record++)
            {

                LockBitOffset = parameters.SH_FACILITY;

                if (worksheet.Cells[record + parameters.SH_HEADEROFFSET, LockBitOffset].Value.ToString() == "")
                {
                    if (EOL_counter > 10)
                    {
                        endoflist = true;
                        break;
                    }
                    else
                    {
                        EOL_counter++;
                    }
                }
                else
                {
                    EOL_counter = 0;

                    if (worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_LOCKUNITID + LockOffset].Value.ToString() == "1")
                    {
                        // add the entry to the database if the bit is set for the lock

                        string temp = "Saving: Open Access User " + record.ToString();
                        Progress_pnl.Description = temp;
                        FacilityVal = 0;

                        if (ExcelIsOpenAccess)
                        {
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_SUPERVISORUSER].Value = "Admin";
                            worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_CARDSCAN].Value = "NA";
                        }

                        string Facility_cell = worksheet.Cells[record + parameters.SH_HEADEROFFSET, parameters.SH_FACILITY].Value.ToString();
                        if (Facility_cell != "")
                        {
                            try
                            {
                                // Facility numbers above 255 are sent as 0. Non-numeric text stops
                                // the save at this row with a message.
                                if (UInt64.Parse(Facility_cell, NumberStyles.Integer) <= 255)
                                {
                                    try
                                    {
                                        FacilityVal = UInt16.Parse(Facility_cell, NumberStyles.Integer);
                                    }
                                    catch { }
                                }
                            }
                            catch
                            {
                                MessageBox.Show("Record " + (record + 1).ToString() + " Facility Number Formatting Error\r\n" +
                                        "No letters or punctuation", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }


                        RX_CRCError = 0;

                        RX_RecordWrite = 0;


                        // Only the facility varies between open access records; the second
                        // argument is always "1".
                        Com.Write_OARecord(FacilityVal, "1");

                        start_time = DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
                        while ((RX_RecordWrite == 0) && (Com.GetPacketCRCResult() == 0) && (RX_CRCError == 0) && (DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond - start_time < parameters.WAIT_WRITERECORD))
                        {
                            Application.DoEvents();
                        }
                        if (RX_RecordWrite == 0)
                        {
                            if (RX_CRCError == 1)
                            {
                                NoAnswerCounter++;
                            }
                            RX_CRCError = 0;
                            if (TempRetry < parameters.COM_SENDRETRIES)
                            {
                                TempRetry++;
                                RetryCounter++;
                                record--;
                                continue;
                            }
                            else
                            {
                                MessageBox.Show("Open Access Record write timed out.", "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                        }
                        else if (RX_RecordWrite == 1)
                        {
                            // TotalRecords counts accepted writes for the final message and is not
                            // passed to the lock as a slot number.
                            TempRetry = 0;
                            TotalRecords++;
                        }

                        else if (RX_RecordWrite == 2)
                        {
                            if (TempRetry < parameters.COM_SENDRETRIES)
                            {
                                TempRetry++;
                                record--;
                            }

                            else
                            {
                                TempRetry = 0;
                            }
                        }

                    }
                }

            }


            Progress_pnl.Visible = false;

            // Same success rule as in Save_NormalDb, with 256 as the row limit.
            if ((record == 256) || (endoflist == true))
            {
                MessageBox.Show("Finished writing " + TotalRecords.ToString() + " Open Access records to lock " + MF_UnitID_edit.Text, "Write Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
