using System;
using System.Text;

namespace ZigBeeOp.Data {
	public class TcpClientData: LinkData {
		public string Ip;
		public System.Int32 Port;

		public TcpClientData() {
			Ip = "127.0.0.1";
			Port = 13000;
		}

		public override BaseData Copy() {
			TcpClientData newData = new TcpClientData();
			newData.Ip = this.Ip;
			newData.LinkName = this.LinkName;
			newData.Port = this.Port;
			
			return newData;
		}

		public override string GetStatusString() {
			StringBuilder result = new StringBuilder();

			result.Append(LinkName);
			result.Append(" | ");
			result.Append(Type);
			result.Append(" | ");
			// The IP appears only when the inherited Type is TCPClient.
			if (Type == LinkType.TCPClient) {
				result.Append(Ip).Append(" | ");
			}
			result.Append(Port);
			
			return result.ToString();
		}

		public override string GetCommentString() {
			StringBuilder result = new StringBuilder();
			result.Append(LinkName).Append(" | ");
			if (Type == LinkType.TCPClient) {
				result.Append(Ip).Append(" | ");
			}
			result.Append(Port);
			return result.ToString();
		}

		public override string[] GetItemStrings() {
			return new string[] { LinkName, Type.ToString(), GetCommentString() };
		}
	}
}
