/*
 * Drives a serial link to an external device from a Windows Forms window, where the user picks a
 * port, connects, asks for stored records, clears them and saves the table to a file. Every
 * command sent is a two-character code followed by the two-hex-digit checksum from
 * Checksum.checksumCalculate. Replies arrive on the serial port's event thread in
 * DataReceivedHandler, which acknowledges them and passes them to parseCommand; that method
 * updates the shared record counter and adds grid rows. Because those replies are handled off the
 * UI thread, every screen change they cause is queued through small BeginInvoke helpers. The
 * Connect button's text doubles as the connection state.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AZ_Serial_Interface
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Number of records still to fetch. It is set from a B0 reply and lowered by one on each
        /// C0 reply, so both cases in parseCommand share it.
        /// </summary>
        int intDataStructElements;
        /// <summary>
        /// Set to true when a reply starting with "A" is parsed; nothing in this class resets it.
        /// </summary>
        bool blConnected;
        /// <summary>
        /// Written by WriteDataToCells for each record before the row is queued; defaults to
        /// "Unable to Determine" when the source code is not recognised.
        /// </summary>
        string stringMeasurementType;
        /// <summary>
        /// Holds the decoded source name, or the raw two source characters when no code matches.
        /// </summary>
        string stringMeasurementSource;

        public Form1()
        {
            InitializeComponent();
            // A fixed border with no maximize or minimize box keeps the window at the designer's
            // layout size.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The disconnect command is sent before Close because disconnectDevice writes only
            // while the port is open; closing first would skip it.
            if (serialPort1.IsOpen)
            {
               disconnectDevice();
               serialPort1.Close();
            }
        }
        private void cbPortName_DropDown(object sender, EventArgs e)
        {
             string[] ports = SerialPort.GetPortNames();

             // The list is rebuilt each time it drops down, so ports plugged in or removed since
             // the last look are shown and stale ones vanish.
             cbPortName.Items.Clear();

             foreach (string port in ports)
             {
                 cbPortName.Items.Add(port);
             }
        }
        /// <summary>
        /// Connects to a device when connect button is clicked 
        /// </summary>
        private async void connectToDevice()
        {
            // With the checksum added this becomes "A071": 'A' (65) plus '0' (48) is 113, which is
            // hex 71.
            String inputString = "A0";
            String checksum = Checksum.checksumCalculate(inputString);
            String outputString = inputString + checksum;

            // Called right after Open succeeds, so the port is normally open here.
            if (serialPort1.IsOpen)
            {
                //must wait for arduino to initialize
                await Task.Delay(1000);
                // Disconnect may have closed the port during the wait.
                if (!serialPort1.IsOpen)
                {
                    return;
                }
                // The data group is enabled only once the command has been written; the "Device
                // Connected" label waits for an "A" reply in parseCommand.
                serialPort1.Write(outputString);
                enabledisableDatagridview(true);
            }
        }
         /// <summary>
        /// Sends a signal to disconnect to a connected device
        /// </summary>
        private void disconnectDevice()
        {
            //connection request
            String inputString = "A5";

            //get checksum
            String checksum = Checksum.checksumCalculate(inputString);

            //this is the data to send to the WELSANIA Arduino Based Thermometer device
            String outputString = inputString + checksum;

            // If the port is already closed, nothing is sent and the labels and data group are
            // left as they are.
            if (serialPort1.IsOpen)
            {
                serialPort1.Write(outputString);
                // Both helpers queue their change through BeginInvoke, so the label and group
                // update after this method returns.
                lbConnectedSet(false);
                enabledisableDatagridview(false);
            }
        }
        /// <summary>
        /// Hides every status and error label so only the outcome of the next action is shown.
        /// </summary>
        private void VisibleOFF()
        {
            lblErrorSelect.Visible = false;
            lblErrorComPort.Visible = false;
            lbDataCleared.Visible = false;
            lbNoRecordsFound.Visible = false;
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {
            VisibleOFF();
            
            // Any rows from an earlier session are cleared whether the user is connecting or
            // disconnecting.
            clearDataGridview();

            // The error is shown, but with no port chosen the Connect branch below is skipped and
            // only Disconnect can still run.
            if (cbPortName.Text == "")
            {
                lblErrorSelect.Visible = true;
            }
            //Disconnect
            if (btnConnect.Text == "Disconnect")
            {
                btnConnect.Text = "Connect";

                // When the port has already closed, only the button text is reset.
                if (serialPort1.IsOpen)
                {
                    disconnectDevice();
                    serialPort1.Close();
                    return;
                }
            }
            //Connect
            else if(btnConnect.Text == "Connect" && cbPortName.Text != "")
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                
                // The text is switched before Open; if Open throws, the catch sets it back so the
                // button keeps matching the port state.
                btnConnect.Text = "Disconnect"; 

                //setup port properties
                serialPort1.PortName = cbPortName.Text;
                // Fixed settings of 9600 baud, 8 data bits, no parity and one stop bit must match
                // the device's serial setup.
                serialPort1.BaudRate = 9600;
                serialPort1.DataBits = 8;
                serialPort1.Parity = Parity.None;
                serialPort1.StopBits = StopBits.One;

                if (!serialPort1.IsOpen)
                {
                    try
                    {
                        serialPort1.Open();
                        // Removing before adding keeps exactly one handler attached, so
                        // reconnecting does not deliver each reply twice.
                        serialPort1.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
                        serialPort1.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);

                        //run connect procedures
                        connectToDevice();
                    }
                    catch (Exception ex)
                    {
                        // Open throws when the port is missing or in use; the error label tells
                        // the user and the form stays disconnected.
                        lblErrorComPort.Visible = true;
                        btnConnect.Text = "Connect";
                    }
                }
            }
        }

        private void btnClearData_Click(object sender, EventArgs e)
        {
            if (serialPort1.IsOpen)
            {
                //connection request
                String inputString = "A4";

                //get checksum
                String checksum = Checksum.checksumCalculate(inputString);

                //this is the data to send to the WELSANIA Arduino Based Thermometer device
                String outputString = inputString + checksum;

                //send command
                serialPort1.Write(outputString);
                // The "cleared" label appears as soon as the command is written; no reply from the
                // device is checked first.
                visibleLabelDatacleared(true);
                visibleLabelRecordsFound(false);
            }
        }
        /// <summary>
        /// Asks for one record; parseCommand calls it again after each C0 reply while the counter
        /// stays above zero.
        /// </summary>
        private void getRecordData()
        {
            if (serialPort1.IsOpen)
            {
                //connection request
                String inputString = "A2";
                //get checksum
                String checksum = Checksum.checksumCalculate(inputString);
                //this is the data to send to the WELSANIA Arduino Based Thermometer device
                String outputString = inputString + checksum;

                serialPort1.Write(outputString);
            }
        }
        private void ACK()
        {
            // A single 0x06 byte, the ASCII acknowledge control character, sent raw with no
            // command code or checksum.
            byte[] outputByte = new byte[] { 0x06 };
            
            if(serialPort1.IsOpen)
            {
                serialPort1.Write(outputByte, 0, 1);
            }
        }
        /// <summary>
        /// This and the helpers below may be called from the serial event thread, so they queue the
        /// change onto the UI thread with BeginInvoke rather than touching the control directly.
        /// </summary>
        private void visibleLabelRecordsFound(bool blVisible)
        {
            MethodInvoker action = () => lbNoRecordsFound.Visible = blVisible;
            dataGridViewRuns.BeginInvoke(action);
        }
        private void visibleLabelDatacleared(bool blVisible)
        {
            MethodInvoker action = () => lbDataCleared.Visible = blVisible;
            dataGridViewRuns.BeginInvoke(action);
        }
        private void clearDataGridview()
        {
            MethodInvoker action = () => this.dataGridViewRuns.Rows.Clear();
            MethodInvoker action1 = () => this.dataGridViewRuns.Refresh();
            // Both delegates are queued in order, so the rows are cleared before the refresh runs.
            dataGridViewRuns.BeginInvoke(action);
            dataGridViewRuns.BeginInvoke(action1);
        }
        private void lbConnectedSet(bool blVisible)
        {
            MethodInvoker action = () => lbConnected.Visible = blVisible;
            lbConnected.BeginInvoke(action);
        }
        private void enabledisableDatagridview(bool blEnabled)
        {
            MethodInvoker action = () => gbData.Enabled = blEnabled;
            gbData.BeginInvoke(action);
        }
        /// <summary>
        /// Each call queues one row with the run number, type, source and formatted value, in the
        /// grid's column order.
        /// </summary>
        private void updateDataSet(string stringRunNumber, string stringMeasurementType, string MeasurementSource, string stringMeasurementValue)
        {
            MethodInvoker action = () => this.dataGridViewRuns.Rows.Add(stringRunNumber, stringMeasurementType, MeasurementSource, stringMeasurementValue);
            dataGridViewRuns.BeginInvoke(action);
        }
        /// <summary>
        /// Incoming data is here are parsed and appropriate actions performed for that data
        /// </summary>
        /// <param name="stringDataReceived"></param>
        private void parseCommand(string stringDataReceived)
        {
            try
            {
                // Reads of five characters or fewer are ignored; the length is checked before the
                // 0x06 bytes are removed.
                if (stringDataReceived.Length > 5)
                {
                    String recvd;

                    //exclude ACK from command
                    recvd = stringDataReceived.Replace('\u0006'.ToString(), "");

                    //get command
                    String strCommand = recvd.Substring(0, 2);

                    // Any reply that starts with "A" is switched on "A" alone, so every A-prefixed
                    // reply counts as a connect reply; other replies use their two-character code,
                    // and unmatched codes are ignored.
                    switch (strCommand.StartsWith("A")  ? strCommand.Substring(0, 1) : strCommand)
                    {
                        case "A": blConnected = true; //Connect
                            lbConnectedSet(true);
                            break;
                        case "B0": //Number of data entries
                            String strNumRecords;
                            // The count is three hex digits after the code; for example "B000A"
                            // gives "00A", which is 10 records.
                            strNumRecords = recvd.Substring(2, 3);
                            intDataStructElements = Convert.ToInt32(strNumRecords, 16);
                            visibleLabelRecordsFound(false);
                            visibleLabelDatacleared(false);
                            // A positive count starts the fetch loop with the first record
                            // request; zero shows "No Records Found" instead.
                            if(intDataStructElements > 0)
                            {
                                getRecordData();
                            }
                            if(intDataStructElements == 0)
                            {
                                visibleLabelRecordsFound(true);
                            }
                            break;

                        case "C0": //Retrieve Data
                            WriteDataToCells(recvd);
                            // Each C0 lowers the count by one and asks again while the count is
                            // above zero. With a count of 3 the device is sent A2 three times in
                            // all (after B0, then after the first two C0 replies).
                            intDataStructElements--;
                            if(intDataStructElements > 0)
                            {
                                getRecordData();
                            }
                            break;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Fixed positions: run number in characters 2 to 4 (hex), value in 5 to 8 (hex) and source
        /// in 9 and 10. For example "C000A03E809" gives run 10, value 1.000, Absolute
        /// IR/Reflectance. A reply shorter than eleven characters throws, and the catch drops that
        /// row.
        /// </summary>
        private void WriteDataToCells(String inputHex)
        {
            try
            {
                //Convert for run number and capture measurement type and source
                /*Source: 
                * 09 => Absolute IR/Reflectance
                * 29 => Absolute IR/Reflectance
                * 21 => Relative IR/Reflectance
                * 01 => Relative IR/Reflectance
                * 05 => Relative IR/Emmissivity 
                * 25 => Relative IR/Emmissivity 
                * 2d => Absolute IR/Emmissivity
                * 0= => Absolute IR/Emmissivity
                * 2= => Absolute IR/Emmissivity
                * 2c => Absolute Solar
                * 0< => Absolute Solar
                * 2< => Absolute Solar
                * 0c => Absolute Solar
                */

                int intRunNum = Convert.ToInt32(inputHex.Substring(2, 3), 16);                
                string stringRunNum = intRunNum.ToString();                
                string strSource = inputHex.Substring(9, 2);
                stringMeasurementType = "Unable to Determine";
                stringMeasurementSource = strSource;
                // The checks run one after another; the codes are distinct, so at most one
                // matches.
                if (strSource == "09")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "IR/Reflectance";
                }
                if (strSource == "29")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "IR/Reflectance";
                }
                if (strSource == "21")
                {
                    stringMeasurementType = "Relative";
                    stringMeasurementSource = "IR/Reflectance";
                }
                if (strSource == "01")
                {
                    stringMeasurementType = "Relative";
                    stringMeasurementSource = "IR/Reflectance";
                }
                if (strSource == "05")
                {
                    stringMeasurementType = "Relative";
                    stringMeasurementSource = "IR/Emmissivity";
                }
                if (strSource == "25")
                {
                    stringMeasurementType = "Relative";
                    stringMeasurementSource = "IR/Emmissivity";
                }
                if (strSource == "2d")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "IR/Emmissivity";
                }
                if (strSource == "0=")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "IR/Emmissivity";
                }
                if (strSource == "2=")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "IR/Emmissivity";
                }
                if (strSource == "2c")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "Solar";
                }
                if (strSource == "0<")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "Solar";
                }
                if (strSource == "2<")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "Solar";
                }
                if (strSource == "0c")
                {
                    stringMeasurementType = "Absolute";
                    stringMeasurementSource = "Solar";
                }

                //Convert for value
                int intVal = Convert.ToInt32(inputHex.Substring(5, 4), 16);
                // The value is stored as thousandths. For example hex "03E8" is 1000, which pads
                // to "1000" and becomes "1.000", 5 becomes "0.005" and 12345 becomes "12.345".
                string strVal = intVal.ToString().PadLeft(4, '0');
                // For inputs under 1000 the padding to four digits makes sure there is a digit
                // before the point.
                strVal = strVal.Insert(strVal.Length - 3, ".");

                updateDataSet(stringRunNum, stringMeasurementType, stringMeasurementSource, strVal);
            }
            catch(Exception ex) 
            {
                
            }                     
        }
        /// <summary>
        /// SerialPort raises this event on a worker thread, not the UI thread, which is why
        /// parseCommand only reaches the screen through BeginInvoke.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            string inData = "";

            // The pause lets the rest of a message reach the buffer, so ReadExisting gets a whole
            // reply rather than a fragment.
            Thread.Sleep(100);
            // Disconnect may have closed the port during the pause.
            if (!serialPort1.IsOpen)
            {
                return;
            }
            inData = serialPort1.ReadExisting();
            // Every read is acknowledged unless it is exactly one 0x06 byte, so acknowledgements
            // from the device are not answered with another one.
            if (inData != '\u0006'.ToString())
            {
                ACK();
            }
           parseCommand(inData);
        }

        private void btnDataRetrieve_Click(object sender, EventArgs e)
        {            
            // The grid is emptied first; rows are added later from the receive thread as B0 and C0
            // replies are parsed.
            clearDataGridview();
            //connection request
            String inputString = "A1";
            
            //get checksum
            String checksum = Checksum.checksumCalculate(inputString);
            
            //this is the data to send to the WELSANIA Arduino Based Thermometer device
            String outputString = inputString + checksum;

            // With the port closed the click only clears the grid.
            if(serialPort1.IsOpen)
            {
                serialPort1.Write(outputString);
            }
        }

        private void btnSaveData_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV file (*.csv)|*.csv|Text file (*.txt)|*.txt";
            saveFileDialog1.Title = "Save run data";
            DateTime datetime = DateTime.Now;
            // The default name carries the current date as month-day-year; the file content is the
            // same whichever extension filter is chosen.
            saveFileDialog1.FileName = "Run Data " + datetime.ToString("MM-dd-yyyy");
            saveFileDialog1.AddExtension = true;
            DialogResult dialogResult = saveFileDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK && saveFileDialog1.FileName != "")
            {
                string columnHeaders = string.Empty;

                foreach (DataGridViewColumn column in dataGridViewRuns.Columns)
                {
                    // Every line, headers included, ends with a trailing comma before the CRLF.
                    columnHeaders += column.HeaderText + ",";
                }
                columnHeaders += "\r\n";

                foreach (DataGridViewRow row in dataGridViewRuns.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Commas inside a cell become semicolons so they do not split the value
                        // into extra CSV columns.
                        columnHeaders += cell.Value.ToString().Replace(",", ";") + ",";
                    }

                    columnHeaders += "\r\n";
                }
                // WriteAllText replaces any existing file at the chosen path.
                System.IO.File.WriteAllText(saveFileDialog1.FileName, columnHeaders);
            }
        }
    }
}
