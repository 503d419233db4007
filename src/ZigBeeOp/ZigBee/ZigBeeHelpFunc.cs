/*
 * Pulls complete API frames out of a byte receive buffer, and builds outgoing AT command frames
 * and hex text. GetValidData first trims bytes before a 0x7E start byte via GetInvalidData, then
 * reads the two-byte length. Once length + 4 bytes are present, it asks APIDataParser whether they
 * form a valid frame. It consumes exactly those bytes from the shared list, leaving any later
 * bytes for the next call.
 */
namespace ZigBeeOp.ZigBee
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using ZigBeeOp.Data;
    
    /// <summary>
    /// 封包組合判斷
    /// </summary>
    class ZigBeeHelpFunc
    {
        /// <summary>
        /// 透過這個方法來辨識是否為ZIGBEE的組合式封包
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static byte[] GetValidData(ArrayList list)
        {
            // 先移除在表頭錯誤的資料
            GetInvalidData(list);

            // Null means there is not enough data yet. The list keeps its bytes so a later call,
            // with more received bytes, can finish the frame.
            if (list.Count < 3)
            {
                return null;
            }
            // These casts need the list to hold boxed byte values; other element types throw.
            byte MSB = (byte)list[1];
            byte LSB = (byte)list[2];
            // Example: 7E 00 04 ... gives length 4, so the frame needs 8 bytes: the start byte,
            // two length bytes, four data bytes and one checksum byte.
            int length = (MSB * 256) + LSB;
            if (list.Count < (length + 4))
            {
                return null;
            }

            byte[] buffer = (byte[])list.ToArray(typeof(byte));
            byte[] switchdata = new byte[length + 4];
            Array.Copy(buffer, switchdata, length + 4);
            APIDataParser p = new APIDataParser(switchdata);
            if (p.Valid)
            {
                list.RemoveRange(0, length + 4); // 只擷取到可以組成封包的資料而已，剩下的一定要保留
                return switchdata;
            }
            else
            {
                // Dropping the start byte makes the next GetInvalidData skip ahead to the
                // following 0x7E, which resynchronises after a false start. Each recursion removes
                // at least one byte, so the recursion ends.
                list.RemoveAt(0);
                return GetValidData(list); // 如果資料內容出現錯誤，則再重新判斷一次
            }
        }
        /// <summary>
        /// 取得表頭出現不對勁的資料
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static byte[] GetInvalidData(ArrayList list)
        {
            byte[] b = null;
            byte boundary = 0x7E; // 識別碼
            // The return value is the discarded prefix. It is null when the list already starts
            // with 0x7E, and all bytes when no 0x7E exists (an empty array for an empty list).
            // Otherwise it is the bytes before the first 0x7E.
            int index = list.IndexOf(boundary);
            if (index == -1)
            {
                b = (byte[])list.ToArray(typeof(byte));
                list.Clear(); // 把緩衝區清空
            }
            else if (index != 0)
            {
                b = new byte[index];
                list.CopyTo(0, b, 0, index);
                list.RemoveRange(0, index);
            }
            return b;
        }
        /// <summary>
        /// Get AT Command 資料（用在傳送）
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public static CommonData GetATCommandData(string cmdStr)
        {
            // Frame ID is fixed at 1. ApiFrame wraps the command data with the start byte, length
            // and checksum.
            ApiFrame d = new ApiFrame();
            ATCommandData AT = new ATCommandData(cmdStr, string.Empty, 1);
            d.ApiData = AT.ApiData;
            return d.CommonData;
        }
        public static CommonData GetATCommandData(string cmdStr, string para)
        {
            ApiFrame d = new ApiFrame();
            ATCommandData AT = new ATCommandData(cmdStr, para, 1);
            d.ApiData = AT.ApiData;
            return d.CommonData;
        }
        /// <summary>
        /// Gives two uppercase hex digits of the enum number; br_115200 gives "07".
        /// </summary>
        public static string GetFormattedHexString(XBee.emBaudrate baudrate)
        {
            return string.Format("{0:X2}", (int)baudrate);
        }
        /// <summary>
        /// 取得字串的ASCII碼（十六進位字串），Ex:「BD」、「DH」
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetASCIICodeString(string str)
        {
            CommonData com = new CommonData();
            com.Content = CommonData.GetBytesFromTextString(str, "\r");
            return com.GetHexString();
        }
        public static string GetFormattedHexString(string hex)
        {
            Byte[] byteHex = null;
            // Width follows the digit count: up to 4 digits gives 2 bytes, up to 8 gives 4, and up
            // to 16 gives 8. Longer text leaves byteHex null, and the ArrayList constructor then
            // throws.
            if (hex.Length <= 4)
            {
                byteHex = BitConverter.GetBytes(Convert.ToUInt16(hex, 16));
            }
            else if (hex.Length <= 8)
            {
                byteHex = BitConverter.GetBytes(Convert.ToUInt32(hex, 16));
            }
            else if (hex.Length <= 16)
            {
                byteHex = BitConverter.GetBytes(Convert.ToUInt64(hex, 16));
            }
            ArrayList list = new ArrayList(byteHex);
            // BitConverter output follows machine byte order. Reversing it on a little-endian
            // machine puts the most significant byte first, so "3FB9" becomes "3F B9 " with a
            // trailing space.
            list.Reverse();
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                str.AppendFormat("{0:X2} ", list[i]);
            }
            return str.ToString();
        }
    }
    //file end
}
