/*
 * Carries the values reported for one discovered node as strings, all starting empty. It offers a
 * short and a long text form, plus a validity check that requires both SH and SL to be filled.
 */
using System;

namespace ZigBeeOp.ZigBee
{
    public class ZigBeeInfo
    {
        #region Public Fields
        public string MY = string.Empty;
        public string SH = string.Empty;
        public string SL = string.Empty;
        public string NI = string.Empty;
        public string ParentNetworkAddress = string.Empty;
        public string DeviceType = string.Empty;
        public string Status = string.Empty;
        public string ProfileID = string.Empty;
        public string ManufacturerID = string.Empty;

        #endregion Public Fields


        #region Public Function
        public override string ToString()
        {
            return string.Format("SH:{0} SL:{1} NI {2} MY {3}", SH, SL, NI, MY);
        }

        /// <summary>
        /// Only "L" selects the long form listing every field except Status. "S" and any other
        /// argument return the short form.
        /// </summary>
        public string ToString(string str)
        {
            string tmp = this.ToString();
            if (str == "S")
            {
            }
            else if (str == "L")
            {
                tmp = string.Format("MY {0} SH {1} SL {2} NI {3} Parent Network Address {4} Device Type {5} Profile ID {6} Manufacture ID {7}", this.MY, this.SH, this.SL, this.NI, this.ParentNetworkAddress, this.DeviceType, this.ProfileID, this.ManufacturerID);
            }
            return tmp;
        }



        #endregion




        #region Public Function
        /// <summary>
        /// The check compares against string.Empty, so an empty SH or SL fails it, while a null
        /// value passes as valid.
        /// </summary>
        public bool IsValid()
        {
            bool bRes = true;
            //Carefully, this could cause problem.
            if (this.SH == string.Empty || this.SL == string.Empty)
            {
                bRes = false;
            }
            return bRes;
        }
        #endregion Public Function

    }
}
