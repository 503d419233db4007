using System;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    /// <summary>
    /// The radio's settings after a read or a write.
    /// </summary>
    class XBeeUpdateArgs : EventArgs
    {
        public XBee XBee;

        public XBeeUpdateArgs(XBee xbee)
        {
            XBee = xbee;
        }
    }

    /// <summary>
    /// One node found by a network search.
    /// </summary>
    class XBeeSearchArgs : EventArgs
    {
        public ZigBeeInfo Info;
    }

    /// <summary>
    /// The radio did not answer in time, or a list of answers has ended.
    /// </summary>
    class ZBeePropertyException : Exception
    {
    }
}
