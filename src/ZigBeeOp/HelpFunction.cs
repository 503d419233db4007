/*
 * Holds helpers that the rest of the program calls: per-user storage paths, the byte-to-text
 * encoding, time formatting and a check on hand-typed Hex or Dec byte lists. The storage paths all
 * sit under one application-data folder, which is created on demand. CheckInput walks the input
 * piece by piece and stops at the first bad piece, so an editor can select it from the position
 * and length it returns.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// Paths, encodings and input checks shared by the whole program.
    /// </summary>
    public static class HelpFunction
    {
        /// <summary>
        /// StartPosition and Length mean something only when IsValid is false; a valid result
        /// leaves both at zero.
        /// </summary>
        public struct ValidateResult
        {
            public bool IsValid;
            public int StartPosition;
            public int Length;
        }

        public static string GetBuildVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// The full path of the program's exe file.
        /// </summary>
        public static string GetAppExePath()
        {
            return Assembly.GetExecutingAssembly().Location;
        }

        /// <summary>
        /// Creating the folder on every call lets callers write the config file at once; the Log
        /// subfolder itself is not created here.
        /// </summary>
        static string GetAppDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductInfo.ApplicationName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string GetDefaultConfigFilePath()
        {
            return Path.Combine(GetAppDataFolder(), "Configuration.xml");
        }

        public static string GetDefaultLogFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Log");
        }

        /// <summary>
        /// ISO-8859-1 maps each byte 0–255 to the character with the same code, so bytes turned
        /// into text and back come out unchanged.
        /// </summary>
        public static Encoding GetISO8859Encoding()
        {
            return Encoding.GetEncoding("ISO-8859-1");
        }

        public static string ConvertBytesToString(byte[] data)
        {
            return GetISO8859Encoding().GetString(data);
        }

        public static string TimeToStringLong(DateTime time)
        {
            return time.ToString("HH:mm:ss.fff");
        }

        /// <summary>
        /// Checks text typed for the given format: every space-separated piece must be a hex byte
        /// (Hex) or a number from 0 to 255 (Dec); any text is valid. The first wrong piece is given
        /// by its position and length.
        /// </summary>
        public static ValidateResult CheckInput(string input, emViewFormat format)
        {
            ValidateResult result = new ValidateResult();
            result.IsValid = true;
            if (format != emViewFormat.Hex && format != emViewFormat.Dec)
            {
                return result;
            }

            int pos = 0;
            // Empty input is valid, and null input throws here for Hex and Dec. Only a space
            // separates pieces, so a tab or line break stays inside a piece and usually makes it
            // invalid.
            while (pos < input.Length)
            {
                if (input[pos] == ' ')
                {
                    pos++;
                    continue;
                }
                int end = input.IndexOf(' ', pos);
                if (end < 0)
                {
                    end = input.Length;
                }
                string piece = input.Substring(pos, end - pos);
                int value;
                // The length check rejects "123" and "0012" in Hex, which would parse but are not
                // one byte. Dec uses int.TryParse's default style, which allows a leading sign, so
                // "+12" passes.
                bool ok = format == emViewFormat.Hex
                    ? piece.Length <= 2 && int.TryParse(piece, System.Globalization.NumberStyles.HexNumber, null, out value)
                    : int.TryParse(piece, out value) && value >= 0 && value <= 255;
                if (!ok)
                {
                    result.IsValid = false;
                    result.StartPosition = pos;
                    result.Length = piece.Length;
                    return result;
                }
                // Tracing "12 1G3" in Hex: "12" passes, pos moves to the space and is skipped,
                // then "1G3" fails with StartPosition 3 and Length 3.
                pos = end;
            }
            return result;
        }
    }
}
