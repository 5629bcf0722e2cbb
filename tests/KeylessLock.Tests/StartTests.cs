/*
 * Checks startup and exit: the title set by the startup timer, the spreadsheet template's header
 * and empty unit ID cell, the config file created at start, and that Exit disposes the form.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using Xunit;

namespace KeylessLock.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartSetsTitleLoadsTemplateAndCreatesConfig()
        {
            File.Delete(App.ConfigFile);
            using (var app = new App())
            {
                App.WaitFor(() => app.Ui(() => app.Form.Text) == Parameters.parameters.MAINFORMTEXT + Application.ProductVersion);
                Worksheet sheet = app.Field<SpreadsheetControl>("Settings_spread").Document.Worksheets[0];
                Assert.Equal("Employee Number", app.Ui(() => sheet.Cells[0, Parameters.parameters.SH_EMPLOYEEID].Value.ToString()));
                Assert.Equal("", app.Ui(() => sheet.Cells[Parameters.parameters.SH_LOCKUNITIDNUM, Parameters.parameters.SH_LOCKUNITID].Value.ToString()));
                Assert.True(File.Exists(App.ConfigFile));
            }
        }

        [Fact]
        public void ExitClosesTheForm()
        {
            // Not in a using block, because Exit is clicked by hand. Dispose then finds the form
            // disposed and only waits for Main to end.
            var app = new App();
            app.Click("Exit_btn");
            App.WaitFor(() => app.Form.IsDisposed);
            app.Dispose();
        }
    }
}
