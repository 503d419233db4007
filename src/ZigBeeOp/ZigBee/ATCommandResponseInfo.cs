/*
 * Parses a received AT command response frame from a byte array into public fields and renders it
 * as readable text. Init must run and return true before ToString, because ToString reads
 * Parameters and Status, which only Init sets.
 */
using System;
using System.Text;
using ZigBeeOp.Data;
namespace ZigBeeOp.ZigBee
{
    public class ATCommandResponseInfo
    {
        #region Public Methods
        public ATCommandResponseInfo()
        { 
           
        }

        #endregion Publimethod
        #region Public Fields
        public byte FrameID;
        public string Command;
        public byte Status;
        public byte[] Parameters;
        #endregion Public Fields
        #region Public Funtions
        public bool Init(byte[] data)
        { 
            // The frame is read as byte 0 API identifier, byte 1 frame ID, bytes 2 and 3 the
            // two-character command, byte 4 status, and everything after that as parameters; a
            // frame with another identifier is rejected untouched.
            if(data[0] != ApiID.ID_ATCommandResponse)
            {
                return false;
            }
            this.FrameID = data[1];
            this.Command = String.Format("{0}{1}",System.Convert.ToChar(data[2]),System.Convert.ToChar(data[3]));
            this.Status = data[4];
            // An array shorter than five bytes throws on the indexing above; exactly five bytes
            // gives an empty Parameters. For example, a 7-byte frame yields 2 parameter bytes.
            Parameters = new byte[data.Length - 5];
            System.Array.Copy(data, 5, Parameters, 0, data.Length - 5);
            return true;
        }
        public override string ToString()
        { 
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("AT Command Response");
            sb.AppendLine(String.Format("Frame ID: {0}",FrameID));
            sb.AppendLine(String.Format("Command: {0}",Command));
            // The status byte indexes this table directly, so only values 0 to 4 have a label.
            string[] status = { "0 = OK", "1 = ERROR","2 = Invalid Command","3 = Invalid Parameter","4 = No Response"};
            sb.AppendLine(String.Format("Status: {0}",status[Status]));
            CommonData cd = new CommonData();
            cd.Content = new byte[Parameters.Length];
            System.Array.Copy(this.Parameters, 0, cd.Content, 0, this.Parameters.Length);
            sb.AppendLine(String.Format("Para: {0} ", cd.GetHexString()));
            return sb.ToString();
        }
        #endregion
    }
}
