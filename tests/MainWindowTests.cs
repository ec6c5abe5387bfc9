/*
 * Checks the main window's title and icon on a form that is never shown, and traces the checksum
 * on a two-character command.
 */
using Xunit;

namespace AZ_Serial_Interface.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowHasTitleAndIcon()
        {
            using (Form1 form = new Form1())
            {
                Assert.Equal("WELSANIA Serial interface", form.Text);
                Assert.NotNull(form.Icon);
            }
        }

        [Fact]
        public void ChecksumKeepsLastTwoHexDigitsOfByteSum()
        {
            // 'A' (65) plus '0' (48) sums to 113, which is 0x71.
            Assert.Equal("71", Checksum.checksumCalculate("A0"));
            // "zzz" sums to 366, which is 0x16E.
            Assert.Equal("6E", Checksum.checksumCalculate("zzz"));
        }
    }
}
