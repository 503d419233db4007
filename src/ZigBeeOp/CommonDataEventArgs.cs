/*
 * Event argument classes that carry a payload for sent and received data, link status changes,
 * line status text and exceptions. Each one stores the reference it is given in a public field.
 */
using System;

namespace ZigBeeOp
{
    public class DataSentEventArgs : EventArgs
    {
        public byte[] Data;

        public DataSentEventArgs(byte[] data)
        {
            Data = data;
        }
    }

    public class DataReceivedEventArgs : EventArgs
    {
        public byte[] Data;
        public bool NewData;

        /// <summary>
        /// This constructor marks the data as not new, while ReadStream in the link base uses the
        /// two-argument form with true.
        /// </summary>
        public DataReceivedEventArgs(byte[] data)
        {
            Data = data;
            NewData = false;
        }

        public DataReceivedEventArgs(byte[] data, bool newData)
        {
            Data = data;
            NewData = newData;
        }
    }

	public class LinkStatusChangeEventArgs : EventArgs
	{
        public LinkStatus Status;

        public LinkStatusChangeEventArgs(LinkStatus status)
		{
            Status = status;
		}
	}

    public class LineStatusChangeEventArgs : EventArgs
    {
        public string Info;

        public LineStatusChangeEventArgs(string info)
        {
            Info = info;
        }
    }

    public class ExceptionEventArgs :EventArgs
    {
        public Exception Ex;
        public ExceptionEventArgs(Exception ex)
        {
            Ex = ex;
        }
    }
}
