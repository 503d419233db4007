/*
 * Holds a node's 64-bit and 16-bit addresses as most-significant-first byte arrays. By default
 * these are the broadcast 64-bit address and the 16-bit value FFFE. The string constructor fills
 * only the 64-bit part, from two hex halves. The getters format the bytes back as uppercase hex
 * text, and Clone gives an independent copy for frames that must not share arrays with the caller.
 */
namespace ZigBeeOp.ZigBee
{
    using System;
    using System.Windows.Forms;
    using ZigBeeOp.Data;
    
    /// <summary>
    /// 位置的基本資料（Coordinator的預設地址為: 0000000000000000, 廣播地址為: 000000000000FFFF）
    /// </summary>
    public class ZigBeeAddress
    {
        /// <summary>
        /// These are the byte counts Clone copies from each array.
        /// </summary>
        public const int LengthOfAddr16Bits = 2;
        public const int LengthOfAddr64Bits = 8;
        public byte[] Addr64Bits = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xFF, 0xFF };
        public byte[] Addr16Bits = new byte[] { 0xFF, 0xFE };
        /// <summary>
        /// high ex:"000013A2", low ex:"40053FB9"， Address precedence from highest to lowest: 64-bit, 16-bit, broadcast.
        /// 如果不知道16位元Address地址，則填FFFE
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        public ZigBeeAddress(string high, string low)
        {
            // Empty text is treated as 0, so an empty high half gives four zero bytes.
            if (high == string.Empty)
            {
                high = "0";
            }
            if (low == string.Empty)
            {
                low = "0";
            }
            // Each half is parsed as hex and padded back to eight digits. For example, high "13A2"
            // becomes "000013A2" and bytes 00 00 13 A2. Eight digits above 7FFFFFFF parse as a
            // negative int but format back to the same digits. More than eight digits, or non-hex
            // text, throws. Addr16Bits keeps FFFE.
            int h = Convert.ToInt32(high, 16);
            int l = Convert.ToInt32(low, 16);
            string strH = string.Format("{0:X8}", h);
            string strL = string.Format("{0:X8}", l);
            Addr64Bits[0] = Convert.ToByte(strH.Substring(0, 2), 16);
            Addr64Bits[1] = Convert.ToByte(strH.Substring(2, 2), 16);
            Addr64Bits[2] = Convert.ToByte(strH.Substring(4, 2), 16);
            Addr64Bits[3] = Convert.ToByte(strH.Substring(6, 2), 16);
            Addr64Bits[4] = Convert.ToByte(strL.Substring(0, 2), 16);
            Addr64Bits[5] = Convert.ToByte(strL.Substring(2, 2), 16);
            Addr64Bits[6] = Convert.ToByte(strL.Substring(4, 2), 16);
            Addr64Bits[7] = Convert.ToByte(strL.Substring(6, 2), 16);
        }
        /// <summary>
        /// 64 Bit Address預設是廣播地址: 0x00 00 00 00 00 00 FF FF，16 Bit Address的預設為0xFF FE
        /// </summary>
        public ZigBeeAddress()
        {
        }
        public string GetShowString()
        {
            // Shows the 64-bit address in groups split by colons and a dash, with the 16-bit
            // address in parentheses. The default address reads "0000:0000-0000:FFFF (FFFE)".
            return string.Format("{0:X2}{1:X2}:{2:X2}{3:X2}-{4:X2}{5:X2}:{6:X2}{7:X2} ({8:X2}{9:X2})", 
                Addr64Bits[0], Addr64Bits[1], Addr64Bits[2], Addr64Bits[3],
                Addr64Bits[4], Addr64Bits[5], Addr64Bits[6], Addr64Bits[7],
                Addr16Bits[0],Addr16Bits[1]);
        }
        public string Get64BitsAddressShowString()
        {
            return string.Format("{0:X2}{1:X2}:{2:X2}{3:X2}-{4:X2}{5:X2}:{6:X2}{7:X2}",
                Addr64Bits[0], Addr64Bits[1], Addr64Bits[2], Addr64Bits[3],
                Addr64Bits[4], Addr64Bits[5], Addr64Bits[6], Addr64Bits[7]);
        }
        public string Get16BitsAddressShowString()
        {
            return string.Format("{0:X2}{1:X2}", Addr16Bits[0], Addr16Bits[1]);
        }
        /// <summary>
        /// Returns the first four bytes as eight hex digits, the same form the string constructor
        /// accepts as high; Get64BitAddrLow does the same for the last four.
        /// </summary>
        public string Get64BitAddrHigh()
        {
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                Addr64Bits[0],Addr64Bits[1],Addr64Bits[2],Addr64Bits[3]);
        }
        public string Get64BitAddrLow()
        {
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                Addr64Bits[4],Addr64Bits[5],Addr64Bits[6],Addr64Bits[7]);
        }
        /// <summary>
        /// 取得一份深層複製（Deep Copy）
        /// </summary>
        /// <returns></returns>
        public ZigBeeAddress Clone()
        {
            // The new instance gets its own arrays from the field initializers, and only their
            // contents are copied over. The copy therefore shares no arrays with this one.
            ZigBeeAddress DeepCopy = new ZigBeeAddress();
            Array.Copy(this.Addr64Bits, DeepCopy.Addr64Bits, LengthOfAddr64Bits);
            Array.Copy(this.Addr16Bits, DeepCopy.Addr16Bits, LengthOfAddr16Bits);
            return DeepCopy;
        }
    }
    //file end
}
