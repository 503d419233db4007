/*
 * Variant of the AT-mode search that reads only the addresses and node name. The local query stops
 * after ATNI, and each ND record is parsed in a shorter layout, so the device type, parent address
 * and other fields stay unset.
 */
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    class SearchZigBeeAT_S1 : SearchZigBeeAT
	{
        public SearchZigBeeAT_S1(CommOpCore core)
            : base(core)
		{
		}

        /// <summary>
        /// Keeps the base's command-then-reply order but sends no ATVR or ATMP, and any exception
        /// still yields null.
        /// </summary>
        protected override ZigBeeInfo GetLocalZigBeeInfo()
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
            }
            catch
            {
                info = null;
            }
            return info;
        }

        /// <summary>
        /// A record here is MY, SH and SL, one discarded line, NI and one more discarded line, and
        /// a 16-character SH is not split. As in the base, a blank first line sets IsEnd and a
        /// failed read gives a null info.
        /// </summary>
        protected override SearchZigBeeAT.ZigBeeInfoReader GetZigBeeInfo()
        {
            ZigBeeInfoReader reader = new ZigBeeInfoReader();
            reader.IsEnd = false;
            ZigBeeInfo info = null;
            try
            {
                string line = ReadLine();

                if (line == "")
                {
                    reader.IsEnd = true;
                    throw new ZBeePropertyException();
                }

                reader.IsEnd = false;
                info = new ZigBeeInfo();

                info.MY = line;

                info.SH = ReadLine();
                info.SL = ReadLine();

                ReadLine();
                info.NI = ReadLine();
                ReadLine();
            }
            catch (ZBeePropertyException)
            {
                info = null;
            }
            reader.info = info;
            return reader;
        }
	}
}
