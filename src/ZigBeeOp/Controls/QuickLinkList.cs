/*
 * Turns the assigned link list data into an array of per-link display strings.
 */
using System.Collections;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls
{
	public class QuickLinkList
	{
		private QuickLinkListData mLinkList;
		
		public QuickLinkListData LinkList {
			get {
				return mLinkList;
			}
			set {
				mLinkList = value;
			}
		}

		public string[] GetLinkList() {
			ArrayList result = new ArrayList();
			// LinkList must be set first; null entries are skipped, so the result can be shorter
			// than the list.
			ArrayList list = mLinkList.LinkListData;
			for (int i = 0; i < list.Count; i++) {
				LinkData data = (LinkData)list[i];
				if (data != null) {
					result.Add(data.GetCommentString());
				}
			}
			return (string[])result.ToArray(typeof(string));
		}

		public QuickLinkList()
		{
			
		}
	}
}
