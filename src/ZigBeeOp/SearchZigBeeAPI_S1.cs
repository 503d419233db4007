/*
 * Variant of the API-mode search that reads only the addresses and node name, for the local module
 * and for each ND reply, leaving the other fields unset.
 */
using System;
using System.Text;

using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    class SearchZigBeeAPI_S1 : SearchZigBeeAPI
	{
        public SearchZigBeeAPI_S1(CommOpCore core)
            : base(core)
		{
		}

        /// <summary>
        /// Unlike the base version, nothing is caught here, so a failing property query propagates
        /// into Search.
        /// </summary>
        protected override ZigBeeInfo GetLocalZigBeeInfo()
        {
            return new ZigBeeInfo()
            {
                MY = GetHexStringProperty("MY"),
                SH = GetHexStringProperty("SH"),
                SL = GetHexStringProperty("SL"),
                NI = GetStringProperty("NI")
            };
        }

        protected override ZigBeeInfo GetZigBeeInfoFromBytes(byte[] data)
        {
            if (data == null || data.Length < 10)
            {
                return null;
            }
            ZigBeeInfo info = new ZigBeeInfo();
            info.MY = String.Format("{0:X2}{1:X2}", data[0], data[1]);
            info.SH = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", data[2], data[3], data[4], data[5]);
            info.SL = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", data[6], data[7], data[8], data[9]);

            // The name runs from byte 11 up to, but not including, the last byte. For 16 bytes it
            // is bytes 11-14, with bytes 10 and 15 unread. Replies of 10 to 12 bytes get no name.
            if (data.Length > 12)
            {
                Encoding encoding = Encoding.GetEncoding("iso-8859-1");
                info.NI = encoding.GetString(data, 11, data.Length - 12);
            }
            return info;
        }
	}
}
