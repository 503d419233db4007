/*
 * Shows a check box above a number box limited to 0 to 255. Both child controls' change events go
 * to one handler, which enables the number box only while the box is checked and then raises
 * OnValueChanged. Listeners therefore hear of either change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// One byte of an NCD command: a box that turns the byte on and a number from 0 to 255.
    /// </summary>
    public class ctlNcdDec : UserControl
    {
        /// <summary>
        /// Same shape as EventHandler; the sender passed on is this control, not the child that
        /// changed.
        /// </summary>
        public delegate void ValueChanged(object sender, EventArgs e);

        public event ValueChanged OnValueChanged;

        private CheckBox chkValid = new CheckBox();
        private NumericUpDown numValue = new NumericUpDown();

        public ctlNcdDec()
        {
            chkValid.SetBounds(12, 0, 16, 16);
            numValue.SetBounds(0, 16, 40, 20);
            // Minimum stays at the NumericUpDown default of 0, so the value fits in a byte.
            numValue.Maximum = 255;
            chkValid.CheckedChanged += new EventHandler(Changed);
            numValue.ValueChanged += new EventHandler(Changed);
            Controls.Add(chkValid);
            Controls.Add(numValue);
            Size = new Size(40, 36);
        }

        public bool Valid
        {
            get { return chkValid.Checked; }
            set { chkValid.Checked = value; }
        }

        /// <summary>
        /// The getter casts the decimal to byte; the setter widens the byte to decimal.
        /// </summary>
        public byte value
        {
            get { return (byte)numValue.Value; }
            set { numValue.Value = value; }
        }

        /// <summary>
        /// Runs for changes in both the check box and the number box.
        /// </summary>
        private void Changed(object sender, EventArgs e)
        {
            numValue.Enabled = chkValid.Checked;
            if (OnValueChanged != null)
            {
                OnValueChanged(this, e);
            }
        }
    }
}
