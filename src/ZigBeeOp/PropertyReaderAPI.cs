/*
 * Reads ten settings from an XBee radio on a separate thread, one AT command at a time, storing
 * each answer in the shared XBee object and raising OnStatusChange after every read. If any reply
 * does not arrive within the wait in GetReturnValueAPI, the exception ends the sequence quietly
 * and the later settings stay unread.
 */
using System;
using System.Threading;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;
using System.Windows.Forms;

namespace ZigBeeOp
{
    class PropertyReaderAPI : APICommandThread
    {
        //Raised each time a property has been read
        public event EventHandler<XBeeUpdateArgs> OnStatusChange;

        public PropertyReaderAPI(CommOpCore core)
        {
            mCore = core;
        }

        public override void Start()
        { 
            mThread = new Thread(GetProperty);
            mThread.Start();
        }

        /// <summary>
        /// Runs on the thread created by Start, so OnStatusChange handlers are called from that
        /// thread, not the caller's.
        /// </summary>
        private void GetProperty()
        {
            try
            {
                mXBee.DH = GetHexStringProperty("DH");
                UpdateData();

                mXBee.DL = GetHexStringProperty("DL");
                UpdateData();

                // The reply bytes are read as a big-endian integer and cast straight to the
                // baud-rate enum.
                mXBee.Baudrate = (XBee.emBaudrate)GetIntProperty("BD");
                UpdateData();

                mXBee.PanID = GetHexStringProperty("ID");
                UpdateData();

                mXBee.SH = GetHexStringProperty("SH");
                UpdateData();

                mXBee.SL = GetHexStringProperty("SL");
                UpdateData();

                mXBee.MY = GetHexStringProperty("MY");
                UpdateData();

                mXBee.CH = GetHexStringProperty("CH");
                UpdateData();

                // Firmware ID
                mXBee.FirmwareID = GetHexStringProperty("VR");
                UpdateData();

                mXBee.NI = GetStringProperty("NI");
                UpdateData();
            }
            catch (ZBeePropertyException) { }
            
        }

        private void UpdateData()
        {
            if (OnStatusChange != null)
            {
                OnStatusChange(this, new XBeeUpdateArgs(mXBee));
            }
        }
    }
}
