/*
 * Talks to a device over a serial port at 115200 baud, 8 data bits, no parity and one stop bit.
 * Outgoing data is framed as ':' plus the formatted data, then ',' and a three-digit additive
 * checksum, then '\r'. Opencomport opens the port and starts a background thread that reads bytes,
 * assembles frames from ':' to '\r', checks each frame's checksum and stores good frames in a
 * 20-slot table. Callers poll GetPacket to take a waiting frame and ChecktheCRC to consume
 * checksum-failure flags. The receive thread and callers share the RXPacket table, the run flag
 * and ConnectedStatus; a lost link sets Connected to 2, which IsOpen reports.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace COMns
{
    public class COMClass
    {
        /// <summary>
        /// Holds only the port name, which Opencomport reads each time it opens, so SetComPort must
        /// come first.
        /// </summary>
        public COMConfigurationStruct COMConfiguration = new COMConfigurationStruct();
        /// <summary>
        /// Shared with the receive thread, which writes Connected = 2 and RxProgress = 0 when it
        /// gives up on the link.
        /// </summary>
        public ConnectedStatusStruct ConnectedStatus = new ConnectedStatusStruct();
        /// <summary>
        /// 1 lets the receive loop keep running and 0 makes it exit after its current pass;
        /// SendPacket also refuses to send unless this is 1.
        /// </summary>
        private int RxHandlerThreadRun = 0;
        /// <summary>
        /// Null until Opencomport gets as far as creating the thread, which is why Closecomport
        /// joins it with ?.
        /// </summary>
        private Thread RX_thread;
        /// <summary>
        /// Static, so every COMClass instance shares one port. Opening again closes it and
        /// replaces the reference.
        /// </summary>
        private static SerialPort serialPortCOM;

        /// <summary>
        /// RX_WAIT_SYNC drops every byte until a ':' arrives; RX_WAIT_PACKET stores bytes until
        /// '\r'.
        /// </summary>
        private enum RxStateEnum { RX_WAIT_SYNC, RX_WAIT_PACKET, RX_MOVE_DATA };
        /// <summary>
        /// Each slot holds 100 chars, so a stored packet, counting its ':' and '\r', must fit in
        /// 100 bytes; a longer one is dropped. CheckCRC also looks for the comma only within the
        /// first 100 bytes.
        /// </summary>
        private const byte RX_BUFFER_PACKET_MAX = 20;
        private const byte RX_BUFFER_DATA_LENGTH_MAX = 100;

        /// <summary>
        /// Filled by the receive thread and emptied by GetPacket; the char arrays are created when
        /// the receive thread starts, so RxData is null in every slot before the first open.
        /// </summary>
        public RXPacketStruct[] RXPacket = new RXPacketStruct[RX_BUFFER_PACKET_MAX];
        /// <summary>
        /// This class updates CurrentBufferLength, setting it to the size of each read.
        /// </summary>
        public RXstatusStruct RXstatus = new RXstatusStruct();

        /**************************************************************************************************/
        public struct COMConfigurationStruct
        {
            public string ComPort;
        }
        /**************************************************************************************************/
        public struct ConnectedStatusStruct
        {
            /// <summary>
            /// 0 when closed or stopped, 1 after a successful open, 2 after the receive thread
            /// stopped on a lost link.
            /// </summary>
            public byte Connected;
            public int ConnectedTimer;
            public int RxProgress;
            public int RxWaitingTimer;
            public uint RxStatus;
            public uint StatusPaused;
        }
        /**************************************************************************************************/
        public struct RXPacketStruct
        {
            public int TimeStamp;
            public int ID;
            /// <summary>
            /// Number of bytes stored for the packet, counting its ':' and '\r'.
            /// </summary>
            public byte DataLength;
            public byte[] RxData_byte;
            public char[] RxData;
            /// <summary>
            /// 1 while the packet waits to be read; GetPacket sets it back to 0, and the receive
            /// thread only fills slots where it is 0.
            /// </summary>
            public byte Valid;
            /// <summary>
            /// Set to 1 on a checksum failure; ChecktheCRC clears it, as does a good packet later
            /// stored in the slot.
            /// </summary>
            public byte CRC_Error;
        }

        /**************************************************************************************************/
        public struct RXstatusStruct
        {
            public int PacketsReceived;
            public int BufferMaxError;
            public int DataInvalidError;
            /// <summary>
            /// Byte count of the most recent read from the port.
            /// </summary>
            public int CurrentBufferLength;

        }

        /**************************************************************************************************/
        /* Communication Functions */

        public bool Opencomport()
        {

            try
            {
                // A port left open by an earlier open, such as after a lost link, is closed first.
                Closecomport();
                serialPortCOM = new SerialPort();
                serialPortCOM.PortName = COMConfiguration.ComPort;
                // The device has to use the same fixed settings: 115200 baud, 8N1 and no flow
                // control.
                serialPortCOM.BaudRate = 115200;

                serialPortCOM.Parity = Parity.None;
                serialPortCOM.DataBits = 8;
                serialPortCOM.StopBits = StopBits.One;
                serialPortCOM.Handshake = Handshake.None;
                // Set the read/write timeouts
                serialPortCOM.ReadTimeout = -1;
                // A read of -1 waits indefinitely, but the receive thread only asks for bytes
                // BytesToRead already reports; a write blocked for over a second throws, and
                // SendPacket turns that into false.
                serialPortCOM.WriteTimeout = 1000;
                // A missing or busy port throws here, and a null port name throws at PortName;
                // either way the catch returns false before any thread is started.
                serialPortCOM.Open();
                // Set before Start so the new thread's while loop does not exit at once.
                RxHandlerThreadRun = 1;
                RX_thread = new Thread(RxHandlerThread);
                RX_thread.Start();



                ConnectedStatus.Connected = 1;
                ConnectedStatus.StatusPaused = 0;

                return (true);
            }
            catch (Exception)
            {

                // After a failed open the port object stays constructed but closed, so IsOpen
                // reports 0.
                ConnectedStatus.Connected = 0;
                ConnectedStatus.ConnectedTimer = 0;
                return (false);
            }

        }

        /**************************************************************************************************/
        public int Closecomport()
        {

            // Clearing the flag stops the receive thread after its current pass. Close waits for
            // the thread to finish, so it neither reads the port being closed nor runs beside the
            // thread of the next open.
            RxHandlerThreadRun = 0;
            ConnectedStatus.Connected = 0;
            RX_thread?.Join();

            try
            {
                // Before any port exists this throws NullReferenceException, which the empty catch
                // absorbs, so Closecomport can be called at any time.
                if (serialPortCOM.IsOpen == true)
                {
                    serialPortCOM.Close();
                    serialPortCOM.Dispose();

                }

            }
            catch (Exception)
            {

            }
            ConnectedStatus.Connected = 0;
            // Always 1; callers get no failure signal.
            return 1;

        }
        /**************************************************************************************************/
        public ushort IsOpen()
        {
            ushort ret = 0;
             try
            {
            if (serialPortCOM.IsOpen == true)
            {
                ret = 1;
                }

            }
            catch
            {
            }

            // A lost link outranks the port state: 2 is returned even while the port still reports
            // open, so a dropped link can be told from a plain close.
            if (ConnectedStatus.Connected == 2)
            {
                ret = 2;
            }

            return (ret);
        }


        public ushort SetComPort(string port)
        {
            COMConfiguration.ComPort = port;
            return (1);
        }


        /**************************************************************************************************/
        public bool CanDisconnected()
        {
            // Stops the receive loop without closing the port or waiting for the thread;
            // afterwards SendPacket returns false while the port stays open until Closecomport.
            RxHandlerThreadRun = 0;
            ConnectedStatus.Connected = 0;
            return (true);
        }
        /**************************************************************************************************/

        /* Send a message packet to the device */

        public bool SendPacket(int Len,string TxData)
        {
            char[] buffer = new char[50];
            int count;
            System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(30);
            try
            {
                // Sending needs both an open port and a running receive thread, so after a lost
                // link or CanDisconnected this returns false.
                if ((serialPortCOM.IsOpen == true) && (RxHandlerThreadRun == 1))
                {
                    sbMessage = sbMessage.Append(":");
                    for (count = 0; count < Len; count++)
                    {
                        // Only the first Len characters of TxData are used; a Len beyond its
                        // length throws, and the catch returns false.
                        sbMessage.AppendFormat("{0:X2}", TxData[count]);
                    }
                    string convertedString = sbMessage.ToString();
                    // The checksum covers the ':' and the data but not the ',' or the digits after
                    // it, which is the same span CheckCRC sums on receipt.
                    string myChecksum = CalculateChecksum(convertedString);

                    sbMessage = sbMessage.Append(",");
                    sbMessage = sbMessage.Append(myChecksum);
                    sbMessage = sbMessage.Append("\r");

                    buffer = sbMessage.ToString().ToCharArray();
                    // Drops bytes still queued from an earlier write before this frame goes out.
                    serialPortCOM.DiscardOutBuffer();
                    serialPortCOM.Write(buffer, 0, buffer.Length);

                    return (true);

                }
                else
                {
                    return (false);
                }
            }
            catch (Exception)
            {
                return (false);
            }
        }
        /**************************************************************************************************/
        private string CalculateChecksum(string dataToCalculate)
        {
            // ASCII encoding turns any character above 127 into '?', so such a character counts as
            // 63.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(dataToCalculate);
            byte sum = 0;
            foreach (byte singlebyte in bytes)
            {
                // The byte sum wraps modulo 256: for ":AB" it is 58+65+66 = 189, giving "189"; for
                // ":zz" it is 58+122+122 = 302, which wraps to 46 and is returned as "046".
                sum += singlebyte;
            }

            return sum.ToString("D3");
        }

        /***************************************************************************************************/
        int CheckCRC(byte[] p)
        {

            // Returns 1 when the three received checksum digits equal the byte sum of everything
            // before the first ',', the ':' included; for ":AB,189\r" both are 189. Any parse
            // failure returns 0.
            char[] CRC = new char[4];

            int cnt = 0;
            byte CRC_calc = 0, CRC_rx = 0;

            try
            {

                // With no ',' in the first 100 bytes, the scan stops at 100 and the checksum
                // digits are taken from just past that point.
                for (cnt = 0; (cnt < RX_BUFFER_DATA_LENGTH_MAX) && (p[cnt] != ','); cnt++)
                {
                    CRC_calc = (byte)(CRC_calc + p[cnt]);
                }
                CRC_calc &= 0xff;

                // Steps over the ',' to the three checksum digits.
                cnt++;
                CRC[0] = (char)(p[cnt++]);
                CRC[1] = (char)(p[cnt++]);
                CRC[2] = (char)(p[cnt++]);

                // Parsed as decimal, so "256" or any non-digit throws into the catch, giving 0.
                CRC_rx = System.Convert.ToByte(new string(CRC));

                if (CRC_calc == CRC_rx) { return (1); }

            }
            catch
            {
                CRC_calc++;
            }
            return (0);
        }

        /**************************************************************************************************/
        public void RxHandlerThread()
        {
            // Both buffers are one byte longer than the port's read buffer: RxData collects the
            // current frame, and serialPortRXbuffer holds each raw read.
            byte[] RxData = new byte[serialPortCOM.ReadBufferSize + 1];

            byte[] serialPortRXbuffer = new byte[serialPortCOM.ReadBufferSize + 1];
            int ClearIndex, j;
            int ProgIndex, BytesIn;
            int PacketIndex = 0;
            int ch;
            RxStateEnum RxState = RxStateEnum.RX_WAIT_SYNC;
            int start_rx = 0;
            int RxPointer = 0;
            int NoRxDataCnt = 0;
            int valid = 0;
            //Reset Rx Buffer
            for (j = 0; j < RX_BUFFER_PACKET_MAX; j++)
            {
                // Every start of the thread gives each slot a fresh 100-char array, blanking data
                // left from an earlier connection; Valid flags are not reset.
                this.RXPacket[j].RxData = new char[RX_BUFFER_DATA_LENGTH_MAX];
            }
            /**************************************************************/
            /* This is the state machine to sort the received data from the comport */
            while (RxHandlerThreadRun > 0)
            {
                // Polls every millisecond instead of blocking in Read.
                Thread.Sleep(1);

                if (serialPortCOM.IsOpen)
                {
                    try
                    {
                        if (serialPortCOM.BytesToRead > 0)
                        {
                            // Number of bytes in the buffer
                            BytesIn = serialPortCOM.BytesToRead;

                            // Read the bytes into the buffer
                            BytesIn = serialPortCOM.Read(serialPortRXbuffer, 0, BytesIn);
                            ProgIndex = 0;
                            RXstatus.CurrentBufferLength = BytesIn;
                            do
                            {
                                ch = (int)(serialPortRXbuffer[ProgIndex]);
                                // A ':' anywhere, even inside a frame, discards the partial frame
                                // and starts a new one with the ':' as its first byte.
                                if ((byte)(ch) == 0x3a)        //Look for leading command for start of packet
                                {
                                    start_rx = 1;
                                }

                                /* Sync for the Start of a Packet */
                                if (start_rx == 1)
                                {
                                    start_rx = 0;
                                    RxPointer = 0;
                                    RxState = RxStateEnum.RX_WAIT_PACKET;
                                    // Only the first 28 bytes are cleared at sync; the whole
                                    // buffer is cleared after each '\r'.
                                    for (ClearIndex = 0; ClearIndex < 28; ClearIndex++)
                                    {
                                        RxData[ClearIndex] = 0x00;

                                    }



                                }

                                // Bytes that arrive in RX_WAIT_SYNC match no case and are dropped.
                                switch (RxState)
                                {

                                        /****************************************************************************************************/

                                        /* Loop through buffer from Comport while receiving a message */
                                    case RxStateEnum.RX_WAIT_PACKET:
                                        //save all to array
                                        RxData[RxPointer++] = (byte)(ch);  //save the array

                                        if (RxData[RxPointer - 1] == 0x0d)  //Look for Carriage Return
                                        {
                                            valid = 1;
                                        }

                                        /* We Have a message with Carriage Return */
                                        //check for CRC
                                        if (valid == 1)
                                        {
                                            valid = 0;

                                            /* First Check if we have a good packet with CRC matching */
                                            if (CheckCRC(RxData) == 1)
                                            {
                                                /* THE PACKET IS GOOD */
                                                /* Find a buffer to save this packet which isn't in use */
                                                for (PacketIndex = 0; PacketIndex < RX_BUFFER_PACKET_MAX; PacketIndex++)
                                                {
                                                    /* Have we found an empty buffer */
                                                    if (RXPacket[PacketIndex].Valid == 0)
                                                    {
                                                        RxState = RxStateEnum.RX_WAIT_SYNC;
                                                        break;
                                                    }
                                                }
                                                // A good packet is dropped without any flag when all
                                                // 20 slots are waiting or when it is longer than 100
                                                // bytes; the 8-byte frame ":AB,189\r" is stored with
                                                // DataLength 8.
                                                if ((PacketIndex < RX_BUFFER_PACKET_MAX) && (RxPointer <= RX_BUFFER_DATA_LENGTH_MAX))
                                                {
                                                    RXPacket[PacketIndex].DataLength = (byte)RxPointer;

                                                    /* Store a message packet */
                                                    for (j = 0; j < RxPointer; j++)
                                                    {
                                                        // Copies only RxPointer chars, so chars past
                                                        // DataLength in the slot may still hold the tail of
                                                        // an earlier, longer packet.
                                                        RXPacket[PacketIndex].RxData[j] = System.Convert.ToChar(RxData[j]);
                                                    }
                                                    RXPacket[PacketIndex].Valid = 1;
                                                    RXPacket[PacketIndex].CRC_Error = 0;
                                                }
                                            }
                                            else
                                            {
                                                // PacketIndex still holds the slot from the last
                                                // successful search (0 before any), or 20 after a
                                                // full table, which Math.Min turns into 19; the
                                                // failure flag is set on that slot.
                                                RXPacket[Math.Min(PacketIndex, RX_BUFFER_PACKET_MAX - 1)].CRC_Error = 1;
                                            }
                                            /* Clear the Receive buffer */
                                            for (int cnt = 0; cnt < serialPortCOM.ReadBufferSize; cnt++)
                                            {
                                                // Clears the whole frame buffer so the next frame
                                                // starts from zeros.
                                                RxData[cnt] = 0x00;
                                            }
                                            /* Wait for next packet */
                                            RxState = RxStateEnum.RX_WAIT_SYNC;
                                        }
                                        break;
                                        /****************************************************************************************************/
                                }
                                ProgIndex++;
                            }
                            while ((ProgIndex < BytesIn) || (RxState == RxStateEnum.RX_MOVE_DATA));
                        }
                    }
                    catch
                    {
                        // Any exception from the port ends the thread and marks the link lost; the
                        // message box is shown from this background thread.
                        RxHandlerThreadRun = 0;
                        ConnectedStatus.Connected = 2;
                        ConnectedStatus.RxProgress = 0;
                        MessageBox.Show("Lost Connection", "Error");
                    }
                    NoRxDataCnt = 0;
                }
                else
                {
                    Thread.Sleep(5);
                    // Counts consecutive passes with the port closed; the 201st pass stops the
                    // thread and sets Connected to 2, as a read failure does.
                    NoRxDataCnt++;
                    if (NoRxDataCnt > 200) //2 Seconds
                    {
                        RxHandlerThreadRun = 0;
                        ConnectedStatus.Connected = 2;
                        ConnectedStatus.RxProgress = 0;
                    }
                }



            }
        }

        /****************************************************************************************************/

        /* Get back a message packet */

        public char[] GetPacket()
        {
            int i;

            // Scans from slot 0, so the lowest waiting slot is returned first, which is not always
            // the oldest packet.
            for (i = 0; (i < RX_BUFFER_PACKET_MAX); i++)
            {
                if (RXPacket[i].Valid == 1)
                {
                    // A copy is taken before the slot is freed, since the receive thread may then
                    // store the next packet in it.
                    char[] packet = (char[])RXPacket[i].RxData.Clone();
                    RXPacket[i].Valid = 0;
                    return (packet);
                }
            }
            // With nothing waiting, a fresh zero-filled five-char array is returned; it can be
            // told from a stored packet by its length, since a stored packet comes back as the
            // full 100-char array.
            return (new char[5]);
        }
        /****************************************************************************************************/
        /* Get back and clear a packet CRC error flag */

        public byte ChecktheCRC()
        {
            int i;
            byte ret = 0;

            // Clears only the first flagged slot, so each call consumes one failure: 1 means a
            // failure was pending, 0 means none.
            for (i = 0; (i < RX_BUFFER_PACKET_MAX); i++)
            {
                if (RXPacket[i].CRC_Error == 1)
                {
                    ret = RXPacket[i].CRC_Error;
                    RXPacket[i].CRC_Error = 0;
                    break;
                }
            }
            return ret;
        }

    }
}
