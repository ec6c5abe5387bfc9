namespace AZ_Serial_Interface
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.cbPortName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.lblErrorSelect = new System.Windows.Forms.Label();
            this.gbSerialConn = new System.Windows.Forms.GroupBox();
            this.lbConnected = new System.Windows.Forms.Label();
            this.lblErrorComPort = new System.Windows.Forms.Label();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.lbNoRecordsFound = new System.Windows.Forms.Label();
            this.lbDataCleared = new System.Windows.Forms.Label();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.dataGridViewRuns = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClearData = new System.Windows.Forms.Button();
            this.btnDataRetrieve = new System.Windows.Forms.Button();
            this.gbSerialConn.SuspendLayout();
            this.gbData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRuns)).BeginInit();
            this.SuspendLayout();
            // 
            // cbPortName
            // 
            this.cbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPortName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPortName.FormattingEnabled = true;
            this.cbPortName.Location = new System.Drawing.Point(67, 61);
            this.cbPortName.Name = "cbPortName";
            this.cbPortName.Size = new System.Drawing.Size(156, 28);
            this.cbPortName.TabIndex = 0;
            this.cbPortName.DropDown += new System.EventHandler(this.cbPortName_DropDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(90, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Serial Port";
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(320, 56);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(117, 37);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblErrorSelect
            // 
            this.lblErrorSelect.AutoSize = true;
            this.lblErrorSelect.ForeColor = System.Drawing.Color.DarkRed;
            this.lblErrorSelect.Location = new System.Drawing.Point(76, 18);
            this.lblErrorSelect.Name = "lblErrorSelect";
            this.lblErrorSelect.Size = new System.Drawing.Size(361, 20);
            this.lblErrorSelect.TabIndex = 3;
            this.lblErrorSelect.Text = "Must select an available port before connecting";
            this.lblErrorSelect.Visible = false;
            // 
            // gbSerialConn
            // 
            this.gbSerialConn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSerialConn.Controls.Add(this.lbConnected);
            this.gbSerialConn.Controls.Add(this.lblErrorComPort);
            this.gbSerialConn.Controls.Add(this.label1);
            this.gbSerialConn.Controls.Add(this.btnConnect);
            this.gbSerialConn.Controls.Add(this.lblErrorSelect);
            this.gbSerialConn.Controls.Add(this.cbPortName);
            this.gbSerialConn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSerialConn.Location = new System.Drawing.Point(17, 28);
            this.gbSerialConn.Name = "gbSerialConn";
            this.gbSerialConn.Size = new System.Drawing.Size(508, 127);
            this.gbSerialConn.TabIndex = 4;
            this.gbSerialConn.TabStop = false;
            this.gbSerialConn.Text = "Serial Connection";
            // 
            // lbConnected
            // 
            this.lbConnected.AutoSize = true;
            this.lbConnected.ForeColor = System.Drawing.Color.ForestGreen;
            this.lbConnected.Location = new System.Drawing.Point(306, 96);
            this.lbConnected.Name = "lbConnected";
            this.lbConnected.Size = new System.Drawing.Size(146, 20);
            this.lbConnected.TabIndex = 5;
            this.lbConnected.Text = "Device Connected";
            this.lbConnected.Visible = false;
            // 
            // lblErrorComPort
            // 
            this.lblErrorComPort.AutoSize = true;
            this.lblErrorComPort.ForeColor = System.Drawing.Color.DarkRed;
            this.lblErrorComPort.Location = new System.Drawing.Point(63, 92);
            this.lblErrorComPort.Name = "lblErrorComPort";
            this.lblErrorComPort.Size = new System.Drawing.Size(166, 20);
            this.lblErrorComPort.TabIndex = 4;
            this.lblErrorComPort.Text = "Com port unavailable";
            this.lblErrorComPort.Visible = false;
            // 
            // gbData
            // 
            this.gbData.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbData.Controls.Add(this.lbNoRecordsFound);
            this.gbData.Controls.Add(this.lbDataCleared);
            this.gbData.Controls.Add(this.btnSaveData);
            this.gbData.Controls.Add(this.dataGridViewRuns);
            this.gbData.Controls.Add(this.btnClearData);
            this.gbData.Controls.Add(this.btnDataRetrieve);
            this.gbData.Enabled = false;
            this.gbData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbData.Location = new System.Drawing.Point(17, 171);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(508, 527);
            this.gbData.TabIndex = 6;
            this.gbData.TabStop = false;
            this.gbData.Text = "Stored Data";
            // 
            // lbNoRecordsFound
            // 
            this.lbNoRecordsFound.AutoSize = true;
            this.lbNoRecordsFound.ForeColor = System.Drawing.Color.Maroon;
            this.lbNoRecordsFound.Location = new System.Drawing.Point(172, 81);
            this.lbNoRecordsFound.Name = "lbNoRecordsFound";
            this.lbNoRecordsFound.Size = new System.Drawing.Size(149, 20);
            this.lbNoRecordsFound.TabIndex = 5;
            this.lbNoRecordsFound.Text = "No Records Found";
            this.lbNoRecordsFound.Visible = false;
            // 
            // lbDataCleared
            // 
            this.lbDataCleared.AutoSize = true;
            this.lbDataCleared.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbDataCleared.Location = new System.Drawing.Point(150, 20);
            this.lbDataCleared.Name = "lbDataCleared";
            this.lbDataCleared.Size = new System.Drawing.Size(199, 20);
            this.lbDataCleared.TabIndex = 4;
            this.lbDataCleared.Text = "Data Cleared Succesfully";
            this.lbDataCleared.Visible = false;
            // 
            // btnSaveData
            // 
            this.btnSaveData.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSaveData.Location = new System.Drawing.Point(198, 478);
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(96, 30);
            this.btnSaveData.TabIndex = 3;
            this.btnSaveData.Text = "Save Data";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // dataGridViewRuns
            // 
            this.dataGridViewRuns.AllowUserToAddRows = false;
            this.dataGridViewRuns.AllowUserToDeleteRows = false;
            this.dataGridViewRuns.AllowUserToResizeColumns = false;
            this.dataGridViewRuns.AllowUserToResizeRows = false;
            this.dataGridViewRuns.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.dataGridViewRuns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRuns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dataGridViewRuns.Location = new System.Drawing.Point(6, 115);
            this.dataGridViewRuns.Name = "dataGridViewRuns";
            this.dataGridViewRuns.ReadOnly = true;
            this.dataGridViewRuns.RowTemplate.Height = 24;
            this.dataGridViewRuns.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewRuns.Size = new System.Drawing.Size(495, 357);
            this.dataGridViewRuns.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Run#";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 60;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column3.HeaderText = "Measurement ";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 125;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column4.HeaderText = "Source";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 125;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column5.HeaderText = "Value";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // btnClearData
            // 
            this.btnClearData.Location = new System.Drawing.Point(310, 44);
            this.btnClearData.Name = "btnClearData";
            this.btnClearData.Size = new System.Drawing.Size(108, 34);
            this.btnClearData.TabIndex = 1;
            this.btnClearData.Text = "Clear Data";
            this.btnClearData.UseVisualStyleBackColor = true;
            this.btnClearData.Click += new System.EventHandler(this.btnClearData_Click);
            // 
            // btnDataRetrieve
            // 
            this.btnDataRetrieve.Location = new System.Drawing.Point(80, 44);
            this.btnDataRetrieve.Name = "btnDataRetrieve";
            this.btnDataRetrieve.Size = new System.Drawing.Size(108, 32);
            this.btnDataRetrieve.TabIndex = 0;
            this.btnDataRetrieve.Text = "Get Data";
            this.btnDataRetrieve.UseVisualStyleBackColor = true;
            this.btnDataRetrieve.Click += new System.EventHandler(this.btnDataRetrieve_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(537, 685);
            this.Controls.Add(this.gbData);
            this.Controls.Add(this.gbSerialConn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "WELSANIA Serial interface";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.gbSerialConn.ResumeLayout(false);
            this.gbSerialConn.PerformLayout();
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRuns)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbPortName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConnect;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Label lblErrorSelect;
        private System.Windows.Forms.GroupBox gbSerialConn;
        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.Button btnClearData;
        private System.Windows.Forms.Button btnDataRetrieve;
        private System.Windows.Forms.DataGridView dataGridViewRuns;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.Label lblErrorComPort;
        private System.Windows.Forms.Label lbDataCleared;
        private System.Windows.Forms.Label lbConnected;
        private System.Windows.Forms.Label lbNoRecordsFound;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    }
}
