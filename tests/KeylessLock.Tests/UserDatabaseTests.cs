using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using LockStandIn;
using Xunit;

namespace KeylessLock.Tests
{
    public class UserDatabaseTests
    {
        const string UnitID = "1000000001";

        static UserRecord User(string employee, char supervisor, string card, string pin)
        {
            // Employee numbers are held padded to 12 digits with zeros, and the sheet shows them
            // without the padding.
            return new UserRecord { EmployeeNum = employee.PadLeft(12, '0'), Supervisor = supervisor, CardScan = card, Pin = pin };
        }

        static Worksheet Sheet(App app)
        {
            return app.Field<SpreadsheetControl>("Settings_spread").Document.Worksheets[0];
        }

        /// <summary>Types rows into the sheet from row 2 on; the first row given is row 1 (lock unit IDs from column 7).</summary>
        static void Type(App app, params string[][] rows)
        {
            // Sheet row r + 1 receives rows[r], so the first array lands in row 1, the lock ID
            // row. Null cells are left untouched.
            app.Ui(() =>
            {
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        if (rows[r][c] != null) Sheet(app).Cells[r + 1, c].Value = rows[r][c];
            });
        }

        static string[] Row(App app, int row, int columns = 9)
        {
            // Cell values are turned into text, and the tests expect an empty cell to read as an
            // empty string.
            return app.Ui(() => Enumerable.Range(0, columns).Select(c => Sheet(app).Cells[row, c].Value.ToString()).ToArray());
        }

        static void OpenRecords(App app)
        {
            app.Connect();
            app.Click("Records_btn");
            App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("IE_pnl").Visibility == DockVisibility.Visible));
        }

        /// <summary>Reads the lock's users into the sheet, until the row given holds the facility code given.</summary>
        static void Read(App app, bool newSpreadsheet, int lastRow, string facility)
        {
            // The read options panel opens first, and checking one option must clear the other.
            // The wait ends once the last expected row shows its facility code.
            app.Click("IE_Read_btn");
            App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("DatabaseReadOptions_pnl").Visibility == DockVisibility.Visible));
            app.Ui(() => app.Field<CheckEdit>(newSpreadsheet ? "NewSpreadsheet_check" : "UpdateCurrent_check").Checked = true);
            Assert.False(app.Ui(() => app.Field<CheckEdit>(newSpreadsheet ? "UpdateCurrent_check" : "NewSpreadsheet_check").Checked));
            app.Click("Read_btn");
            App.WaitFor(() => Row(app, lastRow)[4] == facility);
        }

        static Dialog Save(App app)
        {
            // Save asks for confirmation, answered Yes, and then reports the outcome in a second
            // box whose message is returned.
            app.Click("IE_Save_btn");
            var confirm = app.NextDialog();
            Assert.Equal("Save Users", confirm.Caption);
            confirm.Answer(DialogResult.Yes);
            var result = app.NextDialog();
            result.Answer(DialogResult.OK);
            return result;
        }

        [Fact]
        public void ReadUsersIntoANewSpreadsheet()
        {
            using (var app = new App())
            {
                lock (App.Lock)
                    App.Lock.Users.AddRange(new[] { User("4711", '0', "001F04D2", "1234"), User("42", '1', "001F07D0", "0000"), User("7", '0', "00C8FDE8", "0007") });
                OpenRecords(app);
                // A foreign lock ID in row 1 shows what a new spreadsheet replaces.
                Type(app, new[] { null, null, null, null, null, null, null, "OTHERLOCK1" });
                Read(app, true, 4, "200");
                // Each card scan splits into facility and card number: 001F04D2 holds hex 1F and
                // 04D2, shown as 31 and 01234. Admin rows show no PIN, and column 7 marks the row
                // for this lock.
                Assert.Equal(new[] { "", "", "4711", "User", "31", "01234", "1234", "1", "" }, Row(app, 2));
                Assert.Equal(new[] { "", "", "42", "Admin", "31", "02000", "", "1", "" }, Row(app, 3));
                Assert.Equal(new[] { "", "", "7", "User", "200", "65000", "0007", "1", "" }, Row(app, 4));
                // The new sheet heads column 7 with this lock's ID in place of OTHERLOCK1.
                Assert.Equal(UnitID, Row(app, 1)[7]);
                Assert.Equal("", Row(app, 5)[2]);
            }
        }

        [Fact]
        public void ReadUsersUpdatesTheCurrentSpreadsheet()
        {
            using (var app = new App())
            {
                lock (App.Lock)
                    App.Lock.Users.AddRange(new[] { User("4711", '0', "001F04D2", "1234"), User("99", '1', "001F15B3", "0000") });
                OpenRecords(app);
                // Row 2 already holds user 4711 with names, marked for OTHERLOCK1.
                Type(app, new[] { null, null, null, null, null, null, null, "OTHERLOCK1" },
                          new[] { "Smith", "Ann", "4711", "User", "31", "01234", "1234", "1" });
                Read(app, false, 3, "31");
                // Updating keeps OTHERLOCK1 and adds this lock's ID in the next free column.
                Assert.Equal(new[] { "OTHERLOCK1", UnitID }, Row(app, 1).Skip(7).ToArray());
                // The existing row for 4711 keeps its names and gains a 1 in this lock's column.
                Assert.Equal(new[] { "Smith", "Ann", "4711", "User", "31", "01234", "1234", "1", "1" }, Row(app, 2));
                // User 99 has no row yet, so it is appended with no names; 15B3 in its card scan
                // reads as 05555.
                Assert.Equal(new[] { "", "", "99", "Admin", "31", "05555", "", "", "1" }, Row(app, 3));
            }
        }

        [Fact]
        public void ReadTheOpenAccessListOfALockInOpenAccessMode()
        {
            using (var app = new App())
            {
                lock (App.Lock)
                {
                    App.Lock.Settings.OpenAccessMode = 1;
                    App.Lock.OpenAccess.UnionWith(new[] { 31, 200 });
                }
                OpenRecords(app);
                // Opening the options and cancelling must hide the panel without reading, before a
                // real read follows.
                app.Click("IE_Read_btn");
                App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("DatabaseReadOptions_pnl").Visibility == DockVisibility.Visible));
                app.Click("CancelRead_btn");
                App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("DatabaseReadOptions_pnl").Visibility == DockVisibility.Hidden));
                Read(app, false, 3, "200");
                // In open access mode each facility code becomes an Admin row with NA as card
                // number; only eight columns are compared.
                Assert.Equal(new[] { "", "", "", "Admin", "31", "NA", "", "1" }, Row(app, 2, 8));
                Assert.Equal(new[] { "", "", "", "Admin", "200", "NA", "", "1" }, Row(app, 3, 8));
                Assert.Equal("", Row(app, 4)[4]);
            }
        }

        [Fact]
        public void SaveUsersWritesTheRowsMarkedForThisLock()
        {
            using (var app = new App())
            {
                // The lock's existing user must not survive the save, because the written list
                // replaces it.
                lock (App.Lock) App.Lock.Users.Add(User("1", '0', "00010001", "0001"));
                OpenRecords(app);
                // Column 7 is this lock and column 8 is OTHERLOCK1. The third data row is marked
                // only for OTHERLOCK1 and is skipped, which leaves four rows to write.
                Type(app, new[] { null, null, null, null, null, null, null, UnitID, "OTHERLOCK1" },
                          new[] { "Smith", "Ann", "4711", "User", "31", "01234", "1234", "1", "1" },
                          new[] { "Jones", "Bo", "42", "Admin", "31", "2000", "42", "1", "" },
                          new[] { "Other", "Cy", "7", "User", "200", "65000", "7", "", "1" },
                          new[] { "Lee", "Di", "8", "", "1", "1", "9999", "1", "" },
                          new[] { "Kim", "Ed", "9", "a", "1", "2", "1", "1", "" });
                var result = Save(app);
                Assert.Equal("Finished writing 4 records to lock " + UnitID, result.Message);
                // Each record holds the padded employee number, a supervisor flag, the card scan
                // in hex and a four-digit PIN. Admin and the type a give 1, a blank type gives 0,
                // facility 1 card 2 gives 00010002, and PIN 42 gives 0042.
                lock (App.Lock)
                    Assert.Equal(new[] { "000000004711 0 001F04D2 1234", "000000000042 1 001F07D0 0042", "000000000008 0 00010001 9999", "000000000009 1 00010002 0001" },
                                 App.Lock.Users.Select(u => u.ToString()).ToArray());
            }
        }

        /// <summary>
        /// Each case breaks one check on the first data row, and the message names the record and
        /// the field.
        /// </summary>
        [Theory]
        [InlineData("12a4", "1234", "Record 1 Card Number Formatting Error\r\nNo letters or punctuation")]
        [InlineData("01234", "12345", "Record 1 PIN Formatting Error\r\nMax 4 digit PIN")]
        [InlineData("01234", "12-4", "Record 1 PIN Formatting Error\r\nNo letters or punctuation")]
        public void SaveUsersReportsABadlyFormedRecord(string card, string pin, string message)
        {
            using (var app = new App())
            {
                OpenRecords(app);
                Type(app, new[] { null, null, null, null, null, null, null, UnitID },
                          new[] { "Smith", "Ann", "4711", "User", "31", card, pin, "1" });
                var result = Save(app);
                Assert.Equal(message, result.Message);
            }
        }

        [Fact]
        public void SaveUsersWithoutThisLocksColumnErasesNothing()
        {
            using (var app = new App())
            {
                lock (App.Lock) App.Lock.Users.Add(User("1", '0', "00010001", "0001"));
                OpenRecords(app);
                // Row 1 lacks this lock's ID, so Save reports that and leaves the lock's users as
                // they were.
                Type(app, new[] { null, null, null, null, null, null, null, "OTHERLOCK1" },
                          new[] { "Smith", "Ann", "4711", "User", "31", "01234", "1234", "1" });
                var result = Save(app);
                Assert.Equal("Unable to find the lock in the database.\r\nNo users assigned", result.Message);
                lock (App.Lock) Assert.Single(App.Lock.Users);
            }
        }

        [Fact]
        public void SaveTheOpenAccessList()
        {
            using (var app = new App())
            {
                lock (App.Lock)
                {
                    App.Lock.Settings.OpenAccessMode = 1;
                    App.Lock.OpenAccess.Add(5);
                }
                OpenRecords(app);
                // In open access mode only facility codes are saved. The rows for 31 and 200 are
                // marked for this lock; the row for 5 is not.
                Type(app, new[] { null, null, null, null, null, null, null, UnitID },
                          new[] { null, null, null, "Admin", "31", "NA", null, "1" },
                          new[] { null, null, null, "Admin", "5", "NA", null, "" },
                          new[] { null, null, null, "Admin", "200", "NA", null, "1" });
                var result = Save(app);
                Assert.Equal("Finished writing 2 Open Access records to lock " + UnitID, result.Message);
                // Saving replaces the list, so the 5 already held is dropped.
                lock (App.Lock) Assert.Equal(new[] { 31, 200 }, App.Lock.OpenAccess.ToArray());
            }
        }

        [Fact]
        public void ScannedCardIsAddedToTheSelectedRow()
        {
            using (var app = new App())
            {
                OpenRecords(app);
                Type(app, new[] { null, null, null, null, null, null, null, UnitID },
                          new[] { "Smith", "Ann", "4711", "Admin" });
                App.Lock.PresentCard(31, 1234);
                App.WaitFor(() => app.Text("CardNumber_edit") == "01234");
                Assert.Equal("031", app.Text("FacilityCode_edit"));

                // The grid inside the spreadsheet control sets the selected row that Add writes
                // to.
                var grid = app.Ui(() => app.Field<SpreadsheetControl>("Settings_spread").Controls.OfType<DataGridView>().Single());
                foreach (int row in new[] { 2, 3 })
                {
                    app.Ui(() => grid.CurrentCell = grid[0, row]);
                    app.Click("Add_btn");
                    // Add fills the selected row, and the wait ends when its card number shows.
                    App.WaitFor(() => Row(app, row)[5] == "01234");
                }
                Assert.Equal(new[] { "Admin", "031", "01234" }, Row(app, 2).Skip(3).Take(3).ToArray());
                // Row 2 keeps its Admin type, while the empty row 3 gets User.
                Assert.Equal(new[] { "User", "031", "01234" }, Row(app, 3).Skip(3).Take(3).ToArray());
            }
        }

        /// <summary>Types a path into the open or save file dialog and presses its button.</summary>
        static void AnswerFileDialog(string path)
        {
            var form = App.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible));
            form.Invoke((MethodInvoker)(() =>
            {
                var controls = new List<Control>();
                // A stack walks the whole control tree, because the path box and the button may
                // sit inside child controls.
                var pending = new Stack<Control>(form.Controls.Cast<Control>());
                while (pending.Count > 0)
                {
                    var c = pending.Pop();
                    controls.Add(c);
                    foreach (Control child in c.Controls) pending.Push(child);
                }
                // The editable combo takes the path, and the first button whose text has Open or
                // Save confirms it.
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                controls.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
            }));
        }

        [Fact]
        public void RecordsPageNewOpenSaveSaveAsAndClose()
        {
            // A unique file name in the temp folder keeps runs apart.
            string file = Path.Combine(Path.GetTempPath(), "users-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            using (var app = new App())
            {
                OpenRecords(app);
                var ribbon = app.Field<RibbonControl>("ribbonControl1");
                // Opening the records page switches the ribbon to the spreadsheet's file page.
                Assert.True(app.Ui(() => ribbon.SelectedPage == app.Field<RibbonPage>("fileRibbonPage1")));
                // The spreadsheet command buttons numbered 1 to 4 are New, Open, Save and Save As.
                var items = Enumerable.Range(1, 4).Select(i => app.Field<DevExpress.XtraBars.BarItem>("spreadsheetCommandBarButtonItem" + i)).ToArray();
                Type(app, new[] { null, null, null, null, null, null, null, UnitID });

                // Save As opens a modal file dialog, so it goes through the posting Click rather
                // than running inside Ui.
                app.Click(items[3]);   // Save As
                AnswerFileDialog(file);
                App.WaitFor(() => File.Exists(file));

                app.Ui(() => items[0].PerformClick());   // New
                // New clears the sheet, including the header row.
                Assert.Equal("", Row(app, 0)[2]);

                app.Click(items[1]);   // Open
                AnswerFileDialog(file);
                App.WaitFor(() => Row(app, 1)[7] == UnitID);
                // Opening the saved file restores both the template header and the lock ID.
                Assert.Equal("Employee Number", Row(app, 0)[2]);

                Type(app, new[] { null, null, "Saved" });
                // With a file already open, Save writes to it without a dialog, so it can run
                // directly on the UI thread.
                app.Ui(() => items[2].PerformClick());   // Save, to the file opened
                app.Ui(() => items[0].PerformClick());
                app.Click(items[1]);
                AnswerFileDialog(file);
                App.WaitFor(() => Row(app, 1)[2] == "Saved");

                // Closing the records page hides the panel and leaves the sheet empty, header
                // included.
                app.Click("IE_Cancel_btn");
                App.WaitFor(() => app.Ui(() => app.Field<DockPanel>("IE_pnl").Visibility == DockVisibility.Hidden));
                Assert.Equal(new[] { "Employee Number", "", "" }, new[] { Row(app, 0)[2], Row(app, 1)[2], Row(app, 1)[7] });
            }
            File.Delete(file);
        }
    }
}
