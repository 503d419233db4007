/*
 * Tests the calculator window: opened from the main window it shows the send item's length,
 * checksum and hex bytes, and on its own it converts decimal to hex, inverts bits and converts
 * between text and Base64.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// Searches nested controls too; a name that matches nothing throws at the [0] index.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OpensWithTheSelectedItemsLengthAndChecksum()
        {
            MainForm main = TestHelper.NewMainForm();
            try
            {
                // With XOR the checksum of 01 02 07 is 01 ^ 02 = 03, then 03 ^ 07 = 04, hence
                // "0x4".
                main.mConfig.Options.CheckSumMethod = ByteLib.emCheckSumMethod.XOR;
                CommonData item = new CommonData();
                item.Format = emViewFormat.Hex;
                item.Content = new byte[] { 0x01, 0x02, 0x07 };
                main.mSendList.AppendItem(item);

                Modal.Inspect<frmCalculator>(main.ShowCalculator, calculator =>
                {
                    Assert.Equal("Length:  0x3 [Hex]", Find<Label>(calculator, "lbLen").Text);
                    Assert.Equal("Checksum(all):  0x4 [Hex]", Find<Label>(calculator, "lbChecksum").Text);
                    Assert.Equal("01 02 07 ", Find<RichTextBox>(calculator, "txtData").Text);
                });
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ConvertsNumbersBitsAndBase64()
        {
            frmCalculator calculator = new frmCalculator(new Configuration());
            calculator.Show();
            try
            {
                Find<ComboBox>(calculator, "cmbFormat").SelectedIndex = 0;
                // 4660 in decimal is 0x1234.
                Find<TextBox>(calculator, "txtDec").Text = "4660";
                Find<Button>(calculator, "btnCalc").PerformClick();
                Assert.Equal("0x1234", Find<Label>(calculator, "lbHex").Text);
                // Inverting 0x1234 in 16 bits gives 0xFFFF - 0x1234 = 0xEDCB.
                Find<Button>(calculator, "btnInvert").PerformClick();
                Assert.Equal("0xEDCB", Find<Label>(calculator, "lbHex").Text);

                TextBox plain = Find<TextBox>(calculator, "txtPlainText");
                TextBox base64 = Find<TextBox>(calculator, "txtToBase64");
                plain.Text = "hi";
                Find<Button>(calculator, "btnToBase64").PerformClick();
                Assert.Equal("aGk=", base64.Text);
                base64.Text = "b2s=";
                Find<Button>(calculator, "btnToPlainText").PerformClick();
                Assert.Equal("ok", plain.Text);

                // Text that is not Base64 brings up a message box titled "Comm Operator" and
                // leaves the plain text at its last value, "ok".
                base64.Text = "not base64!";
                Modal.Inspect<Form>(Find<Button>(calculator, "btnToPlainText").PerformClick, box => Assert.Equal("Comm Operator", box.Text));
                Assert.Equal("ok", plain.Text);
            }
            finally
            {
                calculator.Close();
            }
        }
    }
}
