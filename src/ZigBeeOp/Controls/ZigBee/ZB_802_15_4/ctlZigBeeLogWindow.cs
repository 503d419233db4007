/*
 * Shows sent and received bytes for the 802.15.4 profile as hex lines plus decoded API frame
 * details in a coloured rich text box. OnDataReceived and OnDataSent go through SafeSetText, which
 * moves the work to the UI thread. From there SetText builds the text, normalises line endings,
 * appends and scrolls. The fields mIsSendUpdate, mIsNewLine and mLastRecTime carry state between
 * calls and decide where prompts and line breaks go. mUnParsedReceivedData keeps received bytes
 * across calls until ZigBeeHelpFunc yields whole frames.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZigBeeOp.ZigBee;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
	public partial class ctlZigBeeLogWindow : ctlLogWindow
	{
        /// <summary>
        /// Setting the menu also assigns it to txtDisplay, which fills the control, so right-clicks
        /// on the text show the same menu.
        /// </summary>
        public override  ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set 
            { 
                base.ContextMenuStrip = value;
                txtDisplay.ContextMenuStrip= value;
            }
        }

		public ctlZigBeeLogWindow()
		{
			InitializeComponent();
		}

        /// <summary>
        /// MinValue makes the first receive interval far larger than any line-break timeout.
        /// </summary>
        private DateTime mLastRecTime = DateTime.MinValue;//记录上次接收到数据的时间
        /// <summary>
        /// Is false after a receive that produced no decoded frame; the next send then starts with
        /// a line break.
        /// </summary>
        private bool mIsNewLine = true;//当前接收的数据是否是新的一行
        /// <summary>
        /// Starts true, so the first received chunk gets a prompt. It is set true after each send
        /// and false after each receive.
        /// </summary>
        private bool mIsSendUpdate = true;//记录接收到的数据包的类型

        /// <summary>
        /// The loops below end only when GetValidData returns null, so each call must take its
        /// frame out of this list.
        /// </summary>
        private ArrayList mUnParsedReceivedData = new ArrayList();//未解析的接收数据


        public override void Clear()
        {
            txtDisplay.Clear();
            // Whatever the previous scroll bar setting was, it ends as Both.
            txtDisplay.ScrollBars = RichTextBoxScrollBars.None;
            txtDisplay.ScrollBars = RichTextBoxScrollBars.Both;
        }

        public override string GetText()
        {
            return txtDisplay.Text;
        }

        public override string[] GetLines()
        {
            return txtDisplay.Lines;
        }

        public override void OnDataReceived(byte[] data)
        {
            SafeSetText(data, false);
        }

        /// <summary>
        /// Received data is always shown; sent data only when IsShowSendData is on.
        /// </summary>
        public override void OnDataSent(byte[] data)
        {
            if (mConfig.ViewStatus.IsShowSendData)
            {
                SafeSetText(data, true);
            }
        }

		private delegate void _SafeSetTextCall(byte[] data, bool isSendData);
		
		private void SafeSetText(byte[] data, bool isSendData)
		{
			if(txtDisplay.InvokeRequired)
			{
                _SafeSetTextCall d = new _SafeSetTextCall(SetText);
                // BeginInvoke queues the call on the UI thread without waiting, so calls from
                // other threads do not block.
                this.BeginInvoke(d, new object[] { data, isSendData});
			}  
			else
            {
                SetText(data, isSendData);
			}
		}

        private void SetText(byte[] data,bool isSendData)
        {
            string strInfo = string.Empty;
            Color color = mConfig.LogWindowOptions.ColorForSentText;

            if (isSendData)
            {
                strInfo = GetShowSendString(data);
                color = mConfig.LogWindowOptions.ColorForSentText;
            }
            else
            {
                strInfo = GetShowRecvString(data);
                color = mConfig.LogWindowOptions.ColorForRecText;
            }

            // All line endings become CRLF: CRLF is first collapsed to CR so it is not doubled,
            // then LF becomes CR, then every CR becomes CRLF. For example, "a\r\nb\nc" becomes
            // "a\r\nb\r\nc".
            strInfo = strInfo.Replace("\r\n", "\r");
            strInfo = strInfo.Replace("\n", "\r");
            strInfo = strInfo.Replace("\r", "\r\n");
            strInfo = strInfo.Replace("\0", "");

            // The caret moves to the end with an empty selection, so SelectionColor colours only
            // the appended text.
            txtDisplay.SelectionLength = 0;
            txtDisplay.SelectionStart = txtDisplay.TextLength;
            txtDisplay.SelectionColor = color;
            txtDisplay.AppendText(strInfo);

            ScrollToEndOfTextBox(txtDisplay);

            this.Log(strInfo);
        }

        /// <summary>
        /// 返回接收数据后要显示的信息
        /// </summary>
        /// <returns>The show recv string.</returns>
        private string GetShowRecvString(byte[] data)
        {
            LogWindowOptions uiConfig = mConfig.LogWindowOptions;
            // Raw bytes are always rendered as hex; ViewFormat only affects decoded frame details.
            emViewFormat viewType = emViewFormat.Hex;

            DateTime now = DateTime.Now;
            TimeSpan timeInterval = now - mLastRecTime;
            // The time is stored before branching, so the next call measures from this chunk.
            mLastRecTime = now;

            string strInfo;
            StringBuilder sb = new StringBuilder();

            //情况一. 接着发送的数据包不分析
            if (mIsSendUpdate)
            {
                sb.Append(uiConfig.RecPrompt);
                if (mConfig.ViewStatus.IsShowTime)
                {
                    strInfo = now.ToString(mConfig.Options.TimeFormat);
                    sb.AppendFormat("({0})", strInfo);
                }
                strInfo = CommonData.GetViewString(data, viewType);
                sb.Append(strInfo);
            }
            else
            {
                //情况二. 接着接收的数据包不分析
                if (timeInterval.TotalMilliseconds > mConfig.LogWindowOptions.TimeOutForLineBreak
                    && mConfig.LogWindowOptions.LineBreakOnTimeout)
                {
                    sb.AppendLine();

                    sb.Append(uiConfig.RecPrompt);
                    if (mConfig.ViewStatus.IsShowTime)
                    {
                        strInfo = now.ToString(mConfig.Options.TimeFormat);
                        sb.AppendFormat("({0})", strInfo);
                    }
                }

                strInfo = CommonData.GetViewString(data, viewType);
                sb.Append(strInfo);
            }

            //分析完成，尝试解析数据类型
            mUnParsedReceivedData.AddRange(data);
            // Whatever GetInvalidData returns from the buffer is still decoded and shown on its
            // own line.
            byte[] unParseData = ZigBeeHelpFunc.GetInvalidData(mUnParsedReceivedData);
            if (unParseData != null)
            {
                APIDataParser apiData = new APIDataParser(unParseData);
                strInfo = apiData.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                sb.AppendLine();
                sb.AppendLine(strInfo);
                mIsNewLine = true;
            }

            byte[] parseData = ZigBeeHelpFunc.GetValidData(mUnParsedReceivedData);
            if (parseData != null)
            {
                while (parseData != null)
                {
                    APIDataParser apiData = new APIDataParser(parseData);
                    // Frames that APIDataParser marks invalid are dropped without output.
                    if (apiData.Valid)
                    {
                        {
                            strInfo = apiData.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                            sb.AppendLine();
                            sb.AppendLine(strInfo);
                            mIsNewLine = true;
                        }
                    }

                    parseData = ZigBeeHelpFunc.GetValidData(mUnParsedReceivedData);
                }
            }
            else
            {
                // No frame was found, so the hex line is left open for further bytes.
                mIsNewLine = false;
            }

            mIsSendUpdate = false;

            return sb.ToString();
        }

        /// <summary>
        /// 返回发送数据后要显示的信息
        /// </summary>
        /// <returns>The show send string.</returns>
        private string GetShowSendString(byte[] data)
        {
            string strInfo = string.Empty;

            mLastRecTime = DateTime.MinValue;

            LogWindowOptions uiConfig = mConfig.LogWindowOptions;
            StringBuilder sb = new StringBuilder();
            // A send starts on a fresh line if the last receive left a line open.
            if (!mIsNewLine)
            {
                sb.AppendLine();
            }
            sb.Append(uiConfig.SentPrompt);

            if (mConfig.ViewStatus.IsShowTime)
            {
                strInfo = System.DateTime.Now.ToString(mConfig.Options.TimeFormat);
                sb.Append("(" + strInfo + ") ");
            }

            strInfo = CommonData.GetViewString(data, emViewFormat.Hex);
            sb.AppendLine(strInfo);

            // Parsing uses a local copy, so sent bytes never mix with the receive buffer.
            ArrayList tempData = new ArrayList(data);

            byte[] unParseData = ZigBeeHelpFunc.GetInvalidData(tempData);
            if (unParseData != null)
            {
                APIDataParser apiData = new APIDataParser(unParseData);
                strInfo = apiData.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                sb.AppendLine();
                sb.AppendLine(strInfo);
                mIsNewLine = true;
            }

            byte[] parseData = ZigBeeHelpFunc.GetValidData(tempData);
            if (parseData != null)
            {
                while (parseData != null)
                {
                    APIDataParser apiData = new APIDataParser(parseData);
                    if (apiData.Valid)
                    {
                        {
                            strInfo = apiData.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                            sb.AppendLine();
                            sb.AppendLine(strInfo);
                            mIsNewLine = true;
                        }
                    }

                    parseData = ZigBeeHelpFunc.GetValidData(tempData);
                }
            }

            // Leftover bytes that form no extracted frame are decoded and shown here rather than
            // kept for later, unlike on receive.
            if (tempData.Count > 0)
            {
                APIDataParser apiData = new APIDataParser((byte[])tempData.ToArray(typeof(byte)));
                strInfo = apiData.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                sb.AppendLine(strInfo);
                mIsNewLine = true;
            }

            mIsSendUpdate = true;

            return sb.ToString();
        }
    }
}
