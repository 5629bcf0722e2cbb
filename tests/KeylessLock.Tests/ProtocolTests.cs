using System.IO;
using System.Text;
using COMns;
using Communication;
using LockStandIn;
using Xunit;

namespace KeylessLock.Tests
{
    public class ProtocolTests
    {
        static string Packet(char[] slot)
        {
            // A receive slot holds a packet ended by a carriage return, and only the text before
            // the first one is compared.
            return new string(slot).Split('\r')[0];
        }

        [Fact]
        public void ComClassFramesRequestsDropsRepliesWithABadChecksumAndHandsOutCopies()
        {
            new App().Dispose();   // the lock stand-in listens from here on
            var com = new COMClass();
            com.SetComPort(App.AppPort);
            Assert.True(com.Opencomport());
            try
            {
                // The lock answers only a request whose checksum it finds right.
                Assert.True(com.SendPacket(4, "0011"));
                // WaitFor stops on any non-null value, so an empty string marks the matching
                // reply.
                App.WaitFor(() => Packet(com.GetPacket()).StartsWith(":01101") ? "" : null);
                lock (App.Lock) Assert.Contains("0011", App.Lock.Requests);

                using (var lockSide = new FileStream(System.Environment.GetEnvironmentVariable("LOCK_PORT"), FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    string good = LockDevice.Frame("01004100" + "1F04D2");
                    int sum = int.Parse(LockDevice.Checksum(":01004100" + "1F04D2"));
                    // The same payload with its checksum raised by one, wrapped mod 256 and kept
                    // to three digits. For a sum of 255 the bad checksum is 000. It is written
                    // ahead of the good frame.
                    string bad = ":01004100" + "1F04D2," + ((sum + 1) % 256).ToString("D3") + "\r";
                    byte[] bytes = Encoding.ASCII.GetBytes(bad + good);
                    lockSide.Write(bytes, 0, bytes.Length);
                    lockSide.Flush();
                    char[] taken = null;
                    string first = App.WaitFor(() => { taken = com.GetPacket(); string p = Packet(taken); return p.StartsWith(":") ? p : null; });
                    Assert.Equal(":01004100" + "1F04D2," + LockDevice.Checksum(":01004100" + "1F04D2"), first);
                    // The bad frame yielded no packet, so after the good one GetPacket has nothing
                    // left.
                    Assert.Equal("", Packet(com.GetPacket()).Trim('\0'));

                    // The next packet fills the freed slot; the one taken stays as it was.
                    bytes = Encoding.ASCII.GetBytes(LockDevice.Frame("01002"));
                    lockSide.Write(bytes, 0, bytes.Length);
                    lockSide.Flush();
                    App.WaitFor(() => com.RXPacket[0].Valid == 1);
                    // taken still holds the first packet, so GetPacket handed out a copy rather
                    // than the slot itself.
                    Assert.Equal(first, Packet(taken));
                }
            }
            finally
            {
                com.Closecomport();
            }
        }

        [Theory]
        [InlineData("41", 0x41, 'A')]
        [InlineData("7a", 0x7A, 'z')]
        [InlineData("G1", 0, '\0')]
        [InlineData("1FF", 0, '\0')]
        public void HexDecodingTurnsFailuresIntoZero(string hex, int value, char character)
        {
            var com = new CommunicationClass();
            Assert.Equal(value, com.hex_decode_toByte(hex.ToCharArray()));
            Assert.Equal(character, com.hex_decode_toChar(hex.ToCharArray()));
        }
    }
}
