/*
 * Maps a firmware version string to a one-letter device-type code by reading its second character
 * as a decimal digit, and reports any unreadable version as a single generic exception.
 */
using System;

namespace ZigBeeOp.ZigBee
{
    /**
     * Firmware Version
     * http://knowledge.digi.com/articles/Knowledge_Base_Article/How-to-interpret-the-firmware-version-number-of-an-XBee-module/
     */
    public static class ZigBeeFirmwareInfo
    {
        // Interning Device Type according to the firmware version
        #region Public Function
        public static string GetDeviceTypeByFirmwareVersion(string ver)
        {
            string tmp = "U";
            try
            {
                // Only the character at index 1 is read. For example, "21A7" gives digit 1 and
                // result "C". A null string, one shorter than two characters, or a non-digit at
                // that position makes Substring or int.Parse throw.
                var wordType = int.Parse(ver.Substring(1, 1));
                // Digits 0 and 1 give "C"; 2, 3, 4, 6 and 7 give "R"; 5, 8 and 9 give "E".
                switch (wordType)  
                {
                    case 0:
                        tmp = "C";
                        break;
                    case 1:
                        tmp = "C";
                        break;
                    case 2:
                        tmp = "R";
                        break;
                    case 3:
                        tmp = "R";
                        break;
                    case 4:
                        tmp = "R";
                        break;
                    case 5:
                        tmp = "E";
                        break;
                    case 6:
                        tmp = "R";
                        break;
                    case 7:
                        tmp = "R";
                        break;
                    case 8:
                        tmp = "E";
                        break;
                    case 9:
                        tmp = "E";
                        break;
                    default:
                        tmp = "U";
                        break;
                }
            }
            catch
            {
                // The underlying exception is discarded, so callers only see the message "Wrong
                // version" with no inner cause.
                throw new Exception("Wrong version");
            }
            return tmp;
        }

        #endregion Public Function

    }
}
