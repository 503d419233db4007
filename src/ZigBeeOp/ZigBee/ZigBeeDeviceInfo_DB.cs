/*
 * Holds one stored device record: a display name, source and destination addresses, and text
 * fields for NI, type, baud rate, firmware and comments. A record is built from a discovered
 * ZigBeeInfo or copied from another record. Its identity is the text form of the 64-bit source
 * address, which IsSame compares and both Update overloads check before changing anything.
 * GetItemStrings and GetHeaderStrings return parallel eight-element arrays, one value per header.
 */
using System;
using ZigBeeOp.Data;
using System.Net.Sockets;
using System.Windows.Forms;


namespace ZigBeeOp.ZigBee
{
    public class ZigBeeDeviceInfo_DB : BaseData
    {
        #region Public Fields
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }
        public ZigBeeAddress SourceAddress
        {
            get
            {
                return mSourceAddress;
            }
            set
            {
                mSourceAddress = value;
            }
        }
        public ZigBeeAddress DestinationAddress
        {
            get
            {
                return mDestinationAddress;
            }
            set
            {
                mDestinationAddress = value;
            }
        }
        public string NI
        {
            get
            {
                return mNI;
            }
            set
            {
                mNI = value;
            }
        }
        public string Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }
        public string Baudrate
        {
            get
            {
                return mBaudrate;
            }
            set
            {
                mBaudrate = value;
            }
        }
        public string Firmware
        {
            get
            {
                return mFirmware;
            }
            set
            {
                mFirmware = value;
            }
        }
        public string Comments
        {
            get
            {
                return mComments;
            }
            set
            {
                mComments = value;
            }
        }

        #endregion Public Fields

        #region Public Functions
        #region Basic Function
        public ZigBeeDeviceInfo_DB() 
        {

        }
        /// <summary>
        /// Goes through the copy constructor, so the copy's addresses come from ZigBeeAddress.Clone
        /// rather than sharing this record's address references.
        /// </summary>
        public override BaseData Copy()
        {
            return new ZigBeeDeviceInfo_DB(this);
        }
        #endregion Basic Function
        /// <summary>
        /// Strings are assigned by reference, which is fine since strings are immutable; only the
        /// two address objects go through Clone.
        /// </summary>
        public ZigBeeDeviceInfo_DB(ZigBeeDeviceInfo_DB info)
        {
            this.mName = info.mName;
            this.mSourceAddress = info.mSourceAddress.Clone();
            this.mDestinationAddress = info.mDestinationAddress.Clone();
            this.mNI = info.mNI;
            this.mType = info.mType;
            this.mBaudrate = info.mBaudrate;
            this.mFirmware = info.mFirmware;
            this.mComments = info.mComments;
        }
        /// <summary>
        /// Only the source address (from SH and SL), NI and type come from the discovered node.
        /// Destination, baud rate, firmware and comments keep their field defaults, and the name is
        /// "Device".
        /// </summary>
        public ZigBeeDeviceInfo_DB(ZigBeeInfo info)
        {
            this.mName = "Device";
            mSourceAddress = new ZigBeeAddress(info.SH, info.SL);
            this.mNI = info.NI;
            this.mType = info.DeviceType;
        }
        /// <summary>
        /// Equality is decided only by the 64-bit address show string built from SH and SL; name,
        /// NI and every other field are ignored.
        /// </summary>
        public bool IsSame(ZigBeeInfo info)
        {
            ZigBeeAddress ca = new ZigBeeAddress(info.SH, info.SL);
            return (this.mSourceAddress.Get64BitsAddressShowString() == ca.Get64BitsAddressShowString());
        }
        public bool IsSame(ZigBeeDeviceInfo_DB info)
        {
            return (this.mSourceAddress.Get64BitsAddressShowString() == info.mSourceAddress.Get64BitsAddressShowString());
        }
        /// <summary>
        /// Refreshes just NI and type from a fresh discovery, so name, destination, baud rate,
        /// firmware and comments stay as stored. It returns false and changes nothing when the
        /// source address differs.
        /// </summary>
        public bool Update(ZigBeeInfo info)
        {
            bool bRes = false;
            if (IsSame(info))
            {
                this.mNI = info.NI;
                this.mType = info.DeviceType;
                bRes = true;
            }
            return bRes;
        }

        /// <summary>
        /// Overwrites every field, including the name, when the source addresses match, and returns
        /// false without changes otherwise.
        /// </summary>
        public bool Update(ZigBeeDeviceInfo_DB info)
        {
            bool bRes = false;
            if (IsSame(info))
            {
                this.mName = info.mName;
                this.mSourceAddress = info.mSourceAddress.Clone();
                this.mDestinationAddress = info.mDestinationAddress.Clone();
                this.mNI = info.mNI;
                this.mType = info.mType;
                this.mBaudrate = info.mBaudrate;
                this.mFirmware = info.mFirmware;
                this.mComments = info.mComments;
                bRes = true;
            }
            return bRes;
        }
        /// <summary>
        /// The element order must stay in step with GetHeaderStrings, since each value lines up
        /// with the header at the same index.
        /// </summary>
        public override string[] GetItemStrings()
        {
            return new string[]
            {
                Name,
                this.mSourceAddress.GetShowString(),
                this.mDestinationAddress.GetShowString(),
                this.mNI,
                this.mType,
                this.mBaudrate,
                this.mFirmware,
                this.mComments
            };
        }
        public static string[] GetHeaderStrings()
        {
            return new string[]
            {
                "Name",
                "Source Address",
                "Destination Address",
                "NI",
                "Type",
                "Baudrate",
                "Firmware",
                "Comments",
            };
        }

        #endregion Public Functions
        #region Privated Memeber
        string mName = "Device";
        /// <summary>
        /// Both addresses start as fresh objects, so GetShowString and the comparisons have an
        /// instance to call even on records built from ZigBeeInfo, which sets no destination.
        /// </summary>
        ZigBeeAddress mSourceAddress = new ZigBeeAddress();
        ZigBeeAddress mDestinationAddress = new ZigBeeAddress();
        string mNI = string.Empty;
        string mType = string.Empty;
        /// <summary>
        /// Kept as text like the other display fields; a record that is never edited reports
        /// "9600".
        /// </summary>
        string mBaudrate = "9600";
        string mFirmware = string.Empty;
        string mComments = string.Empty;
        #endregion Privated Memeber
    }
	

    
}
