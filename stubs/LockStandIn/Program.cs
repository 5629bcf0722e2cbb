// Stand-in for the keyless lock: LockStandIn <lock side of the pty> [firmware version].
// Standard input takes "card <facility> <number>" to present a card at the lock, "state" to
// print what the lock holds, and "quit".
using System;
using System.Globalization;

namespace LockStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var device = new LockDevice();
            if (args.Length > 1) device.FirmwareVersion = args[1];
            device.Start(args[0]);
            Console.WriteLine("lock stand-in on " + args[0] + ", firmware " + device.FirmwareVersion);
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 3 && words[0] == "card")
                    device.PresentCard(int.Parse(words[1], CultureInfo.InvariantCulture), int.Parse(words[2], CultureInfo.InvariantCulture));
                else if (words.Length == 1 && words[0] == "state")
                    Console.WriteLine(device.Describe());
                else
                    Console.WriteLine("commands: card <facility> <number> | state | quit");
            }
        }
    }
}
