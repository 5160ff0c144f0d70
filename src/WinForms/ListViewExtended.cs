/*
 * Extends ListView with drag-and-drop reordering of the selected items, reflection-based binding
 * that turns each object of an IEnumerable into a row, optional grouping by one property, and
 * click events that report the item under the mouse. Setting DataSource calls UpdateUI, which
 * builds every row through CreateListViewItem. Column values and group keys are read with
 * PropertyInfo objects cached by name in one shared dictionary. OnItemDrag starts the drag with
 * SelectedItems, OnDragEnter accepts only that payload, and OnDragDrop moves the items and then
 * raises AfterListReorder. OnMouseDown records the item that was hit, which OnClick and
 * OnDoubleClick later pass to their handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

using Sellario;

namespace Sellario.WinForms
{
    public sealed class ListViewExtended : ListView
    {
        [Category("Action")]
        public event EventHandler<ListViewItemEventArgs> ItemClick;
        public event EventHandler<ListViewItemEventArgs> ItemDoubleClick;

        /// <summary>
        /// create drag and drop functionality for the items in the list view
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            // There is nothing to move unless the drag carried a selection.
            if (SelectedItems.Count == 0)
            {
                return;
            }

            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.
            Point cp = this.PointToClient(new Point(e.X, e.Y));

            // Obtain the item that is located at the specified location.
            ListViewItem dragToItem = this.GetItemAt(cp.X, cp.Y);

            // Dropping on empty space below the rows targets the last item, so the selection moves
            // to the end.
            if (dragToItem == null)
            {
                dragToItem = this.Items[this.Items.Count - 1];
            }

            // The dragged to item’s index.
            int dragIndex = dragToItem.Index;
            // Copy the selection first, because inserting and removing items changes SelectedItems
            // while the loop runs.
            ListViewItem[] sel = new ListViewItem[this.SelectedItems.Count];

            for (int i = 0; i <= this.SelectedItems.Count - 1; i++)
            {
                sel[i] = this.SelectedItems[i];
            }

            for (int i = 0; i < sel.GetLength(0); i++)
            {
                // Obtain the ListViewItem to be dragged to the target location.
                ListViewItem dragItem = sel[i];
                int itemIndex = dragIndex;
                // A selected item dropped onto itself stays in place; the other items still move.
                if (itemIndex == dragItem.Index)
                {
                    continue;
                }

                // Items above the target go just after it, and items below go to the target index
                // plus their position in the selection. E.g. with rows A B C D, dragging A onto C
                // (index 2) makes itemIndex 3; inserting gives A B C A' D, and removing A leaves B
                // C A' D. Dragging D onto B (index 1) with i = 0 inserts at 1, giving A D' B C D,
                // and removing D leaves A D' B C.
                if (dragItem.Index < itemIndex)
                    itemIndex++;
                else
                    itemIndex = dragIndex + i;

                // The clone is inserted before the original is removed, so the insert index is
                // counted while the original still holds its slot.
                ListViewItem insertItem = (ListViewItem)dragItem.Clone();
                this.Items.Insert(itemIndex, insertItem);
                this.Items.Remove(dragItem);

            }

            // Raised once, after every selected item has been moved.
            EventUtil.Invoke(AfterListReorder, this);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // Only the payload type that OnItemDrag hands to DoDragDrop gets the Move effect. Any
            // other data leaves Effect as it was when the event arrived.
            int len = e.Data.GetFormats().Length - 1;
            int i;
            for (i = 0; i <= len; i++)
            {
                if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    // The data from the drag source is moved to the target.	
                    e.Effect = DragDropEffects.Move;
                }
            }
            base.OnDragEnter(e);
        }

        /// <summary>
        /// Dragging any item drags the whole current selection, with Move as the only allowed
        /// effect.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // Set the drag source to the selection in the list view.
            this.DoDragDrop(this.SelectedItems, DragDropEffects.Move);

            base.OnItemDrag(e);
        }

        #region Properties

        private ListViewItem selectedItem;

        #region Indirect Data Binding

        /// <summary>
        /// Caches PropertyInfo by property name for both column values and group keys. An entry is
        /// added on the first lookup and reused for every later item, whatever that item's type.
        /// </summary>
        private Dictionary<string, PropertyInfo> _propertiesInfo;
        private string groupingKeyProperty;
        /// <summary>
        /// A non-empty value turns grouping on, and null or empty turns it off. Groups are assigned
        /// only when rows are created, so set this before DataSource or call UpdateUI afterwards.
        /// </summary>
        public string GroupingKeyProperty
        {
            get { return groupingKeyProperty; }
            set
            {
                groupingKeyProperty = value;
                UseGroups = !string.IsNullOrEmpty(groupingKeyProperty);
            }
        }
        private bool useGroups;
        public bool UseGroups
        {
            get { return useGroups; }
            set
            {
                useGroups = value;
                this.ShowGroups = value;
            }
        }
        private Dictionary<string, PropertyInfo> PropertiesInfo
        {
            get
            {
                if (_propertiesInfo == null)
                {
                    _propertiesInfo = new Dictionary<string, PropertyInfo>();
                }
                return _propertiesInfo;
            }
        }
        #endregion //Indirect Data Binding

        #region Direct Data Binding
        private IEnumerable dataSource;
        public IEnumerable DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Rebuilds all rows from DataSource, and a null source leaves the list empty. Existing
        /// groups are not cleared and are reused by name.
        /// </summary>
        public void UpdateUI()
        {
            this.Items.Clear();
            if (dataSource == null)
            {
                return;
            }
            foreach (object item in dataSource)
            {
                Items.Add(CreateListViewItem(item));
            }

        }

        public void AutoSizeColumn(int index)
        {
            ListViewUtil.AutoSizeColumn(this, index);
        }

        public void AutoSizeLastColumn()
        {
            ListViewUtil.AutoSizeLastColumn(this);
        }

        private ListViewItem CreateListViewItem(object item)
        {
            string[] elements = GetListViewItemElements(item);
            ListViewItem listViewItem = new ListViewItem(elements, -1);
            listViewItem.Tag = item;
            if (UseGroups)
            {
                listViewItem.Group = GetGroup(item);
            }
            return listViewItem;
        }

        private string[] GetListViewItemElements(object item)
        {
            string[] elements = new string[this.Columns.Count];
            for (int i = 0; i < this.Columns.Count; i++)
            {
                // Each column's Name must match a public property name on the bound objects. The
                // value's ToString fills the cell, and a null value gives an empty string.
                string column = this.Columns[i].Name;
                PropertyInfo pi;
                if (!this.PropertiesInfo.TryGetValue(column, out pi))
                {
                    pi = item.GetType().GetProperty(column);
                    this.PropertiesInfo.Add(column, pi);
                }
                object propertyValue = pi.GetValue(item, null);
                elements[i] = propertyValue != null ? propertyValue.ToString() : string.Empty;
            }
            return elements;
        }

        private ListViewGroup GetGroup(object item)
        {
            PropertyInfo pi;
            if (!this.PropertiesInfo.TryGetValue(this.groupingKeyProperty, out pi))
            {
                pi = item.GetType().GetProperty(this.groupingKeyProperty);
                this.PropertiesInfo.Add(this.groupingKeyProperty, pi);
            }
            // The key's ToString serves as both the header and the name of the group. Items with
            // the same key text share one group, which is created the first time that key appears.
            string key = pi.GetValue(item, null).ToString();
            if (this.Groups[key] == null)
            {
                ListViewGroup lvGroup = new ListViewGroup(key);
                lvGroup.Name = key;
                this.Groups.Add(lvGroup);
            }
            return this.Groups[key];
        }
        #endregion

        /// <summary>
        /// Setting this selects the given item without clearing other selections; null only clears
        /// the stored item.
        /// </summary>
        public ListViewItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value != null)
                {
                    value.Selected = true;
                }
                selectedItem = value;
            }
        }
        #endregion //Properties

        public void AddItem(int imageIndex, params string[] items)
        {
            Items.Add(new ListViewItem(items, imageIndex));
        }

        #region Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The hit test runs on every press, so a press on empty space sets this to null and
            // the click that follows raises neither item event.
            selectedItem = this.HitTest(e.X, e.Y).Item;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (selectedItem != null)
            {
                if (ItemClick != null)
                    ItemClick(this, new ListViewItemEventArgs(selectedItem));
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (selectedItem != null)
            {
                if (ItemDoubleClick != null)
                    ItemDoubleClick(this, new ListViewItemEventArgs(selectedItem));
            }
        }
        #endregion //Events

        public void UnSelectAll()
        {
            foreach (ListViewItem item in Items)
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// Returns the first item whose Tag ObjectComparer.AreEqual matches with the given object,
        /// or null when none does. Tag holds the bound object set by CreateListViewItem.
        /// </summary>
        public ListViewItem GetItem(object tag)
        {
            foreach (ListViewItem item in Items)
            {
                if (ObjectComparer.AreEqual(item.Tag, tag))
                {
                    return item;
                }
            }
            return null;
        }

        public event EventHandler AfterListReorder;
    }
}
