using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    //the main class to handle the serial port (COM Object/Socket Object...)
    public class CommOpCore
    {
        /// <summary>
        /// Threshold and chunk size. Text, Hex, Dec and File data below it is sent inline, and
        /// anything larger is cut into writes of this size. For example, 2500 bytes go out as 1024,
        /// 1024 and 452.
        /// </summary>
        public const int BLOCK_SIZE = 1024;
       
        //An interface class throughout the whole program
        ICommunicateLayer mCommLayer;

        //It is use to manage the status changed by the pressing the "Send" button.
        private bool mIsSending;

        // Wait for some event. Below is the status indicated in gui
        private bool mIsWaiting;

        //to indicate the link is closed or not
        public bool IsClosed
        {
            // True when no layer was ever opened or the layer reports Disconnected.
            get
            {
                bool isClosed = true;
                if (mCommLayer != null)
                {
                    isClosed = mCommLayer.LinkStatus == LinkStatus.Disconnected;
                }

                return isClosed;
            }
        }

        public LinkStatus LinkStatus
        {
            get
            {
                LinkStatus linkStatus = LinkStatus.Disconnected;
                if (mCommLayer != null)
                {
                    linkStatus = mCommLayer.LinkStatus;
                }

                return linkStatus;
            }
            
        }

        //the event raised if the status has changed
        public event SendingStatusChangedHandler SendingStatusChanged;

        //the event raised if any data is received
        public event DataReceivedEventHandler DataReceived;

        //the event raised if data is being sent
        public event DataSentEventHandler DataSent;

        //the event raised if the status of a link has changed
        public event LinkStatusChangedHandler LinkStatusChanged;

        //the event raised when line status has changed.
        public event LineStatusChangeHandler LineStatusChanged;

        // the event raised when there is any exception in the communication thread.
        public event ExceptionHandler ExceptionRaised;

        ///Indicate the current link is connected or not
        public bool IsConnected
        {
            get
            {
                bool isConnected = false;
                if (mCommLayer != null)
                {
                    isConnected = mCommLayer.IsConnected;
                }

                return isConnected;

            }
        }

        ///Indicate the current link is sending data or not
        public bool IsSending
        {
            get
            {
                return mIsSending;
            }
        }

        ///Indication the current link is waiting for something
        public bool IsWaiting
        {
            get
            {
                return mIsWaiting;
            }
        }

        //set the current sending status of the link
        //as the data can be sent from three different sources.
        private void SetSendingStatus(bool sending)
        {
            mIsSending = sending;

            //raise the event
            if (SendingStatusChanged != null)
            {
                SendingStatusChanged(this, new EventArgs());
            }

        }

        //only core can set the waiting status
        private void SetWaitingStatus(bool waiting)
        {
            mIsWaiting = waiting;
        }

        //a queue managing the data received for auto-send
        private Queue mAutoSendRecvQueue = Queue.Synchronized(new Queue());

        //a queue managing the data to be sent for auto-send
        private Queue mAutoSendDataQueue = Queue.Synchronized(new Queue());

        //the current status of the auto-send
        private emPlayStatus mAutoSendStatus = emPlayStatus.stop;

        //the auto-send status(if the current auto-send is paused or not)
        public emPlayStatus AutoSendStatus
        {
            get
            {
                return mAutoSendStatus;
            }

            set
            {
                mAutoSendStatus = value;
            }
        }

        //a queue to store the event and notify the UI thread sychronously.
        private Queue mActionQueue = Queue.Synchronized(new Queue());

        //the delay time between the data is open after the previous data is sent
        private int mAutoSendInterval = 10;

        /// <summary>
        /// Rules are tested in list order on every auto-send pass. The count is read once when a
        /// run starts, so rules added during a run are not evaluated.
        /// </summary>
        public BaseList RuleDataList = new BaseList();

        //thread to evaluate the rules for auto-sending
        private Thread mAutoSendThread;

        //thread to send the valid data  
        private Thread mSendDataThread;

        //a structure record the time it sends/received the data
        private TimeInfo mTimeInfo;

        // constructor
        public CommOpCore()
        {
            mCommLayer = null; // must be opened first
        }

        ///Open the link with the given parameters
        public void Open(LinkData data)
        {
            // Close first stops the send and auto-send threads and the previous layer before the
            // layer is replaced. Handlers are attached before OpenWithPara, and open failures are
            // shown in a message box rather than thrown.
            Close();
            mCommLayer = CommLayerBase.CreateCommunicateObject(data.Type);

            mCommLayer.DataReceived += new DataReceivedEventHandler(OnDataReceived);
            mCommLayer.LinkStatusChanged += new LinkStatusChangedHandler(OnLinkStatusChanged);
            mCommLayer.LineStatusChanged += new LineStatusChangeHandler(OnLineStatusChanged);
            try
            {
                if (mCommLayer != null)
                {
                    mCommLayer.OpenWithPara(data);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ". Open Connection Error!", "Comm Operator", MessageBoxButtons.OK);
            }
        }

        //To set the parameters for the comm
        public void SetCommunicationOptions(Options options)
        {
            if (mCommLayer != null)
            {
                mCommLayer.HasPacingBetweenBytes = options.HasPacingBetweenBytes;
                mCommLayer.PacingBetweenBytes = options.PacingBetweenBytes;
            }

            // Stored even when no link is open. It applies from the next pass of AutoSendProc.
            mAutoSendInterval = options.AutoSendInterval;
        }

        //To close down the current link
        public void Close()
        {
            // Kill the threads here
            if (mSendDataThread != null)
            {
                mSendDataThread.Abort();
                mSendDataThread.Join();
            }

            if (mAutoSendThread != null)
            {
                mAutoSendThread.Abort();
                mAutoSendThread.Join();
                AutoSendStatus = emPlayStatus.stop;
            }


            if (mCommLayer != null)
            {
                mCommLayer.Close();
            }
        }

        
        #region Process The Event From The COM

        /// <summary>
        /// Runs on the layer's receive thread. Received blocks are queued for rule matching only
        /// while auto-send is running.
        /// </summary>
        public void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            // pass the message to outside
            if (AutoSendStatus == emPlayStatus.running)
            {
                // The arrival time of a single block serves as both the begin and the end of the
                // last reception.
                mTimeInfo.LastRecBegin = DateTime.Now;
                mTimeInfo.LastRecBeginValid = true;
            }
            
            if (AutoSendStatus == emPlayStatus.running)
            {
                mTimeInfo.LastRecEnd = DateTime.Now;
                mTimeInfo.LastRecEndValid = true;
            }
           
            if (AutoSendStatus == emPlayStatus.running)
            {
                mAutoSendRecvQueue.Enqueue(e.Data);
            }

            if (DataReceived != null)
            {
                DataReceived(this, e);
            }
        }

        public void OnLinkStatusChanged(object sender, LinkStatusChangeEventArgs e)
        {
            if (LinkStatusChanged != null)
            {
                LinkStatusChanged(this, e);
            }
        }

        public void OnLineStatusChanged(object sender, LineStatusChangeEventArgs e)
        {
            if (LineStatusChanged != null)
            {
                LineStatusChanged(this, e);
            }
        }
        #endregion

        #region Process The Send Data
        //To wait some period if there is a sending data followed.
        public void SendTimeSync(CommonData data) 
        {
            try
            {
                if (data.Format == emViewFormat.WaitPeriod)
                {
                    bool waitStatus = true;

                    DateTime ts = DateTime.Now;

                    double WaitTimeout = data.WaitInfo.WaitPeriodInMilliSeconds;

                    while (waitStatus)
                    {
                        if ((DateTime.Now - ts).TotalMilliseconds > WaitTimeout)
                        {
                            waitStatus = false;
                        }

                        // Sleep(0) only yields, so this loop keeps polling instead of sleeping in
                        // fixed steps.
                        Thread.Sleep(0);
                    }

                }
                else if (data.Format == emViewFormat.WaitTime)
                {
                    // Only the time of day is compared, so the date in WaitToTime is ignored.
                    // Checking every 100 ms means the wait can end up to about 100 ms after the
                    // target. If the target time is already past, the first check ends it.
                    bool waitStatus = true;
                    while (waitStatus)
                    {
                        if (DateTime.Now.TimeOfDay > data.WaitInfo.WaitToTime.TimeOfDay)
                        {
                            waitStatus = false;
                        }

                        Thread.Sleep(100);
                    }


                }
            }
            catch (Exception e)
            {
                OnCommunicationError(e);
            }
            
            
        }

        /// <summary>
        /// Each of DTR, RTS and Break changes only when it is Checked or Unchecked; Indeterminate
        /// leaves that line as it is. LineStatusChanged is raised only if at least one line was
        /// set.
        /// </summary>
        public void SendDtrRtsSync(CommonData data)
        {
            try
            {
                if (data.Format == emViewFormat.ComStatus)
                {
                    StringBuilder sb = new StringBuilder();

                    if (data.DTREnable != System.Windows.Forms.CheckState.Indeterminate)
                    {
                        mCommLayer.SetDtr(data.DTREnable == CheckState.Checked);
                        sb.AppendFormat("DTR Enabled = {0}  ", data.DTREnable == CheckState.Checked);
                    }

                    if (data.RTSEnable != System.Windows.Forms.CheckState.Indeterminate)
                    {
                        mCommLayer.SetRts(data.RTSEnable == CheckState.Checked);
                        sb.AppendFormat("RTS Enabled = {0}  ", data.RTSEnable == CheckState.Checked);
                    }


                    if (data.BreakStatus != System.Windows.Forms.CheckState.Indeterminate)
                    {
                        mCommLayer.SetBreakStatus(data.BreakStatus == CheckState.Checked);
                        sb.AppendFormat("Break Status = {0}", data.BreakStatus == CheckState.Checked);
                    }

                    string lineInfo = sb.ToString();
                    if (LineStatusChanged != null && lineInfo != string.Empty)
                    {
                        LineStatusChanged(this, new LineStatusChangeEventArgs(lineInfo));
                    }
                }
            }
            catch (Exception e)
            {
                OnCommunicationError(e);
            }            
        }

        // To send the file and notify UI one by one
        public void SendFileSync(CommonData data)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(data.Filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                int fileLength = (int)fs.Length;

                DateTime current = DateTime.Now;

                mTimeInfo.LastSendBegin = current;
                mTimeInfo.LastSendBeginValid = true;

                byte[] buffer = new byte[BLOCK_SIZE];
                int offset = 0;
                int count = BLOCK_SIZE;

                // Send one Kilobytes(one time)
                while (count > 0)
                {
                    // Clips the last block to the bytes remaining. When offset reaches fileLength,
                    // count becomes 0 and the loop ends.
                    if (offset + count > fileLength)
                    {
                        count = fileLength - offset;
                    }
                    if (count > 0)
                    {
                        fs.Read(buffer, 0, count);

                        mCommLayer.Write(buffer, 0, count);

                        if (DataSent != null)
                        {
                            // buffer is reused for the next read, so each handler gets its own
                            // copy of the block.
                            byte[] copyBuf = new byte[count];
                            Array.Copy(buffer, copyBuf, count);

                            DataSent(this, new DataSentEventArgs(copyBuf));
                        }

                        offset += count;
                    }
                }

                fs.Close();

                current = DateTime.Now;
                mTimeInfo.LastSendEnd = current;
                mTimeInfo.LastSendEndValid = true;
            }
            catch (Exception e)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                OnCommunicationError(e);
            }
        }

        //Process the non-text send data. (Hex/Dec/File)
        public void SendDataSync(CommonData data)
        {
            byte[] buf = data.Content;

            DateTime current = DateTime.Now;

            try
            {
                mTimeInfo.LastSendBegin = current;
                mTimeInfo.LastSendBeginValid = true;
                // Send one Kilobytes(one time)
                int offset = 0;
                int count = BLOCK_SIZE;
                while (count > 0)
                {
                    if (offset + count > buf.Length)
                    {
                        count = buf.Length - offset;
                    }
                    if (count > 0)
                    {
                        mCommLayer.Write(buf, offset, count);

                        if (DataSent != null)
                        {   
                            byte[] copyBuf = new byte[count];
                            Array.Copy(buf, offset, copyBuf, 0, count);

                            DataSent(this, new DataSentEventArgs(copyBuf));
                        }

                        offset += count;
                    }
                }

                current = DateTime.Now;
                mTimeInfo.LastSendEnd = current;
                mTimeInfo.LastSendEndValid = true;
            }
            catch (Exception e)
            {
                OnCommunicationError(e);
            }
        }

        //Close the link and notify the outside of the error
        private void OnCommunicationError(Exception ex)
        {
            try
            {
                mCommLayer.Close();
            }
            catch { }

            mCommLayer = null;

            if (ExceptionRaised != null)
            {
                ExceptionRaised(this, new ExceptionEventArgs(ex));
            }
        }
       
        // To parse the send data
        public void SendData(CommonData data)
        {
            //source is from this or other peer
            if (IsSending)
            {
                throw new Exception("Can not send data when there are data transfering");
            }

            if (data.Format == emViewFormat.ComStatus)
            {
                this.SendDtrRtsSync(data);
                return;
            }

            if (data.Length > 0 && data.Length < BLOCK_SIZE)
            {
                if (data.Format == emViewFormat.Text ||
                        data.Format == emViewFormat.Hex ||
                        data.Format == emViewFormat.Dec)
                {
                    SendDataSync(data);
                    return;
                }
                else if (data.Format == emViewFormat.File)
                {
                    SendFileSync(data);
                    return;
                }

            }

            // Set before the thread starts, so a second SendData that comes at once is refused, and
            // the auto-send sender waits its turn.
            SetSendingStatus(true);
            Thread t1 = new Thread(new ParameterizedThreadStart(SendDataThread));
            t1.Start(data);
        }
        
        // Thread of sending the data
        private void SendDataThread(object obj) 
        {
            // IsSending, set by SendData, stays true for the whole send.
            CommonData data = (CommonData)obj;

            if (data.Format == emViewFormat.Text ||
                    data.Format == emViewFormat.Hex ||
                    data.Format == emViewFormat.Dec)
            {
                SendDataSync(data);
            }
            else if (data.Format == emViewFormat.File)
            {
                SendFileSync(data);
            }
            else if (data.Format == emViewFormat.WaitPeriod || 
                        data.Format == emViewFormat.WaitTime)
            {
                SendTimeSync(data);
            }
            else if (data.Format == emViewFormat.ComStatus)
            {
                SendDtrRtsSync(data);
            }
            

            SetSendingStatus(false);
        }
        #endregion



        #region Process The Auto-Send Data
        //Start the feature or ressume
        public void StartAutoSend()
        {
            if (AutoSendStatus == emPlayStatus.running) return;

            if (AutoSendStatus == emPlayStatus.pause)
            {
                mActionQueue.Enqueue(emActionEventType.ActionResume);
                AutoSendStatus = emPlayStatus.running;

            }
            else
            {
                mActionQueue.Clear();

                // Set before the thread starts, because AutoSendProc exits as soon as the status
                // is stop.
                AutoSendStatus = emPlayStatus.running; 
                mActionQueue.Enqueue(emActionEventType.ActionBegin);

                mTimeInfo.Start();

                //Start a new thread to handle the auto-send feature
                mAutoSendThread = new Thread(AutoSendProc);
                mAutoSendThread.Start();
            }

        }

        //Auto-Send thread
        public void AutoSendProc()
        { 
            mAutoSendDataQueue.Clear();

            mSendDataThread = new Thread(new ThreadStart(SendDataThread));

            // A background thread does not keep the process alive.
            mSendDataThread.IsBackground = true;

            mSendDataThread.Start();

            BaseList ruleList = RuleDataList;

            int autoSendRuleCount = ruleList.GetItemCount();

            for (int i = 0; i < autoSendRuleCount; i++)
            {
                ((BaseRule)ruleList.GetItem(i)).Reset();
            }

            emActionEventType action = emActionEventType.ActionNone;

            // The pass that takes ActionStop is the last one.
            while (action != emActionEventType.ActionStop)
            {
                AutoSendMessage asm;
                asm = new AutoSendMessage();
                PrepareMessage(ref asm);
                action = asm.Action;

                for (int i = 0; i < autoSendRuleCount; i++)
                {
                    BaseRule rule = (BaseRule)ruleList.GetItem(i);

                    if (rule.IsRuleValid && rule.Match(asm))
                    {
                        ST_SendData sendData = rule.GetSendData();
                        mAutoSendDataQueue.Enqueue(sendData);

                        StringBuilder sb = new StringBuilder();
                        sb.Append(asm.TimeInfo.StartTime.ToShortTimeString()).Append(" ").Append(rule.GetShowString());
                        Trace.WriteLine(sb.ToString());
                    }
                }

                Thread.Sleep(mAutoSendInterval);
            }

            // The sender takes what the last pass queued and sends what is due before it sees the
            // stop status; what is not yet due is dropped.
            while (mAutoSendDataQueue.Count > 0)
            {
                Thread.Sleep(10);
            }

            AutoSendStatus = emPlayStatus.stop;
            mSendDataThread.Join();
        }

        //Prepare the message to be sent for the auto-operation.
        private void PrepareMessage(ref AutoSendMessage msg)
        {
            msg.Current = DateTime.Now;

            msg.TimeInfo = mTimeInfo;

            if (mActionQueue.Count > 0)
            {
                msg.Action = (emActionEventType)mActionQueue.Dequeue();
            }
            else
            {
                msg.Action = emActionEventType.ActionNone;

                msg.IsPaused = (AutoSendStatus == emPlayStatus.pause);

                if (mAutoSendRecvQueue.Count > 0)
                {
                    msg.HasReceiveData = !msg.IsPaused;
                    msg.data = new CommonData();
                    msg.data.Content = (byte[])mAutoSendRecvQueue.Dequeue();
                }
                else
                {
                    msg.HasReceiveData = false;
                }
                
            }
        }

        //Send the queued data once its time has come
        private void SendDataThread()
        {
            ArrayList allValidSendData = new ArrayList();

            while (AutoSendStatus != emPlayStatus.stop)
            {
                Thread.Sleep(10);

                if (mAutoSendDataQueue.Count > 0)
                {
                    ST_SendData sendData = (ST_SendData)mAutoSendDataQueue.Dequeue();
                    allValidSendData.Add(sendData);
                }

                DateTime now = DateTime.Now;
                int count = allValidSendData.Count;

                for (int i = 0; i < count; i++)
                {
                    if (((ST_SendData)allValidSendData[i]).time < now)
                    {
                        while (IsSending)
                        {
                            Thread.Sleep(0);
                        }

                        SendData(((ST_SendData)allValidSendData[i]).data);
                    }
                }

                // Scans from the end and removes only the entries sent above, so entries that are
                // not yet due stay queued and the indexes still to scan keep their places.
                for (int i = 0; i < count; i++)
                {
                    int index = count - 1 - i;

                    if (((ST_SendData)allValidSendData[index]).time < now)
                    {
                        allValidSendData.RemoveAt(index);
                    }
                }
            }
        }
        
        /// <summary>
        /// The rules see ActionStop on the auto-send thread's last pass, also from pause, and what
        /// they queue with delay 0 is sent before both threads end. Expects StartAutoSend to have
        /// created mAutoSendThread.
        /// </summary>
        public void StopAutoSend()
        {
            mActionQueue.Enqueue(emActionEventType.ActionStop);
            mAutoSendThread.Join();
            AutoSendStatus = emPlayStatus.stop;
        }

        /// <summary>
        /// Only running moves to pause. Both threads keep running, and the rules see ActionPause on
        /// their next pass.
        /// </summary>
        public void PauseAutoSend()
        {
            if (AutoSendStatus == emPlayStatus.running)
            {
                AutoSendStatus = emPlayStatus.pause;
                mActionQueue.Enqueue(emActionEventType.ActionPause);
            }
        }
        #endregion

        /// <summary>
        /// Empty when no link is open.
        /// </summary>
        public string GetStatusString()
        {
            string status = string.Empty;

            if (mCommLayer != null)
            {
                status = mCommLayer.GetStatusString();
            }

            return status;
        }
    }
}
