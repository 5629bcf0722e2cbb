/*
 * Declares types nested in MainForm: delegates whose signatures take a control and a value to
 * apply to it, and plain structs and an enum for lock states, device settings, user records and
 * database counts. They hold values only, with no logic of their own.
 */
using System.Windows.Forms;
using System.Threading;

using Communication;
using Parameters;

using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace DXApplication1 {
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm {

        #region Lock Stuff
        /// <summary>
        /// Each delegate matches a method that sets one property of one control, a shape that
        /// Control.Invoke can take to run the change on the UI thread.
        /// </summary>
        private delegate void ChangeButtonEnableDeligate(Control ctrl, bool enable);
        private delegate void ChangeCheckBoxStatusDeligate(CheckEdit ctrl, bool check);
        private delegate void HideDockPanel(DockPanel pnl);
        private delegate void EnableBarBtn(BarButtonItem btn, bool enable);
        private delegate void ChangeComboIndexDeligate(ComboBoxEdit ctrl, byte index);
        private delegate void ChangeMyTextDelegate(Control ctrl, string text);



        public struct DatabaseInfo_struct {
            public ushort HowManyRecords;
            public ushort ValidRecords;
            public uint FirstFormattedLocation;
        }
        /// <summary>
        /// Locked is the first member and so has value 0, which means a new LockStatusStruct starts
        /// with both locks Locked.
        /// </summary>
        public enum LockingStates {
            Locked,
            Unlocked,
            Locking,
            Unlocking,
            UnlockingWait,
            TimeoutFault};
        public struct LockStatusStruct {
            public LockingStates Lock1;
            public LockingStates Lock2;
            public byte Motor1;
            public byte Motor2;
        }

        /// <summary>
        /// The char[] fields are null in a new struct and must be assigned before use.
        /// </summary>
        public struct Settings_Struct
        {
            public byte SettingsVer;
            public ushort AutoLockTime;
            public byte OpenAccessMode;
            public byte Unused_2;
            public byte LockMode;
            public char[] UnitIDnumber;
            public byte Lock1_Scale;
            public ushort lock1_LockingDelay;
            public ushort lock1_UnlockingDelay;
            public byte Lock2_Scale;
            public ushort lock2_LockingDelay;
            public ushort lock2_UnlockingDelay;
            public byte CRC;
        }

        /// <summary>
        /// As in Settings_Struct, the char[] fields start null.
        /// </summary>
        public struct User_Struct
        {
            public byte valid;
            public char[] CardScan;
            public char[] Pin;
            public byte Supervisor;
            public char[] EmployeeNum;
        }
        #endregion
    }
}
