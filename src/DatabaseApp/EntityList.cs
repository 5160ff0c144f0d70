/*
 * Keeps a bindable list of Entity objects that can hide items deleted both in memory and in the
 * database, sort by a named property, reverse its order and save to or load from a file.
 * FilterDeletedItems moves such items into FilteredItems, and GetAllItems puts visible and hidden
 * items together again. ApplySortCore records the last property and direction, so the
 * parameterless ApplySortCore can sort again the same way. Sorting, Reverse and Load change the
 * inner List<T> directly and then raise one Reset event for bound controls.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace Sellario.DatabaseApp
{
    public class EntityList<T> : BindingList<T>, IChangesTracker
        where T : Entity
    {
        /// <summary>
        /// Reported to the binding system through IsSortedCore; RemoveSortCore clears it but keeps
        /// the current order.
        /// </summary>
        private bool isSorted;
        /// <summary>
        /// These two keep the last sort so the parameterless ApplySortCore can repeat it.
        /// </summary>
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        /// <summary>
        /// Created on first read of FilteredItems, so it is never null for callers.
        /// </summary>
        private List<T> _filteredItems;

        public List<T> FilteredItems
        {
            get
            {
                if(_filteredItems == null)
                {
                    _filteredItems = new List<T>();
                }
                return _filteredItems;
            }
        }

        public void FilterDeletedItems()
        {
            // Walks backwards so that removing an item does not shift the indexes still to be
            // visited.
            for(int i = this.Count - 1; i >= 0; i--)
            {
                T item = this[i];
                // Both statuses must be Deleted; an item deleted only in memory stays in the list.
                if (item.Status == EntityStatus.Deleted && item.DbStatus == EntityDbStatus.Deleted)
                {
                    // Contains stops an item from being stored twice if this runs again.
                    if(!FilteredItems.Contains(item))
                    {
                        FilteredItems.Add(item);
                    }
                    this.Remove(item);
                }
            }
        }

        /// <summary>
        /// Returns a new list holding the same entity objects, visible ones first and then hidden
        /// ones.
        /// </summary>
        public EntityList<T> GetAllItems()
        {
            var allItems = new EntityList<T>();
            allItems.AddRange(this);
            allItems.AddRange(this.FilteredItems);
            return allItems;
        }

        public EntityList<T> GetDefaultView()
        {
            var defaultView = new EntityList<T>();
            foreach (var item in this)
            {
                // Leaves out an item if either status is Deleted, which is wider than
                // FilterDeletedItems. For example, Status Deleted with another DbStatus is hidden
                // here but kept there.
                if (item.Status != EntityStatus.Deleted && item.DbStatus != EntityDbStatus.Deleted)
                {
                    defaultView.Add(item);
                }
            }
            return defaultView;
        }

        public void AddRange(IList<T> items)
        {
            foreach (T item in items)
            {
                this.Add(item);
            }
        }

        public void ResetItem(T item)
        {
            // IndexOf finds the item by equality; an item that is not in the list is ignored.
            int index = this.IndexOf(item);
            if (index >= 0)
            {
                this.ResetItem(index);
            }
        }


       

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }            
        }

        public void ApplySortCore()
        {
            // Does nothing until a sort has been applied once.
            if (sortProperty != null)
                ApplySortCore(this.sortProperty, this.sortDirection);
        }

        public void AcceptChanges()
        {
            foreach(T entity in this)
            {
                entity.AcceptChanges();
            }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            this.sortDirection = direction;
            this.sortProperty = property;

            // A BindingList made with the default constructor wraps a List<T>, so the cast works
            // in the usual case. Otherwise no sort is done.
            List<T> list = this.Items as List<T>;
            if (list != null)
            {
                PropertyComparer<T> pc = new PropertyComparer<T>(property, direction);
                list.Sort(pc);
                isSorted = true;
            }
            else
            {
                isSorted = false;
            }

            // Reset tells bound controls to read the whole list again, because List.Sort raises no
            // events.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool IsSortedCore
        {
            get
            {
                return isSorted;
            }
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return sortDirection;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return this.sortProperty;
            }
        }



        public void Sort(string property)
        {
            this.Sort(property, ListSortDirection.Ascending);
        }

        public void Sort(string property, ListSortDirection direction)
        {
            var properties = TypeDescriptor.GetProperties(typeof(T));
            // The property name is matched with case taken into account.
            var prop = properties.Find(property, false);

            this.ApplySortCore(prop, direction);
        }

        public void Reverse()
        {
            List<T> list = this.Items as List<T>;
            if (list != null)
            {
                list.Reverse();                
                isSorted = true;
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                isSorted = false;
            }          
        }

        public void Save(string filename)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (FileStream stream = new FileStream(filename, FileMode.Create))
            {
                serializer.Serialize(stream, (List<T>)this.Items);
            }
        }

        public void Load(String filename)
        {
            // Clears the list first, so a missing file leaves it empty.
            ClearItems();
            if (File.Exists(filename))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter deserializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Gives the deserializer a binder built with the List<T> type before reading.
                deserializer.Binder = new Sellario.IO.KnownTypesBinder(typeof(List<T>));
                using (FileStream stream = new FileStream(filename, FileMode.Open))
                {
                    ((List<T>)Items).AddRange((List<T>)deserializer.Deserialize(stream));
                }
            }
            // Items are added straight into the inner list, so one Reset is raised in place of a
            // change event for each item.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }    
}
