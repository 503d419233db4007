/*
 * A user control for typing an IPv4 address in four text boxes of up to three characters each,
 * read and written as one IPAddress. The shared KeyDown handler flags any key that is neither a
 * digit nor Backspace. Each KeyPress handler then swallows the flagged character, so KeyDown must
 * run before KeyPress for the same key. KeyUp and the '.' key move focus to the next box, and the
 * IPAddress getter builds a new address from the boxes on each read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

namespace ZigBeeOp
{
    public class ctlIPAddress : System.Windows.Forms.UserControl
    {
        #region DESIGNER GENERATED

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The boxes sit at x 0, 36, 72 and 108 with the three dot labels between them; each box
        /// has MaxLength 3 and starts with 127, 0, 0 and 1.
        /// </summary>
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtIP2;
        private System.Windows.Forms.TextBox txtIP4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtIP1;
        private System.Windows.Forms.TextBox txtIP3;

        #endregion

        /// <summary>
        /// Set by txtIP1_KeyDown, which all four boxes use, and read by the KeyPress handler of the
        /// same keystroke; it only carries state between those two events.
        /// </summary>
        private bool isNonNumberEntered;

        /// <summary>
        /// Matches the designer's initial box texts; the getter overwrites it on every read, so the
        /// boxes are what count.
        /// </summary>
        IPAddress mIPAddress = IPAddress.Parse("127.0.0.1");

        public IPAddress IPAddress
        {
            get
            {
                // FormatText throws on an empty box or a value above 255, for example "300" raises
                // OverflowException, so reading this property can throw.
                byte ip1 = FormatText(txtIP1.Text);
                byte ip2 = FormatText(txtIP2.Text);
                byte ip3 = FormatText(txtIP3.Text);
                byte ip4 = FormatText(txtIP4.Text);

                mIPAddress = new IPAddress(new byte[] { ip1, ip2, ip3, ip4 });

                return mIPAddress;
            }
            set
            {
                mIPAddress = value;
                // Splitting the dotted text expects an IPv4 address; text with fewer than three
                // dots makes the indexing below throw.
                string[] stringArray = mIPAddress.ToString().Split(new char[] { '.' });
                this.txtIP1.Text = stringArray[0];
                this.txtIP2.Text = stringArray[1];
                this.txtIP3.Text = stringArray[2];
                this.txtIP4.Text = stringArray[3];
            }
        }

        private byte FormatText(string str)
        {
            return byte.Parse(str);
        }


        public ctlIPAddress()
        {
            InitializeComponent();

        }

        private void txtIP1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Moves on once the third character is in, with the caret at the end and nothing
            // selected; SelectAll lets typing overwrite the next value. txtIP4 has no KeyUp
            // handler because no box follows it.
            if (this.txtIP1.TextLength == 3 && this.txtIP1.SelectionLength == 0 && this.txtIP1.SelectionStart == 3)
            {
                this.txtIP2.SelectAll(); this.txtIP2.Focus();
            }
        }
        private void txtIP2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.txtIP2.TextLength == 3 && this.txtIP2.SelectionLength == 0 && this.txtIP2.SelectionStart == 3)
            {
                this.txtIP3.SelectAll(); this.txtIP3.Focus();
            }
        }
        private void txtIP3_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.txtIP3.TextLength == 3 && this.txtIP3.SelectionLength == 0 && this.txtIP3.SelectionStart == 3)
            {
                this.txtIP4.SelectAll(); this.txtIP4.Focus();
            }
        }
        private void txtIP1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.isNonNumberEntered = false;
            // Checks both the top-row and numpad digit ranges and flags anything else except
            // Backspace. Only character keys raise KeyPress, so flagged keys such as arrows or
            // Delete still act normally.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != System.Windows.Forms.Keys.Back) this.isNonNumberEntered = true;
                }
            }
        }
        private void txtIP1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.isNonNumberEntered) e.Handled = true;

            // The dot was flagged in KeyDown and is swallowed, but it still moves focus when the
            // caret ends a non-empty box, so typing "192" and then "." moves on without waiting
            // for a third digit.
            if (e.KeyChar == '.' && this.txtIP1.SelectionLength == 0 && this.txtIP1.SelectionStart == this.txtIP1.TextLength && this.txtIP1.TextLength > 0)
            {
                this.txtIP2.SelectAll(); this.txtIP2.Focus();
            }
        }
        private void txtIP2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.isNonNumberEntered) e.Handled = true;

            if (e.KeyChar == '.' && this.txtIP2.SelectionLength == 0 && this.txtIP2.SelectionStart == this.txtIP2.TextLength && this.txtIP2.TextLength > 0)
            {
                this.txtIP3.SelectAll(); this.txtIP3.Focus();
            }
        }
        private void txtIP3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.isNonNumberEntered) e.Handled = true;

            if (e.KeyChar == '.' && this.txtIP3.SelectionLength == 0 && this.txtIP3.SelectionStart == this.txtIP3.TextLength && this.txtIP3.TextLength > 0)
            {
                this.txtIP4.SelectAll(); this.txtIP4.Focus();
            }
        }
        private void txtIP4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The last box only filters input; there is no next box to focus.
            if (this.isNonNumberEntered) e.Handled = true;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here; the controls
            // added to Controls are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label25 = new System.Windows.Forms.Label();
            this.txtIP2 = new System.Windows.Forms.TextBox();
            this.txtIP4 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtIP1 = new System.Windows.Forms.TextBox();
            this.txtIP3 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(64, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(10, 13);
            this.label25.TabIndex = 12;
            this.label25.Text = ".";
            // 
            // txtIP2
            // 
            this.txtIP2.Location = new System.Drawing.Point(36, 0);
            this.txtIP2.MaxLength = 3;
            this.txtIP2.Name = "txtIP2";
            this.txtIP2.Size = new System.Drawing.Size(30, 20);
            this.txtIP2.TabIndex = 7;
            this.txtIP2.Text = "0";
            this.txtIP2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP2_KeyUp);
            this.txtIP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIP2_KeyPress);
            this.txtIP2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyDown);
            // 
            // txtIP4
            // 
            this.txtIP4.Location = new System.Drawing.Point(108, 0);
            this.txtIP4.MaxLength = 3;
            this.txtIP4.Name = "txtIP4";
            this.txtIP4.Size = new System.Drawing.Size(30, 20);
            this.txtIP4.TabIndex = 11;
            this.txtIP4.Text = "1";
            this.txtIP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIP4_KeyPress);
            this.txtIP4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyDown);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(28, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(10, 13);
            this.label24.TabIndex = 10;
            this.label24.Text = ".";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(100, 7);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(10, 13);
            this.label22.TabIndex = 8;
            this.label22.Text = ".";
            // 
            // txtIP1
            // 
            this.txtIP1.Location = new System.Drawing.Point(0, 0);
            this.txtIP1.MaxLength = 3;
            this.txtIP1.Name = "txtIP1";
            this.txtIP1.Size = new System.Drawing.Size(30, 20);
            this.txtIP1.TabIndex = 6;
            this.txtIP1.Text = "127";
            this.txtIP1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyUp);
            this.txtIP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIP1_KeyPress);
            this.txtIP1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyDown);
            // 
            // txtIP3
            // 
            this.txtIP3.Location = new System.Drawing.Point(72, 0);
            this.txtIP3.MaxLength = 3;
            this.txtIP3.Name = "txtIP3";
            this.txtIP3.Size = new System.Drawing.Size(30, 20);
            this.txtIP3.TabIndex = 9;
            this.txtIP3.Text = "0";
            this.txtIP3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP3_KeyUp);
            this.txtIP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIP3_KeyPress);
            this.txtIP3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyDown);
            // 
            // ctlIPAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtIP2);
            this.Controls.Add(this.txtIP4);
            this.Controls.Add(this.txtIP1);
            this.Controls.Add(this.txtIP3);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label22);
            this.Name = "ctlIPAddress";
            this.Size = new System.Drawing.Size(142, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
