/*
 * Keeps a BaseList and a WinForms ListView in step, so that row i of the view always shows item i
 * of the list. Every edit (append, insert, replace, delete, move) changes the list first and then
 * the matching row, which RefreshItem redraws and selects. Copy and paste go through two static
 * lists, one for CommonData and one for LinkData, so items copied in one instance can be pasted
 * into any other. Column widths are stored in the list's ColumnWidth array: they are written on
 * save and after auto-sizing, and applied on fill and load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    public class DataListView
    {
        // Copied data list
        protected static BaseList CopiedCommonDataItems = new BaseList();
        /// <summary>
        /// Static, so every DataListView instance shares these copy buffers, one per supported data
        /// type.
        /// </summary>
        protected static BaseList CopiedLinkDataItems = new BaseList();

        // Layout variables
        protected BaseList mDataList = new BaseList();
        ListView mListView = new ListView();

        public DataListView()
        {

        }

        public DataListView(BaseList list, ListView view)
        {
            mDataList = list;
            mListView = view;
        }

        /************* Accessors ***************/
        public BaseList DataList
        {
            get { return mDataList; }
            set { mDataList = value; }
        }

        public ListView ListView
        {
            get { return mListView; }
            set { mListView = value; }
        }

        /************* List View methods ***************/

        public void DeselectItems()
        {
            ListView.SelectedIndices.Clear();
        }

        public  void AppendItem(BaseData data)
        {
            mDataList.AppendItem(data);
            // Assumes the view had as many rows as the list had items, so the new row lands at the
            // same index as the new item.
            int itemId = mDataList.GetItemCount() - 1;
            AddItem(itemId);
            RefreshItem(mListView.Items[itemId], data);
            mListView.EnsureVisible(itemId);
        }

        protected virtual ListViewItem AddItem(int index)
        {
            ListViewItem item = new ListViewItem(mDataList.GetItem(index).GetItemStrings());
            mListView.Items.Add(item);
            return item;
        }

        protected virtual ListViewItem LVInsertItem(int index)
        {
            ListViewItem item = new ListViewItem(mDataList.GetItem(index).GetItemStrings());
            mListView.Items.Insert(index, item);
            return item;
        }

        public void ReplaceItem(int id, BaseData data)
        {
            mDataList.ReplaceItem(id, data);
            RefreshItem(mListView.Items[id], data);
            mListView.EnsureVisible(id);
        }

        /********** Delete methods ********************/

        public void DeleteItem()
        {
            if (mListView.SelectedItems.Count == 0)
                return;
            // Both No and Cancel leave the items untouched.
            if (MessageBox.Show("Are you sure you want to delete selected items?", "Delete", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return;
            DeleteItems();
        }

        public void DeleteItems()
        {
            int minId = -1;
            int count = mListView.SelectedIndices.Count;
            // Count is read before the loop because each removal shrinks SelectedIndices. The
            // removed row also drops out of the selection, so index 0 always points at the next
            // selected row still left, e.g. selected rows 1, 4 and 6 are removed in that order.
            for (int i = 0; i < count; i++)
            {
                minId = mListView.SelectedIndices[0];
                mDataList.DeleteItem(minId);
                mListView.Items.RemoveAt(minId);
            }
            if (mListView.Items.Count == minId) minId--;
        }

        public void DeleteAllItems()
        {
            if (MessageBox.Show("Are you sure you want to delete all items?", "Delete All", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return;
            mDataList.Clear();
            FillList();
        }

        /********** Move methods ********************/

        public virtual void MoveUp()
        {
            // Moving up needs a selected row with index above 0, so -1 (nothing selected) and the
            // top row are both rejected.
            if (!CanMoveUp()) return;
            int index = GetSingleSelectedItemIndex();
            mDataList.MoveUp(index);
            RefreshItem(mListView.Items[index], mDataList.GetItem(index));
            // RefreshItem selects every row it redraws, so the old row is deselected here and the
            // selection follows the item to index - 1.
            mListView.Items[index].Selected = false;
            RefreshItem(mListView.Items[index - 1], mDataList.GetItem(index - 1));
            mListView.EnsureVisible(index);
        }

        bool CanMoveUp()
        {
            return GetSingleSelectedItemIndex() > 0;
        }

        private bool CanMoveDown(ListView list)
        {
            int index = GetSingleSelectedItemIndex();
            // Rejects the last row and the case where nothing is selected.
            return (index < list.Items.Count - 1 && index != -1);
        }

        public virtual void MoveDown()
        {
            if (!CanMoveDown(mListView)) return;
            int index = GetSingleSelectedItemIndex();
            mDataList.MoveDown(index);
            RefreshItem(mListView.Items[index], mDataList.GetItem(index));
            // Same selection handling as MoveUp: only the row at index + 1 stays selected.
            mListView.Items[index].Selected = false;
            RefreshItem(mListView.Items[index + 1], mDataList.GetItem(index + 1));
            mListView.EnsureVisible(index);
        }

        public void FillList()
        {
            mListView.Items.Clear();
            for (int i = 0; i < mDataList.GetItemCount(); i++)
            {
                AddItem(i);
            }

            // Stored widths are applied by position. Columns beyond the stored array keep their
            // current width.
            if (mDataList.ColumnWidth != null)
            {
                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    if (i < mDataList.ColumnWidth.Length)
                        mListView.Columns[i].Width = mDataList.ColumnWidth[i];
                }
            }
            else
            {
                // With no stored widths, columns are sized to their content, column 0 is kept at
                // least 90 pixels wide, and the result is saved back into the list.
                mListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                mListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                if (mListView.Columns[0].Width < 90)
                    mListView.Columns[0].Width = 90;
                UpdateColumnWidth();
            }
        }

        public void UpdateColumnWidth()
        {
            if (mDataList == null) return;
            // The array is reallocated when it is missing or its length differs from the column
            // count, so the copy loop below stays within bounds.
            if (mDataList.ColumnWidth == null)
                mDataList.ColumnWidth = new int[mListView.Columns.Count];

            else if (mDataList.ColumnWidth.Length != mListView.Columns.Count)
                mDataList.ColumnWidth = new int[mListView.Columns.Count];

            for (int i = 0; i < mListView.Columns.Count; i++)
                mDataList.ColumnWidth[i] = mListView.Columns[i].Width;
        }

        public virtual bool LoadFromFile(string fileName)
        {
            bool loadResult = mDataList.LoadFromFile(fileName);
            // Only column widths are applied here. The rows are not rebuilt from the loaded list.
            if (mDataList.ColumnWidth != null)
            {
                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    if (i < mDataList.ColumnWidth.Length)
                        mListView.Columns[i].Width = mDataList.ColumnWidth[i];
                }
            }
            return  loadResult;
        }

        public bool SaveToFile(string fileName)
        {                        
            // A fresh array is taken every time, so the saved widths always match the current
            // column count.
            mDataList.ColumnWidth = new int[mListView.Columns.Count];
            for (int i = 0; i < mListView.Columns.Count; i++)
                mDataList.ColumnWidth[i] = mListView.Columns[i].Width;
            return mDataList.SaveToFile(fileName);            
        }

        /// <summary>
        /// Returns the first selected index, or -1 when nothing is selected. It does not check that
        /// only one row is selected.
        /// </summary>
        public int GetSingleSelectedItemIndex()
        {
            if (mListView.SelectedIndices.Count <= 0)
                return -1;

            return mListView.SelectedIndices[0];
        }

        public virtual void RefreshItem(ListViewItem item, BaseData data)
        {
            String[] strs = data.GetItemStrings();
            // Sub-items are written by position. The row must have at least as many sub-items as
            // there are strings, or the SubItems indexer throws ArgumentOutOfRangeException.
            for (int i = 0; i < strs.Length; i++)
                item.SubItems[i].Text = strs[i];
            item.Selected = true;
        }

        // Copy-Paste items

        public void Copy(Type type)
        {
            // Compares exact types, so subclasses or any other type leave both buffers untouched.
            if (type == typeof(CommonData))
                Copy(CopiedCommonDataItems);

            if (type == typeof(LinkData))
                Copy(CopiedLinkDataItems);
        }

        private void Copy(BaseList list)
        {
            // The buffer is replaced rather than added to, and it holds copies in selection order,
            // so later edits to the source items do not change it.
            list.Clear();
            for (int i = 0; i < ListView.SelectedIndices.Count; i++)
            {
                int index = ListView.SelectedIndices[i];
                BaseData copiedData = mDataList.GetItem(index).Copy();
                list.AppendItem(copiedData);
            }
        }

        public void Paste(Type type)
        {
            if (type == typeof(CommonData))
                Paste(CopiedCommonDataItems);

            if (type == typeof(LinkData))
                Paste(CopiedLinkDataItems);
        }

        private void Paste(BaseList list)
        {
            Insert(list);
        }

        private void Insert(BaseList list)
        {
            // With a selection, items go in at the first selected index. Without one, they are
            // appended in buffer order.
            if (ListView.SelectedIndices.Count > 0)
            {
                int id = ListView.SelectedIndices[0];
                // Existing selections are cleared so that only the pasted rows, which RefreshItem
                // selects, remain selected.
                DeselectItems();
                // Each item is inserted at the same id, so going backwards keeps buffer order. For
                // buffer A, B, C and id 2, inserting C, then B, then A leaves A, B, C at rows 2 to
                // 4.
                for (int i = list.GetItemCount() - 1; i >= 0; i--)
                {
                    // Each paste inserts fresh copies, so the buffer can be pasted again without
                    // the pasted items sharing objects.
                    BaseData copiedData = list.GetItem(i).Copy();
                    InsertItem(copiedData, id);
                }

            }
            else
            {
                for (int i = 0; i < list.GetItemCount(); i++)
                {
                    BaseData copiedData = list.GetItem(i).Copy();
                    AppendItem(copiedData);
                }
            }
        }

        private void InsertItem(BaseData data, int id)
        {
            mDataList.InsertItem(id, data);
            // LVInsertItem builds its row from the list item at id, so the list must be updated
            // first.
            LVInsertItem(id);
            RefreshItem(mListView.Items[id], data);
            mListView.EnsureVisible(id);
        }

        public bool IsPasteEnable(Type type)
        {
            bool isEnable = false;
            // Paste is enabled only when the buffer for that exact type holds at least one item.
            if (type == typeof(CommonData))
                isEnable = CopiedCommonDataItems.GetItemCount() > 0;
            else if (type == typeof(LinkData))
                isEnable = CopiedLinkDataItems.GetItemCount() > 0;
            return isEnable;
        }
    }
}
