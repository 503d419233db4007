/*
 * Specialises the list view for BaseRule items: each row's check box shows whether the rule is
 * valid, and UpdateList writes the check states back into the rules. Moves keep both affected rows
 * selected instead of deselecting the old one, and loading reads XML.
 */
using System;
using System.Windows.Forms;
using ZigBeeOp.Data;
using ZigBeeOp.Properties;

namespace ZigBeeOp
{
    public class RuleListView : DataListView
    {

        public RuleListView()
        {

        }

        /// <summary>
        /// The base default constructor runs first and creates its own list and view; these
        /// assignments replace them.
        /// </summary>
        public RuleListView(BaseList list, ListView view)
        {
            DataList = list;
            ListView = view;
        }

        public override void MoveUp()
        {
            int index = GetSingleSelectedItemIndex();
            if (index <= 0) return;
            mDataList.MoveUp(index);
            RefreshItem(ListView.Items[index], DataList.GetItem(index));
            // Unlike the base class, the old row is not deselected, so both swapped rows end up
            // selected.
            RefreshItem(ListView.Items[index - 1], DataList.GetItem(index - 1));
            ListView.EnsureVisible(index);
        }

        public override void RefreshItem(ListViewItem item, BaseData data)
        {
            // Data that is not a BaseRule leaves the row unchanged.
            if (data is BaseRule)
            {
                BaseRule newItem = (BaseRule)data;
                String[] strs = newItem.GetItemStrings();
                for (int i = 0; i < strs.Length; i++)
                    item.SubItems[i].Text = strs[i];
                item.Selected = true;
                // The check box shows the rule's IsValid state each time the row is redrawn.
                item.Checked = newItem.IsValid;
            }
        }

        public override void MoveDown()
        {
            int index = GetSingleSelectedItemIndex();
            if (index >= ListView.Items.Count - 1 || (index == -1)) return;
            DataList.MoveDown(index);
            RefreshItem(ListView.Items[index], DataList.GetItem(index));
            RefreshItem(ListView.Items[index + 1], DataList.GetItem(index + 1));
            ListView.EnsureVisible(index);
        }

        protected override ListViewItem AddItem(int index)
        {
            // The strings are read before the base call, which clears nothing but creates the row.
            // The check state comes from whether the first string is non-empty, and that column's
            // text is then blanked.
            string[] itemStrings = mDataList.GetItem(index).GetItemStrings();
            ListViewItem listViewItem = base.AddItem(index);

            listViewItem.Text = "";
            BaseRule rule = (BaseRule)DataList.GetItem(index);
            listViewItem.Checked = itemStrings[0].Length > 0;
            return listViewItem;
        }

        public void UpdateList()
        {
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                ListViewItem checkedItem = ListView.Items[i];
                // Each row is matched to the list item at the same index, which must be a BaseRule
                // or the cast throws InvalidCastException.
                BaseRule item = (BaseRule)DataList.GetItem(i);
                item.IsRuleValid = checkedItem.Checked;
            }

        }

        public override bool LoadFromFile(string fileName)
        {
            // Reads XML and, unlike the base version, applies no stored column widths.
            return mDataList.LoadFromXmlFile(fileName);            
        }
    }
}
