/*
 * A drop-down list whose entries are NullableComboBoxItem wrappers, so any value, including null,
 * can be selected and read back by id or by tag. Entries come either from AddItem or from
 * assigning DataSource. Assigning DataSource clears the list and rebuilds it by reading the
 * ValueMember and DisplayMember properties through reflection instead of WinForms binding. When
 * FirstItemNull is true, a placeholder with a null value heads the list, so HasValue is false both
 * when nothing is selected and when the placeholder is.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Sellario.DatabaseApp.WinForms
{
    public sealed class NullableComboBoxItem
    {
        private object value;
        private string displayName;
        private object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// ComboBox displays each item by its ToString, so this is the visible text.
        /// </summary>
        public override string ToString()
        {
            return displayName;
        }
    }

    public sealed class NullableComboBox : ComboBox, IInputControl
    {
        private IEnumerable dataSource;
        private PropertyInfo valueMemberProperty;
        private PropertyInfo displayMemberProperty;
        /// <summary>
        /// It is only checked when items are added, so it must be set before DataSource or the
        /// first AddItem call to take effect.
        /// </summary>
        private bool firstItemNull = true; 

        public bool FirstItemNull
        {
            get { return firstItemNull; }
            set { firstItemNull = value; }
        }
        
        public NullableComboBox()
        {
            // DropDownList blocks free text entry, so the selection is always one of the items or
            // none.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [Obfuscation(Exclude = true, ApplyToMembers = true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable DataSource
        {
            get { return dataSource; }
            // This property hides ComboBox.DataSource. Assigning it rebuilds Items at once, so
            // ValueMember and DisplayMember have to be set first or UpdateItems throws.
            set 
            { 
                dataSource = value;
                UpdateItems();
            }
        }

        public void AddItem(object id, string description)
        {
            AddItem(id, description, null);
        }

        public void AddItem(object id, string description, object tag)
        {
            // The placeholder is added only while the list is empty, so it appears once, at the
            // top.
            if (Items.Count == 0 && firstItemNull)
            {
                NullableComboBoxItem nullItem = new NullableComboBoxItem();
                nullItem.DisplayName = AppResources.SelectItem;
                nullItem.Value = null;
                Items.Add(nullItem);
            }
            
            NullableComboBoxItem item = new NullableComboBoxItem();
            item.DisplayName = description;
            item.Value = id;
            item.Tag = tag;

            Items.Add(item);
        }

        private void UpdateItems()
        {
            Items.Clear();
            valueMemberProperty = null;
            displayMemberProperty = null;

            // A null source leaves the list empty, with no placeholder.
            if (dataSource == null) return;

            if (string.IsNullOrEmpty(this.ValueMember) || string.IsNullOrEmpty(this.DisplayMember))
            {
                throw new Exception("ValueMember or DisplayMember have not been initialized");
            }

            if (firstItemNull)
            {
                NullableComboBoxItem nullItem = new NullableComboBoxItem();
                nullItem.DisplayName = AppResources.SelectItem;
                nullItem.Value = null;
                Items.Add(nullItem);
            }

            foreach (object item in dataSource)
            {
                // The PropertyInfo is resolved from the first item's type and reused for every
                // item, so all items must share that type. If the named property is missing from
                // that type, the PropertyInfo stays null and the GetValue call below throws.
                if (valueMemberProperty  == null)
                {
                    InitPropertiesInfo(item);
                }

                NullableComboBoxItem newItem = new NullableComboBoxItem();
                newItem.Value = valueMemberProperty.GetValue(item, null);
                // A display property that is not a string yields a null name.
                newItem.DisplayName = displayMemberProperty.GetValue(item, null) as string;
                newItem.Tag = item;
                Items.Add(newItem);
            }
        }

        private void InitPropertiesInfo(object item)
        {
            if (ValueMember != null)
            {
                valueMemberProperty = item.GetType().GetProperty(ValueMember);
            }

            if (DisplayMember != null)
            {
                displayMemberProperty = item.GetType().GetProperty(DisplayMember);
            }
        }

        [Obfuscation(Exclude = true, ApplyToMembers = true)]
        public object SelectedId
        {
            get
            {
                NullableComboBoxItem item = SelectedItem as NullableComboBoxItem;
                return item == null ? null : item.Value;
            }
            set
            {
                // Walks the items in order and selects the first match. The foreach cast assumes
                // every item is a NullableComboBoxItem, which holds when items arrive only through
                // AddItem or DataSource.
                foreach (NullableComboBoxItem item in Items)
                {
                    if (ObjectComparer.AreEqual(item.Value, value))
                    {
                        SelectedItem = item;
                        return;
                    }
                }

                // If nothing matches, the selection is cleared rather than left as it was.
                SelectedIndex = -1;
            }
        }
        
        [Obfuscation(Exclude = true, ApplyToMembers = true)]
        public object SelectedTag
        {
            get
            {
                NullableComboBoxItem item = SelectedItem as NullableComboBoxItem;
                return item == null ? null : item.Tag;
            }
            set
            {
                foreach (NullableComboBoxItem item in Items)
                {
                    if (ObjectComparer.AreEqual(item.Tag, value))
                    {
                        SelectedItem = item;
                        return;
                    }
                }

                SelectedIndex = -1;
            }
        }

        public bool HasValue
        {
            get { return (SelectedId != null); }
        }
    }
}
