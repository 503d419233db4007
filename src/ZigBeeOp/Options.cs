/*
 * Holds sending settings as public fields that XmlSerializer can persist, and turns the hex byte
 * list in CRstring into a string of characters.
 */
using System;
using System.Text;

namespace ZigBeeOp
{
    public class Options
    {
        public bool IsClearContent;
        public bool IsAddCR;
        public string CRstring = "0D";
        public string CustomizedCRString = "0A 0D";

        /// <summary>
        /// Splits CRstring on spaces and commas, skips empty pieces left by repeated separators,
        /// and parses each piece as hexadecimal: "0D" gives one character with code 13, and "0A,0D"
        /// gives codes 10 then 13. A piece that is not valid hex makes Convert.ToInt32 throw.
        /// </summary>
        public string GetCRString()
        { 
            StringBuilder str = new StringBuilder();

            String[] strCRs = CRstring.Split(new char[]{' ', ','});

            for (int i = 0; i < strCRs.Length; i++)
            {
                if (strCRs[i] != string.Empty)
                {
                    int value = Convert.ToInt32(strCRs[i], 16);
                    str.Append(Convert.ToChar(value));
                }
            }
            return str.ToString();
        }

        public string TimeFormat = "HH:mm:ss";
        public int SendListInterval = 1;
        public int SendListIntervalUnit = 1;
        public bool IsSendListLoop = true;
        public int QuickSendRepeatRate = 10;
        public int SendListRepeatRate = 10;
        public bool IsCheckSum;
        public ByteLib.emCheckSumMethod CheckSumMethod = ByteLib.emCheckSumMethod.CS_FF_A_B;

        public int PacingBetweenBytes = 1;

        /// <summary>
        /// Backing field for AutoSendInterval; the property adds no checks, so any int is accepted.
        /// </summary>
        int mAutoSendInterval = 10;

        public int AutoSendInterval
        {
            get { return mAutoSendInterval; }
            set { mAutoSendInterval = value; }
        }
        public bool IsAddToList;
        public emProfile CurrentProfile;

        public bool HasPacingBetweenBytes;
       
    }
}
