/*
 * A log control that turns sent and received byte chunks into coloured text in a rich text box,
 * with a prompt, an optional timestamp, the raw bytes in hex and decoded API frames below them.
 * Send and receive calls from any thread pass through SafeSetText, which runs SetText on the UI
 * thread. SetText formats the chunk, fixes its line endings, appends it and passes it to Log.
 * Received bytes pile up in mUnParsedReceivedData across calls, so a frame split over several
 * chunks can still be decoded. mIsSendUpdate and mIsNewLine are shared between the send and
 * receive paths and decide where line breaks go when the two alternate.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp.Controls.ZigBee.ZBMesh
{
    public partial class ctlZBMeshLogWindow : ctlLogWindow
    {

        public ctlZBMeshLogWindow()
        {
            mUnParsedReceivedData = new ArrayList();
            InitializeComponent();
        }

        #region properties
        /// <summary>
        /// Time of the last received chunk. A send resets it to MinValue.
        /// </summary>
        private DateTime mLastRecTime = DateTime.MinValue;
        /// <summary>
        /// False when the last received output did not end on a fresh line. The next send then
        /// starts with a line break.
        /// </summary>
        private bool mIsNewLine = true;
        /// <summary>
        /// True until the first receive after a send, and again after each send. It tells
        /// GetShowRecvString to open a new prompt line.
        /// </summary>
        private bool mIsSendUpdate = true;
        private ArrayList mUnParsedReceivedData;
        #endregion

        #region Operate
        public override void Clear()
        {
            txtDisplay.Clear();
            // Setting the scroll bars to None and then Both leaves both bars on after the clear.
            txtDisplay.ScrollBars = RichTextBoxScrollBars.None;
            txtDisplay.ScrollBars = RichTextBoxScrollBars.Both;
        }

        public override void OnDataReceived(byte[] data)
        {
            SafeSetText(data, false);
        }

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
            // If Out-Of-Thread...
            if (txtDisplay.InvokeRequired)
            {
                _SafeSetTextCall x = new _SafeSetTextCall(SetText);
                // BeginInvoke returns without waiting, so the text is appended later on the UI
                // thread.
                this.BeginInvoke(x, new object[] { data, isSendData });
            }
            else
            {
                SetText(data, isSendData);
            }
        }

        private void SetText(byte[] data, bool isSendData)
        {
            string str = string.Empty;
            // This starting colour is replaced in both branches below.
            Color textColor = mConfig.LogWindowOptions.ColorForSentText;
            if (isSendData)
            {
                str = GetShowSendString(data);
                textColor = mConfig.LogWindowOptions.ColorForSentText;
            }
            else
            {
                str = GetShowRecvString(data);
                textColor = mConfig.LogWindowOptions.ColorForRecText;
            }
            // Line endings are made uniform in three steps. "\r\n" goes to "\r" first so the pair
            // is not doubled later. Then every "\n" goes to "\r", and every "\r" goes to "\r\n".
            // For example, "a\r\nb\nc\r" becomes "a\r\nb\r\nc\r\n".
            str = str.Replace("\r\n", "\r");
            str = str.Replace("\n", "\r");
            str = str.Replace("\r", "\r\n");
            str = str.Replace("\0", "");
            // With the caret placed at the end and nothing selected, the colour applies only to
            // the appended text.
            txtDisplay.SelectionLength = 0;
            txtDisplay.SelectionStart = txtDisplay.TextLength;
            txtDisplay.SelectionColor = textColor;
            txtDisplay.AppendText(str);
            this.ScrollToEndOfTextBox(this.txtDisplay);
            this.Log(str);
        }

        public override string[] GetLines()
        {
            return txtDisplay.Lines;
        }

        public override string GetText()
        {
            return txtDisplay.Text;
        }

        private string GetShowRecvString(byte[] data)
        {
            LogWindowOptions options = mConfig.LogWindowOptions;
            // Raw received bytes are always shown in hex. ViewFormat only affects the decoded
            // detail.
            emViewFormat viewFormat = emViewFormat.Hex;
            DateTime time = DateTime.Now;
            TimeSpan span = time - mLastRecTime;
            mLastRecTime = time;

            string str = null;
            StringBuilder builder = new StringBuilder();
            // This is the first chunk since a send or since start-up, so it opens a prompt line
            // without a leading break.
            if (mIsSendUpdate)
            {
                //打印数据接收提示信息
                builder.Append(options.RecPrompt);

                //打印接收数据时间
                if (mConfig.ViewStatus.IsShowTime)
                {
                    str = time.ToString(mConfig.Options.TimeFormat);
                    builder.AppendFormat("({0})", str);
                }

                //打印数据
                str = CommonData.GetViewString(data, viewFormat);
                builder.Append(str);
            }
            else
            {
                //接收时间超时，打印提示信息
                if ((span.TotalMilliseconds > mConfig.LogWindowOptions.TimeOutForLineBreak) && mConfig.LogWindowOptions.LineBreakOnTimeout)
                {
                    builder.AppendLine();
                    builder.Append(options.RecPrompt);

                    //打印接收数据时间
                    if (mConfig.ViewStatus.IsShowTime)
                    {
                        str = time.ToString(mConfig.Options.TimeFormat);
                        builder.AppendFormat("({0})", str);
                    }
                }

                //打印数据
                str = CommonData.GetViewString(data, viewFormat);
                builder.Append(str);
            }

            //打印解析好的接收数据
            mUnParsedReceivedData.AddRange(data);
            byte[] parseData = ZigBeeHelpFunc.GetInvalidData(mUnParsedReceivedData);
            if (parseData != null)
            {
                APIDataParser p = new APIDataParser(parseData);
                str = p.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                builder.AppendLine();
                builder.AppendLine(str);
                mIsNewLine = true;
            }
            parseData = ZigBeeHelpFunc.GetValidData(mUnParsedReceivedData);
            if (parseData != null)
            {
                // GetValidData is called again after each frame until it returns null. Only frames
                // the parser marks Valid are printed.
                while (parseData != null)
                {
                    APIDataParser p = new APIDataParser(parseData);
                    if (p.Valid)
                    {
                        str = p.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                        builder.AppendLine();
                        builder.AppendLine(str);
                        mIsNewLine = true;
                    }
                    parseData = ZigBeeHelpFunc.GetValidData(mUnParsedReceivedData);
                }
            }
            else
            {
                // No frame was found in this chunk, so the line is still open and the next send
                // has to break it first.
                mIsNewLine = false;
            }

            // A following receive continues this receive line instead of opening a new one.
            mIsSendUpdate = false;

            return builder.ToString();
        }

        private string GetShowSendString(byte[] data)
        {
            // Resetting the time makes the gap since the last receive very large once receiving
            // resumes.
            mLastRecTime = DateTime.MinValue;
            LogWindowOptions options = mConfig.LogWindowOptions;
            string str = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (!mIsNewLine)
            {
                builder.AppendLine();
            }
            //打印数据发送提示信息
            builder.Append(options.SentPrompt);

            //打印发送数据时间
            if (mConfig.ViewStatus.IsShowTime)
            {
                str = DateTime.Now.ToString(mConfig.Options.TimeFormat);
                builder.Append("(" + str + ") ");
            }

            //打印数据
            str = CommonData.GetViewString(data, emViewFormat.Hex);
            builder.AppendLine(str);

            //打印解析好的数据
            ArrayList tempData = new ArrayList(data);
            byte[] parseData = ZigBeeHelpFunc.GetInvalidData(tempData);
            if (parseData != null)
            {
                APIDataParser p = new APIDataParser(parseData);
                str = p.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                builder.AppendLine();
                builder.AppendLine(str);
                mIsNewLine = true;
            }
            parseData = ZigBeeHelpFunc.GetValidData(tempData);
            if (parseData != null)
            {
                while (parseData != null)
                {
                    APIDataParser p = new APIDataParser(parseData);
                    if (p.Valid)
                    {
                        str = p.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                        builder.AppendLine();
                        builder.AppendLine(str);
                        mIsNewLine = true;
                    }
                    parseData = ZigBeeHelpFunc.GetValidData(tempData);
                }
            }
            // Any bytes still in the copy after frame extraction are passed to the parser as well,
            // and its detail is printed.
            if (tempData.Count > 0)
            {
                APIDataParser p = new APIDataParser((byte[])tempData.ToArray(typeof(byte)));
                str = p.GetDetailInfo(mConfig.ViewStatus.ViewFormat);
                builder.AppendLine(str);
                mIsNewLine = true;
            }

            // The next received chunk will open its own prompt line.
            mIsSendUpdate = true;

            return builder.ToString();
        }

        #endregion
    }
}
