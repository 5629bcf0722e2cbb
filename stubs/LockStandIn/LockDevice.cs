// Stand-in for the keyless lock, a device that can't be had here. It keeps the lock's state
// (firmware, settings and their EEPROM copy, user records, open-access list, cycle test) and
// answers each request framed as COMClass frames it: ':' + text + ',' + checksum + '\r'.
// Replies: ':' + format version "01" + status ('1' answers a read, '0' a write) + register
// (two digits) + payload, framed the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace LockStandIn
{
    /// <summary>
    /// Start opens the port path once for reading and once for writing, and a background thread in
    /// Listen gathers bytes from each ':' to the next '\r' and hands the packet to Answer, dropping
    /// it while Unplugged is set. Answer checks the frame and checksum and logs the text in
    /// Requests. It answers the identity request directly and otherwise reads the third character
    /// as the read flag, the next two digits as the register and the rest as payload for AnswerRead
    /// or AnswerWrite. Writes to registers 9, 10 and 15 succeed only after a register 2 write with
    /// the unlock code, and a register 9 write uses that unlock up. New settings stay in Settings
    /// until a register 11 write of "1" copies them to Eeprom. Replies and PresentCard go through
    /// Send, so Start must set the output stream first.
    /// </summary>
    public class LockSettings
    {
        public byte Version = 1;
        public ushort AutoLockTime = 5;
        public byte OpenAccessMode;
        public byte Unused2;
        public byte LockMode;          // as sent on the wire
        public string UnitID = "1000000001";
        public byte[] Scale = { 5, 5 };
        public ushort[] LockDelay = { 1, 1 };
        public ushort[] UnlockDelay = { 1, 1 };

        public LockSettings Copy()
        {
            var copy = (LockSettings)MemberwiseClone();
            copy.Scale = (byte[])Scale.Clone();
            copy.LockDelay = (ushort[])LockDelay.Clone();
            copy.UnlockDelay = (ushort[])UnlockDelay.Clone();
            return copy;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "unit={0} autolock={1} openaccess={2} lockmode={3} latch1={4}/{5}/{6} latch2={7}/{8}/{9}",
                UnitID.TrimEnd('\0'), AutoLockTime, OpenAccessMode, LockMode, Scale[0], LockDelay[0], UnlockDelay[0], Scale[1], LockDelay[1], UnlockDelay[1]);
        }
    }

    /// <summary>One user record: 12-character employee number, supervisor digit, 8 hex card digits, 4-digit PIN.</summary>
    public class UserRecord
    {
        public string EmployeeNum;
        public char Supervisor;
        public string CardScan;
        public string Pin;
        public override string ToString() { return EmployeeNum + " " + Supervisor + " " + CardScan + " " + Pin; }
    }

    public class LockDevice
    {
        public string FirmwareNumber = "1001";
        public string FirmwareVersion = "0.2.5.0";
        public string UIVersion = "1.0.2.0";
        public LockSettings Settings = new LockSettings();
        public LockSettings Eeprom = new LockSettings();
        public List<UserRecord> Users = new List<UserRecord>();
        public SortedSet<int> OpenAccess = new SortedSet<int>();
        public int CycleTestSeconds = -1;
        public List<string> Requests = new List<string>();
        /// <summary>While true the lock hears nothing, as when it is unplugged.</summary>
        public bool Unplugged;
        bool unlocked;
        Stream output;

        public static string Checksum(string framed)
        {
            int sum = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(framed)) sum += b;
            return (sum % 256).ToString("D3");
        }

        public static string Frame(string text) { return ":" + text + "," + Checksum(":" + text) + "\r"; }

        static string Hex16(int v) { return (v & 0xFF).ToString("X2") + ((v >> 8) & 0xFF).ToString("X2"); }
        static int ReadHex16(string s, int at) { return int.Parse(s.Substring(at + 2, 2) + s.Substring(at, 2), NumberStyles.HexNumber); }
        static byte ReadHex8(string s, int at) { return byte.Parse(s.Substring(at, 2), NumberStyles.HexNumber); }

        /// <summary>Answers one packet (from ':' to '\r'); null when the lock sends nothing back.</summary>
        public string Answer(string packet)
        {
            int comma = packet.IndexOf(',');
            if (!packet.StartsWith(":") || comma < 0 || !packet.EndsWith("\r"))
                return null;
            string text = packet.Substring(1, comma - 1);
            if (packet.Substring(comma + 1, packet.Length - comma - 2) != Checksum(packet.Substring(0, comma)))
                return Frame("01013");
            lock (this)
            {
                Requests.Add(text);
                if (text == "0011")
                    return Frame("01101" + "1" + FirmwareNumber + "v" + FirmwareVersion + "u" + UIVersion);
                if (text.Length < 5 || !text.Substring(0, 5).All(char.IsDigit))
                    return null;        // the wake-up "UUUU"
                bool read = text[2] == '1';
                int register = int.Parse(text.Substring(3, 2));
                string payload = text.Substring(5);
                string reply = read ? AnswerRead(register, payload) : AnswerWrite(register, payload);
                return reply == null ? null : Frame("01" + (read ? "1" : "0") + register.ToString("D2") + reply);
            }
        }

        string AnswerRead(int register, string payload)
        {
            switch (register)
            {
                case 11:
                    return SettingsPayload();
                case 10:
                    int n = int.Parse(payload.Substring(1));
                    if (n < Users.Count)
                    {
                        var u = Users[n];
                        return "0" + "1" + u.EmployeeNum + u.Supervisor + u.CardScan + u.Pin;
                    }
                    int first = Users.Count;
                    return "1" + Hex16(Users.Count) + Hex16(Users.Count) + Hex16(first) + Hex16(first >> 16);
                case 15:
                    return payload + (OpenAccess.Contains(int.Parse(payload)) ? "1" : "0");
            }
            return null;
        }

        string AnswerWrite(int register, string payload)
        {
            switch (register)
            {
                case 2:
                    unlocked = payload == "83";
                    return unlocked ? "1" : "0";
                case 9:
                    if (!unlocked) return "0";
                    unlocked = false;
                    if (payload == "1") FactoryReset();
                    else if (Settings.OpenAccessMode == 1) OpenAccess.Clear();
                    else Users.Clear();
                    return "1";
                case 11:
                    if (payload == "1")
                    {
                        Eeprom = Settings.Copy();
                        return "11";
                    }
                    Settings.Version = ReadHex8(payload, 1);
                    Settings.AutoLockTime = (ushort)ReadHex16(payload, 3);
                    Settings.OpenAccessMode = ReadHex8(payload, 7);
                    Settings.Unused2 = ReadHex8(payload, 9);
                    Settings.LockMode = ReadHex8(payload, 11);
                    var id = new StringBuilder();
                    for (int i = 0; i < 10; i++) id.Append((char)ReadHex8(payload, 13 + 2 * i));
                    Settings.UnitID = id.ToString();
                    return "01";
                case 14:
                    int latch = payload[0] - '1';
                    Settings.Scale[latch] = ReadHex8(payload, 1);
                    Settings.LockDelay[latch] = (ushort)ReadHex16(payload, 3);
                    Settings.UnlockDelay[latch] = (ushort)ReadHex16(payload, 7);
                    return "1";
                case 10:
                    if (!unlocked || payload.Length != 29) return "0";
                    int n = int.Parse(payload.Substring(0, 4));
                    var user = new UserRecord { EmployeeNum = payload.Substring(4, 12), Supervisor = payload[16], CardScan = payload.Substring(17, 8), Pin = payload.Substring(25, 4) };
                    if (n < Users.Count) Users[n] = user; else Users.Add(user);
                    return "1";
                case 15:
                    if (!unlocked) return "0";
                    int facility = int.Parse(payload.Substring(0, 3));
                    if (payload.Substring(3) == "1") OpenAccess.Add(facility); else OpenAccess.Remove(facility);
                    return "1";
                case 8:
                    CycleTestSeconds = ReadHex16(payload, 2);
                    return null;
            }
            return null;
        }

        string SettingsPayload()
        {
            var s = Settings;
            var p = new StringBuilder();
            p.Append(s.Version.ToString("X2")).Append(Hex16(s.AutoLockTime)).Append(s.OpenAccessMode.ToString("X2"))
             .Append(s.Unused2.ToString("X2")).Append(s.LockMode.ToString("X2"));
            foreach (char c in s.UnitID.PadRight(10, '\0').Substring(0, 10)) p.Append(((byte)c).ToString("X2"));
            if (new Version(FirmwareVersion) >= new Version(0, 2, 4, 0))
                for (int latch = 0; latch < 2; latch++)
                    p.Append(s.Scale[latch].ToString("X2")).Append(Hex16(s.LockDelay[latch])).Append(Hex16(s.UnlockDelay[latch]));
            int crc = 0;
            for (int i = 0; i < p.Length; i += 2) crc += ReadHex8(p.ToString(), i);
            return p.Append((crc & 0xFF).ToString("X2")).ToString();
        }

        void FactoryReset()
        {
            Settings = new LockSettings();
            Eeprom = new LockSettings();
            Users.Clear();
            OpenAccess.Clear();
        }

        /// <summary>The unsolicited reply a card presented at the lock sends.</summary>
        public void PresentCard(int facility, int cardNumber)
        {
            Send(Frame("01004" + "1" + "00" + facility.ToString("X2") + cardNumber.ToString("X4")));
        }

        public string Describe()
        {
            lock (this)
                return "firmware " + FirmwareNumber + " v" + FirmwareVersion + " ui " + UIVersion + "\n" +
                       "settings " + Settings + "\neeprom   " + Eeprom + "\n" +
                       "users " + Users.Count + "\n" + string.Concat(Users.Select(u => "  " + u + "\n")) +
                       "open access " + string.Join(",", OpenAccess) + "\ncycle test " + CycleTestSeconds;
        }

        void Send(string framed)
        {
            var bytes = Encoding.ASCII.GetBytes(framed);
            lock (output) { output.Write(bytes, 0, bytes.Length); output.Flush(); }
        }

        /// <summary>Opens the lock's end of the pty and answers on a background thread.</summary>
        public void Start(string portPath)
        {
            var input = new FileStream(portPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(portPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            new Thread(() => Listen(input)) { IsBackground = true }.Start();
        }

        void Listen(Stream input)
        {
            var packet = new StringBuilder();
            var buffer = new byte[256];
            int count;
            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                for (int i = 0; i < count; i++)
                {
                    char c = (char)buffer[i];
                    if (c == ':') packet.Clear();
                    else if (packet.Length == 0) continue;
                    packet.Append(c);
                    if (c != '\r') continue;
                    string reply = Unplugged ? null : Answer(packet.ToString());
                    packet.Clear();
                    if (reply != null) Send(reply);
                }
        }
    }
}
