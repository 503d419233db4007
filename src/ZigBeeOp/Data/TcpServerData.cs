/*
 * Describes a TCP server link by port only, defaulting to 13000, and formats it for status and
 * list displays.
 */
using System;
using System.Text;

namespace ZigBeeOp.Data {
	public class TcpServerData: LinkData {
		public System.Int32 Port;

		public TcpServerData() {
			Port = 13000;
		}

		public override BaseData Copy() {
			TcpServerData newData = new TcpServerData();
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
			result.Append(Port);
			
			return result.ToString();
		}

		/// <summary>
		/// For a link named Srv on the default port this yields Srv | 13000.
		/// </summary>
		public override string GetCommentString() {
			StringBuilder result = new StringBuilder();
			result.Append(LinkName).Append(" | ");
			result.Append(Port);
			return result.ToString();
		}

		/// <summary>
		/// Row cells: link name, type text, then the comment string.
		/// </summary>
		public override string[] GetItemStrings() {
			return new string[] { LinkName, Type.ToString(), GetCommentString() };
		}
	}
}
