/*
 * Builds the frame-data bytes for outgoing AT command requests. ApiFrameData sets the contract:
 * each subclass supplies a frame type byte and assembles ApiData, and FrameID is a settable field
 * that defaults to 1. The local and queued variants share one byte layout and differ only in frame
 * type. RemoteATCommand adds a copied destination address and an options byte. ApiData is rebuilt
 * from the stored fields every time it is read.
 */
namespace ZigBeeOp.ZigBee
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ZigBeeOp.Data;
    
    abstract class ApiFrameData
    {
        /// <summary>
        /// API frame type indicates the type of API frame
        /// </summary>
        public abstract byte ApiId
        {
            get;
        }
        /// <summary>
        /// Frame ID，預設為1
        /// </summary>
        public byte FrameID = 0x01; 
        /// <summary>
        /// 取得要寫入通訊界面的資料（包含Api Id, Frame Id, Options, Command, Parameters...等等）
        /// </summary>
        public abstract byte[] ApiData
        {
            get;
        }
    }

    /// <summary>
    /// AT(Command Message)，設定，查詢用
    /// </summary>
    class ATCommandData : ApiFrameData
    {
        /// <summary>
        /// AT Command 只有兩個字，Ex:「BD」
        /// </summary>
        protected byte[] ATCommand = new byte[2];
        /// <summary>
        /// 本次AT Commnad的參數
        /// </summary>
        protected byte[] Para = new byte[0];

        public override byte ApiId
        {
            get { return ApiID.ID_ATCommand; }
        }

        /// <summary>
        /// cmd is converted to bytes, and only a two-byte result is taken as the command. Any other
        /// length leaves ATCommand as the two zero bytes it was created with. para goes through the
        /// hex-string conversion and becomes the parameter bytes.
        /// </summary>
        public ATCommandData(string cmd, string para,byte frameId)
        {
            byte[] AsciiCode = CommonData.GetBytesFromTextString(cmd, "\r");
            if (AsciiCode.Length == 2)
            {
                ATCommand[0] = AsciiCode[0];
                ATCommand[1] = AsciiCode[1];
            }
            this.FrameID = frameId;
            Para = CommonData.GetBytesFromHexString(para);
        }

        public override byte[] ApiData
        {
            get
            {
                // Layout is [0] frame type, [1] frame ID, [2..3] the two command letters, and
                // [4..] the parameters. For example, a command with two parameter bytes gives a
                // 6-byte buffer.
                byte[] buf = new byte[ATCommand.Length + Para.Length + 2];
                buf[0] = this.ApiId;
                buf[1] = this.FrameID;
                Array.Copy(ATCommand, 0, buf, 2, ATCommand.Length);
                // With no parameters the buffer ends after the command letters, at 4 bytes.
                if (Para.Length != 0)
                {
                    Array.Copy(Para, 0, buf, 4, Para.Length);
                }
                return buf;
            }
        }
    }

    /// <summary>
    /// AT(Command - Queue Parameter Value)
    /// </summary>
    class ATCommandQueueParameterValueData : ATCommandData
    {
        /// <summary>
        /// Uses the same byte layout as the parent. Only the byte written at buf[0] changes,
        /// because the inherited ApiData reads this overridden ApiId.
        /// </summary>
        public override byte ApiId
        {
            get { return ApiID.ID_ATCommandQueueParameterValue; }
        }

        public ATCommandQueueParameterValueData(string cmd, string para, byte frameId)
            : base(cmd,para,frameId)
        {
        }
    }

    /// <summary>
    /// Remote AT設定請求
    /// </summary>
    class RemoteATCommand : ApiFrameData
    {
        public ZigBeeAddress Address = new ZigBeeAddress();
        public byte Options = 0;
        public byte[] ATCommand = new byte[2];
        public byte[] Para = new byte[0];

        public override byte ApiId
        {
            get { return ApiID.ID_RemoteATCommand; }
        }

        public RemoteATCommand(string cmd, byte frameId, ZigBeeAddress addr, byte options, string para)
        {
            byte[] AsciiCode = CommonData.GetBytesFromTextString(cmd, "\r");
            if (AsciiCode.Length == 2)
            {
                ATCommand[0] = AsciiCode[0];
                ATCommand[1] = AsciiCode[1];
            }
            Para = CommonData.GetBytesFromHexString(para);

            // Clone copies the address arrays, so later changes to the caller's ZigBeeAddress do
            // not alter this request. A null addr throws here.
            this.Address = addr.Clone();
            this.FrameID = frameId;
            this.Options = options;
        }

        public override byte[] ApiData
        {
            get
            {
                // The first 15 bytes are fixed: [0] type, [1] frame ID, [2..9] 64-bit address,
                // [10..11] 16-bit address, [12] options, [13..14] command. Parameters follow from
                // index 15, so one parameter byte gives a 16-byte buffer.
                byte[] buf = new byte[Para.Length + 15];
                buf[0] = this.ApiId;
                buf[1] = this.FrameID;
                Array.Copy(this.Address.Addr64Bits, 0, buf, 2, 8);
                Array.Copy(this.Address.Addr16Bits, 0, buf, 10, 2);
                buf[12] = this.Options;
                buf[13] = ATCommand[0];
                buf[14] = ATCommand[1];
                Array.Copy(Para, 0, buf, 15, Para.Length);
                return buf;
            }
        }
    }
    //file end
}
