// Stand-in for the WELSANIA Arduino-based thermometer: it answers the commands that src/Form1.cs
// sends on the device end of a virtual serial pair, from records that a plain text file holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AZ_Serial_Interface.Stubs
{
    public class Thermometer
    {
        const char ACK = '\u0006';

        /// <summary>
        /// Stored records as sent after C0: run number (3 hex), value in thousandths (4 hex),
        /// source code (2 characters).
        /// </summary>
        List<string> listRecords = new List<string>();
        int intNextRecord;

        /// <summary>
        /// Reads the records file: one record a line, as "run value source", run number and
        /// value in thousandths in hex, for example "001 3039 09".
        /// </summary>
        public Thermometer(string recordsPath)
        {
            foreach (string line in File.ReadAllLines(recordsPath))
            {
                string[] fields = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0)
                {
                    continue;
                }
                if (fields.Length != 3 || fields[2].Length != 2)
                {
                    throw new FormatException("Record must be \"run value source\": " + line);
                }
                int intRun = int.Parse(fields[0], NumberStyles.HexNumber);
                int intValue = int.Parse(fields[1], NumberStyles.HexNumber);
                listRecords.Add(intRun.ToString("X3") + intValue.ToString("X4") + fields[2]);
            }
        }

        /// <summary>
        /// Answers commands on the serial line at devicePath until it closes, writing each
        /// command received to log.
        /// </summary>
        public void Run(string devicePath, TextWriter log)
        {
            // Separate streams: one stream for both sends what it has read back with its next write.
            using (FileStream input = new FileStream(devicePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream output = new FileStream(devicePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                StringBuilder received = new StringBuilder();
                try
                {
                    int intByte;
                    while ((intByte = input.ReadByte()) != -1)
                    {
                        if (intByte == ACK)
                        {
                            continue;
                        }
                        received.Append((char)intByte);
                        if (received.Length < 4)
                        {
                            continue;
                        }
                        // A command is two characters and their checksum; on a mismatch the
                        // first character is dropped to find the next command.
                        string command = received.ToString(0, 2);
                        if (received.ToString(2, 2) != Checksum.checksumCalculate(command))
                        {
                            received.Remove(0, 1);
                            continue;
                        }
                        received.Clear();
                        log.WriteLine(command);
                        byte[] reply = Encoding.ASCII.GetBytes(ACK + answer(command));
                        output.Write(reply, 0, reply.Length);
                        output.Flush();
                    }
                }
                catch (IOException)
                {
                    // The serial line was closed.
                }
            }
        }

        /// <summary>
        /// The frame that follows the ACK of a command, or "" when there is none.
        /// </summary>
        string answer(string command)
        {
            switch (command)
            {
                case "A0":
                    return frame("A0");
                case "A1":
                    intNextRecord = 0;
                    return frame("B0" + listRecords.Count.ToString("X3"));
                case "A2":
                    return intNextRecord < listRecords.Count ? frame("C0" + listRecords[intNextRecord++]) : "";
                case "A4":
                    listRecords.Clear();
                    intNextRecord = 0;
                    return "";
            }
            return "";
        }

        static string frame(string text)
        {
            return text + Checksum.checksumCalculate(text) + "\r\n";
        }

        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Thermometer.exe DEVICE-PATH RECORDS-FILE");
                Environment.Exit(2);
            }
            new Thermometer(args[1]).Run(args[0], Console.Out);
        }
    }
}
