/*
 * Saves the retrieved runs through the save dialog, answering the dialog from a timer. The same
 * bench first connects and fills the grid, then saves once with Save and once with Cancel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AZ_Serial_Interface.Tests
{
    public class SaveDataTests
    {
        /// <summary>
        /// Clicks Save Data and answers the save dialog with the named button, after typing
        /// strFileName when it is given; returns the file name that the dialog proposed.
        /// </summary>
        static string saveData(Bench bench, string strFileName, string strButton)
        {
            string strProposed = null;
            // A Windows Forms timer ticks on this thread's message loop, so its ticks still run
            // while the click waits on the dialog; every 50 ms a tick looks for the dialog by its
            // title.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Save run data");
                if (dialog != null)
                {
                    // Stopped first, so a later tick does not act on the same dialog a second time
                    // while it closes.
                    timer.Stop();
                    // The file name box is found by the proposed name it holds, which begins with
                    // "Run Data".
                    ComboBox fileName = dialog.Controls.OfType<ComboBox>().Single(box => box.Text.StartsWith("Run Data"));
                    strProposed = fileName.Text;
                    if (strFileName != null)
                    {
                        fileName.Text = strFileName;
                    }
                    dialog.Controls.OfType<Button>().Single(button => button.Text == strButton).PerformClick();
                }
            };
            timer.Start();
            bench.click("btnSaveData");
            // Runs once the click has returned; if no dialog ever appeared, strProposed is still
            // null.
            timer.Dispose();
            return strProposed;
        }

        [Fact]
        public void SaveDataWritesGridAndCancelWritesNothing()
        {
            // 0x3E8 is 1000 thousandths, shown as 1.000, and 0xBB8 is 3000, shown as 3.000.
            using (Bench bench = new Bench("001 03E8 09", "002 0BB8 1,"))
            {
                bench.connect();
                bench.click("btnDataRetrieve");
                bench.waitFor(() => bench.control<DataGridView>("dataGridViewRuns").Rows.Count == 2);

                string strProposed = saveData(bench, Path.Combine(bench.strDir, "runs"), "Save");
                Assert.Equal("Run Data " + DateTime.Now.ToString("MM-dd-yyyy"), strProposed);
                // The source "1," is written as "1;", so that the comma does not open a fifth
                // field in the line.
                Assert.Equal("Run#,Measurement ,Source,Value,\r\n"
                    + "1,Absolute,IR/Reflectance,1.000,\r\n"
                    + "2,Unable to Determine,1;,3.000,\r\n", File.ReadAllText(Path.Combine(bench.strDir, "runs.csv")));

                saveData(bench, null, "Cancel");
                // The proposed name is tested as a path relative to the working directory.
                Assert.False(File.Exists(strProposed));
            }
        }
    }
}
