/*
 * Gives the quick-send panels common plumbing: a shared Configuration, an OnSend event that
 * derived panels raise through Send, and a button handler that starts or stops repeated sending by
 * mIsSending. Several members are virtual stubs that derived panels replace.
 */
using System;
using System.Windows.Forms;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// Base of the quick-send panels: a panel builds its data and raises OnSend.
    /// </summary>
    public class ctlQuickSend : UserControl
    {
        protected Configuration mConfig;
        /// <summary>
        /// Only read in this class; being protected, it can be set only by derived panels.
        /// </summary>
        protected bool mIsSending;

        public event SendClickHandler OnSend;

        public Configuration Config
        {
            get { return mConfig; }
            set { mConfig = value; }
        }

        /// <summary>
        /// Copies the IsAddToList option into AddToSendDataList, which this base class ignores, so
        /// a panel must override the property for it to count. Without a Config nothing changes.
        /// </summary>
        public virtual void Init()
        {
            if (mConfig != null)
            {
                AddToSendDataList = mConfig.Options.IsAddToList;
            }
        }

        public virtual bool IsSendEnable
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>
        /// Whether what the panel sends is also appended to the send list.
        /// </summary>
        public virtual bool AddToSendDataList
        {
            // The base property always reads false and drops what is set.
            get { return false; }
            set { }
        }

        public virtual CommonData Data
        {
            // Each read gives a new empty CommonData.
            get { return new CommonData(); }
            set { }
        }

        /// <summary>
        /// Raises OnSend only when something is subscribed; the caller chooses the sender.
        /// </summary>
        protected void Send(object sender, SendDataEventArgs e)
        {
            if (OnSend != null)
            {
                OnSend(sender, e);
            }
        }

        protected virtual void StartSendingRepeatedly()
        {
        }

        public virtual void StopSendingRepeatedly()
        {
        }

        /// <summary>
        /// One button serves both start and stop, chosen by mIsSending.
        /// </summary>
        protected void btnSendRepeatly_Click(object sender, EventArgs e)
        {
            if (mIsSending)
            {
                StopSendingRepeatedly();
            }
            else
            {
                StartSendingRepeatedly();
            }
        }
    }

    /// <summary>
    /// Carries the CommonData that a panel wants sent.
    /// </summary>
    public class SendDataEventArgs : EventArgs
    {
        public CommonData Data;

        public SendDataEventArgs(CommonData data)
        {
            Data = data;
        }
    }
}
