/*
 * Entry point: enables visual styles, sets the default text rendering and runs MainForm on an STA
 * thread until it closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DXApplication1 {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
