using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Base of the business objects: a row that adapters load and save, with its change status
    /// and the Spanish descriptions used in messages. A new instance starts as New.
    /// </summary>
    [Serializable]
    public abstract class Entity : INotifyPropertyChanged, IEditableObject
    {
        #region Fields
        private EntityStatus status = EntityStatus.New;
        private EntityDbStatus dbStatus = EntityDbStatus.None;
        [NonSerialized]
        private EntityStatus statusBeforeUpdate;
        [NonSerialized]
        private EntityDbStatus dbStatusBeforeUpdate;
        [NonSerialized]
        private Entity editCopy;
        #endregion

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region Abstract Members
        public abstract string EntitySingularDescription { get; }

        public abstract string EntityPluralDescription { get; }

        public abstract Gender Gender { get; }

        public abstract string GetEntityDescription();

        /// <summary>
        /// Fills the item from the current row of the reader.
        /// </summary>
        public abstract void Load(IDataReader reader);

        public abstract object GetId();
        #endregion

        #region Status
        public EntityStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// What the last save did in the database.
        /// </summary>
        public EntityDbStatus DbStatus
        {
            get { return dbStatus; }
            set { dbStatus = value; }
        }

        public bool IsNew
        {
            get { return status == EntityStatus.New; }
        }

        /// <summary>
        /// True while the item holds anything not yet saved: new, modified or marked deleted.
        /// </summary>
        public bool IsDirty
        {
            get { return status != EntityStatus.Unchanged; }
        }

        /// <summary>
        /// Called by every property setter: a loaded item becomes Modified.
        /// </summary>
        protected virtual void NotifyChanged(string property)
        {
            if (status == EntityStatus.Unchanged)
            {
                status = EntityStatus.Modified;
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Marks the item to be deleted on the next save.
        /// </summary>
        public void Delete()
        {
            status = EntityStatus.Deleted;
        }

        /// <summary>
        /// The item now matches the database.
        /// </summary>
        public void AcceptChanges()
        {
            status = EntityStatus.Unchanged;
        }
        #endregion

        #region Update (around a save)
        public void BeginUpdate()
        {
            statusBeforeUpdate = status;
            dbStatusBeforeUpdate = dbStatus;
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// The save failed and its transaction was rolled back: the statuses go back to what they
        /// were before BeginUpdate.
        /// </summary>
        public void CancelUpdate()
        {
            status = statusBeforeUpdate;
            dbStatus = dbStatusBeforeUpdate;
        }
        #endregion

        #region IEditableObject
        /// <summary>
        /// Keeps a copy of the values, which CancelEdit puts back.
        /// </summary>
        public void BeginEdit()
        {
            if (editCopy == null)
            {
                editCopy = (Entity)MemberwiseClone();
            }
        }

        public void EndEdit()
        {
            editCopy = null;
        }

        public void CancelEdit()
        {
            if (editCopy == null)
            {
                return;
            }
            for (Type type = GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(this, field.GetValue(editCopy));
                    }
                }
            }
            editCopy = null;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
            }
        }
        #endregion
    }
}
