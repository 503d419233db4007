/*
 * Builds a label's text from a prefix and an int array. Setting any of the three properties
 * rebuilds Text at once.
 */
using System.Text;
using System.Windows.Forms;

namespace ZigBeeOp
{
    /// <summary>
    /// A label that shows its values in hex after a prefix, e.g. "Length:  0x1A [Hex]".
    /// </summary>
    public class NumLabel : Label
    {
        private string mPrefix = string.Empty;
        private bool mIsShowText;
        /// <summary>
        /// The default single zero shows as "0x0"; assigning null makes the rebuild throw.
        /// </summary>
        private int[] mValue = new int[] { 0 };

        public string Prefix
        {
            get { return mPrefix; }
            set { mPrefix = value; UpdateText(); }
        }

        /// <summary>
        /// Also shows the values as characters.
        /// </summary>
        public bool IsShowText
        {
            get { return mIsShowText; }
            set { mIsShowText = value; UpdateText(); }
        }

        public int[] Value
        {
            get { return mValue; }
            set { mValue = value; UpdateText(); }
        }

        private void UpdateText()
        {
            StringBuilder hex = new StringBuilder();
            StringBuilder chars = new StringBuilder();
            foreach (int v in mValue)
            {
                // A lone value is unpadded ({10} gives "0xA"), while several values are padded to
                // two digits each and run together ({1, 10} gives "0x010A").
                hex.Append(mValue.Length == 1 ? v.ToString("X") : v.ToString("X2"));
                // Each value is cast straight to a char, so {65, 66} adds "AB" when IsShowText is
                // set.
                chars.Append((char)v);
            }
            Text = string.Format("{0} 0x{1} [Hex]", mPrefix, hex);
            if (mIsShowText)
            {
                Text += " \"" + chars + "\"";
            }
        }
    }
}
