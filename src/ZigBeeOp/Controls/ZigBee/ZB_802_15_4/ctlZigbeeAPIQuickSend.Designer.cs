namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
    partial class ctlZigbeeApiQuickSend
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ZigBeeOp.ZigBee.ZigBeeAddress zigBeeAddress1 = new ZigBeeOp.ZigBee.ZigBeeAddress();
            this.cmboType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numFrameID = new System.Windows.Forms.NumericUpDown();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.txtPara = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbPara = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ctlZigBeeAddress1 = new ctlZigBeeAddress();
            this.cmboShowFormat = new System.Windows.Forms.ComboBox();
            this.numOption = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numRate = new System.Windows.Forms.NumericUpDown();
            this.btnSend = new System.Windows.Forms.Button();
            this.chkAddToList = new System.Windows.Forms.CheckBox();
            this.btnSendRepeatly = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.timerRepeat = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numFrameID)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOption)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRate)).BeginInit();
            this.SuspendLayout();
            // 
            // cmboType
            // 
            this.cmboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboType.DropDownWidth = 200;
            this.cmboType.FormattingEnabled = true;
            this.cmboType.Items.AddRange(new object[] {
            "AT Command",
            "AT Command Queue Parameter Value",
            "Transmit Request 64 Bits Address",
            "Transmit Request 16 Bits Address",
            "Remote AT Command"});
            this.cmboType.Location = new System.Drawing.Point(72, 3);
            this.cmboType.Name = "cmboType";
            this.cmboType.Size = new System.Drawing.Size(155, 21);
            this.cmboType.TabIndex = 0;
            this.cmboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Type";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(392, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Frame ID";
            // 
            // numFrameID
            // 
            this.numFrameID.Location = new System.Drawing.Point(450, 27);
            this.numFrameID.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numFrameID.Name = "numFrameID";
            this.numFrameID.Size = new System.Drawing.Size(47, 20);
            this.numFrameID.TabIndex = 2;
            this.numFrameID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(72, 28);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(47, 20);
            this.txtCommand.TabIndex = 4;
            // 
            // txtPara
            // 
            this.txtPara.Location = new System.Drawing.Point(72, 52);
            this.txtPara.Name = "txtPara";
            this.txtPara.Size = new System.Drawing.Size(306, 20);
            this.txtPara.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Command";
            // 
            // lbPara
            // 
            this.lbPara.AutoSize = true;
            this.lbPara.Location = new System.Drawing.Point(7, 56);
            this.lbPara.Name = "lbPara";
            this.lbPara.Size = new System.Drawing.Size(60, 13);
            this.lbPara.TabIndex = 1;
            this.lbPara.Text = "Parameters";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(284, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Option";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(694, 99);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quick Send - XBee && XBee-PRO 802.15.4";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ctlZigBeeAddress1);
            this.panel2.Controls.Add(this.numFrameID);
            this.panel2.Controls.Add(this.cmboShowFormat);
            this.panel2.Controls.Add(this.numOption);
            this.panel2.Controls.Add(this.cmboType);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txtPara);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lbPara);
            this.panel2.Controls.Add(this.txtCommand);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(508, 80);
            this.panel2.TabIndex = 7;
            // 
            // ctlZigBeeAddress1
            // 
            this.ctlZigBeeAddress1.Address = zigBeeAddress1;
            this.ctlZigBeeAddress1.Config = null;
            this.ctlZigBeeAddress1.Location = new System.Drawing.Point(290, 3);
            this.ctlZigBeeAddress1.MinimumSize = new System.Drawing.Size(200, 20);
            this.ctlZigBeeAddress1.Name = "ctlZigBeeAddress1";
            this.ctlZigBeeAddress1.Size = new System.Drawing.Size(207, 20);
            this.ctlZigBeeAddress1.TabIndex = 10;
            // 
            // cmboShowFormat
            // 
            this.cmboShowFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboShowFormat.FormattingEnabled = true;
            this.cmboShowFormat.Items.AddRange(new object[] {
            "TEXT",
            "HEX",
            "DEC"});
            this.cmboShowFormat.Location = new System.Drawing.Point(450, 51);
            this.cmboShowFormat.Name = "cmboShowFormat";
            this.cmboShowFormat.Size = new System.Drawing.Size(47, 21);
            this.cmboShowFormat.TabIndex = 9;
            this.cmboShowFormat.SelectedIndexChanged += new System.EventHandler(this.cmbShowFormat_SelectedIndexChanged);
            // 
            // numOption
            // 
            this.numOption.Location = new System.Drawing.Point(328, 28);
            this.numOption.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOption.Name = "numOption";
            this.numOption.Size = new System.Drawing.Size(50, 20);
            this.numOption.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(392, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Format";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(233, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Address";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numRate);
            this.panel1.Controls.Add(this.btnSend);
            this.panel1.Controls.Add(this.chkAddToList);
            this.panel1.Controls.Add(this.btnSendRepeatly);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(511, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 80);
            this.panel1.TabIndex = 6;
            // 
            // numRate
            // 
            this.numRate.Location = new System.Drawing.Point(117, 29);
            this.numRate.Name = "numRate";
            this.numRate.Size = new System.Drawing.Size(54, 20);
            this.numRate.TabIndex = 11;
            this.numRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRate.ValueChanged += new System.EventHandler(this.numRate_ValueChanged);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(8, 1);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(105, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "&Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // chkAddToList
            // 
            this.chkAddToList.AutoSize = true;
            this.chkAddToList.Location = new System.Drawing.Point(10, 56);
            this.chkAddToList.Name = "chkAddToList";
            this.chkAddToList.Size = new System.Drawing.Size(76, 17);
            this.chkAddToList.TabIndex = 9;
            this.chkAddToList.Text = "Add to List";
            this.chkAddToList.UseVisualStyleBackColor = true;
            // 
            // btnSendRepeatly
            // 
            this.btnSendRepeatly.Location = new System.Drawing.Point(8, 27);
            this.btnSendRepeatly.Name = "btnSendRepeatly";
            this.btnSendRepeatly.Size = new System.Drawing.Size(105, 23);
            this.btnSendRepeatly.TabIndex = 9;
            this.btnSendRepeatly.Text = "Send Repeatedly";
            this.btnSendRepeatly.UseVisualStyleBackColor = true;
            this.btnSendRepeatly.Click += new System.EventHandler(this.btnSendRepeatly_Click_1);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(119, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Rate";
            // 
            // timerRepeat
            // 
            this.timerRepeat.Tick += new System.EventHandler(this.timerRepeat_Tick);
            // 
            // ctlZigbeeApiQuickSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(700, 96);
            this.Name = "ctlZigbeeApiQuickSend";
            this.Size = new System.Drawing.Size(700, 105);
            ((System.ComponentModel.ISupportInitialize)(this.numFrameID)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOption)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRate)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cmboType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numFrameID;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.TextBox txtPara;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbPara;
        private System.Windows.Forms.Label label7;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.NumericUpDown numRate;
        protected System.Windows.Forms.CheckBox chkAddToList;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Button btnSendRepeatly;
        protected System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.NumericUpDown numOption;
        protected System.Windows.Forms.Timer timerRepeat;
        protected System.Windows.Forms.ComboBox cmboShowFormat;
        private ctlZigBeeAddress ctlZigBeeAddress1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
    }
}
