/*
 * Keeps a list of entities loaded through an adapter plus a current position, and reports changes
 * to views through events. Search and SearchAsync replace the list through the List property, then
 * set the position to the first item, or to -1 when the list is empty. SearchAsync runs the load
 * on a BackgroundWorker and queues the latest call made while a load is running. Save and Delete
 * check rights with AppSecurity, write through adapter.Update, then add, remove or reselect items.
 * The Position and Current setters go through SetPosition, which raises a cancellable
 * PositionChanging, then PositionChanged and PositionIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sellario.DatabaseApp
{
    public class Model<T> : IModel<T>, IModel where T : Entity
    {
        #region Fields
        private EntityList<T> list;
        /// <summary>
        /// Index of the current item, -1 for none. It starts at 0, which on an empty list still
        /// reads as no current item because Current checks it against the list count.
        /// </summary>
        private int position;
        private IAdapter<T> adapter;
        /// <summary>
        /// True while a SearchAsync load runs; cleared in the worker's completion handler.
        /// </summary>
        private bool isBussy;
        /// <summary>
        /// Parameters of the latest SearchAsync call made while busy. A later call overwrites an
        /// earlier one, so only the last one runs.
        /// </summary>
        private object[] pendingSearch;
        #endregion

        #region Events

        //Position Changing
        public event EventHandler<PositionChangingEventArgs<T>> PositionChanging;

        //Position Changed
        public event EventHandler<PositionChangedEventArgs<T>> PositionChanged;

        //Position Index Changed
        public event EventHandler PositionIndexChanged;

        //Item Changed
        public event EventHandler<EventArgs<T>> ItemChanged;

        //Item Deleted
        public event EventHandler<EventArgs<T>> ItemDeleted;

        //List Changed
        public event EventHandler ListChanged;
        #endregion

        #region Constructors

        public Model(IAdapter<T> adapter)
        {
            this.adapter = adapter;
        }

        #endregion

        #region Public Properties

        #region Adapter
        public IAdapter<T> Adapter
        {
            get { return adapter; }
        }
        #endregion

        #region Current
        public T Current
        {
            get
            {

                // Returns null instead of throwing when the position is -1 or past the end, for
                // example after items were removed from the list directly.
                if (position == -1 || List.Count - 1 < position)
                {
                    return null;
                }
                return List[position];
            }
            set { SetCurrent(value); }
        }
        #endregion

        #region CurrentItem
        public Entity CurrentItem
        {
            get
            {
                if (position == -1 || List.Count - 1 < position)
                {
                    return null;
                }

                return List[position];
            }
            set
            {
                // A value that isn't a T becomes null, which clears the current item.
                T item = value as T;
                SetCurrent(item);
            }
        }
        #endregion

        #region Position
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                SetPosition(value);
            }
        }
        #endregion

        #region ListCount
        public int ListCount
        {
            get
            {
                return List.Count;
            }
        }
        #endregion

        #region CurrentIsNull
        public bool CurrentIsNull
        {
            get
            {
                return Current == null;
            }
        }
        #endregion

        #region List
        public EntityList<T> List
        {
            get 
            {
                // Created lazily and hooked to list_ListChanged, so changes inside the list reach
                // Model subscribers.
                if (list == null) 
                {
                    list = new EntityList<T>();
                    list.ListChanged += new ListChangedEventHandler(list_ListChanged);
                }
                return list; 
            }
            // The new list is hooked the same way and ListChanged is raised. The position is left
            // as it was, so callers reset it afterwards, as Search does.
            set 
            {
                list = value;
                list.ListChanged += new ListChangedEventHandler(list_ListChanged);
                EventUtil.Invoke(ListChanged, this);
            }
        }

        /// <summary>
        /// Forwards every change notification of the underlying list as a plain ListChanged.
        /// </summary>
        void list_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }
        } 
        #endregion

        #endregion

        #region Methods

        #region Set
        private void SetCurrent(T item)
        {
            // An item not in the list gives -1 from IndexOf, the same as null: no current item.
            int index = item != null ? List.IndexOf(item) : -1;
            SetPosition(index);
        }
        #endregion

        #region SetPosition
        private void SetPosition(int index)
        {
            // Setting the same position raises no events.
            if (position == index) return;

            AssertValidPosition(index);
            // The old item is read before position changes, so both events carry the old and new
            // pair.
            T oldItem = Current;
            T newItem = index == -1 ? default(T) : List[index];

            if (PositionChanging != null)
            {
                PositionChangingEventArgs<T> e = new PositionChangingEventArgs<T>(newItem, oldItem);
                PositionChanging(this, e);
                // A handler that sets Cancel leaves the position and current item as they were and
                // stops the later events.
                if (e.Cancel) return;
            }
            position = index;

            if (PositionChanged != null)
            {
                PositionChangedEventArgs<T> e = new PositionChangedEventArgs<T>(newItem, oldItem);
                PositionChanged(this, e);
            }

            if (PositionIndexChanged != null)
            {
                PositionIndexChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region AssertValidPosition
        /// <summary>
        /// Throws ArgumentException for an index above List.Count; SetPosition calls it before
        /// reading the new item or raising events.
        /// </summary>
        private void AssertValidPosition(int position)
        {
            if (position > List.Count)
            {
                throw new ArgumentException("Position is out of range");
            }
        }
        #endregion

        #region ClearList
        /// <summary>
        /// The position is not reset, so Current then reads null because the position lies past the
        /// end of the empty list.
        /// </summary>
        public void ClearList()
        {
            List.Clear();
        }
        #endregion

        #region Load

        #region Search
        public void Search()
        {
            Search(null);
        }

        public void Search(params object[] parameters)
        {
            // The rights check runs before the adapter is touched.
            AppSecurity.AssertRights(BuiltInRight.Browse, typeof(T));

            List = adapter.Load(parameters);

            // Set directly rather than through Position, so no position events fire after a
            // search; views learn of the new data from the ListChanged raised by the List setter.
            position = List.Count > 0 ? 0 : -1;
        }
        #endregion

        #region SearchAsync
        public virtual void SearchAsync()
        {
            SearchAsync(null);
        }

        /// <summary>
        /// Search() and SearchAsync() pass a null array. A queued call stores an empty array
        /// instead, so a non-null pendingSearch marks a call as waiting, and that call later
        /// reaches adapter.Load as an empty array.
        /// </summary>
        public virtual void SearchAsync(params object[] parameters)
        {
            AppSecurity.AssertRights(BuiltInRight.Browse, typeof(T));

            // A call made while a load is still running runs once that load has completed.
            if (isBussy)
            {
                pendingSearch = parameters ?? new object[0];
                return;
            }
            isBussy = true;

            // Fires on the caller's thread before the worker starts, and only for a call that
            // isn't queued.
            if (BackgroundWorkStarted != null)
            {
                BackgroundWorkStarted(this, EventArgs.Empty);
            }

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(searchWorker_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(searchWorker_RunWorkerCompleted);
            // BackgroundWorker raises RunWorkerCompleted on the starting thread's synchronization
            // context when one exists, such as the UI thread in WinForms.
            bw.RunWorkerAsync(parameters);
        }

        void searchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread and only calls the adapter; the list is left untouched
            // until completion.
            e.Result = adapter.Load(e.Argument as object[]);
        }

        protected virtual void searchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared first so that a SearchAsync call from an event handler below starts at once
            // instead of being queued.
            isBussy = false;
            
            // On failure BackgroundWorkCompleted still fires and the worker is disposed, then the
            // adapter error is rethrown wrapped in AdapterException; the list stays as it was.
            if (e.Error != null)
            {
                EventUtil.Invoke(BackgroundWorkCompleted, this);
                ((BackgroundWorker)sender).Dispose();
                throw new AdapterException("Adapter Error", e.Error);
            }

            List = e.Result as EntityList<T>;
            position = List.Count > 0 ? 0 : -1;

            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }

            // Raised after the new list and position are in place, so handlers see the loaded
            // data.
            if (BackgroundWorkCompleted != null)
            {
                BackgroundWorkCompleted(this, EventArgs.Empty);
            }

            ((BackgroundWorker)sender).Dispose();

            // For example, calls B and C made while A loads leave only C in pendingSearch. Once A
            // completes, C runs here and B never does.
            if (pendingSearch != null)
            {
                object[] parameters = pendingSearch;
                pendingSearch = null;
                SearchAsync(parameters);
            }
        }

        #endregion

        #endregion

        #region Save, Delete

        #region Save
        public void Save(T item)
        {
            // A New item needs the Insert right and any other status needs Edit.
            BuiltInRight right = item.Status == EntityStatus.New ? 
                BuiltInRight.Insert : BuiltInRight.Edit;
            AppSecurity.AssertRights(right, typeof(T));

            // Status is read before adapter.Update, so the choice to append rests on the status
            // the item had when it was passed in.
            bool addToList = item.Status == EntityStatus.New;
            adapter.Update(item);
            UpdateViewsBecauseUpdateItem(item, addToList);
        }
        #endregion

        #region Delete
        public void Delete(T item)
        {
            AppSecurity.AssertRights(BuiltInRight.Delete, typeof(T));

            item.Delete();
            // item.Delete() runs before the adapter writes the item. The list entry is removed
            // only after Update returns, so an exception from Update leaves the list as it was.
            adapter.Update(item);
            UpdateViewsBecauseDelete(item);
        }
        #endregion

        #region Update Views
        private void UpdateViewsBecauseUpdateItem(T item)
        {
            UpdateViewsBecauseUpdateItem(item, false);
        }

        private void UpdateViewsBecauseUpdateItem(T item, bool addToList)
        {
            // A new item is appended and then made current through SetCurrent, so ItemChanged
            // fires before the position events.
            if (addToList)
            {
                List.Add(item);
                EventUtil.Invoke(ItemChanged, this, new EventArgs<T>(item));
                Current = item;
            }
            else
            {
                EventUtil.Invoke(ItemChanged, this, new EventArgs<T>(item));
            }
        }

        private void UpdateViewsBecauseDelete(T item)
        {
            List.Remove(item);
            // ItemDeleted fires after the removal but before the position is adjusted.
            if (ItemDeleted != null)
            {
                ItemDeleted(this, new EventArgs<T>(item));
            }

            // Keeps the position inside the shortened list. For example, with 3 items at position
            // 2, deleting one leaves 2 items and moves to position 1. An empty list clears the
            // current item. At an unchanged index the next item is current, so the position
            // events fire from no current item.
            if (List.Count == 0)
            {
                Current = null;
            }
            else if (position > List.Count - 1)
            {
                Position = List.Count - 1;
            }
            else
            {
                int index = position;
                position = -1;
                Position = index;
            }
        }
        #endregion
        #endregion

        #region Async

        #region Save, Delete

        #region SaveAsync
        /// <summary>
        /// Calls Save directly on the calling thread and returns once it completes.
        /// </summary>
        public void SaveAsync(T item)
        {
            Save(item);
        }

        /// <summary>
        /// Worker body for a background save: writes the item passed as the worker argument and
        /// hands it back as the result.
        /// </summary>
        void saveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            T workerItem = e.Argument as T;

            adapter.Update(workerItem);

            e.Result = workerItem;
        }

        /// <summary>
        /// BackgroundWorkCompleted fires before the error check, so it is raised on failure too;
        /// the finally block disposes the worker on every path.
        /// </summary>
        protected virtual void saveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            isBussy = false;

            try
            {
                if (BackgroundWorkCompleted != null)
                {
                    BackgroundWorkCompleted(this, EventArgs.Empty);
                }

                if (e.Error != null)
                {
                    throw new AdapterException("Adapter Error", e.Error);
                }

                // The saved item is treated as already in the list, so only ItemChanged is raised.
                UpdateViewsBecauseUpdateItem(e.Result as T);
            }
            finally 
            {
                ((BackgroundWorker)sender).Dispose();
            }
        }
        #endregion

        #region DeleteAsync
        /// <summary>
        /// Calls Delete directly on the calling thread and returns once it completes.
        /// </summary>
        public void DeleteAsync(T item)
        {
            Delete(item);
        }

        void deleteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            T workerItem = e.Argument as T;

            adapter.Update(workerItem);

            e.Result = workerItem;
        }

        protected virtual void deleteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            isBussy = false;

            try
            {
                if (BackgroundWorkCompleted != null)
                {
                    BackgroundWorkCompleted(this, EventArgs.Empty);
                }

                if (e.Error != null)
                {
                    // Unlike the save handler, this one rethrows the worker's error as it is
                    // rather than wrapping it in AdapterException.
                    throw e.Error;
                }

                UpdateViewsBecauseDelete(e.Result as T);
            }
            finally 
            {
                ((BackgroundWorker)sender).Dispose();
            }
        }
        #endregion
        #endregion 
        #endregion

        #region Clone
        /// <summary>
        /// The clone shares the adapter and the same list instance and subscribes to that list, so
        /// a change to it raises ListChanged on both models. List is assigned before Position so
        /// the range check sees the shared list. The clone's position starts at 0, so cloning a
        /// model at position 0 runs no position change.
        /// </summary>
        public Model<T> Clone()
        {
            return new Model<T>(adapter) {List = List, Position = position };
        }
        #endregion

        #endregion

        #region Events

        #region Background Worker

        #region BackgroundWorkStarted
        /// <summary>
        /// Raised by SearchAsync just before a load that isn't queued starts.
        /// </summary>
        public event EventHandler BackgroundWorkStarted;
        #endregion

        #region BackgroundWorkCompleted
        /// <summary>
        /// Raised in each worker completion handler, on success and on failure.
        /// </summary>
        public event EventHandler BackgroundWorkCompleted;
        #endregion

        #endregion

        #endregion
    }
}
