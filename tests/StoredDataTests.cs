using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AZ_Serial_Interface.Tests
{
    public class StoredDataTests
    {
        static string[][] rows(Bench bench)
        {
            // Each cell value is read as a string, one array for each grid row.
            return bench.control<DataGridView>("dataGridViewRuns").Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => (string)cell.Value).ToArray()).ToArray();
        }

        [Fact]
        public void GetDataFillsGridAskingOncePerRecord()
        {
            // 0x3039 is 12345 thousandths, shown as 12.345; run 0x00A is 10; a source code that is
            // not recognised is shown as it stands, with "Unable to Determine".
            using (Bench bench = new Bench("001 03E8 09", "002 3039 7x", "00A 0005 2c"))
            {
                bench.connect();
                bench.click("btnDataRetrieve");
                bench.waitFor(() => rows(bench).Length == 3);
                // Waits further after the third row, so that any extra A2 is counted too.
                bench.settle(500);
                Assert.Equal(new[]
                {
                    new[] { "1", "Absolute", "IR/Reflectance", "1.000" },
                    new[] { "2", "Unable to Determine", "7x", "12.345" },
                    new[] { "10", "Absolute", "Solar", "0.005" },
                }, rows(bench));
                // One A2 for each record, and none after the last.
                Assert.Equal(3, bench.Commands.Count(command => command == "A2"));
                Assert.False(bench.control<Label>("lbNoRecordsFound").Visible);
            }
        }

        [Fact]
        public void ClearDataLeavesNoRecordToGet()
        {
            using (Bench bench = new Bench("001 03E8 09"))
            {
                bench.connect();
                // A4 empties the device's records, so the A1 that follows is answered with a count
                // of zero.
                bench.click("btnClearData");
                bench.waitFor(() => bench.control<Label>("lbDataCleared").Visible);
                bench.click("btnDataRetrieve");
                bench.waitFor(() => bench.control<Label>("lbNoRecordsFound").Visible);
                Assert.False(bench.control<Label>("lbDataCleared").Visible);
                Assert.Empty(rows(bench));
                // With a count of zero, no A2 is sent at all.
                Assert.Equal(new[] { "A0", "A4", "A1" }, bench.Commands);
            }
        }
    }
}
