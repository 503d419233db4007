/*
 * Shows a data item's content with its length and checksum, both for the whole content and for the
 * current text selection, next to a 16-bit bit calculator, an ASCII character finder and a
 * UTF-8/Base64 converter. The caller sets Data and passes Config before the form loads, and the
 * Load handler fills the content panel from them. Each calculator action (Update, Clear, the
 * shift, reverse and invert buttons, and any bit checkbox) ends in Calculate, which refreshes the
 * hex, decimal, byte and binary displays and all 16 checkboxes. A checkbox change rebuilds the
 * value from the boxes. The bCalc flag stops Calculate's own checkbox writes from feeding back
 * into that rebuild. The input format chosen in the combo box is kept in a static field, so it
 * carries over to the next instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ZigBeeOp
{
	/// <summary>
	/// Dialog form; besides the designer layout it only keeps the input data, the configuration and
	/// the re-entrancy flag used during Calculate.
	/// </summary>
	public class frmCalculator : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the last chosen input format (0 = Decimal, 1 = Hex, matching cmbFormat's item
		/// order). Being static, it is shared by every instance and restored in Load.
		/// </summary>
		private static int LastSelectedFormat = 0;

		/// <summary>
		/// Item whose content is displayed; must be assigned before the form is shown, otherwise
		/// Load leaves the content area and counters at their designer values.
		/// </summary>
		public ZigBeeOp.Data.CommonData Data;
		/// <summary>
		/// Supplies the checksum method and the line-break string used when converting the selected
		/// text back to bytes; read in Load and on every selection change.
		/// </summary>
		public Configuration Config;

		/// <summary>
		/// True only while Calculate is writing the checkboxes, so the CheckedChanged handler and
		/// the MSB/LSB buttons return early instead of rebuilding a value from half-updated boxes.
		/// </summary>
		private bool bCalc = false;

		#region Initialization


		/// <summary>
		/// Builds the controls first, then stores the configuration; Data is left for the caller to
		/// assign before showing the form.
		/// </summary>
		public frmCalculator(Configuration _config)
			: base()
		{
            this.InitializeComponent();

			Config = _config;
		}
		#endregion
		#region Upgrade Support
		#endregion
		#region Windows Form Designer generated code
		#region Upgrade Support

		private System.Windows.Forms.RichTextBox txtData;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lbFormat;
		public System.Windows.Forms.GroupBox Frame5;
		public System.Windows.Forms.GroupBox Frame7;
		public System.Windows.Forms.Label lbAscChar;
		public System.Windows.Forms.GroupBox Frame6;
		public System.Windows.Forms.Label lbDecAsc;
		public System.Windows.Forms.HScrollBar HScrollAscii;
		public System.Windows.Forms.Label lbHighBin8;
		public System.Windows.Forms.GroupBox Frame3;
		public System.Windows.Forms.Label lbHex;
		public System.Windows.Forms.Button btnCalc;
		public System.Windows.Forms.Button btnClear;
		public System.Windows.Forms.GroupBox Frame2;
		public System.Windows.Forms.TextBox txtDec;
		public System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.Label lbOctAsc;
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.Label lbHexAsc;
		public System.Windows.Forms.GroupBox Frame1;
		public System.Windows.Forms.GroupBox Frame8;
		public System.Windows.Forms.Label lbLSB;
		public System.Windows.Forms.GroupBox MSB;
		public System.Windows.Forms.Label lbMSB;
		/// <summary>
		/// Checkbox _B_n stands for bit n of the 16-bit value (bit 0 = 1, bit 15 = 32768). All
		/// sixteen are wired to the same _B_15_CheckedChanged handler.
		/// </summary>
		public System.Windows.Forms.CheckBox _B_0;
		public System.Windows.Forms.CheckBox _B_1;
		public System.Windows.Forms.CheckBox _B_2;
		public System.Windows.Forms.CheckBox _B_3;
		public System.Windows.Forms.CheckBox _B_4;
		public System.Windows.Forms.CheckBox _B_5;
		public System.Windows.Forms.CheckBox _B_6;
		public System.Windows.Forms.CheckBox _B_7;
		public System.Windows.Forms.CheckBox _B_8;
		public System.Windows.Forms.CheckBox _B_9;
		public System.Windows.Forms.CheckBox _B_10;
		public System.Windows.Forms.CheckBox _B_11;
		public System.Windows.Forms.CheckBox _B_12;
		public System.Windows.Forms.CheckBox _B_13;
		public System.Windows.Forms.CheckBox _B_14;
		public System.Windows.Forms.CheckBox _B_15;
		public System.Windows.Forms.Label _Label1_14;
		public System.Windows.Forms.Label _Label1_13;
		public System.Windows.Forms.Label _Label1_12;
		public System.Windows.Forms.Label _Label1_11;
		public System.Windows.Forms.Label _Label1_10;
		public System.Windows.Forms.Label _Label1_9;
		public System.Windows.Forms.Label _Label1_8;
		public System.Windows.Forms.Label _Label1_7;
		public System.Windows.Forms.Label _Label1_6;
		public System.Windows.Forms.Label _Label1_5;
		public System.Windows.Forms.Label _Label1_4;
		public System.Windows.Forms.Label _Label1_3;
		public System.Windows.Forms.Label _Label1_2;
		public System.Windows.Forms.Label _Label1_1;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label _Label1_0;
		public System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label lbLowBin;
        private System.Windows.Forms.TextBox txtPlainText;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtToBase64;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnToPlainText;
        private System.Windows.Forms.Button btnToBase64;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Label lbDecimal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbFormat;
        private NumLabel lbSelChecksum;
        private NumLabel lbSelLen;
        private NumLabel lbLen;
        private NumLabel lbChecksum;
        private System.Windows.Forms.HelpProvider helpProvider;
        public System.Windows.Forms.Button btnShiftRight;
        public System.Windows.Forms.Button btnShiftLeft;
        public System.Windows.Forms.Button btnInvert;
        public System.Windows.Forms.Button btnReverse;
        public System.Windows.Forms.Button btnMsbInvert;
        public System.Windows.Forms.Button btnMsbReverse;
        public System.Windows.Forms.Button btnMsbShiftRight;
        public System.Windows.Forms.Button btnMsbShiftLeft;
        public System.Windows.Forms.Button btnLsbInvert;
        public System.Windows.Forms.Button btnLsbReverse;
        public System.Windows.Forms.Button btnLsbShiftRight;
        public System.Windows.Forms.Button btnLsbShiftLeft;
		private System.ComponentModel.IContainer components;
		#endregion
        #region Upgrade Support

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Standard designer disposal: releases the component container (which holds no
		/// designer-added components here) and then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out all controls. Besides layout it sets the wiring the rest of the
		/// class relies on: the ASCII scroll bar runs 0..255 in steps of 1, txtDec starts as
		/// "65535", the format list is Decimal then Hex, and every bit checkbox shares one
		/// CheckedChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtData = new System.Windows.Forms.RichTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lbFormat = new System.Windows.Forms.Label();
            this.Frame5 = new System.Windows.Forms.GroupBox();
            this.Frame7 = new System.Windows.Forms.GroupBox();
            this.lbAscChar = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbOctAsc = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbHexAsc = new System.Windows.Forms.Label();
            this.Frame6 = new System.Windows.Forms.GroupBox();
            this.lbDecAsc = new System.Windows.Forms.Label();
            this.HScrollAscii = new System.Windows.Forms.HScrollBar();
            this.lbHighBin8 = new System.Windows.Forms.Label();
            this.Frame3 = new System.Windows.Forms.GroupBox();
            this.lbDecimal = new System.Windows.Forms.Label();
            this.lbHex = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.Frame2 = new System.Windows.Forms.GroupBox();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.txtDec = new System.Windows.Forms.TextBox();
            this.btnShiftRight = new System.Windows.Forms.Button();
            this.btnInvert = new System.Windows.Forms.Button();
            this.btnReverse = new System.Windows.Forms.Button();
            this.btnShiftLeft = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Frame1 = new System.Windows.Forms.GroupBox();
            this.Frame8 = new System.Windows.Forms.GroupBox();
            this.btnLsbInvert = new System.Windows.Forms.Button();
            this.btnLsbReverse = new System.Windows.Forms.Button();
            this.btnLsbShiftRight = new System.Windows.Forms.Button();
            this.btnLsbShiftLeft = new System.Windows.Forms.Button();
            this.lbLSB = new System.Windows.Forms.Label();
            this.MSB = new System.Windows.Forms.GroupBox();
            this.btnMsbInvert = new System.Windows.Forms.Button();
            this.btnMsbReverse = new System.Windows.Forms.Button();
            this.btnMsbShiftRight = new System.Windows.Forms.Button();
            this.btnMsbShiftLeft = new System.Windows.Forms.Button();
            this.lbMSB = new System.Windows.Forms.Label();
            this._B_0 = new System.Windows.Forms.CheckBox();
            this._B_1 = new System.Windows.Forms.CheckBox();
            this._B_2 = new System.Windows.Forms.CheckBox();
            this._B_3 = new System.Windows.Forms.CheckBox();
            this._B_4 = new System.Windows.Forms.CheckBox();
            this._B_5 = new System.Windows.Forms.CheckBox();
            this._B_6 = new System.Windows.Forms.CheckBox();
            this._B_7 = new System.Windows.Forms.CheckBox();
            this._B_8 = new System.Windows.Forms.CheckBox();
            this._B_9 = new System.Windows.Forms.CheckBox();
            this._B_10 = new System.Windows.Forms.CheckBox();
            this._B_11 = new System.Windows.Forms.CheckBox();
            this._B_12 = new System.Windows.Forms.CheckBox();
            this._B_13 = new System.Windows.Forms.CheckBox();
            this._B_14 = new System.Windows.Forms.CheckBox();
            this._B_15 = new System.Windows.Forms.CheckBox();
            this._Label1_14 = new System.Windows.Forms.Label();
            this._Label1_13 = new System.Windows.Forms.Label();
            this._Label1_12 = new System.Windows.Forms.Label();
            this._Label1_11 = new System.Windows.Forms.Label();
            this._Label1_10 = new System.Windows.Forms.Label();
            this._Label1_9 = new System.Windows.Forms.Label();
            this._Label1_8 = new System.Windows.Forms.Label();
            this._Label1_7 = new System.Windows.Forms.Label();
            this._Label1_6 = new System.Windows.Forms.Label();
            this._Label1_5 = new System.Windows.Forms.Label();
            this._Label1_4 = new System.Windows.Forms.Label();
            this._Label1_3 = new System.Windows.Forms.Label();
            this._Label1_2 = new System.Windows.Forms.Label();
            this._Label1_1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this._Label1_0 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbLowBin = new System.Windows.Forms.Label();
            this.txtPlainText = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnToPlainText = new System.Windows.Forms.Button();
            this.btnToBase64 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtToBase64 = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbChecksum = new NumLabel();
            this.lbLen = new NumLabel();
            this.lbSelChecksum = new NumLabel();
            this.lbSelLen = new NumLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.Frame5.SuspendLayout();
            this.Frame7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Frame6.SuspendLayout();
            this.Frame3.SuspendLayout();
            this.Frame2.SuspendLayout();
            this.Frame1.SuspendLayout();
            this.Frame8.SuspendLayout();
            this.MSB.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.SystemColors.Info;
            this.txtData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtData.Location = new System.Drawing.Point(0, 0);
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.Size = new System.Drawing.Size(436, 105);
            this.txtData.TabIndex = 0;
            this.txtData.Text = "";
            this.txtData.SelectionChanged += new System.EventHandler(this.txtData_SelectionChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(348, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbFormat
            // 
            this.lbFormat.AutoSize = true;
            this.lbFormat.Location = new System.Drawing.Point(11, 5);
            this.lbFormat.Name = "lbFormat";
            this.lbFormat.Size = new System.Drawing.Size(42, 13);
            this.lbFormat.TabIndex = 0;
            this.lbFormat.Text = "Format:";
            // 
            // Frame5
            // 
            this.Frame5.BackColor = System.Drawing.SystemColors.Control;
            this.Frame5.Controls.Add(this.Frame7);
            this.Frame5.Controls.Add(this.groupBox2);
            this.Frame5.Controls.Add(this.groupBox1);
            this.Frame5.Controls.Add(this.Frame6);
            this.Frame5.Controls.Add(this.HScrollAscii);
            this.Frame5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Frame5.Location = new System.Drawing.Point(449, 3);
            this.Frame5.Name = "Frame5";
            this.Frame5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame5.Size = new System.Drawing.Size(370, 92);
            this.Frame5.TabIndex = 1;
            this.Frame5.TabStop = false;
            this.Frame5.Text = "Character Finder";
            // 
            // Frame7
            // 
            this.Frame7.BackColor = System.Drawing.SystemColors.Control;
            this.Frame7.Controls.Add(this.lbAscChar);
            this.Frame7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Frame7.Location = new System.Drawing.Point(277, 44);
            this.Frame7.Name = "Frame7";
            this.Frame7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame7.Size = new System.Drawing.Size(81, 41);
            this.Frame7.TabIndex = 45;
            this.Frame7.TabStop = false;
            this.Frame7.Text = "Character";
            // 
            // lbAscChar
            // 
            this.lbAscChar.BackColor = System.Drawing.SystemColors.Control;
            this.lbAscChar.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbAscChar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAscChar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAscChar.Location = new System.Drawing.Point(10, 16);
            this.lbAscChar.Name = "lbAscChar";
            this.lbAscChar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbAscChar.Size = new System.Drawing.Size(54, 17);
            this.lbAscChar.TabIndex = 47;
            this.lbAscChar.Text = "???";
            this.lbAscChar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.lbOctAsc);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(190, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox2.Size = new System.Drawing.Size(81, 41);
            this.groupBox2.TabIndex = 44;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ASCII(Oct)";
            // 
            // lbOctAsc
            // 
            this.lbOctAsc.BackColor = System.Drawing.SystemColors.Control;
            this.lbOctAsc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbOctAsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOctAsc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbOctAsc.Location = new System.Drawing.Point(8, 16);
            this.lbOctAsc.Name = "lbOctAsc";
            this.lbOctAsc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbOctAsc.Size = new System.Drawing.Size(54, 17);
            this.lbOctAsc.TabIndex = 46;
            this.lbOctAsc.Text = "???";
            this.lbOctAsc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.lbHexAsc);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(103, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(81, 41);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ASCII(Hex)";
            // 
            // lbHexAsc
            // 
            this.lbHexAsc.BackColor = System.Drawing.SystemColors.Control;
            this.lbHexAsc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbHexAsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHexAsc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbHexAsc.Location = new System.Drawing.Point(8, 16);
            this.lbHexAsc.Name = "lbHexAsc";
            this.lbHexAsc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbHexAsc.Size = new System.Drawing.Size(54, 17);
            this.lbHexAsc.TabIndex = 46;
            this.lbHexAsc.Text = "???";
            this.lbHexAsc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Frame6
            // 
            this.Frame6.BackColor = System.Drawing.SystemColors.Control;
            this.Frame6.Controls.Add(this.lbDecAsc);
            this.Frame6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Frame6.Location = new System.Drawing.Point(16, 44);
            this.Frame6.Name = "Frame6";
            this.Frame6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame6.Size = new System.Drawing.Size(81, 41);
            this.Frame6.TabIndex = 44;
            this.Frame6.TabStop = false;
            this.Frame6.Text = "ASCII(Dec)";
            // 
            // lbDecAsc
            // 
            this.lbDecAsc.BackColor = System.Drawing.SystemColors.Control;
            this.lbDecAsc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbDecAsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDecAsc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDecAsc.Location = new System.Drawing.Point(8, 16);
            this.lbDecAsc.Name = "lbDecAsc";
            this.lbDecAsc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbDecAsc.Size = new System.Drawing.Size(54, 17);
            this.lbDecAsc.TabIndex = 46;
            this.lbDecAsc.Text = "???";
            this.lbDecAsc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // HScrollAscii
            // 
            this.HScrollAscii.Cursor = System.Windows.Forms.Cursors.Default;
            this.HScrollAscii.LargeChange = 1;
            this.HScrollAscii.Location = new System.Drawing.Point(16, 20);
            this.HScrollAscii.Maximum = 255;
            this.HScrollAscii.Name = "HScrollAscii";
            this.HScrollAscii.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.HScrollAscii.Size = new System.Drawing.Size(342, 20);
            this.HScrollAscii.TabIndex = 43;
            this.HScrollAscii.TabStop = true;
            this.HScrollAscii.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollAscii_Scroll);
            // 
            // lbHighBin8
            // 
            this.lbHighBin8.BackColor = System.Drawing.SystemColors.Control;
            this.lbHighBin8.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbHighBin8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHighBin8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbHighBin8.Location = new System.Drawing.Point(82, 40);
            this.lbHighBin8.Name = "lbHighBin8";
            this.lbHighBin8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbHighBin8.Size = new System.Drawing.Size(67, 17);
            this.lbHighBin8.TabIndex = 40;
            this.lbHighBin8.Text = "11111111";
            this.lbHighBin8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Frame3
            // 
            this.Frame3.BackColor = System.Drawing.SystemColors.Control;
            this.Frame3.Controls.Add(this.lbDecimal);
            this.Frame3.Controls.Add(this.lbHex);
            this.Frame3.Controls.Add(this.label8);
            this.Frame3.Controls.Add(this.label4);
            this.Frame3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Frame3.Location = new System.Drawing.Point(6, 138);
            this.Frame3.Name = "Frame3";
            this.Frame3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame3.Size = new System.Drawing.Size(169, 57);
            this.Frame3.TabIndex = 2;
            this.Frame3.TabStop = false;
            this.Frame3.Text = "Output";
            // 
            // lbDecimal
            // 
            this.lbDecimal.BackColor = System.Drawing.SystemColors.Control;
            this.lbDecimal.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbDecimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDecimal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDecimal.Location = new System.Drawing.Point(82, 34);
            this.lbDecimal.Name = "lbDecimal";
            this.lbDecimal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbDecimal.Size = new System.Drawing.Size(80, 21);
            this.lbDecimal.TabIndex = 38;
            this.lbDecimal.Text = "???";
            this.lbDecimal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbHex
            // 
            this.lbHex.BackColor = System.Drawing.SystemColors.Control;
            this.lbHex.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbHex.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbHex.Location = new System.Drawing.Point(82, 16);
            this.lbHex.Name = "lbHex";
            this.lbHex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbHex.Size = new System.Drawing.Size(80, 18);
            this.lbHex.TabIndex = 38;
            this.lbHex.Text = "???";
            this.lbHex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 42;
            this.label8.Text = "Decimal:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "Hex:";
            // 
            // btnCalc
            // 
            this.btnCalc.BackColor = System.Drawing.SystemColors.Control;
            this.btnCalc.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCalc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCalc.Location = new System.Drawing.Point(109, 44);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCalc.Size = new System.Drawing.Size(53, 23);
            this.btnCalc.TabIndex = 3;
            this.btnCalc.Text = "Update";
            this.btnCalc.UseVisualStyleBackColor = false;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClear.Location = new System.Drawing.Point(109, 16);
            this.btnClear.Name = "btnClear";
            this.btnClear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnClear.Size = new System.Drawing.Size(53, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // Frame2
            // 
            this.Frame2.BackColor = System.Drawing.SystemColors.Control;
            this.Frame2.Controls.Add(this.cmbFormat);
            this.Frame2.Controls.Add(this.txtDec);
            this.Frame2.Controls.Add(this.btnClear);
            this.Frame2.Controls.Add(this.btnShiftRight);
            this.Frame2.Controls.Add(this.btnInvert);
            this.Frame2.Controls.Add(this.btnReverse);
            this.Frame2.Controls.Add(this.btnShiftLeft);
            this.Frame2.Controls.Add(this.btnCalc);
            this.Frame2.Controls.Add(this.label10);
            this.Frame2.Controls.Add(this.label9);
            this.Frame2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Frame2.Location = new System.Drawing.Point(6, 3);
            this.Frame2.Name = "Frame2";
            this.Frame2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame2.Size = new System.Drawing.Size(169, 129);
            this.Frame2.TabIndex = 0;
            this.Frame2.TabStop = false;
            this.Frame2.Text = "Input";
            // 
            // cmbFormat
            // 
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] {
            "Decimal",
            "Hex"});
            this.cmbFormat.Location = new System.Drawing.Point(49, 18);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(54, 21);
            this.cmbFormat.TabIndex = 0;
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // txtDec
            // 
            this.txtDec.AcceptsReturn = true;
            this.txtDec.BackColor = System.Drawing.SystemColors.Window;
            this.txtDec.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDec.Location = new System.Drawing.Point(49, 48);
            this.txtDec.MaxLength = 0;
            this.txtDec.Name = "txtDec";
            this.txtDec.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDec.Size = new System.Drawing.Size(54, 20);
            this.txtDec.TabIndex = 2;
            this.txtDec.Text = "65535";
            // 
            // btnShiftRight
            // 
            this.btnShiftRight.BackColor = System.Drawing.SystemColors.Control;
            this.btnShiftRight.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnShiftRight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShiftRight.Location = new System.Drawing.Point(88, 74);
            this.btnShiftRight.Name = "btnShiftRight";
            this.btnShiftRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnShiftRight.Size = new System.Drawing.Size(74, 23);
            this.btnShiftRight.TabIndex = 3;
            this.btnShiftRight.Text = "Shift Right";
            this.btnShiftRight.UseVisualStyleBackColor = false;
            this.btnShiftRight.Click += new System.EventHandler(this.btnShiftRight_Click);
            // 
            // btnInvert
            // 
            this.btnInvert.BackColor = System.Drawing.SystemColors.Control;
            this.btnInvert.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnInvert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnInvert.Location = new System.Drawing.Point(88, 101);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnInvert.Size = new System.Drawing.Size(74, 23);
            this.btnInvert.TabIndex = 3;
            this.btnInvert.Text = "Invert";
            this.btnInvert.UseVisualStyleBackColor = false;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // btnReverse
            // 
            this.btnReverse.BackColor = System.Drawing.SystemColors.Control;
            this.btnReverse.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnReverse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReverse.Location = new System.Drawing.Point(11, 101);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnReverse.Size = new System.Drawing.Size(71, 23);
            this.btnReverse.TabIndex = 3;
            this.btnReverse.Text = "Reverse";
            this.btnReverse.UseVisualStyleBackColor = false;
            this.btnReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // btnShiftLeft
            // 
            this.btnShiftLeft.BackColor = System.Drawing.SystemColors.Control;
            this.btnShiftLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnShiftLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShiftLeft.Location = new System.Drawing.Point(11, 74);
            this.btnShiftLeft.Name = "btnShiftLeft";
            this.btnShiftLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnShiftLeft.Size = new System.Drawing.Size(71, 23);
            this.btnShiftLeft.TabIndex = 3;
            this.btnShiftLeft.Text = "Shift Left";
            this.btnShiftLeft.UseVisualStyleBackColor = false;
            this.btnShiftLeft.Click += new System.EventHandler(this.btnShiftLeft_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 42;
            this.label10.Text = "Format:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 42;
            this.label9.Text = "Value:";
            // 
            // Frame1
            // 
            this.Frame1.BackColor = System.Drawing.SystemColors.Control;
            this.Frame1.Controls.Add(this.Frame8);
            this.Frame1.Controls.Add(this.MSB);
            this.Frame1.Controls.Add(this._B_0);
            this.Frame1.Controls.Add(this._B_1);
            this.Frame1.Controls.Add(this._B_2);
            this.Frame1.Controls.Add(this._B_3);
            this.Frame1.Controls.Add(this._B_4);
            this.Frame1.Controls.Add(this._B_5);
            this.Frame1.Controls.Add(this._B_6);
            this.Frame1.Controls.Add(this._B_7);
            this.Frame1.Controls.Add(this._B_8);
            this.Frame1.Controls.Add(this._B_9);
            this.Frame1.Controls.Add(this._B_10);
            this.Frame1.Controls.Add(this._B_11);
            this.Frame1.Controls.Add(this._B_12);
            this.Frame1.Controls.Add(this._B_13);
            this.Frame1.Controls.Add(this._B_14);
            this.Frame1.Controls.Add(this._B_15);
            this.Frame1.Controls.Add(this._Label1_14);
            this.Frame1.Controls.Add(this._Label1_13);
            this.Frame1.Controls.Add(this._Label1_12);
            this.Frame1.Controls.Add(this._Label1_11);
            this.Frame1.Controls.Add(this._Label1_10);
            this.Frame1.Controls.Add(this._Label1_9);
            this.Frame1.Controls.Add(this._Label1_8);
            this.Frame1.Controls.Add(this._Label1_7);
            this.Frame1.Controls.Add(this._Label1_6);
            this.Frame1.Controls.Add(this._Label1_5);
            this.Frame1.Controls.Add(this._Label1_4);
            this.Frame1.Controls.Add(this._Label1_3);
            this.Frame1.Controls.Add(this._Label1_2);
            this.Frame1.Controls.Add(this._Label1_1);
            this.Frame1.Controls.Add(this.Label2);
            this.Frame1.Controls.Add(this._Label1_0);
            this.Frame1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Frame1.Location = new System.Drawing.Point(181, 3);
            this.Frame1.Name = "Frame1";
            this.Frame1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame1.Size = new System.Drawing.Size(260, 275);
            this.Frame1.TabIndex = 1;
            this.Frame1.TabStop = false;
            this.Frame1.Text = "Binary Output";
            // 
            // Frame8
            // 
            this.Frame8.BackColor = System.Drawing.SystemColors.Control;
            this.Frame8.Controls.Add(this.btnLsbInvert);
            this.Frame8.Controls.Add(this.btnLsbReverse);
            this.Frame8.Controls.Add(this.btnLsbShiftRight);
            this.Frame8.Controls.Add(this.btnLsbShiftLeft);
            this.Frame8.Controls.Add(this.lbLSB);
            this.Frame8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Frame8.Location = new System.Drawing.Point(97, 142);
            this.Frame8.Name = "Frame8";
            this.Frame8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame8.Size = new System.Drawing.Size(157, 120);
            this.Frame8.TabIndex = 56;
            this.Frame8.TabStop = false;
            this.Frame8.Text = "LSB";
            // 
            // btnLsbInvert
            // 
            this.btnLsbInvert.BackColor = System.Drawing.SystemColors.Control;
            this.btnLsbInvert.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnLsbInvert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLsbInvert.Location = new System.Drawing.Point(81, 87);
            this.btnLsbInvert.Name = "btnLsbInvert";
            this.btnLsbInvert.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLsbInvert.Size = new System.Drawing.Size(71, 23);
            this.btnLsbInvert.TabIndex = 60;
            this.btnLsbInvert.Text = "Invert";
            this.btnLsbInvert.UseVisualStyleBackColor = false;
            this.btnLsbInvert.Click += new System.EventHandler(this.btnLsbInvert_Click);
            // 
            // btnLsbReverse
            // 
            this.btnLsbReverse.BackColor = System.Drawing.SystemColors.Control;
            this.btnLsbReverse.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnLsbReverse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLsbReverse.Location = new System.Drawing.Point(5, 87);
            this.btnLsbReverse.Name = "btnLsbReverse";
            this.btnLsbReverse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLsbReverse.Size = new System.Drawing.Size(71, 23);
            this.btnLsbReverse.TabIndex = 61;
            this.btnLsbReverse.Text = "Reverse";
            this.btnLsbReverse.UseVisualStyleBackColor = false;
            this.btnLsbReverse.Click += new System.EventHandler(this.btnLsbReverse_Click);
            // 
            // btnLsbShiftRight
            // 
            this.btnLsbShiftRight.BackColor = System.Drawing.SystemColors.Control;
            this.btnLsbShiftRight.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnLsbShiftRight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLsbShiftRight.Location = new System.Drawing.Point(81, 60);
            this.btnLsbShiftRight.Name = "btnLsbShiftRight";
            this.btnLsbShiftRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLsbShiftRight.Size = new System.Drawing.Size(71, 23);
            this.btnLsbShiftRight.TabIndex = 58;
            this.btnLsbShiftRight.Text = "Shift Right";
            this.btnLsbShiftRight.UseVisualStyleBackColor = false;
            this.btnLsbShiftRight.Click += new System.EventHandler(this.btnLsbShiftRight_Click);
            // 
            // btnLsbShiftLeft
            // 
            this.btnLsbShiftLeft.BackColor = System.Drawing.SystemColors.Control;
            this.btnLsbShiftLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnLsbShiftLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLsbShiftLeft.Location = new System.Drawing.Point(5, 60);
            this.btnLsbShiftLeft.Name = "btnLsbShiftLeft";
            this.btnLsbShiftLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnLsbShiftLeft.Size = new System.Drawing.Size(71, 23);
            this.btnLsbShiftLeft.TabIndex = 59;
            this.btnLsbShiftLeft.Text = "Shift Left";
            this.btnLsbShiftLeft.UseVisualStyleBackColor = false;
            this.btnLsbShiftLeft.Click += new System.EventHandler(this.btnLsbShiftLeft_Click);
            // 
            // lbLSB
            // 
            this.lbLSB.BackColor = System.Drawing.SystemColors.Control;
            this.lbLSB.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbLSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbLSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbLSB.Location = new System.Drawing.Point(44, 15);
            this.lbLSB.Name = "lbLSB";
            this.lbLSB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbLSB.Size = new System.Drawing.Size(41, 25);
            this.lbLSB.TabIndex = 57;
            this.lbLSB.Text = "???";
            this.lbLSB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MSB
            // 
            this.MSB.BackColor = System.Drawing.SystemColors.Control;
            this.MSB.Controls.Add(this.btnMsbInvert);
            this.MSB.Controls.Add(this.btnMsbReverse);
            this.MSB.Controls.Add(this.btnMsbShiftRight);
            this.MSB.Controls.Add(this.btnMsbShiftLeft);
            this.MSB.Controls.Add(this.lbMSB);
            this.MSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MSB.Location = new System.Drawing.Point(97, 16);
            this.MSB.Name = "MSB";
            this.MSB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MSB.Size = new System.Drawing.Size(157, 120);
            this.MSB.TabIndex = 54;
            this.MSB.TabStop = false;
            this.MSB.Text = "MSB";
            // 
            // btnMsbInvert
            // 
            this.btnMsbInvert.BackColor = System.Drawing.SystemColors.Control;
            this.btnMsbInvert.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnMsbInvert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMsbInvert.Location = new System.Drawing.Point(82, 85);
            this.btnMsbInvert.Name = "btnMsbInvert";
            this.btnMsbInvert.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMsbInvert.Size = new System.Drawing.Size(71, 23);
            this.btnMsbInvert.TabIndex = 57;
            this.btnMsbInvert.Text = "Invert";
            this.btnMsbInvert.UseVisualStyleBackColor = false;
            this.btnMsbInvert.Click += new System.EventHandler(this.btnMsbInvert_Click);
            // 
            // btnMsbReverse
            // 
            this.btnMsbReverse.BackColor = System.Drawing.SystemColors.Control;
            this.btnMsbReverse.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnMsbReverse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMsbReverse.Location = new System.Drawing.Point(6, 85);
            this.btnMsbReverse.Name = "btnMsbReverse";
            this.btnMsbReverse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMsbReverse.Size = new System.Drawing.Size(71, 23);
            this.btnMsbReverse.TabIndex = 57;
            this.btnMsbReverse.Text = "Reverse";
            this.btnMsbReverse.UseVisualStyleBackColor = false;
            this.btnMsbReverse.Click += new System.EventHandler(this.btnMsbReverse_Click);
            // 
            // btnMsbShiftRight
            // 
            this.btnMsbShiftRight.BackColor = System.Drawing.SystemColors.Control;
            this.btnMsbShiftRight.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnMsbShiftRight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMsbShiftRight.Location = new System.Drawing.Point(82, 58);
            this.btnMsbShiftRight.Name = "btnMsbShiftRight";
            this.btnMsbShiftRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMsbShiftRight.Size = new System.Drawing.Size(71, 23);
            this.btnMsbShiftRight.TabIndex = 56;
            this.btnMsbShiftRight.Text = "Shift Right";
            this.btnMsbShiftRight.UseVisualStyleBackColor = false;
            this.btnMsbShiftRight.Click += new System.EventHandler(this.btnMsbShiftRight_Click);
            // 
            // btnMsbShiftLeft
            // 
            this.btnMsbShiftLeft.BackColor = System.Drawing.SystemColors.Control;
            this.btnMsbShiftLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnMsbShiftLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMsbShiftLeft.Location = new System.Drawing.Point(6, 58);
            this.btnMsbShiftLeft.Name = "btnMsbShiftLeft";
            this.btnMsbShiftLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnMsbShiftLeft.Size = new System.Drawing.Size(71, 23);
            this.btnMsbShiftLeft.TabIndex = 56;
            this.btnMsbShiftLeft.Text = "Shift Left";
            this.btnMsbShiftLeft.UseVisualStyleBackColor = false;
            this.btnMsbShiftLeft.Click += new System.EventHandler(this.btnMsbShiftLeft_Click);
            // 
            // lbMSB
            // 
            this.lbMSB.BackColor = System.Drawing.SystemColors.Control;
            this.lbMSB.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbMSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbMSB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbMSB.Location = new System.Drawing.Point(43, 15);
            this.lbMSB.Name = "lbMSB";
            this.lbMSB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbMSB.Size = new System.Drawing.Size(42, 33);
            this.lbMSB.TabIndex = 55;
            this.lbMSB.Text = "???";
            this.lbMSB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _B_0
            // 
            this._B_0.BackColor = System.Drawing.SystemColors.Control;
            this._B_0.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_0.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_0.Location = new System.Drawing.Point(8, 256);
            this._B_0.Name = "_B_0";
            this._B_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_0.Size = new System.Drawing.Size(41, 17);
            this._B_0.TabIndex = 15;
            this._B_0.Text = "0";
            this._B_0.UseVisualStyleBackColor = false;
            this._B_0.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_1
            // 
            this._B_1.BackColor = System.Drawing.SystemColors.Control;
            this._B_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_1.Location = new System.Drawing.Point(8, 241);
            this._B_1.Name = "_B_1";
            this._B_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_1.Size = new System.Drawing.Size(41, 17);
            this._B_1.TabIndex = 14;
            this._B_1.Text = "1";
            this._B_1.UseVisualStyleBackColor = false;
            this._B_1.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_2
            // 
            this._B_2.BackColor = System.Drawing.SystemColors.Control;
            this._B_2.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_2.Location = new System.Drawing.Point(8, 224);
            this._B_2.Name = "_B_2";
            this._B_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_2.Size = new System.Drawing.Size(33, 17);
            this._B_2.TabIndex = 13;
            this._B_2.Text = "2";
            this._B_2.UseVisualStyleBackColor = false;
            this._B_2.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_3
            // 
            this._B_3.BackColor = System.Drawing.SystemColors.Control;
            this._B_3.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_3.Location = new System.Drawing.Point(8, 208);
            this._B_3.Name = "_B_3";
            this._B_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_3.Size = new System.Drawing.Size(41, 17);
            this._B_3.TabIndex = 12;
            this._B_3.Text = "3";
            this._B_3.UseVisualStyleBackColor = false;
            this._B_3.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_4
            // 
            this._B_4.BackColor = System.Drawing.SystemColors.Control;
            this._B_4.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_4.Location = new System.Drawing.Point(8, 192);
            this._B_4.Name = "_B_4";
            this._B_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_4.Size = new System.Drawing.Size(41, 17);
            this._B_4.TabIndex = 11;
            this._B_4.Text = "4";
            this._B_4.UseVisualStyleBackColor = false;
            this._B_4.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_5
            // 
            this._B_5.BackColor = System.Drawing.SystemColors.Control;
            this._B_5.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_5.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_5.Location = new System.Drawing.Point(8, 176);
            this._B_5.Name = "_B_5";
            this._B_5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_5.Size = new System.Drawing.Size(41, 17);
            this._B_5.TabIndex = 10;
            this._B_5.Text = "5";
            this._B_5.UseVisualStyleBackColor = false;
            this._B_5.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_6
            // 
            this._B_6.BackColor = System.Drawing.SystemColors.Control;
            this._B_6.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_6.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_6.Location = new System.Drawing.Point(8, 160);
            this._B_6.Name = "_B_6";
            this._B_6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_6.Size = new System.Drawing.Size(41, 17);
            this._B_6.TabIndex = 9;
            this._B_6.Text = "6";
            this._B_6.UseVisualStyleBackColor = false;
            this._B_6.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_7
            // 
            this._B_7.BackColor = System.Drawing.SystemColors.Control;
            this._B_7.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_7.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_7.Location = new System.Drawing.Point(8, 144);
            this._B_7.Name = "_B_7";
            this._B_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_7.Size = new System.Drawing.Size(41, 17);
            this._B_7.TabIndex = 8;
            this._B_7.Text = "7";
            this._B_7.UseVisualStyleBackColor = false;
            this._B_7.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_8
            // 
            this._B_8.BackColor = System.Drawing.SystemColors.Control;
            this._B_8.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_8.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_8.Location = new System.Drawing.Point(8, 128);
            this._B_8.Name = "_B_8";
            this._B_8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_8.Size = new System.Drawing.Size(41, 17);
            this._B_8.TabIndex = 7;
            this._B_8.Text = "8";
            this._B_8.UseVisualStyleBackColor = false;
            this._B_8.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_9
            // 
            this._B_9.BackColor = System.Drawing.SystemColors.Control;
            this._B_9.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_9.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_9.Location = new System.Drawing.Point(8, 112);
            this._B_9.Name = "_B_9";
            this._B_9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_9.Size = new System.Drawing.Size(41, 17);
            this._B_9.TabIndex = 6;
            this._B_9.Text = "9";
            this._B_9.UseVisualStyleBackColor = false;
            this._B_9.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_10
            // 
            this._B_10.BackColor = System.Drawing.SystemColors.Control;
            this._B_10.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_10.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_10.Location = new System.Drawing.Point(8, 96);
            this._B_10.Name = "_B_10";
            this._B_10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_10.Size = new System.Drawing.Size(41, 17);
            this._B_10.TabIndex = 5;
            this._B_10.Text = "10";
            this._B_10.UseVisualStyleBackColor = false;
            this._B_10.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_11
            // 
            this._B_11.BackColor = System.Drawing.SystemColors.Control;
            this._B_11.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_11.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_11.Location = new System.Drawing.Point(8, 80);
            this._B_11.Name = "_B_11";
            this._B_11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_11.Size = new System.Drawing.Size(41, 17);
            this._B_11.TabIndex = 4;
            this._B_11.Text = "11";
            this._B_11.UseVisualStyleBackColor = false;
            this._B_11.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_12
            // 
            this._B_12.BackColor = System.Drawing.SystemColors.Control;
            this._B_12.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_12.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_12.Location = new System.Drawing.Point(8, 64);
            this._B_12.Name = "_B_12";
            this._B_12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_12.Size = new System.Drawing.Size(41, 17);
            this._B_12.TabIndex = 3;
            this._B_12.Text = "12";
            this._B_12.UseVisualStyleBackColor = false;
            this._B_12.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_13
            // 
            this._B_13.BackColor = System.Drawing.SystemColors.Control;
            this._B_13.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_13.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_13.Location = new System.Drawing.Point(8, 48);
            this._B_13.Name = "_B_13";
            this._B_13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_13.Size = new System.Drawing.Size(41, 17);
            this._B_13.TabIndex = 2;
            this._B_13.Text = "13";
            this._B_13.UseVisualStyleBackColor = false;
            this._B_13.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_14
            // 
            this._B_14.BackColor = System.Drawing.SystemColors.Control;
            this._B_14.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_14.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_14.Location = new System.Drawing.Point(8, 33);
            this._B_14.Name = "_B_14";
            this._B_14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_14.Size = new System.Drawing.Size(41, 17);
            this._B_14.TabIndex = 1;
            this._B_14.Text = "14";
            this._B_14.UseVisualStyleBackColor = false;
            this._B_14.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _B_15
            // 
            this._B_15.BackColor = System.Drawing.SystemColors.Control;
            this._B_15.Cursor = System.Windows.Forms.Cursors.Default;
            this._B_15.ForeColor = System.Drawing.SystemColors.ControlText;
            this._B_15.Location = new System.Drawing.Point(8, 16);
            this._B_15.Name = "_B_15";
            this._B_15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._B_15.Size = new System.Drawing.Size(41, 17);
            this._B_15.TabIndex = 0;
            this._B_15.Text = "15";
            this._B_15.UseVisualStyleBackColor = false;
            this._B_15.CheckedChanged += new System.EventHandler(this._B_15_CheckedChanged);
            // 
            // _Label1_14
            // 
            this._Label1_14.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_14.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_14.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_14.Location = new System.Drawing.Point(58, 48);
            this._Label1_14.Name = "_Label1_14";
            this._Label1_14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_14.Size = new System.Drawing.Size(41, 17);
            this._Label1_14.TabIndex = 35;
            this._Label1_14.Text = "8192";
            // 
            // _Label1_13
            // 
            this._Label1_13.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_13.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_13.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_13.Location = new System.Drawing.Point(58, 33);
            this._Label1_13.Name = "_Label1_13";
            this._Label1_13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_13.Size = new System.Drawing.Size(41, 17);
            this._Label1_13.TabIndex = 34;
            this._Label1_13.Text = "16384";
            // 
            // _Label1_12
            // 
            this._Label1_12.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_12.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_12.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_12.Location = new System.Drawing.Point(58, 16);
            this._Label1_12.Name = "_Label1_12";
            this._Label1_12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_12.Size = new System.Drawing.Size(41, 17);
            this._Label1_12.TabIndex = 33;
            this._Label1_12.Text = "32768";
            // 
            // _Label1_11
            // 
            this._Label1_11.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_11.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_11.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_11.Location = new System.Drawing.Point(58, 96);
            this._Label1_11.Name = "_Label1_11";
            this._Label1_11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_11.Size = new System.Drawing.Size(33, 17);
            this._Label1_11.TabIndex = 32;
            this._Label1_11.Text = "1024";
            // 
            // _Label1_10
            // 
            this._Label1_10.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_10.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_10.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_10.Location = new System.Drawing.Point(58, 80);
            this._Label1_10.Name = "_Label1_10";
            this._Label1_10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_10.Size = new System.Drawing.Size(41, 17);
            this._Label1_10.TabIndex = 31;
            this._Label1_10.Text = "2048";
            // 
            // _Label1_9
            // 
            this._Label1_9.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_9.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_9.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_9.Location = new System.Drawing.Point(58, 64);
            this._Label1_9.Name = "_Label1_9";
            this._Label1_9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_9.Size = new System.Drawing.Size(41, 17);
            this._Label1_9.TabIndex = 30;
            this._Label1_9.Text = "4096";
            // 
            // _Label1_8
            // 
            this._Label1_8.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_8.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_8.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_8.Location = new System.Drawing.Point(58, 208);
            this._Label1_8.Name = "_Label1_8";
            this._Label1_8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_8.Size = new System.Drawing.Size(25, 17);
            this._Label1_8.TabIndex = 29;
            this._Label1_8.Text = "8";
            // 
            // _Label1_7
            // 
            this._Label1_7.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_7.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_7.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_7.Location = new System.Drawing.Point(58, 192);
            this._Label1_7.Name = "_Label1_7";
            this._Label1_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_7.Size = new System.Drawing.Size(25, 17);
            this._Label1_7.TabIndex = 28;
            this._Label1_7.Text = "16";
            // 
            // _Label1_6
            // 
            this._Label1_6.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_6.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_6.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_6.Location = new System.Drawing.Point(58, 176);
            this._Label1_6.Name = "_Label1_6";
            this._Label1_6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_6.Size = new System.Drawing.Size(25, 17);
            this._Label1_6.TabIndex = 27;
            this._Label1_6.Text = "32";
            // 
            // _Label1_5
            // 
            this._Label1_5.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_5.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_5.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_5.Location = new System.Drawing.Point(58, 160);
            this._Label1_5.Name = "_Label1_5";
            this._Label1_5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_5.Size = new System.Drawing.Size(25, 17);
            this._Label1_5.TabIndex = 26;
            this._Label1_5.Text = "64";
            // 
            // _Label1_4
            // 
            this._Label1_4.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_4.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_4.Location = new System.Drawing.Point(58, 144);
            this._Label1_4.Name = "_Label1_4";
            this._Label1_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_4.Size = new System.Drawing.Size(33, 17);
            this._Label1_4.TabIndex = 25;
            this._Label1_4.Text = "128";
            // 
            // _Label1_3
            // 
            this._Label1_3.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_3.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_3.Location = new System.Drawing.Point(58, 128);
            this._Label1_3.Name = "_Label1_3";
            this._Label1_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_3.Size = new System.Drawing.Size(33, 17);
            this._Label1_3.TabIndex = 24;
            this._Label1_3.Text = "256";
            // 
            // _Label1_2
            // 
            this._Label1_2.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_2.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_2.Location = new System.Drawing.Point(58, 112);
            this._Label1_2.Name = "_Label1_2";
            this._Label1_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_2.Size = new System.Drawing.Size(33, 17);
            this._Label1_2.TabIndex = 23;
            this._Label1_2.Text = "512";
            // 
            // _Label1_1
            // 
            this._Label1_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_1.Location = new System.Drawing.Point(58, 224);
            this._Label1_1.Name = "_Label1_1";
            this._Label1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_1.Size = new System.Drawing.Size(25, 17);
            this._Label1_1.TabIndex = 22;
            this._Label1_1.Text = "4";
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.SystemColors.Control;
            this.Label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label2.Location = new System.Drawing.Point(58, 241);
            this.Label2.Name = "Label2";
            this.Label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label2.Size = new System.Drawing.Size(25, 17);
            this.Label2.TabIndex = 21;
            this.Label2.Text = "2";
            // 
            // _Label1_0
            // 
            this._Label1_0.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_0.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_0.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_0.Location = new System.Drawing.Point(58, 256);
            this._Label1_0.Name = "_Label1_0";
            this._Label1_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_0.Size = new System.Drawing.Size(17, 17);
            this._Label1_0.TabIndex = 20;
            this._Label1_0.Text = "1";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lbHighBin8);
            this.groupBox3.Controls.Add(this.lbLowBin);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox3.Location = new System.Drawing.Point(6, 198);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox3.Size = new System.Drawing.Size(169, 80);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "8-Bit Binary";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 42;
            this.label7.Text = "Low:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "High:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(82, 16);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 41;
            this.label1.Text = "76543210";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLowBin
            // 
            this.lbLowBin.BackColor = System.Drawing.SystemColors.Control;
            this.lbLowBin.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbLowBin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLowBin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbLowBin.Location = new System.Drawing.Point(82, 57);
            this.lbLowBin.Name = "lbLowBin";
            this.lbLowBin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbLowBin.Size = new System.Drawing.Size(67, 17);
            this.lbLowBin.TabIndex = 40;
            this.lbLowBin.Text = "11111111";
            this.lbLowBin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPlainText
            // 
            this.txtPlainText.Location = new System.Drawing.Point(11, 33);
            this.txtPlainText.Multiline = true;
            this.txtPlainText.Name = "txtPlainText";
            this.txtPlainText.Size = new System.Drawing.Size(123, 138);
            this.txtPlainText.TabIndex = 0;

            this.groupBox4.Controls.Add(this.btnToPlainText);
            this.groupBox4.Controls.Add(this.btnToBase64);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtToBase64);
            this.groupBox4.Controls.Add(this.txtPlainText);
            this.groupBox4.Location = new System.Drawing.Point(449, 99);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(370, 179);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Converter";
            // 
            // btnToPlainText
            // 
            this.btnToPlainText.Location = new System.Drawing.Point(139, 97);
            this.btnToPlainText.Name = "btnToPlainText";
            this.btnToPlainText.Size = new System.Drawing.Size(94, 23);
            this.btnToPlainText.TabIndex = 2;
            this.btnToPlainText.Text = "<<To Plain Text";
            this.btnToPlainText.UseVisualStyleBackColor = true;
            this.btnToPlainText.Click += new System.EventHandler(this.btnToPlainText_Click);
            // 
            // btnToBase64
            // 
            this.btnToBase64.Location = new System.Drawing.Point(139, 58);
            this.btnToBase64.Name = "btnToBase64";
            this.btnToBase64.Size = new System.Drawing.Size(94, 23);
            this.btnToBase64.TabIndex = 1;
            this.btnToBase64.Text = ">>To Base 64";
            this.btnToBase64.UseVisualStyleBackColor = true;
            this.btnToBase64.Click += new System.EventHandler(this.btnToBase64_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 13);
            this.label5.TabIndex = 51;
            this.label5.Text = "Base 64-encoded string";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Plain Text";
            // 
            // txtToBase64
            // 
            this.txtToBase64.Location = new System.Drawing.Point(238, 33);
            this.txtToBase64.Multiline = true;
            this.txtToBase64.Name = "txtToBase64";
            this.txtToBase64.Size = new System.Drawing.Size(123, 138);
            this.txtToBase64.TabIndex = 3;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.panel4);
            this.groupBox5.Controls.Add(this.panel1);
            this.groupBox5.Location = new System.Drawing.Point(6, 8);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.groupBox5.MinimumSize = new System.Drawing.Size(0, 120);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.groupBox5.Size = new System.Drawing.Size(813, 127);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Content";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtData);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(6, 16);
            this.panel4.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(436, 105);
            this.panel4.TabIndex = 53;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbChecksum);
            this.panel1.Controls.Add(this.lbLen);
            this.panel1.Controls.Add(this.lbSelChecksum);
            this.panel1.Controls.Add(this.lbSelLen);
            this.panel1.Controls.Add(this.lbFormat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(442, 16);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 2, 5, 2);
            this.panel1.Size = new System.Drawing.Size(365, 105);
            this.panel1.TabIndex = 1;
            // 
            // lbChecksum
            // 
            this.lbChecksum.AutoSize = true;
            this.lbChecksum.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lbChecksum.IsShowText = false;
            this.lbChecksum.Location = new System.Drawing.Point(186, 29);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Prefix = "Checksum(all): ";
            this.lbChecksum.Size = new System.Drawing.Size(127, 13);
            this.lbChecksum.TabIndex = 2;
            this.lbChecksum.Text = "Checksum(all):  0x0 [Hex]";
            this.lbChecksum.Value = new int[] {
        0};
            // 
            // lbLen
            // 
            this.lbLen.AutoSize = true;
            this.lbLen.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lbLen.IsShowText = false;
            this.lbLen.Location = new System.Drawing.Point(11, 29);
            this.lbLen.Name = "lbLen";
            this.lbLen.Prefix = "Length: ";
            this.lbLen.Size = new System.Drawing.Size(94, 13);
            this.lbLen.TabIndex = 0;
            this.lbLen.Text = "Length:  0x0 [Hex]";
            this.lbLen.Value = new int[] {
        0};
            // 
            // lbSelChecksum
            // 
            this.lbSelChecksum.AutoSize = true;
            this.lbSelChecksum.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lbSelChecksum.IsShowText = false;
            this.lbSelChecksum.Location = new System.Drawing.Point(186, 56);
            this.lbSelChecksum.Name = "lbSelChecksum";
            this.lbSelChecksum.Prefix = "Checksum(selected): ";
            this.lbSelChecksum.Size = new System.Drawing.Size(157, 13);
            this.lbSelChecksum.TabIndex = 3;
            this.lbSelChecksum.Text = "Checksum(selected):  0x0 [Hex]";
            this.lbSelChecksum.Value = new int[] {
        0};
            // 
            // lbSelLen
            // 
            this.lbSelLen.AutoSize = true;
            this.lbSelLen.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lbSelLen.IsShowText = false;
            this.lbSelLen.Location = new System.Drawing.Point(11, 56);
            this.lbSelLen.Name = "lbSelLen";
            this.lbSelLen.Prefix = "Selected Length: ";
            this.lbSelLen.Size = new System.Drawing.Size(139, 13);
            this.lbSelLen.TabIndex = 1;
            this.lbSelLen.Text = "Selected Length:  0x0 [Hex]";
            this.lbSelLen.Value = new int[] {
        0};
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Frame2);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.Frame3);
            this.panel2.Controls.Add(this.Frame1);
            this.panel2.Controls.Add(this.Frame5);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 148);
            this.panel2.MinimumSize = new System.Drawing.Size(0, 315);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(827, 323);
            this.panel2.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBox5);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(827, 148);
            this.panel5.TabIndex = 0;
            // 
            // frmCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 471);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Reference\\Calculator.htm");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculator";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calculator";
            this.Load += new System.EventHandler(this.frmCalculator_Load);
            this.Frame5.ResumeLayout(false);
            this.Frame7.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.Frame6.ResumeLayout(false);
            this.Frame3.ResumeLayout(false);
            this.Frame3.PerformLayout();
            this.Frame2.ResumeLayout(false);
            this.Frame2.PerformLayout();
            this.Frame1.ResumeLayout(false);
            this.Frame8.ResumeLayout(false);
            this.MSB.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Fills the content panel when Data is present, then restores the input format, which also
		/// converts txtDec through cmbFormat_SelectedIndexChanged.
		/// </summary>
		private void frmCalculator_Load(object sender, System.EventArgs e)
		{
			if (this.Data != null)
			{
				//显示数据
				txtData.Text = this.Data.GetViewString();

				//显示数据格式
				lbFormat.Text = string.Format("Format : {0}", this.Data.Format.ToString());

				// The checksum bytes are computed from the whole content with the configured
				// method; their count depends on that method.
				byte[] cs = ByteLib.CheckSum(this.Data.Content, Config.Options.CheckSumMethod);
				if (this.Data.Content != null)
				{
					// NumLabel takes an int array, so even a single length is wrapped in a
					// one-element array.
					lbLen.Value = new int[1] { this.Data.Content.Length };

					// Array.Copy widens each checksum byte into an int, e.g. bytes {0x12, 0xAB}
					// become ints {18, 171}.
					int[] checkSum = new int[cs.Length];
					Array.Copy(cs, checkSum, cs.Length);
					lbChecksum.Value = checkSum;
				}

				// Fills the selected-length and selected-checksum labels for the initial selection
				// too, not just after the first SelectionChanged.
				UpdateSelectedInfo();
			}

			// Setting the index raises SelectedIndexChanged when it differs from the current one,
			// which stores it back into LastSelectedFormat and reformats txtDec.
			cmbFormat.SelectedIndex = LastSelectedFormat;
		}

		/// <summary>
		/// Turns the selected text back into bytes using the same format as the full data, then
		/// shows their count and checksum. Reads this.Data.Format without a null check, so callers
		/// check Data first.
		/// </summary>
		private void UpdateSelectedInfo()
		{
			string strSel = txtData.SelectedText;
			ZigBeeOp.Data.CommonData data = new ZigBeeOp.Data.CommonData();
			data.Format = this.Data.Format;
			// The configured line-break string is passed so that line breaks in the selected view
			// text are converted the same way as in the stored content.
			data.Content = ZigBeeOp.Data.CommonData.GetBytes(strSel, this.Data.Format, Config.Options.GetCRString());
			lbSelLen.Value = new int[1] {data.Content.Length};

			byte[] cs = ByteLib.CheckSum(data.Content, Config.Options.CheckSumMethod);
			int[] checksum = new int[cs.Length];
			Array.Copy(cs, checksum, cs.Length);
			lbSelChecksum.Value = checksum;
		}
		/// <summary>
		/// Keeps the selected-length and selected-checksum labels in step with the user's selection
		/// in the read-only content box.
		/// </summary>
		private void txtData_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.Data != null)
			{
				UpdateSelectedInfo();
			}
		}

		/// <summary>
		/// Closing is handled by the button's DialogResult of OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Shows the scroll bar position as decimal, two-digit hex, octal and as a character. With
		/// Maximum 255 the value always fits in a byte; e.g. 65 gives "65", "0x41", "101" and "A".
		/// </summary>
		private void HScrollAscii_Scroll(Object sender, ScrollEventArgs eventArgs)
		{
			byte v = (byte)this.HScrollAscii.Value;
			this.lbDecAsc.Text = v.ToString();
			this.lbHexAsc.Text = string.Format("0x{0:X2}", v);
			this.lbOctAsc.Text = Convert.ToString(v, 8);
			this.lbAscChar.Text = new String((char)v, 1);
		}

		/// <summary>
		/// Resets the input box to "0" and refreshes every display and checkbox to zero.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			txtDec.Text = "0";
			Calculate(0);
		}

		/// <summary>
		/// Parses the input in the selected format and hands it to Calculate; any parse error shows
		/// a message and selects the input box for correction.
		/// </summary>
		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			int Value = 0;
			try
			{
				//Convert input to integer which is assumed to be two bytes wide
                if (cmbFormat.SelectedIndex == 0)
                {
                    // Decimal input accepts any Int32, including negatives and values above 65535;
                    // Calculate then uses only the low 16 bits for the bit displays.
                    Value = int.Parse(txtDec.Text);
                }
                else
                {
                    // Hex input is taken without a prefix and must fit in 16 bits; e.g. "1FF"
                    // gives 511, while "10000" overflows and lands in the catch.
                    Value = Convert.ToUInt16(txtDec.Text, 16);
                }

				Calculate(Value);
			}
			catch
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
		}
		/// <summary>
		/// Central display update for a value: hex and decimal labels, high and low byte in decimal
		/// and binary, the input box in the current format, and the 16 checkboxes. bCalc is raised
		/// for the whole body and cleared in finally, even on an exception.
		/// </summary>
		private void Calculate(int n)
		{
			bCalc = true;
            try
            {
                // The hex and decimal labels show n itself, not its low 16 bits; e.g. n = 70000
                // shows "0x11170" while the bits below reflect 70000 & 65535 = 4464.
                lbHex.Text = string.Format("0x{0:X2}", n);
                lbDecimal.Text = string.Format("{0:D}", n);

                int Value = n & 65535;
                int Hbyte = Value >> 8; // reduce to High byte of 2 byte number
                // "{0, 8}" right-aligns in eight characters with spaces, not zeros; e.g. a high
                // byte of 5 is shown as "     101".
                lbHighBin8.Text = string.Format("{0, 8}", Convert.ToString(Hbyte, 2)); // display high byte of binary number
                int Lbyte = Value & 255; // reduce to low byte of 2 byte number
                lbLowBin.Text = string.Format("{0, 8}", Convert.ToString(Lbyte, 2)); // display low byte of binary number
                lbMSB.Text = Hbyte.ToString();
                lbLSB.Text = Lbyte.ToString();

                // Rewrites the input box in the active format so that the next parse reads it back
                // correctly: plain decimal, or hex digits with no "0x" prefix.
                if (cmbFormat.SelectedIndex == 0)
                {
                    txtDec.Text = n.ToString();
                }
                else
                {
                    txtDec.Text = n.ToString("X");
                }
                // Each checkbox is set from one mask bit; each assignment fires CheckedChanged,
                // which returns at once because bCalc is true.
                if ((Value & 1) > 0)
                    _B_0.Checked = true;
                else
                    _B_0.Checked = false;
                if ((Value & 2) > 0)
                    _B_1.Checked = true;
                else
                    _B_1.Checked = false;
                if ((Value & 4) > 0)
                    _B_2.Checked = true;
                else
                    _B_2.Checked = false;
                if ((Value & 8) > 0)
                    _B_3.Checked = true;
                else
                    _B_3.Checked = false;
                if ((Value & 16) > 0)
                    _B_4.Checked = true;
                else
                    _B_4.Checked = false;
                if ((Value & 32) > 0)
                    _B_5.Checked = true;
                else
                    _B_5.Checked = false;
                if ((Value & 64) > 0)
                    _B_6.Checked = true;
                else
                    _B_6.Checked = false;
                if ((Value & 128) > 0)
                    _B_7.Checked = true;
                else
                    _B_7.Checked = false;
                if ((Value & 256) > 0)
                    _B_8.Checked = true;
                else
                    _B_8.Checked = false;
                if ((Value & 512) > 0)
                    _B_9.Checked = true;
                else
                    _B_9.Checked = false;
                if ((Value & 1024) > 0)
                    _B_10.Checked = true;
                else
                    _B_10.Checked = false;
                if ((Value & 2048) > 0)
                    _B_11.Checked = true;
                else
                    _B_11.Checked = false;
                if ((Value & 4096) > 0)
                    _B_12.Checked = true;
                else
                    _B_12.Checked = false;
                if ((Value & 8192) > 0)
                    _B_13.Checked = true;
                else
                    _B_13.Checked = false;
                if ((Value & 16384) > 0)
                    _B_14.Checked = true;
                else
                    _B_14.Checked = false;
                if ((Value & 32768) > 0)
                    _B_15.Checked = true;
                else
                    _B_15.Checked = false;
			}
			catch (System.Exception)
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
            finally
            {
                bCalc = false;
            }
		}

		/// <summary>
		/// Shared handler for all 16 bit checkboxes: sums the weights of the checked boxes into a
		/// value from 0 to 65535 and displays it, e.g. boxes 0 and 4 checked give 1 + 16 = 17.
		/// </summary>
		private void _B_15_CheckedChanged(object sender, EventArgs e)
		{
			// Skips changes made by Calculate itself; without this each box it sets would start a
			// new Calculate from the boxes still holding the old bits.
			if (bCalc)
				return;
			int num = 0;
			num += this._B_0.Checked ? (1 << 0) : 0;
			num += this._B_1.Checked ? (1 << 1) : 0;
			num += this._B_2.Checked ? (1 << 2) : 0;
			num += this._B_3.Checked ? (1 << 3) : 0;
			num += this._B_4.Checked ? (1 << 4) : 0;
			num += this._B_5.Checked ? (1 << 5) : 0;
			num += this._B_6.Checked ? (1 << 6) : 0;
			num += this._B_7.Checked ? (1 << 7) : 0;
			num += this._B_8.Checked ? (1 << 8) : 0;
			num += this._B_9.Checked ? (1 << 9) : 0;
			num += this._B_10.Checked ? (1 << 10) : 0;
			num += this._B_11.Checked ? (1 << 11) : 0;
			num += this._B_12.Checked ? (1 << 12) : 0;
			num += this._B_13.Checked ? (1 << 13) : 0;
			num += this._B_14.Checked ? (1 << 14) : 0;
			num += this._B_15.Checked ? (1 << 15) : 0;

			Calculate(num);
		}

		/// <summary>
		/// Encodes the plain text as UTF-8 bytes and shows them as a Base64 string, e.g. "Hi"
		/// becomes "SGk=".
		/// </summary>
		private void btnToBase64_Click(object sender, EventArgs e)
		{
			string raw = this.txtPlainText.Text;
			string b64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(raw));
			this.txtToBase64.Text = b64;
		}

		/// <summary>
		/// Decodes the Base64 box to bytes and reads them as UTF-8. Only malformed Base64
		/// (FormatException) shows the message; byte sequences that are not valid UTF-8 decode to
		/// replacement characters instead of failing.
		/// </summary>
		private void btnToPlainText_Click(object sender, EventArgs e)
		{
			try
			{
				byte[] bytes = Convert.FromBase64String(this.txtToBase64.Text);
				string b64 = Encoding.UTF8.GetString(bytes);
				this.txtPlainText.Text = b64;
			}
			catch (FormatException)
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Remembers the new format and reinterprets the input box from the other base, e.g. "255"
		/// becomes "FF" when switching to Hex and "FF" becomes "255" when switching to Decimal. The
		/// displays and checkboxes are not refreshed here.
		/// </summary>
		private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			LastSelectedFormat = this.cmbFormat.SelectedIndex;

			string str = this.txtDec.Text;

			try
			{
                if (cmbFormat.SelectedIndex == 0)
                {
                    // Switching to Decimal reads the current text as 16-bit hex; text that is not
                    // valid hex or exceeds FFFF goes to the catch and becomes "0".
                    int val = Convert.ToUInt16(str, 16);
                    str = string.Format("{0:D}", val);
                }
                else
                {
                    // Switching to Hex reads the current text as 16-bit unsigned decimal, so
                    // negative or larger values also fall back to "0".
                    int val = Convert.ToUInt16(str, 10);
                    str = string.Format("{0:X}", val);
                }
			}
			catch
			{
				str = "0";
			}

			this.txtDec.Text = str;
		}

		/// <summary>
		/// Doubles the 16-bit value, dropping what moves past bit 15.
		/// </summary>
		private void btnShiftLeft_Click(object sender, EventArgs e)
		{
			int v = 0;

			try
			{
                if (cmbFormat.SelectedIndex == 0)
                {
                    v = int.Parse(txtDec.Text);
                }
                else
                {
                    v = Convert.ToUInt16(txtDec.Text, 16);
                }

				v *= 2;
				// The mask keeps the result in 16 bits; e.g. 0x8001 doubles to 0x10002 and is
				// masked to 0x0002.
				v &= 0xFFFF;

				Calculate(v);
			}
			catch
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
		}

		/// <summary>
		/// Halves the input value with integer division, which for a positive value drops bit 0;
		/// e.g. 5 becomes 2.
		/// </summary>
		private void btnShiftRight_Click(object sender, EventArgs e)
		{
			int v = 0;

			try
			{
                if (cmbFormat.SelectedIndex == 0)
                {
                    v = int.Parse(txtDec.Text);
                }
                else
                {
                    v = Convert.ToUInt16(txtDec.Text, 16);
                }

				v /= 2;

				Calculate(v);
			}
			catch
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
		}

		/// <summary>
		/// Mirrors the low 16 bits so that bit i moves to bit 15 - i; bits above 15 in a decimal
		/// input are ignored. E.g. 1 becomes 32768 and 0x00F0 becomes 0x0F00.
		/// </summary>
		private void btnReverse_Click(object sender, EventArgs e)
		{
			int v = 0;

			try
			{
                if (cmbFormat.SelectedIndex == 0)
                {
                    v = int.Parse(txtDec.Text);
                }
                else
                {
                    v = Convert.ToUInt16(txtDec.Text, 16);
                }

				int n = 0;

				n += (((v >> 0) & 0x1) > 0) ? (1 << 15) : 0;
				n += (((v >> 1) & 0x1) > 0) ? (1 << 14) : 0;
				n += (((v >> 2) & 0x1) > 0) ? (1 << 13) : 0;
				n += (((v >> 3) & 0x1) > 0) ? (1 << 12) : 0;
				n += (((v >> 4) & 0x1) > 0) ? (1 << 11) : 0;
				n += (((v >> 5) & 0x1) > 0) ? (1 << 10) : 0;
				n += (((v >> 6) & 0x1) > 0) ? (1 << 9) : 0;
				n += (((v >> 7) & 0x1) > 0) ? (1 << 8) : 0;
				n += (((v >> 8) & 0x1) > 0) ? (1 << 7) : 0;
				n += (((v >> 9) & 0x1) > 0) ? (1 << 6) : 0;
				n += (((v >> 10) & 0x1) > 0) ? (1 << 5) : 0;
				n += (((v >> 11) & 0x1) > 0) ? (1 << 4) : 0;
				n += (((v >> 12) & 0x1) > 0) ? (1 << 3) : 0;
				n += (((v >> 13) & 0x1) > 0) ? (1 << 2) : 0;
				n += (((v >> 14) & 0x1) > 0) ? (1 << 1) : 0;
				n += (((v >> 15) & 0x1) > 0) ? (1 << 0) : 0;

				Calculate(n);
			}
			catch
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
		}

		/// <summary>
		/// Flips each of the low 16 bits, the same as (~v) &amp; 0xFFFF; e.g. 0x00FF becomes
		/// 0xFF00. Bits above 15 do not carry into the result.
		/// </summary>
		private void btnInvert_Click(object sender, EventArgs e)
		{
			int v = 0;

			try
			{
                if (cmbFormat.SelectedIndex == 0)
                {
                    v = int.Parse(txtDec.Text);
                }
                else
                {
                    v = Convert.ToUInt16(txtDec.Text, 16);
                }

				int n = 0;

				n += (((v >> 0) & 0x1) > 0) ? 0 : (1 << 0);
				n += (((v >> 1) & 0x1) > 0) ? 0 : (1 << 1);
				n += (((v >> 2) & 0x1) > 0) ? 0 : (1 << 2);
				n += (((v >> 3) & 0x1) > 0) ? 0 : (1 << 3);
				n += (((v >> 4) & 0x1) > 0) ? 0 : (1 << 4);
				n += (((v >> 5) & 0x1) > 0) ? 0 : (1 << 5);
				n += (((v >> 6) & 0x1) > 0) ? 0 : (1 << 6);
				n += (((v >> 7) & 0x1) > 0) ? 0 : (1 << 7);
				n += (((v >> 8) & 0x1) > 0) ? 0 : (1 << 8);
				n += (((v >> 9) & 0x1) > 0) ? 0 : (1 << 9);
				n += (((v >> 10) & 0x1) > 0) ? 0 : (1 << 10);
				n += (((v >> 11) & 0x1) > 0) ? 0 : (1 << 11);
				n += (((v >> 12) & 0x1) > 0) ? 0 : (1 << 12);
				n += (((v >> 13) & 0x1) > 0) ? 0 : (1 << 13);
				n += (((v >> 14) & 0x1) > 0) ? 0 : (1 << 14);
				n += (((v >> 15) & 0x1) > 0) ? 0 : (1 << 15);

				Calculate(n);
			}
			catch
			{
				MessageBox.Show("Wrong Input!", "Comm Operator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtDec.SelectAll();
				txtDec.Focus();
			}
		}

		/// <summary>
		/// Shifts only the high byte left by one, reading the current checkboxes instead of the
		/// input box: bits 0-7 stay, bit n (8-14) moves to n + 1, bit 15 is lost and bit 8 becomes
		/// 0. E.g. 0x81FF becomes 0x02FF.
		/// </summary>
		private void btnMsbShiftLeft_Click(object sender, EventArgs e)
		{
            // Returns early while Calculate is updating the checkboxes, so the value is never
            // built from a partly refreshed set.
            if (bCalc)
				return;
			int num = 0;
			num += this._B_0.Checked ? (1 << 0) : 0;
			num += this._B_1.Checked ? (1 << 1) : 0;
			num += this._B_2.Checked ? (1 << 2) : 0;
			num += this._B_3.Checked ? (1 << 3) : 0;
			num += this._B_4.Checked ? (1 << 4) : 0;
			num += this._B_5.Checked ? (1 << 5) : 0;
			num += this._B_6.Checked ? (1 << 6) : 0;
			num += this._B_7.Checked ? (1 << 7) : 0;
            num += this._B_8.Checked ? (1 << 9) : 0;
            num += this._B_9.Checked ? (1 << 10) : 0;
            num += this._B_10.Checked ? (1 << 11) : 0;
            num += this._B_11.Checked ? (1 << 12) : 0;
            num += this._B_12.Checked ? (1 << 13) : 0;
            num += this._B_13.Checked ? (1 << 14) : 0;
            num += this._B_14.Checked ? (1 << 15) : 0;
			
			Calculate(num);
		}

		/// <summary>
		/// Shifts only the high byte right by one: bits 0-7 stay, bit n (9-15) moves to n - 1, bit
		/// 8 is lost and bit 15 becomes 0. E.g. 0x81FF becomes 0x40FF.
		/// </summary>
		private void btnMsbShiftRight_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;

			int num = 0;
			num += this._B_0.Checked ? (1 << 0) : 0;
			num += this._B_1.Checked ? (1 << 1) : 0;
			num += this._B_2.Checked ? (1 << 2) : 0;
			num += this._B_3.Checked ? (1 << 3) : 0;
			num += this._B_4.Checked ? (1 << 4) : 0;
			num += this._B_5.Checked ? (1 << 5) : 0;
			num += this._B_6.Checked ? (1 << 6) : 0;
			num += this._B_7.Checked ? (1 << 7) : 0;
			num += this._B_9.Checked ? (1 << 8) : 0;
			num += this._B_10.Checked ? (1 << 9) : 0;
			num += this._B_11.Checked ? (1 << 10) : 0;
			num += this._B_12.Checked ? (1 << 11) : 0;
			num += this._B_13.Checked ? (1 << 12) : 0;
			num += this._B_14.Checked ? (1 << 13) : 0;
			num += this._B_15.Checked ? (1 << 14) : 0;

			Calculate(num);
		}

		/// <summary>
		/// Mirrors the high byte on its own, so bit 8 swaps with bit 15, bit 9 with bit 14, and so
		/// on, while the low byte is unchanged. E.g. 0x01AA becomes 0x80AA.
		/// </summary>
		private void btnMsbReverse_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;

			int num = 0;
			num += this._B_0.Checked ? (1 << 0) : 0;
			num += this._B_1.Checked ? (1 << 1) : 0;
			num += this._B_2.Checked ? (1 << 2) : 0;
			num += this._B_3.Checked ? (1 << 3) : 0;
			num += this._B_4.Checked ? (1 << 4) : 0;
			num += this._B_5.Checked ? (1 << 5) : 0;
			num += this._B_6.Checked ? (1 << 6) : 0;
			num += this._B_7.Checked ? (1 << 7) : 0;
			num += this._B_8.Checked ? (1 << 15) : 0;
			num += this._B_9.Checked ? (1 << 14) : 0;
			num += this._B_10.Checked ? (1 << 13) : 0;
			num += this._B_11.Checked ? (1 << 12) : 0;
			num += this._B_12.Checked ? (1 << 11) : 0;
			num += this._B_13.Checked ? (1 << 10) : 0;
			num += this._B_14.Checked ? (1 << 9) : 0;
			num += this._B_15.Checked ? (1 << 8) : 0;

			Calculate(num);
		}

		/// <summary>
		/// Flips bits 8-15 and keeps bits 0-7, the same as value ^ 0xFF00; e.g. 0x12AB becomes
		/// 0xEDAB.
		/// </summary>
		private void btnMsbInvert_Click(object sender, EventArgs e)
		{
			if (bCalc)
				return;

			int num = 0;
			num += this._B_0.Checked ? (1 << 0) : 0;
			num += this._B_1.Checked ? (1 << 1) : 0;
			num += this._B_2.Checked ? (1 << 2) : 0;
			num += this._B_3.Checked ? (1 << 3) : 0;
			num += this._B_4.Checked ? (1 << 4) : 0;
			num += this._B_5.Checked ? (1 << 5) : 0;
			num += this._B_6.Checked ? (1 << 6) : 0;
			num += this._B_7.Checked ? (1 << 7) : 0;
			num += this._B_8.Checked ? 0 : (1 << 8);
			num += this._B_9.Checked ? 0 : (1 << 9);
			num += this._B_10.Checked ? 0 : (1 << 10);
			num += this._B_11.Checked ? 0 : (1 << 11);
			num += this._B_12.Checked ? 0 : (1 << 12);
			num += this._B_13.Checked ? 0 : (1 << 13);
			num += this._B_14.Checked ? 0 : (1 << 14);
			num += this._B_15.Checked ? 0 : (1 << 15);

			Calculate(num);
		}

		/// <summary>
		/// Shifts only the low byte left by one: bit n (0-6) moves to n + 1, bit 7 is lost, bit 0
		/// becomes 0 and the high byte is untouched. E.g. 0x1281 becomes 0x1202.
		/// </summary>
		private void btnLsbShiftLeft_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;
			int num = 0;
			num += this._B_0.Checked ? (1 << 1) : 0;
			num += this._B_1.Checked ? (1 << 2) : 0;
			num += this._B_2.Checked ? (1 << 3) : 0;
			num += this._B_3.Checked ? (1 << 4) : 0;
			num += this._B_4.Checked ? (1 << 5) : 0;
			num += this._B_5.Checked ? (1 << 6) : 0;
			num += this._B_6.Checked ? (1 << 7) : 0;
			num += this._B_8.Checked ? (1 << 8) : 0;
			num += this._B_9.Checked ? (1 << 9) : 0;
			num += this._B_10.Checked ? (1 << 10) : 0;
			num += this._B_11.Checked ? (1 << 11) : 0;
			num += this._B_12.Checked ? (1 << 12) : 0;
			num += this._B_13.Checked ? (1 << 13) : 0;
			num += this._B_14.Checked ? (1 << 14) : 0;
			num += this._B_15.Checked ? (1 << 15) : 0;
			
			Calculate(num);
		}

		/// <summary>
		/// Shifts only the low byte right by one: bit n (1-7) moves to n - 1, bit 0 is lost, bit 7
		/// becomes 0 and the high byte is untouched. E.g. 0x1281 becomes 0x1240.
		/// </summary>
		private void btnLsbShiftRight_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;

			int num = 0;
			num += this._B_1.Checked ? (1 << 0) : 0;
			num += this._B_2.Checked ? (1 << 1) : 0;
			num += this._B_3.Checked ? (1 << 2) : 0;
			num += this._B_4.Checked ? (1 << 3) : 0;
			num += this._B_5.Checked ? (1 << 4) : 0;
			num += this._B_6.Checked ? (1 << 5) : 0;
			num += this._B_7.Checked ? (1 << 6) : 0;
			num += this._B_8.Checked ? (1 << 8) : 0;
			num += this._B_9.Checked ? (1 << 9) : 0;
			num += this._B_10.Checked ? (1 << 10) : 0;
			num += this._B_11.Checked ? (1 << 11) : 0;
			num += this._B_12.Checked ? (1 << 12) : 0;
			num += this._B_13.Checked ? (1 << 13) : 0;
			num += this._B_14.Checked ? (1 << 14) : 0;
			num += this._B_15.Checked ? (1 << 15) : 0;

			Calculate(num);
		}

		/// <summary>
		/// Mirrors the low byte on its own, so bit 0 swaps with bit 7, bit 1 with bit 6, and so on,
		/// while the high byte is kept. E.g. 0x1201 becomes 0x1280.
		/// </summary>
		private void btnLsbReverse_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;

			int num = 0;
			num += this._B_0.Checked ? (1 << 7) : 0;
			num += this._B_1.Checked ? (1 << 6) : 0;
			num += this._B_2.Checked ? (1 << 5) : 0;
			num += this._B_3.Checked ? (1 << 4) : 0;
			num += this._B_4.Checked ? (1 << 3) : 0;
			num += this._B_5.Checked ? (1 << 2) : 0;
			num += this._B_6.Checked ? (1 << 1) : 0;
			num += this._B_7.Checked ? (1 << 0) : 0;
			num += this._B_8.Checked ? (1 << 8) : 0;
			num += this._B_9.Checked ? (1 << 9) : 0;
			num += this._B_10.Checked ? (1 << 10) : 0;
			num += this._B_11.Checked ? (1 << 11) : 0;
			num += this._B_12.Checked ? (1 << 12) : 0;
			num += this._B_13.Checked ? (1 << 13) : 0;
			num += this._B_14.Checked ? (1 << 14) : 0;
			num += this._B_15.Checked ? (1 << 15) : 0;

			Calculate(num);
		}

		/// <summary>
		/// Flips bits 0-7 and keeps bits 8-15, the same as value ^ 0x00FF; e.g. 0x12AB becomes
		/// 0x1254.
		/// </summary>
		private void btnLsbInvert_Click(object sender, EventArgs e)
		{
            if (bCalc)
				return;

			int num = 0;
			num += this._B_0.Checked ? 0 : (1 << 0);
			num += this._B_1.Checked ? 0 : (1 << 1);
			num += this._B_2.Checked ? 0 : (1 << 2);
			num += this._B_3.Checked ? 0 : (1 << 3);
			num += this._B_4.Checked ? 0 : (1 << 4);
			num += this._B_5.Checked ? 0 : (1 << 5);
			num += this._B_6.Checked ? 0 : (1 << 6);
			num += this._B_7.Checked ? 0 : (1 << 7);
			num += this._B_8.Checked ? (1 << 8) : 0;
			num += this._B_9.Checked ? (1 << 9) : 0;
			num += this._B_10.Checked ? (1 << 10) : 0;
			num += this._B_11.Checked ? (1 << 11) : 0;
			num += this._B_12.Checked ? (1 << 12) : 0;
			num += this._B_13.Checked ? (1 << 13) : 0;
			num += this._B_14.Checked ? (1 << 14) : 0;
			num += this._B_15.Checked ? (1 << 15) : 0;

			Calculate(num);
		}
    }
}
