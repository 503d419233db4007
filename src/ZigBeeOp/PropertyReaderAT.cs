using System;
using System.Text;
using System.Threading;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    /// <summary>
    /// Reads the module settings in AT command mode on a worker thread: all queries of
    /// XBee.GetATQueryString go out together and their reply lines are parsed in order.
    /// </summary>
    class PropertyReaderAT : ATCommandThread
    {
        private XBee mXBee = new XBee();

        //Raised when the properties have been read
        public event EventHandler<XBeeUpdateArgs> OnStatusChange;

        public PropertyReaderAT(CommOpCore core)
        {
            mCore = core;
        }

        public override void Start()
        {
            mThread = new Thread(GetProperty);
            mThread.Start();
        }

        private void GetProperty()
        {
            try
            {
                AssertEnterCommandMode();
                string query = XBee.GetATQueryString();
                mCore.SendDataSync(GetCommonDataFromString(query, false));

                StringBuilder replies = new StringBuilder();
                int count = query.Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries).Length;
                for (int i = 0; i < count; i++)
                {
                    replies.Append(ReadLine()).Append('\r');
                }

                if (mXBee.ParseQueryResultAT(HelpFunction.GetISO8859Encoding().GetBytes(replies.ToString())) && OnStatusChange != null)
                {
                    OnStatusChange(this, new XBeeUpdateArgs(mXBee));
                }

                mCore.SendDataSync(GetCommonDataFromString("ATCN", true));
                AssertReturnOK();
            }
            catch (ZBeePropertyException) { }
        }
    }
}
