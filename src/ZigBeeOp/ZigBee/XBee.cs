/*
 * Holds one XBee module's settings as string-backed properties for a property grid, and converts
 * them to and from AT command text. GetATQueryString emits ten read commands in a fixed order.
 * ParseQueryResultAT expects the module's carriage-return-separated replies in that same order and
 * assigns them by position. GetATUpdateString writes back only some parameters as set commands.
 * Baudrate is stored as the decimal text of its enum number, and its getter parses that text on
 * every read.
 */
namespace ZigBeeOp.ZigBee
{
    using System.ComponentModel;
    
    /// <summary>
    /// XBee的相關屬性設定值
    /// </summary>
    [DefaultProperty("DL")]
    class XBee
    {
        
        /// <summary>
        /// Field defaults match the DefaultValue attributes below, so a property grid shows
        /// untouched values as defaults. DH 0 with DL FFFF is the broadcast destination described
        /// on those properties.
        /// </summary>
        private string mDh = "0";
        
        private string mDl = "FFFF";
        
        /// <summary>
        /// Holds the decimal text of an emBaudrate value; "3" is br_9600.
        /// </summary>
        private string mBaudrate = "3";
        
        private string mPanID = "234";
        
        private string mNI = System.String.Empty;
        
        private string mFirmwareID = "";
        
        private string mSH = System.String.Empty;
        
        private string mSL = System.String.Empty;
        
        private string mMY = System.String.Empty;
        
        private string mCH = System.String.Empty;
        
        [Description("The upper 32 bits of the 64 bit destination extended address. 0x000000000000FFFF is the broadcast address for the PAN. 0x0000000000000000 can be used to address the Pan Coordinator.")]
        [Category("Parameters")]
        [DefaultValue("0")]
        public string DH
        {
            get
            {
                return mDh;
            }
            set
            {
                mDh = value;
            }
        }
        
        [Description("The lower 32 bits of the 64 bit destination extended address. 0x000000000000FFFF is the broadcast address for the PAN. 0x0000000000000000 can be used to address the Pan Coordinator.")]
        [Category("Parameters")]
        [DefaultValue("FFFF")]
        public string DL
        {
            get
            {
                return mDl;
            }
            set
            {
                mDl = value;
            }
        }
        
        [Description("The serial interface baud rate for communication between modem serial port and host.")]
        [Category("Parameters")]
        [DefaultValue(emBaudrate.br_9600)]
        public emBaudrate Baudrate
        {
            get
            {
                // mBaudrate is only ever set from its default or from the setter's int text, so
                // this parse succeeds. Numbers outside 0–7 still cast to emBaudrate without error.
                return (emBaudrate)(int.Parse(mBaudrate));
            }
            set
            {
                mBaudrate = ((int)value).ToString();
            }
        }
        
        [Description("PAN (Personal Area Network) ID. Valid range is 0 - 0x3FFF.  Alternatively, set ID=0xFFFF for router to attempt to join any Pan ID.")]
        [Category("Parameters")]
        [DefaultValue("234")]
        public string PanID
        {
            get
            {
                return mPanID;
            }
            set
            {
                mPanID = value;
            }
        }
        
        [Description("Node Identifier string")]
        [Category("Parameters")]
        [DefaultValue("")]
        public string NI
        {
            get
            {
                return mNI;
            }
            set
            {
                mNI = value;
            }
        }
        
        [Description("Modem firmware version number.")]
        [Category("Properties")]
        [DefaultValue("")]
        [ReadOnly(true)]
        public string FirmwareID
        {
            get
            {
                return mFirmwareID;
            }
            set
            {
                mFirmwareID = value;
            }
        }
        
        [Description("High 32 bits of modems unique IEEE 64-bit Extended Address.")]
        [Category("Properties")]
        [DefaultValue("")]
        [ReadOnly(true)]
        public string SH
        {
            get
            {
                return mSH;
            }
            set
            {
                mSH = value;
            }
        }
        
        [Description("Low 32 bits of modems unique IEEE 64-bit Extended Address.")]
        [Category("Properties")]
        [DefaultValue("")]
        [ReadOnly(true)]
        public string SL
        {
            get
            {
                return mSL;
            }
            set
            {
                mSL = value;
            }
        }
        
        [Description("The 16 bit Network Address for the modem.  0xFFFF means the device has not joined a PAN.")]
        [Category("Parameters")]
        [DefaultValue("")]
        public string MY
        {
            get
            {
                return mMY;
            }
            set
            {
                mMY = value;
            }
        }
        
        [Description("Operation Channel.  0 means the device has not joined a PAN.")]
        [Category("Properties")]
        [DefaultValue("")]
        [ReadOnly(true)]
        public string CH
        {
            get
            {
                return mCH;
            }
            set
            {
                mCH = value;
            }
        }
        
        /// <summary>
        /// The numeric values are what GetATUpdateString sends after ATBD and what mBaudrate
        /// stores; for example, br_115200 is 7.
        /// </summary>
        public enum emBaudrate
        {
            
            br_1200 = 0,
            
            br_2400 = 1,
            
            br_4800 = 2,
            
            br_9600 = 3,
            
            br_19200 = 4,
            
            br_38400 = 5,
            
            br_57600 = 6,
            
            br_115200 = 7,
        }
        
        /// <summary>
        /// Order matters: ParseQueryResultAT maps reply i to the i-th command here (DH, DL, BD, ID,
        /// NI, VR, SH, SL, MY, CH). Any reordering or new command must be mirrored there.
        /// </summary>
        public static string GetATQueryString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("ATDH\r");
            str.Append("ATDL\r");
            str.Append("ATBD\r");
            str.Append("ATID\r");
            str.Append("ATNI\r");
            str.Append("ATVR\r");
            str.Append("ATSH\r");
            str.Append("ATSL\r");
            str.Append("ATMY\r");
            str.Append("ATCH\r");
            return str.ToString();
        }
        
        /// <summary>
        /// ATCommandResponseInfo.Init decides whether data is a usable response, and only then is
        /// the command name checked.
        /// </summary>
        public bool ParseQueryResultAPI(byte[] data)
        {
            ATCommandResponseInfo info = new ATCommandResponseInfo();
            bool ret = info.Init(data);
            if (!ret)
            {
                // 如果解析失敗，則直接回傳結果
                return ret;
            }
            // The listed command names keep the result true, and any other name returns false. No
            // property of this object changes here.
            switch (info.Command)
            {
                case "DH":
                    break;
                case "BD":
                    break;
                case "ID":
                    break;
                case "NI":
                    break;
                case "VR":
                    break;
                case "SH":
                    break;
                case "SL":
                    break;
                case "MY":
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }
        
        public bool ParseQueryResultAT(byte[] data)
        {
            bool ret = false;
            // The whole reply is turned into text and cut at each carriage return, giving one
            // piece per query command.
            string[] para = HelpFunction.ConvertBytesToString(data).Split('\r');
            // Fewer than ten pieces means a reply is missing, and nothing is assigned. Pieces past
            // the tenth, such as the empty one after a trailing carriage return, are ignored.
            if (para.Length < 10)
            {
                return ret;
            }
            this.DH = para[0];
            this.DL = para[1];
            // int.Parse throws on a BD reply that is not a decimal integer. In that case DH and DL
            // are already assigned, and the later properties keep their old values.
            this.Baudrate = (emBaudrate)(int.Parse(para[2]));
            this.PanID = para[3];
            this.NI = para[4];
            this.FirmwareID = para[5];
            this.SH = para[6];
            this.SL = para[7];
            this.MY = para[8];
            this.CH = para[9];
            // A channel reply holding error text is stored as empty, matching CH's default. The
            // test ignores case, so "error" also clears it.
            if (this.CH.ToUpper().Contains("ERROR"))
            {
                this.CH = "";
            }
            ret = true;
            return ret;
        }
        
        /// <summary>
        /// Emits set commands for DH, DL, BD, ID and NI only, in that order. With the defaults the
        /// result is "ATDH0\rATDLFFFF\rATBD3\rATID234\rATNI\r". The read-only properties and MY are
        /// not sent.
        /// </summary>
        public string GetATUpdateString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append(("ATDH" + this.DH) + "\r");
            str.Append(("ATDL" + this.DL) + "\r");
            str.Append((("ATBD" + ((int)(this.Baudrate)).ToString()) + "\r"));
            str.Append(("ATID" + this.PanID) + "\r");
            str.Append(("ATNI" + this.NI) + "\r");
            return str.ToString();
        }
    }
    //file end
}
