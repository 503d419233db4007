/*
 * Keeps a most-recent-first list of up to ten link settings, treating two entries as the same when
 * their comment strings match.
 */
using System;
using System.Collections;
using ZigBeeOp.Data;
using System.Xml.Serialization;

namespace ZigBeeOp
{
    public class QuickLinkData
    {
        private LinkData mQuickLink;

        public LinkData QuickLink
        {
            get { return mQuickLink; }
            set { mQuickLink = value; }
        }

        public QuickLinkData()
        {
            mQuickLink = null;
        }
    }

    public class QuickLinkListData
    {
        public ArrayList LinkListData = new ArrayList();

        public QuickLinkListData()
        {

        }

        public void AddData(LinkData data)
        {
            if (data == null) return;

            string thisCommentString = data.GetCommentString();

            int sameTimesIndex = -1;

            // The whole list is scanned, so if several entries match, only the last one found is
            // removed.
            for (int i = 0; i < LinkListData.Count; i++)
            {
                LinkData ldData = (LinkData)LinkListData[i];

                string commentString = ldData.GetCommentString();

                if (thisCommentString == commentString)
                {
                    sameTimesIndex = i;
                }
            }

            if (sameTimesIndex != -1)
            {
                LinkListData.RemoveAt(sameTimesIndex);
            }

            // The new entry always goes to the front, so re-adding an existing link moves it to
            // the top instead of duplicating it.
            LinkListData.Insert(0, data);


            // Keeps the ten newest: with ten entries and an unmatched add the count becomes 11,
            // and the entry at index 10, the oldest, is dropped.
            if (LinkListData.Count > 10)
            {
                LinkData[] tempData = new LinkData[10];
                LinkListData.CopyTo(0, tempData, 0, 10);
                LinkListData.Clear();
                LinkListData.AddRange(tempData);
            }
        }
    }
}
