/*
 * Discovers ZigBee nodes in API mode on a background thread that Start creates. Search first reads
 * the local module's addresses, name, device type and parent through property queries. It then
 * sends an ND command frame and, for 15 seconds, drains response frames from the shared receive
 * buffer, turning each ND reply into a ZigBeeInfo. Each node found is added to the list and
 * announced through OnStatusChange, and OnSearchEnded fires when Search finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
	class SearchZigBeeAPI : APICommandThread
	{
        public event EventHandler<XBeeSearchArgs> OnStatusChange;
        public event EventHandler OnSearchEnded;

        private List<ZigBeeInfo> mList = new List<ZigBeeInfo>();

        public SearchZigBeeAPI(CommOpCore core)
            : base()
        {
            mCore = core;
        }
        /// <summary>
        /// Clearing the list drops the results of any earlier search. Each call starts a new
        /// thread, so the events are raised on that thread and not on the caller's.
        /// </summary>
        public override void Start()
        {
            mList.Clear();
            mThread = new Thread(new ThreadStart(Search));
            mThread.Start();
        }

        protected virtual ZigBeeInfo GetLocalZigBeeInfo()
        {
            ZigBeeInfo info = new ZigBeeInfo();
            try
            {
                info.MY = GetHexStringProperty("MY");
                info.SH = GetHexStringProperty("SH");
                info.SL = GetHexStringProperty("SL");
                info.NI = GetStringProperty("NI");
                string vr = GetHexStringProperty("VR");
                info.DeviceType = ZigBeeFirmwareInfo.GetDeviceTypeByFirmwareVersion(vr);
                // A coordinator (device type C) is not asked for MP and gets the parent address
                // FFFE. Any exception from a query turns the whole result into null, so no local
                // entry is reported.
                if (info.DeviceType != "C")
                {
                    info.ParentNetworkAddress = GetHexStringProperty("MP");
                }
                else
                {
                    info.ParentNetworkAddress = "FFFE";
                }
            }
            catch
            {
                info = null;
            }

            return info;
        }

        protected void Search()
        {
            try
            {
                ZigBeeInfo info = GetLocalZigBeeInfo();
                if (info != null)
                {
                    mList.Add(info);
                    UpdateStatus(info);
                }

                CommonData data = ZigBeeHelpFunc.GetATCommandData("ND");
                mCore.SendDataSync(data);

                // The loop always runs the full 15 seconds; it does not exit early when replies
                // stop.
                int timeout = 15000;
                DateTime time = DateTime.Now.AddMilliseconds(timeout);
                while (DateTime.Now < time)
                {
                    // The buffer stays locked while frames are extracted and parsed, so
                    // OnStatusChange handlers run inside that lock. The one-second sleep comes
                    // after the lock is released.
                    lock (mDataBuffer)
                    {
                        if (mDataBuffer.Count > 0)
                        {
                            byte[] bytes = ZigBeeHelpFunc.GetValidData(mDataBuffer);
                            while (bytes != null)
                            {
                                APIDataParser parser = new APIDataParser(bytes);
                                if (parser.Valid)
                                {
                                    ATCommandResponseInfo infoRecv = parser.GetAtCommandResponseInfo();
                                    if (infoRecv.Command == "ND" && infoRecv.Parameters.Length > 0)
                                    {
                                        ZigBeeInfo nodeInfo = GetZigBeeInfoFromBytes(infoRecv.Parameters);
                                        if (nodeInfo != null && nodeInfo.IsValid())
                                        {
                                            mList.Add(nodeInfo);
                                            UpdateStatus(nodeInfo);
                                        }
                                    }
                                }
                                bytes = ZigBeeHelpFunc.GetValidData(mDataBuffer);
                            }
                        }
                    }

                    Thread.Sleep(1000);
                }
            }
            catch (ZBeePropertyException)
            {
            }
            finally
            {
                // A ZBeePropertyException is swallowed above while other exceptions still leave
                // the thread, and OnSearchEnded fires in both cases.
                SearchEnd();
            }
        }

        protected void UpdateStatus(ZigBeeInfo info)
        {
            if (OnStatusChange != null)
            {
                XBeeSearchArgs args = new XBeeSearchArgs();
                args.Info = info;
                OnStatusChange.Invoke(this, args);
            }
        }

        protected void SearchEnd()
        {
            if (OnSearchEnded != null)
            {
                OnSearchEnded.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Layout: bytes 0-1 are MY, 2-5 SH and 6-9 SL, then the name, then eight trailing bytes
        /// holding the parent address (2), device type (1), status (1), profile ID (2) and
        /// manufacturer ID (2). For a 25-byte reply the name is bytes 10-15 (25 - 19 = 6), byte 16
        /// is skipped and pos is 17. Null or fewer than 10 bytes give null.
        /// </summary>
        protected virtual ZigBeeInfo GetZigBeeInfoFromBytes(byte[] data)
        {
            if (data == null || data.Length < 10)
            {
                return null;
            }
            ZigBeeInfo info = new ZigBeeInfo();
            info.MY = String.Format("{0:X2}{1:X2}", data[0], data[1]);
            info.SH = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", data[2], data[3], data[4], data[5]);
            info.SL = String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", data[6], data[7], data[8], data[9]);
            if (data.Length > 18)
            {
                Encoding encoding = Encoding.GetEncoding("iso-8859-1");
                info.NI = encoding.GetString(data, 10, data.Length - 19);
            }
            int pos = data.Length - 8;
            info.ParentNetworkAddress = String.Format("{0:X2}{1:X2}", data[pos], data[pos + 1]);
            string deviceString = String.Format("{0:X2}", data[pos + 2]);
            // Type bytes 00, 01 and 02 map to C, R and E; any other value leaves DeviceType unset.
            if (deviceString == "00")
            {
                info.DeviceType = "C";
            }
            else if (deviceString == "01")
            {
                info.DeviceType = "R";
            }
            else if (deviceString == "02")
            {
                info.DeviceType = "E";
            }
            info.Status = String.Format("{0:X2}", data[pos + 3]);
            info.ProfileID = String.Format("{0:X2}{1:X2}", data[pos + 4], data[pos + 5]);
            info.ManufacturerID = String.Format("{0:X2}{1:X2}", data[pos + 6], data[pos + 7]);
            return info;
        }


        private class ZigBeeInfoReader
        {
            public bool IsEnd;
            public ZigBeeInfo info;
        }
	}
}
