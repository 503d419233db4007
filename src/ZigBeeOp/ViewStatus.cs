/*
 * Plain settings holders for the main window layout, the log file, the web interface and the log
 * window display, with defaults set by field initializers or, for LogFileOptions, by the
 * constructor. Colors are kept out of XML serialization and carried instead as HTML color strings.
 */
using ZigBeeOp.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZigBeeOp
{
    public class ViewStatus
    {
        /// <summary>
        /// Fields without an initializer start at their type defaults: false, zero, and an empty
        /// Size and Point.
        /// </summary>
        public emViewFormat ViewFormat;
        public bool IsShowSendData = true;
        public bool IsShowTime = true;
        public bool IsConnected;

        public FormWindowState WindowState;
        public Size FormSize;
        public Point FormPosition;

        public int SendDataListPanelHeight;
        public bool IsSendDataListCollapsed;
        public int QuickSendPanelHeight = 100;

    }

    public class LogFileOptions
    {
        public LogFileOptions()
        {
            // The default folder comes from HelpFunction.GetDefaultLogFolder each time an options
            // object is created, not from a fixed path.
            LogFolder = HelpFunction.GetDefaultLogFolder();
            LogFileName = "LogFile";
            LogAutomatically = true;
            LogToNewFile = true;
        }

        public string LogFolder;
        public string LogFileName;
        public bool LogAutomatically;
        public bool LogToNewFile;
    }

    public class WebInterfaceOptions
    {
        public int Port = 8080;
    }

    public class LogWindowOptions
    {
        public enum emViewMode
        {
            RawMode,
            LineMode
        }

        public emViewMode ViewMode = emViewMode.LineMode;

        public int TimeOutForLineBreak = 3000;

        
        public bool LineBreakOnTimeout = true;

        public bool LineBreakOnCarriageReturn;
        public bool ShowStatusInformation = true;

        public bool ShowVisibleAscIICodeOnly;

        /// <summary>
        /// Converts through ColorTranslator, so Color.Red is written as "Red" and a color without a
        /// known name as "#RRGGBB", and reading the string back restores the Color field.
        /// </summary>
        public string SendColorStr
        {
            get
            {
                return System.Drawing.ColorTranslator.ToHtml(ColorForSentText);
            }
            set
            {
                ColorForSentText = System.Drawing.ColorTranslator.FromHtml(value);
            }

        }

        public string StatusColorStr
        {
            get
            {
                return System.Drawing.ColorTranslator.ToHtml(ColorForStatusText);
            }
            set
            {
                ColorForStatusText = System.Drawing.ColorTranslator.FromHtml(value);
            }

        }

        public string RecColorStr
        {
            get
            {
                return System.Drawing.ColorTranslator.ToHtml(ColorForRecText);
            }
            set
            {
                ColorForRecText = System.Drawing.ColorTranslator.FromHtml(value);
            }

        }

        /// <summary>
        /// XmlIgnore keeps the Color value itself out of the XML; the matching string property
        /// above stores it instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Color ColorForStatusText = Color.Black;


        [System.Xml.Serialization.XmlIgnore]
        public Color ColorForSentText = Color.Red;

        [System.Xml.Serialization.XmlIgnore]
        public Color ColorForRecText = Color.Blue;

        public string SentPrompt = "Send:";
        public string RecPrompt = "Rec:";
        public string StatusPrompt = "Status:";
        /// <summary>
        /// A .NET custom format string for 24-hour time with minutes and seconds, so five past two
        /// in the afternoon shows as 14:05:00.
        /// </summary>
        public string TimeFormat = "HH:mm:ss";
    }
}
