using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZigBeeOp.Data
{
    /// <summary>
    /// One item to send: bytes in a view format, a file, a wait or a change of the serial lines.
    /// </summary>
    public class CommonData : BaseData
    {
        public string Name = string.Empty;
        public emViewFormat Format = emViewFormat.Text;
        public byte[] Content = new byte[0];
        public string Comments = string.Empty;
        public string Filename = string.Empty;
        public WaitInfo WaitInfo = new WaitInfo();
        public CheckState DTREnable = CheckState.Indeterminate;
        public CheckState RTSEnable = CheckState.Indeterminate;
        public CheckState BreakStatus = CheckState.Indeterminate;

        public CommonData()
        {
        }

        /// <summary>
        /// The number of bytes to send: a file item's file size, otherwise the content's length.
        /// </summary>
        public int Length
        {
            get
            {
                if (Format == emViewFormat.File)
                {
                    return File.Exists(Filename) ? (int)new FileInfo(Filename).Length : 0;
                }
                return Content.Length;
            }
        }

        public int GetLength()
        {
            return Length;
        }

        public static string[] GetHeaderStrings()
        {
            return new string[] { "Name", "Format", "Content", "Comments" };
        }

        public static int[] GetDefaultColumnWidths()
        {
            return new int[] { 100, 80, 300, 200 };
        }

        public override BaseData Copy()
        {
            CommonData data = new CommonData();
            data.Name = Name;
            data.Format = Format;
            data.Content = (byte[])Content.Clone();
            data.Comments = Comments;
            data.Filename = Filename;
            data.WaitInfo = new WaitInfo(WaitInfo);
            data.DTREnable = DTREnable;
            data.RTSEnable = RTSEnable;
            data.BreakStatus = BreakStatus;
            return data;
        }

        public override string[] GetItemStrings()
        {
            return new string[] { Name, Format.ToString(), GetViewString(), Comments };
        }

        /// <summary>
        /// The content as the format shows it; a file, a wait or a line change is described instead.
        /// </summary>
        public string GetViewString()
        {
            switch (Format)
            {
                case emViewFormat.File:
                    return Filename;
                case emViewFormat.ComStatus:
                    return string.Format("DTR: {0} RTS: {1} Break: {2}", DTREnable, RTSEnable, BreakStatus);
                case emViewFormat.WaitPeriod:
                    return string.Format("{0} {1}", WaitInfo.WaitPeriod, WaitInfo.WaitPeriodUnit);
                case emViewFormat.WaitTime:
                    return HelpFunction.TimeToStringLong(WaitInfo.WaitToTime);
                default:
                    return GetViewString(Content, Format);
            }
        }

        public string GetHexString()
        {
            return GetViewString(Content, emViewFormat.Hex);
        }

        public string GetTextString()
        {
            return GetViewString(Content, emViewFormat.Text);
        }

        public string GetDecString()
        {
            return GetViewString(Content, emViewFormat.Dec);
        }

        /// <summary>
        /// Hex gives "12 34 ", Dec "18 52 ", any other format the bytes as ISO 8859-1 text.
        /// </summary>
        public static string GetViewString(byte[] data, emViewFormat format)
        {
            if (format != emViewFormat.Hex && format != emViewFormat.Dec)
            {
                return HelpFunction.ConvertBytesToString(data);
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(format == emViewFormat.Hex ? b.ToString("X2") : b.ToString()).Append(' ');
            }
            return sb.ToString();
        }

        public static byte[] GetBytes(string str, emViewFormat format)
        {
            return GetBytes(str, format, "\r\n");
        }

        /// <summary>
        /// Reads typed text in the given format; in Text every line break becomes cr.
        /// </summary>
        public static byte[] GetBytes(string str, emViewFormat format, string cr)
        {
            switch (format)
            {
                case emViewFormat.Hex:
                    return GetBytesFromHexString(str);
                case emViewFormat.Dec:
                    return GetBytesFromDecString(str);
                default:
                    return GetBytesFromTextString(str, cr);
            }
        }

        public static byte[] GetBytesFromTextString(string str, string cr)
        {
            str = str.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", cr);
            return HelpFunction.GetISO8859Encoding().GetBytes(str);
        }

        /// <summary>
        /// "12 34" gives { 0x12, 0x34 }; a piece that is not a hex byte throws FormatException or
        /// OverflowException.
        /// </summary>
        public static byte[] GetBytesFromHexString(string str)
        {
            return GetBytesFromNumbers(str, 16);
        }

        public static byte[] GetBytesFromDecString(string str)
        {
            return GetBytesFromNumbers(str, 10);
        }

        static byte[] GetBytesFromNumbers(string str, int numberBase)
        {
            string[] pieces = str.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[pieces.Length];
            for (int i = 0; i < pieces.Length; i++)
            {
                bytes[i] = Convert.ToByte(pieces[i], numberBase);
            }
            return bytes;
        }
    }

    /// <summary>
    /// When the last send and receive began and ended, for the auto-send time events.
    /// </summary>
    public struct TimeInfo
    {
        public DateTime StartTime;
        public DateTime LastSendBegin;
        public DateTime LastSendEnd;
        public DateTime LastRecBegin;
        public DateTime LastRecEnd;
        public bool LastSendBeginValid;
        public bool LastSendEndValid;
        public bool LastRecBeginValid;
        public bool LastRecEndValid;

        public void Start()
        {
            StartTime = DateTime.Now;
            LastSendBeginValid = false;
            LastSendEndValid = false;
            LastRecBeginValid = false;
            LastRecEndValid = false;
        }
    }
}
