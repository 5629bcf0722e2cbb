/*
 * Holds the fixed values the rest of the program shares: register numbers, request characters,
 * field lengths and column indices, supervisor markers, file paths and names, help and title text,
 * record limits, wait and retry counts, and version strings. Every member is a compile-time
 * constant except the factory-mode password, which is read once when the class is first used.
 */
using System;

namespace Parameters
{
    /// <summary>
    /// Constants only, but for the factory-mode password, which is read from the program's config
    /// file; every value must match what the lock firmware and the programming template expect.
    /// </summary>
    class parameters
    {
        /// <summary>
        /// Numbers 0 to 15 run without gaps, 98 and 99 stand apart, and REG_END at 100 is the
        /// highest value.
        /// </summary>
        public enum Registers
        {
            REG_STATUS = 0,
            REG_ABOUT = 1,
            REG_EE_UNLOCKWRITE = 2,
            REG_EE_EDITUSER = 3,
            REG_UI_INPUT = 4,
            REG_UI_REPLY = 5,
            REG_MOTORSTATE = 6,
            REG_LOCK = 7,
            REG_TESTING = 8,
            REG_EE_FORMATEEPROM = 9,
            REG_EE_DATABASE = 10,
            REG_EE_SETTINGS = 11,
            REG_LEDSTATE = 12,
            REG_CRCERROR = 13,
            REG_CAL_LOCK = 14,
            REG_EE_OPENACCESSDB = 15,
            REG_PASS_TO_RS485 = 98,
            REG_DEBUG_COMMANDS = 99,
            REG_END = 100,
        }
        public const char READ_V = '1';
        public const char WRITE_V = '0';
        /// <summary>
        /// The get and write codes reuse '0' and '1', so the character alone does not tell a get
        /// request from a write request.
        /// </summary>
        public const char USB_DB_GETRECORD = '0';
        public const char USB_DB_GETINFO = '1';
        public const char USB_DB_WRITERECORD = '0';
        public const char USB_DB_WRITESETTINGS = '1';

        public const byte LENGTH_EMPLAYEENUM = 12;
        public const byte LENGTH_SAVED_CARDSCAN = 8;
        public const byte LENGTH_PIN = 4;
        /// <summary>
        /// Equals ushort.MaxValue, so no larger value fits a ushort.
        /// </summary>
        public const ushort AUTOLOCK_MAX = 65535;

        /// <summary>
        /// Indices 0 to 7 are distinct. SH_LOCKUNITIDNUM and SH_HEADEROFFSET reuse 1 and 2, so they
        /// would clash with SH_FIRSTNAME and SH_EMPLOYEEID if used in the same scheme.
        /// </summary>
        public const byte SH_LASTNAME = 0;
        public const byte SH_FIRSTNAME = 1;
        public const byte SH_EMPLOYEEID = 2;
        public const byte SH_SUPERVISORUSER = 3;
        public const byte SH_FACILITY = 4;
        public const byte SH_CARDSCAN = 5;
        public const byte SH_PIN = 6;
        public const byte SH_LOCKUNITID = 7;
        public const byte SH_LOCKUNITIDNUM = 1;
        public const byte SH_HEADEROFFSET = 2;

        public const byte SH_OA_X = 4;
        public const byte SH_OA_Y = 0;

        public const string SUPERVISORWORD = "Admin";
        /// <summary>
        /// These are the upper and lower case of the first letter of SUPERVISORWORD.
        /// </summary>
        public const char SUPERVISORCHAR_U = 'A';
        public const char SUPERVISORCHAR_L = 'a';
        public const string USERWORD = "User";
        /// <summary>
        /// AppSettings returns null when the FactoryModePassword key is absent, and the value stays
        /// fixed for the run once read.
        /// </summary>
        public static readonly string FACTORY_MODE_PASSWORD = System.Configuration.ConfigurationManager.AppSettings["FactoryModePassword"];

        public const string TEMPLATE_PATH = @"C:\Program Files (x86)\Solaire\Keyless Lock";
        /// <summary>
        /// Except TEMPLATE_PATH, these begin with a backslash, so appending one to a directory
        /// without a trailing separator still yields a valid path.
        /// </summary>
        public const string CONFIG_DIRECTORY = @"\Solaire";
        public const string TEMPLATE_FILE_NAME = @"\Knox_Programming_Template.xlsx";
        public const string TEMPLATE_APP_PATH = @"\Solaire\Selvinix_Programming_Template.xlsx";
        public const string CONFIG_FILE_NAME = @"\Solaire.cfg";
        public const string DC_MODE_NAME = "Dual Credential Modes";
        /// <summary>
        /// Lines are separated by \r\n, one line per mode.
        /// </summary>
        public const string DC_MODE_HELP = "Keypad: Pin activates latches 1 and 2\r\nProx Lock: Card activates latches 1 and 2\r\nKeypad with Prox Lock - Mode 1: Card followed by " +
            "PIN activates latches 1 and 2\r\nKeypad with Prox Lock - Mode 2: Card activates latch 1, subsequent PIN activates latch 2";
        /// <summary>
        /// Ends with "Version: " so a version string can be appended.
        /// </summary>
        public const string MAINFORMTEXT = "Brirefen Keyless Lock    Version: ";
        public const string OPENACCESSSTR = "Open Access";

        public const ushort EE_MAXRECORDS = 2000;
        public const ushort EE_MAXLOCKS = 5000;

        public const ushort WAIT_COMWAKEUP = 100;
        public const ushort WAIT_GETSETINGS = 500;
        public const ushort WAIT_WRITESETTINGS = 5000;
        public const ushort WAIT_GETABOUT = 500;
        public const ushort WAIT_GETRECORD = 500;
        public const ushort WAIT_WRITERECORD = 500;
        public const ushort WAIT_UNLOCKEEPROM = 500;
        public const ushort WAIT_ERASEDATABASE = 6000;
        /// <summary>
        /// The largest wait, 15000, fits within a ushort's 65535.
        /// </summary>
        public const ushort WAIT_FACTORY_RESET = 15000;

        public const ushort COM_SENDRETRIES = 3;

        public const string COMPATABILITY_0240 = "0.2.4.0";
        public const string COMPATABILITY_0250 = "0.2.5.0";
        public const string COMPATABILITY_NONE = "99.9.9.0";
    }
}
