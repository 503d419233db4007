/*
 * Displays traffic and line status in a rich text box inside a group box, coloring sent, received
 * and status text differently and passing each appended piece to Log. Data and status calls may
 * come from a thread other than the UI thread, so the Safe* methods re-post them with BeginInvoke
 * before any formatting runs. In raw mode only the converted bytes are shown; otherwise pieces get
 * a prompt and an optional time. Three fields shared across calls track whether the box ends
 * mid-line, whether the last data was a send, and when the last receive chunk came, so receive
 * chunks can be joined or split.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls
{
    public class ctlStandardLogWindow : ctlLogWindow
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        protected RichTextBox txtDisplay;
        /// <summary>
        /// True when the displayed text ends at the start of a line. It starts true, so the first
        /// output needs no leading break.
        /// </summary>
        private bool mIsNewLine=true;
        /// <summary>
        /// Set by each send and cleared by each non-raw receive. While it is true, the next receive
        /// chunk starts a prompted line without any timeout check.
        /// </summary>
        private bool mIsSendUpdate=true;
        /// <summary>
        /// Sends reset this to MinValue, so the gap measured for the next receive is very large.
        /// </summary>
        private DateTime mLastRecTime=DateTime.MinValue;


        #region Constructors
        public ctlStandardLogWindow(): base()
        {
 
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        public override void Clear()
        {
            txtDisplay.Clear();
            txtDisplay.ScrollBars = RichTextBoxScrollBars.None;
            txtDisplay.ScrollBars = RichTextBoxScrollBars.Both;
        }

        public override string GetText()
        {
            return txtDisplay.Text;
        }

        public override void OnDataReceived(Byte[] data)
        {
            // Received data is always shown, while sent data is shown only when IsShowSendData is
            // on.
            SafeSetText(data,false);
        }


        public override void OnDataSent(Byte[] data)
        {
            if (mConfig.ViewStatus.IsShowSendData)
            {
                SafeSetText(data,true);
            }
        }

        public override void OnLineStatusChanged(object sender, LineStatusChangeEventArgs e)
        {
            SafeSetStatusText(e.Info);
            
        }

        private delegate void _SafeSetStatusText(string info);
        private void SafeSetStatusText(string info)
        {
            
            if (this.txtDisplay.InvokeRequired)
            {
                _SafeSetStatusText d = new _SafeSetStatusText(SafeSetStatusText);

                // BeginInvoke queues the call and returns at once. The call then re-enters this
                // method on the UI thread, where InvokeRequired is false.
                this.BeginInvoke(d, new object[] { info });
            }
            else
            {
                // Raw mode and a disabled status option both drop the status text without touching
                // the line-state fields.
                if (this.mConfig.LogWindowOptions.ViewMode == LogWindowOptions.emViewMode.RawMode)
                {
                    return;
                }

                if (!this.mConfig.LogWindowOptions.ShowStatusInformation)
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();
                // The last receive chunk left its line open, so a break goes first to put the
                // status on a line of its own.
                if (!mIsNewLine)
                {
                    sb.AppendLine();
                }

                //Prompt
                sb.Append(this.mConfig.LogWindowOptions.StatusPrompt);

                if (this.mConfig.ViewStatus.IsShowTime)
                {      
                    string dtStr = DateTime.Now.ToString(mConfig.Options.TimeFormat);
                    sb.AppendFormat("({0})", dtStr);
                }

                sb.AppendLine(info);

                Color c = mConfig.LogWindowOptions.ColorForStatusText;

                string log = sb.ToString();
                // Line endings are normalized: "a\r\nb\nc\rd" becomes "a\rb\nc\rd", then
                // "a\rb\rc\rd", then "a\r\nb\r\nc\r\nd". NUL characters are removed last.
                log = log.Replace("\r\n", "\r");
                log = log.Replace("\n", "\r");
                log = log.Replace("\r", "\r\n");
                log = log.Replace("\0", "");


                // Collapsing the selection to the end and setting its color makes the appended
                // text take that color.
                this.txtDisplay.SelectionLength = 0;
                this.txtDisplay.SelectionStart = this.txtDisplay.TextLength;
                this.txtDisplay.SelectionColor = c;

                this.txtDisplay.AppendText(log);
                
                this.ScrollToEndOfTextBox(this.txtDisplay);

                this.Log(log);

                // AppendLine ended the status with a break.
                mIsNewLine = true;
            }

        }



        private delegate void _SafeSetTextCall(Byte[] data,bool isSendData);
        private void SafeSetText(Byte[] data,bool isSendData)
        {
            if (this.txtDisplay.InvokeRequired)
            {
                // The delegate targets SetText directly, so the queued call formats on the UI
                // thread without checking again.
                _SafeSetTextCall d = new _SafeSetTextCall(SetText);

                this.BeginInvoke(d, new object[] { data,isSendData });
            }
            else
            {
               this.SetText(data,isSendData);
            }
        }

       



        private void SetText(Byte[] data,bool isSendData)
        {
            // Filtering applies only in Text view format. If it removes every byte, the check
            // below returns before any formatting, so no line state changes.
            if (this.mConfig.ViewStatus.ViewFormat == emViewFormat.Text &&
                 this.mConfig.LogWindowOptions.ShowVisibleAscIICodeOnly)
            {
                data = RemoveInvisibleAscIICode(data);
            }

            if (data.Length == 0)
            {
                return;
            }

            string sc = String.Empty;
            Color c = mConfig.LogWindowOptions.ColorForSentText;

            if (isSendData)
            {

                sc = GetShowSendString(data);
                c = mConfig.LogWindowOptions.ColorForSentText;

            }
            else
            {
                sc = GetShowRecvString(data);
                c = mConfig.LogWindowOptions.ColorForRecText;
            }
            // Same normalization as for status text, so every line in the box ends with CRLF.
            sc = sc.Replace("\r\n", "\r");
            sc = sc.Replace("\n", "\r");
            sc = sc.Replace("\r", "\r\n");
            sc = sc.Replace("\0", "");


            this.txtDisplay.SelectionLength = 0;
            this.txtDisplay.SelectionStart = this.txtDisplay.TextLength;
            this.txtDisplay.SelectionColor = c;

            this.txtDisplay.AppendText(sc);


            // Moving caret to the last character.
            ScrollToEndOfTextBox(this.txtDisplay);


            this.Log(sc);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the text for a receive chunk. Raw mode returns only the converted bytes and
        /// leaves the receive time and line flags untouched.
        /// </summary>
        protected string GetShowRecvString(byte[] data)
        {
            LogWindowOptions logOption = mConfig.LogWindowOptions;

            if (logOption.ViewMode == LogWindowOptions.emViewMode.RawMode)
            {
                return CommonData.GetViewString(data, this.mConfig.ViewStatus.ViewFormat);
            }

            //Prompt Time Name Data...

            DateTime dt = DateTime.Now;
            // The time is stored even when a prompt is forced, so the next chunk measures its gap
            // from this one.
            TimeSpan span = dt - this.mLastRecTime;
            this.mLastRecTime = dt;



            string timeStr;
            StringBuilder viewString=new StringBuilder();

            // The first chunk ever, or the first after a send, always opens a prompted line. Both
            // cases start at a line start, so no break is added.
            if (mIsSendUpdate)
            {
                //Prompt
                viewString.Append(logOption.RecPrompt);

                if (mConfig.ViewStatus.IsShowTime)
                {      
                    timeStr = dt.ToString(mConfig.Options.TimeFormat);
                    viewString.AppendFormat("({0})", timeStr);
                }

                viewString.Append(CommonData.GetViewString(data, mConfig.ViewStatus.ViewFormat));

                
            }
            else
            {               
                // Back-to-back receive chunks are joined onto one line. A new prompted line starts
                // only when line breaking on timeout is enabled and the gap since the last chunk
                // exceeds TimeOutForLineBreak in milliseconds. For example, with a 100 ms timeout,
                // chunks 40 ms apart share a line, and a chunk 150 ms later starts a new one. After
                // a status line the chunk starts a prompted line of its own.
                if (mIsNewLine || (span.TotalMilliseconds > mConfig.LogWindowOptions.TimeOutForLineBreak && 
                                                   mConfig.LogWindowOptions.LineBreakOnTimeout))//Line Break
                {
                    // A timeout break happens while the previous chunk's line is still open, so
                    // that line is ended first.
                    if (!mIsNewLine)
                    {
                        viewString.AppendLine();
                    }

                    //Prompt
                    viewString.Append(logOption.RecPrompt);
                    
                    if (mConfig.ViewStatus.IsShowTime)
                    {      
                        timeStr = dt.ToString(mConfig.Options.TimeFormat);
                        viewString.AppendFormat("({0})", timeStr);
                    }     
                }

                viewString.Append(CommonData.GetViewString(data, mConfig.ViewStatus.ViewFormat));

              

            }
            // The line stays open so the next receive chunk can continue it.
            mIsSendUpdate = false;

            mIsNewLine = false;

            return viewString.ToString();
            

        }

        /// <summary>
        /// Each send gets a complete line of its own. The receive time is cleared before the
        /// raw-mode check, so this also happens in raw mode.
        /// </summary>
        protected string GetShowSendString(byte[] data)
        {
            string timeStr = String.Empty;

            mLastRecTime = DateTime.MinValue;

      
            LogWindowOptions logOption = mConfig.LogWindowOptions;

            if (logOption.ViewMode == LogWindowOptions.emViewMode.RawMode)
            {
                return CommonData.GetViewString(data, this.mConfig.ViewStatus.ViewFormat);
            }

            StringBuilder viewString=new StringBuilder();

            //Prompt Time Name Data...

            if (!mIsNewLine)
            {
                viewString.AppendLine();
            }

            //Prompt
            viewString.Append(logOption.SentPrompt);
            
            if (mConfig.ViewStatus.IsShowTime)
            {      
                timeStr = DateTime.Now.ToString(mConfig.Options.TimeFormat);
                // Unlike the receive and status lines, the time here is followed by a space.
                viewString.Append("(" + timeStr + ") ");
            }

            // AppendLine closes the send line, which is why the flags below mark a fresh line and
            // a send update.
            viewString.AppendLine(CommonData.GetViewString(data, mConfig.ViewStatus.ViewFormat));

            mIsNewLine = true;

            mIsSendUpdate = true;

            return viewString.ToString();
       
        }

        /// <summary>
        /// Keeps CR, LF and bytes 32 through 127 and drops the rest. For example, {0x02, 'A', 0x09,
        /// '\r'} becomes {'A', '\r'}, because tab and bytes above 127 are removed.
        /// </summary>
        protected Byte[] RemoveInvisibleAscIICode(Byte[] data)
        {
            ArrayList ary = new ArrayList();

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == '\n' || data[i] == '\r')
                {
                    ary.Add(data[i]);

                }
                else if (data[i] >= 32 && data[i] <= 127)
                {
                    ary.Add(data[i]);
                }
            }

            // The ArrayList holds boxed bytes, and ToArray with typeof(Byte) unboxes them into a
            // byte[]. Empty input gives an empty array.
            return (Byte[])ary.ToArray(typeof(Byte));

            

        }

        #endregion

        #region Abstract Implements

        public override string[] GetLines()
        {
            // Lines come from the rich text box content as currently displayed.
            return this.txtDisplay.Lines;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (this.components!=null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        
        #region CompentTextSet

        /// <summary>
        /// Text reads and writes the group box caption, not the control's own text.
        /// </summary>
        public override String Text
        {
            get
            {
                return this.groupBox1.Text;
            }
            set
            {
                this.groupBox1.Text = value;
            }
        }


        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
               
                // The menu is also set on the text box, so right-clicking the displayed text shows
                // it as well.
                base.ContextMenuStrip = value;
                this.txtDisplay.ContextMenuStrip = value;
         
            }
        }

        #endregion

        #region Component Designer Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDisplay = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDisplay);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 0);
            this.groupBox1.MinimumSize = new System.Drawing.Size(400, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(471, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Log";
            // 
            // txtDisplay
            // 
            this.txtDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDisplay.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisplay.Location = new System.Drawing.Point(3, 14);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.Size = new System.Drawing.Size(465, 84);
            this.txtDisplay.TabIndex = 0;
            this.txtDisplay.Text = "";
            // 
            // ctlStandardLogWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 11F);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Name = "ctlStandardLogWindow";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Size = new System.Drawing.Size(477, 100);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
