/*
 * Computes one- or two-byte checksums over a byte array, with CheckSum choosing one of five
 * algorithms by enum value. The three summing variants add every byte modulo 256 and differ only
 * in their last step. XOR folds all the bytes together. The Fletcher variant keeps two running
 * sums over the data followed by two zero bytes.
 */
using System;

namespace ZigBeeOp
{
    public class ConstDef
    {
        public const string WrongInputMessage = "Wrong input data, please correct the selected text.";
    }

    public class ByteLib
    {
        public enum emCheckSumMethod
        {
            CS_A_B, CS_FF_A_B, CS_100_A_B, FLETCHER, XOR
        }

        /// <summary>
        /// Enum values outside the five listed members, such as a cast integer, reach the default
        /// branch and throw NotImplementedException.
        /// </summary>
        public static byte[] CheckSum(byte[] data, emCheckSumMethod method)
        {
            byte[] rel = null;
            switch (method)
            {
                case emCheckSumMethod.CS_A_B:
                    rel = CheckSum_A_B(data);
                    break;
                case emCheckSumMethod.CS_FF_A_B:
                    rel = CheckSum_FF_A_B(data);
                    break;
                case emCheckSumMethod.CS_100_A_B:
                    rel = CheckSum_100_A_B(data);
                    break;
                case emCheckSumMethod.FLETCHER:
                    rel = Checksum_Fletcher(data);
                    break;
                case emCheckSumMethod.XOR:
                    rel = CheckSum_XOR(data);
                    break;
                default:
                    throw new NotImplementedException("Check Sum method error");
            }
            return rel;
        }

        public static byte[] Checksum_Fletcher(byte[] data)
        {
            int length = data.Length + 2;
            byte[] newData = new byte[length];
            Array.Copy(data, newData, length - 2);
            newData[length - 2] = 0;
            newData[length - 1] = 0;

            byte c0 = 0, c1 = 0;

            // The two padding zeros are summed as well, so each one adds c0 into c1 once more;
            // both sums wrap modulo 256 through the byte casts.
            for (int i = 0; i < length; i++)
            {
                c0 = (byte)(c0 + newData[i]);
                c1 = (byte)(c1 + c0);
            }

            // Worked example for {1, 2}: c0 ends at 3 and c1 at 10, so the first byte is 3 - 10 =
            // -7, which wraps to 249. The second is 10 - 6 = 4, giving {249, 4}. An empty input
            // gives {0, 0}.
            newData[length - 2] = (byte)((c0) - (c1));
            newData[length - 1] = (byte)((c1) - (2 * (c0)));
            return new byte[] { newData[length - 2], newData[length - 1] };
        }

        public static byte[] CheckSum_FF_A_B(byte[] data)
        {
            int ret = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                ret += data[i];
            }
            ret %= 256;
            // One's complement of the sum: bytes summing to 0x30 give 0xCF, and an empty array
            // gives 0xFF.
            ret = 0xff - ret;

            return new byte[] { (byte)ret };
        }

        public static byte[] CheckSum_100_A_B(byte[] data)
        {
            int ret = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                ret += data[i];
            }
            ret %= 256;
            // A sum of 0x30 gives 0xD0, so sum plus checksum is 0 modulo 256. A sum of 0 gives
            // 256, which the byte cast turns into 0.
            ret = 0x100 - ret;

            return new byte[] { (byte)ret };
        }

        public static byte[] CheckSum_XOR(byte[] data)
        {
            int ret = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                ret ^= data[i];
            }

            return new byte[] { (byte)ret };
        }

        public static byte[] CheckSum_A_B(byte[] data)
        {
            int ret = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                ret += data[i];
            }
            ret %= 256;
            return new byte[] { (byte)ret };
        }
    }
}
