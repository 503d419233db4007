/*
 * Writes settings from a caller-supplied XBee object to the radio on a separate thread, sending
 * BD, ID, NI, DH, DL and MY in that order with a 100 ms pause after each, then WR when
 * writeToMemory is true. Replies are not awaited, and SendDataSync catches its own send errors and
 * reports them through the core's ExceptionRaised event.
 */
using System;
using System.Threading;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    class PropertyWriterAPI : APICommandThread
    {
        private bool mWriteToMemory;

        //Raised when all the properties have been written
        public event EventHandler<XBeeUpdateArgs> OnStatusChange;

        public PropertyWriterAPI(CommOpCore core, XBee xbee, bool writeToMemory)
        {
            mCore = core;
            // Replaces the XBee made by the field initializer, so the event hands back the same
            // object the caller passed in.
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
                //BD
                string formattedData = ZigBeeHelpFunc.GetFormattedHexString(mXBee.Baudrate);
                CommonData data = ZigBeeHelpFunc.GetATCommandData("BD", formattedData);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //ID
                formattedData = ZigBeeHelpFunc.GetFormattedHexString(mXBee.PanID);
                data = ZigBeeHelpFunc.GetATCommandData("ID", formattedData);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //NI
                string asciiCode = ZigBeeHelpFunc.GetASCIICodeString(mXBee.NI);
                // An empty name is sent as a single space so the NI command is never built with an
                // empty parameter.
                if (asciiCode == "")
                {
                    asciiCode = " ";
                }
                data = ZigBeeHelpFunc.GetATCommandData("NI", asciiCode);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //DH
                formattedData = ZigBeeHelpFunc.GetFormattedHexString(mXBee.DH);
                data = ZigBeeHelpFunc.GetATCommandData("DH", formattedData);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //DL
                formattedData = ZigBeeHelpFunc.GetFormattedHexString(mXBee.DL);
                data = ZigBeeHelpFunc.GetATCommandData("DL", formattedData);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //MY
                formattedData = ZigBeeHelpFunc.GetFormattedHexString(mXBee.MY);
                data = ZigBeeHelpFunc.GetATCommandData("MY", formattedData);
                mCore.SendDataSync(data);
                Thread.Sleep(100);

                //write to memory
                if (mWriteToMemory)
                {
                    // Sent last, after every setting above, and only when the caller asked for a
                    // write to memory.
                    data = ZigBeeHelpFunc.GetATCommandData("WR");
                    mCore.SendDataSync(data);

                    Thread.Sleep(100);
                }
            }
            catch (ZBeePropertyException) { }
            // Placed outside the try, so OnStatusChange is raised once even when a
            // ZBeePropertyException cuts the sequence short.
            UpdateData();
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
