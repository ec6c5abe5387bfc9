using System;
using System.Text;

namespace AZ_Serial_Interface
{
    class Checksum
    {
        /// <summary>
        /// Gets the checksum of the input string, and converts into 2 byte string
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public static String checksumCalculate(String inputString)
        {
            byte[] writeBytes;
            writeBytes = Encoding.ASCII.GetBytes(inputString);

            int writeByteSum = 0;
            foreach (byte b in writeBytes)
            {
                // The ASCII byte values are added together. For "A0" that is 65 + 48 = 113, which
                // is 0x71.
                writeByteSum += b;
            }

            String checksum = writeByteSum.ToString("X2");

            //check for edge cases
            return checksum.Substring(checksum.Length - 2, 2);
        }
    }
}
