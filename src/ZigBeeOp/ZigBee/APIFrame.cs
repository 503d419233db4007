namespace ZigBeeOp.ZigBee
{
    using System;
    using System.Windows.Forms;
    using ZigBeeOp.Data;
    
    /// <summary>
    /// API實體資料，在組成組合式封包的時候，必須要把它轉成CommonData
    /// </summary>
    internal class ApiFrame
    {
        /// <summary>
        /// Delimiter: this field signifies the beginning of a API frame.
        /// </summary>
        public byte Delimiter
        {
            get
            {
                return 0x7E;
            }
        }
        /// <summary>
        /// Length:the total number of bytes in the frame data field. 從Frame Type到Checksum之前
        /// </summary>
        public int Length
        {
            get
            {
                if (ApiData == null)
                {
                    return 0;
                }
                return ApiData.Length;
            }
        }
        public byte MSB
        {
            get
            {
                // High byte of the 16-bit length; only valid while Length stays below 65536, e.g.
                // 300 bytes gives MSB 1 and LSB 44.
                return (byte)(Length / 256);
            }
        }
        public byte LSB
        {
            get
            {
                return (byte)(Length % 256);
            }
        }
        public byte[] ApiData;
        /// <summary>
        /// Frame data l bytes: contains the API Frame Type, which indicates the type of API frame being delivered, and API Fame data. Can be parsed as Hex bytes array.
        /// </summary>
        public CommonData CommonData
        {
            get
            {
                byte[] targetBuf;
                // Four extra bytes: delimiter, two length bytes and the trailing checksum. With no
                // ApiData the frame is 4 bytes and the checksum slot stays zero.
                targetBuf = new byte[Length + 4];
                targetBuf[0] = this.Delimiter;
                targetBuf[1] = this.MSB;
                targetBuf[2] = this.LSB;
                if (ApiData != null)
                {
                    Array.Copy(ApiData, 0, targetBuf, 3, ApiData.Length);
                    // The checksum covers only the frame data, not the delimiter or the length
                    // bytes.
                    byte[] CheckSum = ByteLib.CheckSum_FF_A_B(ApiData); // 檢查碼：計算檢查碼
                    targetBuf[targetBuf.Length - 1] = CheckSum[0]; // 檢查碼：寫入檢查碼
                }
                return new CommonData()
                { 
                    Format = emViewFormat.Hex, 
                    Content = targetBuf, 
                    Comments = "ZigBee data" 
                };
            }
        }
    }
    //file end
}
