/*
 * Builds device command strings and hands them to its own COMClass, which frames and sends them
 * over the serial port. Most commands are a prefix, a register number from
 * Parameters.parameters.Registers and any arguments, sent at their full length. The Get methods
 * use "001", the others "000" or "0000", and WakeUpPowerBoard sends a fixed string with no prefix.
 * Replies come from polling GetRXData and GetPacketCRCResult, and the hex helpers turn
 * two-character fields into bytes or chars. The send methods discard SendPacket's result, so a
 * send with a closed port or a stopped receive thread fails without notice.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using COMns;

namespace Communication
{
    class CommunicationClass
    {
        public const int TXWAIT = 150;
        public const byte CHAROFFSET = 18;

        public ushort HeartbeatMiss;     //received too late
        public ushort HeartbeatRxd;      //good hearbeat received
        public ushort RemoteAddress;

        /// <summary>
        /// Each instance owns its own COMClass, so it has its own port name and packet table,
        /// though the SerialPort inside COMClass is static and shared.
        /// </summary>
        COMns.COMClass COM = new COMns.COMClass();

        public enum Registers
        {
            REG_STATUS,
            REG_FIRMWAREV,
            REG_NONE,
            REG_MAF_IN_VOLT,
            REG_CALCULATED_MAF_FLOW,
            REG_CURRENT_MAF_OUT_VOLT,
            REG_CURRENT_TEMP_IN_VOLT,
            REG_CURRENT_CALC_TEMP,
            REG_CURRENT_OUT_R,
            REG_TEMP_COMPENSATION,
            REG_FREQUENCYOUT,
            REG_MAF_INPUT_OFFSET,
            REG_MAF_INPUT_SPAN,
            REG_MAF_INPUT_FILTER,
            REG_MAF_IN_TABLE,
            REG_MAF_OUT_TABLE,
            REG_AIR_TEMP_IN_TABLE,
            REG_RESISTANCE_OUT_TABLE,
            CMND_WRITE_TO_MEMORY,
            CMND_UNDO_CHANGES,
            REG_TABLE_XY,
            REG_DISPLAY_FLOW_OFFSET,
            REG_DISPLAY_FLOW_GAIN,
            REG_DAC_FLOW_OFFSET,
            REG_DAC_FLOW_GAIN,
            REG_END

        };

        //Get About Info of Device
        public void Get_About()
        {
            string Txbuffer;
            int TxLen = 0;


            //Create Packet
            Txbuffer = "001" + ((int)Parameters.parameters.Registers.REG_ABOUT).ToString("D");

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);

        }

        //Get Settings
        public void Get_Settings()
        {
            string Txbuffer;
            int TxLen = 0;


            //Create Packet
            Txbuffer = "001" + ((int)Parameters.parameters.Registers.REG_EE_SETTINGS).ToString("D");

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);

        }

        //Save_Settings
        public void Save_Settings(string settings)
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_SETTINGS).ToString("D")+"0"+settings;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        /* Lock Test */
        public void Send_CycleTestData(string settings)
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "0000" +((int)Parameters.parameters.Registers.REG_TESTING).ToString("D") + "52" + settings;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        /* Save Lock Delay Times for Config */
        public void Save_LockDelayConfig(string settings,string l)
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_CAL_LOCK).ToString("D") + l + settings;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        public void Save_SettingstoEEPROM()
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_SETTINGS).ToString("D") +"1";

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        //Get Database Info
        public void Get_Record(ushort record)
        {
            string Txbuffer;
            int TxLen = 0;

            // D4 pads to at least four digits: record 12 becomes "0012", but 10000 and above give
            // five.
            string n = record.ToString("D4");

            //Create Packet
            Txbuffer = "001" + ((int)Parameters.parameters.Registers.REG_EE_DATABASE).ToString("D") + "0" + n;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        //Get Open Access Database Info
        public void Get_OARecord(ushort record)
        {
            string Txbuffer;
            int TxLen = 0;

            // D3 pads to at least three digits: record 5 becomes "005", and values from 1000 up
            // take four.
            string n = record.ToString("D3");

            //Create Packet
            Txbuffer = "001" + ((int)Parameters.parameters.Registers.REG_EE_OPENACCESSDB).ToString("D") + n;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        //Write Database Info
        public void Write_Record(ushort record,string data)
        {
            string Txbuffer;
            int TxLen = 0;

            string n = record.ToString("D4");

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_DATABASE).ToString("D") + n+data;
            
            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }

        /****************************************************************************************************/
        //Write Open Access Database Info
        public void Write_OARecord(ushort record, string data)
        {
            string Txbuffer;
            int TxLen = 0;

            string n = record.ToString("D3");

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_OPENACCESSDB).ToString("D") + n + data;

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        //Unlock EEPROM Writes
        public void UnlockEEPROMWrite()
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "0000" + ((int)Parameters.parameters.Registers.REG_EE_UNLOCKWRITE).ToString("D") + "83";

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }
        /****************************************************************************************************/
        //Format EEPROM
        public void EraseDatabase()
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_FORMATEEPROM).ToString("D").PadLeft(2, '0') + "0";

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }

        /****************************************************************************************************/
        //Factorty Reset
        public void FactoryReset()
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "000" + ((int)Parameters.parameters.Registers.REG_EE_FORMATEEPROM).ToString("D").PadLeft(2, '0') + "1";

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }


        /****************************************************************************************************/
        public void WakeUpPowerBoard()
        {
            string Txbuffer;
            int TxLen = 0;

            //Create Packet
            Txbuffer = "UUUU";

            TxLen = Txbuffer.Length;
            SendComPort(TxLen, Txbuffer);
        }



        /****************************************************************************************************/

        public bool OpenCommunication()
        {

            // Returns false if the port cannot be opened, including when no port name was set.
            return (COM.Opencomport());
        }
        /****************************************************************************************************/
        public int CloseCommunication()
        {
            // Always returns 1.
            return (COM.Closecomport());
        }
        /****************************************************************************************************/
        public ushort IsComOpen()
        {
            // 0 for closed, 1 for open, 2 for a lost link.
            return (COM.IsOpen());
        }


        /****************************************************************************************************/
        public ushort SetComPort(string port)
        {
            // Takes effect at the next OpenCommunication; a port that is already open is not
            // changed.
            return (COM.SetComPort(port));
        }
        /****************************************************************************************************/
        public string GetComPort()
        {
            return (COM.COMConfiguration.ComPort);
        }

        /**************************************************************************************************/
        /* Send Data to Device*/
        public bool SendComPort( int Length, string TXbuf)
        {
            // Length is how many leading characters of TXbuf are sent; each method here passes the
            // full string length.
            return (COM.SendPacket(Length, TXbuf));
        }
        /**************************************************************************************************/
        /* Get Received Data*/
        public char[] GetRXData()
        {
            // The array returned is a copy of the slot's buffer, and the slot is freed on return.
            // With nothing waiting, a new zero-filled five-char array comes back.
            return (COM.GetPacket());
        }

        /**************************************************************************************************/
        public byte GetPacketCRCResult()
        {
            // Returns 1 and clears the flag if a checksum failure was pending; otherwise returns
            // 0.
            return (COM.ChecktheCRC());
        }

        /***************************************************************************************************/
        /* Hex to Dec */
        public byte hex_decode_toByte(char[] d)
        {
            byte ret_int = 0;

            try
            {
                // Parses the chars as hex digits, so {'4','1'} gives 0x41 = 65. Invalid digits,
                // empty input or a value above FF fall into the catch and give 0, the same result
                // as "00".
                ret_int = byte.Parse(new string(d), System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
            }
            return (ret_int);
        }

        /***************************************************************************************************/
        /* Hex to Char */
        public char hex_decode_toChar(char[] d)
        {
            char retReg = 'X';

            try
            {
                // {'4','1'} gives 65, the char 'A'; input that hex_decode_toByte rejects gives
                // '\0'.
                retReg = System.Convert.ToChar(hex_decode_toByte(d));
            }
            catch
            {
            }

            return (retReg);
        }
    }
}
