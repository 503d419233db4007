using System;
using System.Threading;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    /// <summary>
    /// Writes the settings of XBee.GetATUpdateString in AT command mode on a worker thread,
    /// optionally followed by ATWR; each command must be answered OK.
    /// </summary>
    class PropertyWriterAT : ATCommandThread
    {
        private XBee mXBee;
        private bool mWriteToMemory;

        public PropertyWriterAT(CommOpCore core, XBee xbee, bool writeToMemory)
        {
            mCore = core;
            mXBee = xbee;
            mWriteToMemory = writeToMemory;
        }

        public override void Start()
        {
            mThread = new Thread(SetProperty);
            mThread.Start();
        }

        private void SetProperty()
        {
            try
            {
                AssertEnterCommandMode();
                string commands = mXBee.GetATUpdateString() + (mWriteToMemory ? "ATWR\r" : "") + "ATCN\r";
                foreach (string command in commands.Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    mCore.SendDataSync(GetCommonDataFromString(command, true));
                    AssertReturnOK();
                }
            }
            catch (ZBeePropertyException) { }
        }
    }
}
