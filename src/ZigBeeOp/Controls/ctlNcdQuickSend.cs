/*
 * A Windows Forms control that builds a command from an optional leading 254 byte plus up to eight
 * decimal byte fields, and passes it to the base class's Send as a CommonData. Init must run after
 * construction: it fills the field array that the Data getter and setter index, then loads saved
 * instance data. A command is sent once on a Send click, on any field change while "Send on
 * Change" is checked, or repeatedly while the repeat button is held down, driven by a timer whose
 * interval comes from the Rate box.
 */
namespace ZigBeeOp.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ZigBeeOp.Data;

    public class ctlNcdQuickSend : ctlQuickSend
    {
        /// <summary>
        /// Static, so one counter is shared by every instance of this control and numbers all their
        /// sent items together.
        /// </summary>
        private static int SendDataCount = 0;
        private ctlNcdDec ctlNcdDec1;
        private ctlNcdDec ctlNcdDec2;
        private ctlNcdDec ctlNcdDec3;
        private ctlNcdDec ctlNcdDec4;
        private ctlNcdDec ctlNcdDec5;
        private ctlNcdDec ctlNcdDec6;
        private ctlNcdDec ctlNcdDec7;
        private ctlNcdDec ctlNcdDec8;
        private System.ComponentModel.IContainer components;
        protected CheckBox chkAddToList;
        protected CheckBox chkSendOnChange;
        protected CheckBox chk0;
        protected GroupBox groupBox1;
        private Label label2;
        protected Label label1;
        protected NumericUpDown numRate;
        protected Button btnSend;
        protected Button btnSendRepeatly;
        protected Panel panel1;
        private Panel panel2;
        private Panel panel3;
        protected Timer timerRepeat;
        /// <summary>
        /// Filled by Init in order ctlNcdDec1..ctlNcdDec8; until then its entries are null, so Data
        /// must not be used before Init.
        /// </summary>
        private ctlNcdDec[] ctlNcdDecCollection = new ctlNcdDec[8];

        public ctlNcdQuickSend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter enables or disables both buttons together, but the getter reads only btnSend.
        /// </summary>
        public override bool IsSendEnable
        {
            set
            {
                this.btnSend.Enabled = value;
                this.btnSendRepeatly.Enabled = value;
            }
            get { return this.btnSend.Enabled; }
        }

        public override bool AddToSendDataList
        {
            set { this.chkAddToList.Checked = value; }
            get { return this.chkAddToList.Checked; }
        }

        public override CommonData Data
        {
            get
            {
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();

                // Builds a space-separated decimal string, e.g. chk0 checked, field 1 valid with
                // 33, field 2 valid with 5, the rest invalid gives "254 33 5 ", which is then
                // parsed to bytes. Invalid fields are skipped rather than sent as zero, so later
                // valid fields move forward.
                if (chk0.Checked)
                {
                    buffer.Append("254 ");
                }

                for (int i = 0; i < ctlNcdDecCollection.Length; i++)
                {
                    if (ctlNcdDecCollection[i].Valid)
                    {
                        buffer.Append(ctlNcdDecCollection[i].value);
                        buffer.Append(" ");
                    }
                }

                CommonData d = new CommonData();
                d.Comments = "NCD Data";
                d.Name = "Ncd Command";
                d.Content = CommonData.GetBytesFromDecString(buffer.ToString());
                return d;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                // Only Dec or Hex data whose first byte is 254 is loaded; anything else leaves the
                // fields as they were.
                if ((value.Format != emViewFormat.Dec) && (value.Format != emViewFormat.Hex))
                {
                    return;
                }
                if (value.Content.Length < 1)
                {
                    return;
                }
                if (value.Content[0] != 254)
                {
                    return;
                }
                // Clears every field first so a shorter command leaves no stale values in the
                // later fields.
                for (int i = 0; i < ctlNcdDecCollection.Length; i++)
                {
                    ctlNcdDecCollection[i].Valid = false;
                    ctlNcdDecCollection[i].value = 0;
                }
                chk0.Checked = true;
                // Bytes after the leading 254 fill the fields in order and any beyond eight are
                // dropped, e.g. {254, 33, 1} sets field 1 to 33 and field 2 to 1, leaving fields 3
                // to 8 invalid.
                for (int j = 0; (j < (value.Content.Length - 1)) && (j < ctlNcdDecCollection.Length); j++)
                {
                    ctlNcdDecCollection[j].value = value.Content[j + 1];
                    ctlNcdDecCollection[j].Valid = true;
                }
                return;
            }
        }

        public override void Init()
        {
            base.Init();

            ctlNcdDecCollection[0] = ctlNcdDec1;
            ctlNcdDecCollection[1] = ctlNcdDec2;
            ctlNcdDecCollection[2] = ctlNcdDec3;
            ctlNcdDecCollection[3] = ctlNcdDec4;
            ctlNcdDecCollection[4] = ctlNcdDec5;
            ctlNcdDecCollection[5] = ctlNcdDec6;
            ctlNcdDecCollection[6] = ctlNcdDec7;
            ctlNcdDecCollection[7] = ctlNcdDec8;

            if (mConfig != null)
            {
                Data = mConfig.InstanceData;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendData();
        }

        private void SendData()
        {
            CommonData d = this.Data;
            // An empty command, with chk0 unchecked and no valid field, is not sent.
            if (this.Data.Content.Length != 0)
            {
                SendData(d);
            }
        }

        protected void SendData(CommonData senddata)
        {
            // Only the content is copied; the format is always Dec, the comment is the current
            // time, and the name uses the counter before it increments, e.g. "Send00007".
            CommonData d = new CommonData();
            d.Content = senddata.Content;
            d.Format = emViewFormat.Dec;
            d.Comments = System.DateTime.Now.ToLongTimeString();
            d.Name = string.Format("Send{0:D5}", SendDataCount);
            SendDataCount++;
            base.Send(this, new SendDataEventArgs(d));
        }

        private void chkAddToList_CheckedChanged(object sender, EventArgs e)
        {
            mConfig.Options.IsAddToList = chkAddToList.Checked;
        }

        private void btnSendRepeatly_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsSendEnable)
            {
                return;
            }

            // Sends once at once, then starts the timer, which keeps sending until MouseUp turns
            // it off.
            CommonData d = this.Data;
            if (this.Data.Content.Length != 0)
            {
                SendData(d);

                int i = 1;

                // Rate is read as sends per second, using integer division: rate 3 gives 333 ms,
                // and rate 0 keeps the 1 ms default.
                if (numRate.Value != new decimal(0))
                {
                    i = 1000 / (int)numRate.Value;
                }

                timerRepeat.Interval = i;
                timerRepeat.Enabled = true;
            }
        }

        private void btnSendRepeatly_MouseUp(object sender, MouseEventArgs e)
        {
            timerRepeat.Enabled = false;
        }

        private void timerRepeat_Tick(object sender, EventArgs e)
        {
            // Data is read again on each tick, so edits made while the button is held go into the
            // next send.
            if (IsSendEnable)
            {
                SendData(this.Data);
            }
        }

        private void numRate_ValueChanged(object sender, EventArgs e)
        {
            mConfig.Options.QuickSendRepeatRate = (int)numRate.Value;
        }

        /// <summary>
        /// Handles the change event of all eight fields.
        /// </summary>
        private void ctlNcdDec1_OnValueChanged(object sender, EventArgs e)
        {
            if (chkSendOnChange.Checked)
            {
                SendData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ctlNcdDec1 starts valid with a preset value while the other fields start invalid; chk0
        /// starts checked and numRate starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.chkSendOnChange = new CheckBox();
            this.chkAddToList = new CheckBox();
            this.ctlNcdDec8 = new ctlNcdDec();
            this.ctlNcdDec7 = new ctlNcdDec();
            this.ctlNcdDec6 = new ctlNcdDec();
            this.ctlNcdDec5 = new ctlNcdDec();
            this.ctlNcdDec4 = new ctlNcdDec();
            this.ctlNcdDec3 = new ctlNcdDec();
            this.ctlNcdDec2 = new ctlNcdDec();
            this.ctlNcdDec1 = new ctlNcdDec();
            this.chk0 = new CheckBox();
            this.label2 = new Label();
            this.numRate = new NumericUpDown();
            this.label1 = new Label();
            this.btnSendRepeatly = new Button();
            this.btnSend = new Button();
            this.groupBox1 = new GroupBox();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.timerRepeat = new Timer(this.components);
            this.panel1.SuspendLayout();
            this.numRate.BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.chkSendOnChange);
            this.panel1.Controls.Add(this.chkAddToList);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x2e);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(430, 0x1a);
            this.panel1.TabIndex = 12;
            this.chkSendOnChange.AutoSize = true;
            this.chkSendOnChange.Location = new Point(90, 7);
            this.chkSendOnChange.Name = "chkSendOnChange";
            this.chkSendOnChange.Size = new Size(0x6a, 0x11);
            this.chkSendOnChange.TabIndex = 9;
            this.chkSendOnChange.Text = "Send on Change";
            this.chkSendOnChange.UseVisualStyleBackColor = true;
            this.chkAddToList.AutoSize = true;
            this.chkAddToList.Location = new Point(6, 7);
            this.chkAddToList.Name = "chkAddToList";
            this.chkAddToList.Size = new Size(0x4c, 0x11);
            this.chkAddToList.TabIndex = 9;
            this.chkAddToList.Text = "Add to List";
            this.chkAddToList.UseVisualStyleBackColor = true;
            this.chkAddToList.CheckedChanged += new EventHandler(this.chkAddToList_CheckedChanged);
            this.ctlNcdDec8.Location = new Point(0x16c, 3);
            this.ctlNcdDec8.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec8.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec8.Name = "ctlNcdDec8";
            this.ctlNcdDec8.Size = new Size(40, 0x24);
            this.ctlNcdDec8.TabIndex = 0x13;
            this.ctlNcdDec8.Valid = false;
            this.ctlNcdDec8.value = 0;
            this.ctlNcdDec8.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec7.Location = new Point(0x13e, 3);
            this.ctlNcdDec7.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec7.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec7.Name = "ctlNcdDec7";
            this.ctlNcdDec7.Size = new Size(40, 0x24);
            this.ctlNcdDec7.TabIndex = 0x13;
            this.ctlNcdDec7.Valid = false;
            this.ctlNcdDec7.value = 0;
            this.ctlNcdDec7.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec6.Location = new Point(0x110, 3);
            this.ctlNcdDec6.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec6.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec6.Name = "ctlNcdDec6";
            this.ctlNcdDec6.Size = new Size(40, 0x24);
            this.ctlNcdDec6.TabIndex = 0x13;
            this.ctlNcdDec6.Valid = false;
            this.ctlNcdDec6.value = 0;
            this.ctlNcdDec6.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec5.Location = new Point(0xe2, 3);
            this.ctlNcdDec5.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec5.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec5.Name = "ctlNcdDec5";
            this.ctlNcdDec5.Size = new Size(40, 0x24);
            this.ctlNcdDec5.TabIndex = 0x13;
            this.ctlNcdDec5.Valid = false;
            this.ctlNcdDec5.value = 0;
            this.ctlNcdDec5.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec4.Location = new Point(180, 3);
            this.ctlNcdDec4.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec4.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec4.Name = "ctlNcdDec4";
            this.ctlNcdDec4.Size = new Size(40, 0x24);
            this.ctlNcdDec4.TabIndex = 0x13;
            this.ctlNcdDec4.Valid = false;
            this.ctlNcdDec4.value = 0;
            this.ctlNcdDec4.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec3.Location = new Point(0x86, 3);
            this.ctlNcdDec3.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec3.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec3.Name = "ctlNcdDec3";
            this.ctlNcdDec3.Size = new Size(40, 0x24);
            this.ctlNcdDec3.TabIndex = 0x13;
            this.ctlNcdDec3.Valid = false;
            this.ctlNcdDec3.value = 0;
            this.ctlNcdDec3.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec2.Location = new Point(0x58, 3);
            this.ctlNcdDec2.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec2.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec2.Name = "ctlNcdDec2";
            this.ctlNcdDec2.Size = new Size(40, 0x24);
            this.ctlNcdDec2.TabIndex = 0x13;
            this.ctlNcdDec2.Valid = false;
            this.ctlNcdDec2.value = 0;
            this.ctlNcdDec2.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.ctlNcdDec1.Location = new Point(0x2a, 3);
            this.ctlNcdDec1.MaximumSize = new Size(40, 0x24);
            this.ctlNcdDec1.MinimumSize = new Size(40, 0x24);
            this.ctlNcdDec1.Name = "ctlNcdDec1";
            this.ctlNcdDec1.Size = new Size(40, 0x24);
            this.ctlNcdDec1.TabIndex = 0x13;
            this.ctlNcdDec1.Valid = true;
            this.ctlNcdDec1.value = 0x21;
            this.ctlNcdDec1.OnValueChanged += new ctlNcdDec.ValueChanged(this.ctlNcdDec1_OnValueChanged);
            this.chk0.AutoSize = true;
            this.chk0.Checked = true;
            this.chk0.CheckState = CheckState.Checked;
            this.chk0.Location = new Point(4, 0x18);
            this.chk0.Name = "chk0";
            this.chk0.Size = new Size(15, 14);
            this.chk0.TabIndex = 0x12;
            this.chk0.UseVisualStyleBackColor = true;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(1, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x19, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "254";
            this.numRate.Location = new Point(0x76, 0x1b);
            this.numRate.Name = "numRate";
            this.numRate.Size = new Size(0x36, 20);
            this.numRate.TabIndex = 11;
            this.numRate.Value = 1M;
            this.numRate.ValueChanged += new EventHandler(this.numRate_ValueChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x77, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Rate";
            this.btnSendRepeatly.Location = new Point(8, 0x19);
            this.btnSendRepeatly.Name = "btnSendRepeatly";
            this.btnSendRepeatly.Size = new Size(0x69, 0x17);
            this.btnSendRepeatly.TabIndex = 9;
            this.btnSendRepeatly.Text = "Send Repeatedly";
            this.btnSendRepeatly.UseVisualStyleBackColor = true;
            this.btnSendRepeatly.MouseDown += new MouseEventHandler(this.btnSendRepeatly_MouseDown);
            this.btnSendRepeatly.MouseUp += new MouseEventHandler(this.btnSendRepeatly_MouseUp);
            this.btnSend.Location = new Point(8, 0);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(0x69, 0x17);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "&Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x268, 0x5b);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quick Send - NCD";
            this.panel3.Controls.Add(this.ctlNcdDec8);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.ctlNcdDec7);
            this.panel3.Controls.Add(this.ctlNcdDec1);
            this.panel3.Controls.Add(this.ctlNcdDec6);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.ctlNcdDec5);
            this.panel3.Controls.Add(this.chk0);
            this.panel3.Controls.Add(this.ctlNcdDec4);
            this.panel3.Controls.Add(this.ctlNcdDec2);
            this.panel3.Controls.Add(this.ctlNcdDec3);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(3, 0x10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(430, 0x48);
            this.panel3.TabIndex = 4;
            this.panel2.Controls.Add(this.numRate);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnSend);
            this.panel2.Controls.Add(this.btnSendRepeatly);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(0x1b1, 0x10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(180, 0x48);
            this.panel2.TabIndex = 3;
            this.timerRepeat.Tick += new EventHandler(this.timerRepeat_Tick);
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new Size(0x26e, 0x60);
            this.Name = "ctlNcdQuickSend";
            base.Size = new Size(0x26e, 0x61);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRate)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
