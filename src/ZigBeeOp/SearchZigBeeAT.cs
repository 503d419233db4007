/*
 * Discovers ZigBee nodes through text AT commands on a background thread that Start creates.
 * Search enters command mode and reads the local module's values, one command and one reply line
 * each. It then sends ATND and reads node records line by line through GetZigBeeInfo for up to six
 * seconds, and finally sends ATCN and expects OK. Each node is added to the list and announced
 * through OnStatusChange, and OnSearchEnded fires however Search ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
	class SearchZigBeeAT : ATCommandThread
    {
        public event EventHandler<XBeeSearchArgs> OnStatusChange;
        public event EventHandler OnSearchEnded;

        private List<ZigBeeInfo> mList = new List<ZigBeeInfo>();

        public SearchZigBeeAT(CommOpCore core)
            : base()
        {
            mCore = core;
        }
        public override void Start()
        {
            mList.Clear();
            mThread = new Thread(new ThreadStart(Search));
            mThread.Start();
        }
        /// <summary>
        /// Commands and ReadLine calls alternate strictly, because each reply is matched to its
        /// command only by order. An ERROR reply to ATMY becomes "----", and a coordinator (C)
        /// skips ATMP and gets FFFE. Any exception yields null, and Search then carries on with
        /// ATND.
        /// </summary>
        protected virtual ZigBeeInfo GetLocalZigBeeInfo()
        {
            ZigBeeInfo info = new ZigBeeInfo();
            try
            {
                CommonData data = GetCommonDataFromString("ATMY", true);
                mCore.SendDataSync(data);
                info.MY = ReadLine();
                if (info.MY == "ERROR")
                {
                    info.MY = "----";
                }

                data = GetCommonDataFromString("ATSH", true);
                mCore.SendDataSync(data);
                info.SH = ReadLine();

                data = GetCommonDataFromString("ATSL", true);
                mCore.SendDataSync(data);
                info.SL = ReadLine();

                data = GetCommonDataFromString("ATNI", true);
                mCore.SendDataSync(data);
                info.NI = ReadLine();

                data = GetCommonDataFromString("ATVR", true);
                mCore.SendDataSync(data);
                string vr = ReadLine();
                info.DeviceType = ZigBeeFirmwareInfo.GetDeviceTypeByFirmwareVersion(vr);

                if (info.DeviceType != "C")
                {
                    data = GetCommonDataFromString("ATMP", true);
                    mCore.SendDataSync(data);
                    info.ParentNetworkAddress = ReadLine();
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
                AssertEnterCommandMode();

                ZigBeeInfo localInfo = GetLocalZigBeeInfo();
                if (localInfo != null)
                {
                    mList.Add(localInfo);
                    UpdateStatus(localInfo);
                }

                CommonData data = GetCommonDataFromString("ATND", true);

                mCore.SendDataSync(data);

                int timeout = 6000;
                DateTime time = DateTime.Now.AddMilliseconds(timeout);
                while (DateTime.Now < time)
                {
                    if (mDataBuffer.Count > 0)
                    {
                        ZigBeeInfo info = null;
                        // Records are read until one comes back null, either because the blank end
                        // line was seen or because a record could not be read completely. In the
                        // second case the remaining lines wait for the next one-second poll.
                        do
                        {
                            ZigBeeInfoReader reader = GetZigBeeInfo();
                            if (reader.IsEnd)
                            {
                                // Moving the deadline into the past ends the outer loop after the
                                // current sleep, so the search finishes about a second after the
                                // blank line instead of at six seconds.
                                time = DateTime.Now.AddSeconds(-1);
                                break;
                            }
                            info = reader.info;
                            if (info != null)
                            {
                                mList.Add(info);
                                UpdateStatus(info);
                            }
                        }
                        while (info != null);
                    }
                    Thread.Sleep(1000);
                }
                // ATCN and the OK check run only when nothing before them threw.
                data = GetCommonDataFromString("ATCN", true);

                mCore.SendDataSync(data);
                AssertReturnOK();
            }
            catch (ZBeePropertyException)
            {
            }
            finally
            {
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
            if(OnSearchEnded != null)
            {
                OnSearchEnded.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// A record is the lines MY, SH, SL, NI, parent address, device type, status, profile ID
        /// and manufacturer ID, followed by one line that is read and discarded. An SH line of 16
        /// characters holds both halves: "AAAAAAAABBBBBBBB" splits into SH "AAAAAAAA" and SL
        /// "BBBBBBBB", and no separate SL line is read.
        /// </summary>
        protected virtual ZigBeeInfoReader GetZigBeeInfo()
        {
            ZigBeeInfoReader reader = new ZigBeeInfoReader();
            reader.IsEnd = false;

            ZigBeeInfo info = null;
            try
            {
                string line = ReadLine();

                // A blank first line marks the end of the ND list. The throw is caught locally, so
                // the caller gets IsEnd true and a null info.
                if (line == "")
                {
                    reader.IsEnd = true;
                    throw new ZBeePropertyException();
                }

                reader.IsEnd = false;
                info = new ZigBeeInfo();

                info.MY = line;
                info.SH = ReadLine();
                if (info.SH.Length == 16)
                {
                    string temp = info.SH;
                    info.SH = temp.Substring(0, 8);
                    info.SL = temp.Substring(8, 8);
                }
                else
                {
                    info.SL = ReadLine();
                }
                info.NI = ReadLine();
                info.ParentNetworkAddress = ReadLine();
                string deviceString = ReadLine();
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
                info.Status = ReadLine();
                info.ProfileID = ReadLine();
                info.ManufacturerID = ReadLine();
                ReadLine();
            }
            catch (ZBeePropertyException)
            {
                // A ZBeePropertyException during a record drops the partial record, returning
                // IsEnd false with a null info. Other exceptions propagate.
                info = null;
            }
            reader.info = info;
            return reader;
        }


        /// <summary>
        /// IsEnd is true only after the blank end line, and info is null whenever IsEnd is set or a
        /// record failed.
        /// </summary>
        public class ZigBeeInfoReader
        {
            public bool IsEnd;
            public ZigBeeInfo info;
        }
	}
}
