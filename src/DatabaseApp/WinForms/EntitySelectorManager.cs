using System;
using System.Windows.Forms;

using Sellario.WinForms;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// Drives an EntitySelector for entities of type T: the search button opens ListEditorType to
    /// pick an item, the detail button opens DetailEditorType on the selected item, and a typed id is
    /// looked up through Adapter. The description shown is the property named EntityDescriptionProperty.
    /// </summary>
    public class EntitySelectorManager<T> where T : Entity
    {
        private EntitySelector entitySelector;
        private string entityDescriptionProperty;
        private Type detailEditorType;
        private Type listEditorType;
        private Adapter<T> adapter;

        public EntitySelectorManager(EntitySelector entitySelector)
        {
            this.entitySelector = entitySelector;
            entitySelector.SearchButtonClick += new EventHandler(entitySelector_SearchButtonClick);
            entitySelector.ShowDetailButtonClick += new EventHandler(entitySelector_ShowDetailButtonClick);
            entitySelector.UserChangedIdText += new EventHandler(entitySelector_UserChangedIdText);
        }

        public string EntityDescriptionProperty
        {
            get { return entityDescriptionProperty; }
            set { entityDescriptionProperty = value; }
        }

        /// <summary>
        /// A Form implementing IDetailControl&lt;T&gt;, with a public parameterless constructor.
        /// </summary>
        public Type DetailEditorType
        {
            get { return detailEditorType; }
            set { detailEditorType = value; }
        }

        /// <summary>
        /// A Form implementing IEntitySelectDialog&lt;T&gt;, with a public parameterless constructor.
        /// </summary>
        public Type ListEditorType
        {
            get { return listEditorType; }
            set { listEditorType = value; }
        }

        public Adapter<T> Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }

        public T SelectedItem
        {
            get { return entitySelector.SelectedItem as T; }
        }

        /// <summary>
        /// Shows the item in the selector; null clears it.
        /// </summary>
        public void SetItem(T item)
        {
            entitySelector.SelectedItem = item;
            entitySelector.IdText = item == null ? null : Convert.ToString(item.GetId());
            entitySelector.DescriptionText = GetDescription(item);
        }

        private string GetDescription(T item)
        {
            if (item == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(entityDescriptionProperty))
            {
                return item.GetEntityDescription();
            }
            return Convert.ToString(typeof(T).GetProperty(entityDescriptionProperty).GetValue(item, null));
        }

        private void entitySelector_SearchButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (Form form = (Form)Activator.CreateInstance(listEditorType))
                {
                    IEntitySelectDialog<T> dialog = (IEntitySelectDialog<T>)form;
                    dialog.SelectItemMode = true;
                    dialog.Fill();
                    if (form.ShowDialog() == DialogResult.OK && dialog.SelectedItem != null)
                    {
                        SetItem(dialog.SelectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void entitySelector_ShowDetailButtonClick(object sender, EventArgs e)
        {
            T item = SelectedItem;
            if (item == null || detailEditorType == null)
            {
                return;
            }
            try
            {
                using (Form form = (Form)Activator.CreateInstance(detailEditorType))
                {
                    ((IDetailControl<T>)form).Current = item;
                    form.ShowDialog();
                    SetItem(((IDetailControl<T>)form).Current);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// A typed id selects the item it names, or clears the selection when none matches.
        /// </summary>
        private void entitySelector_UserChangedIdText(object sender, EventArgs e)
        {
            T item = null;
            if (!string.IsNullOrEmpty(entitySelector.IdText))
            {
                try
                {
                    item = adapter.LoadById(entitySelector.IdText);
                }
                catch (Exception ex)
                {
                    AppLog.Write(ex);
                }
            }
            entitySelector.SelectedItem = item;
            entitySelector.DescriptionText = GetDescription(item);
        }
    }
}
