/*
 * Event data for a position that is about to change, carrying the item being moved to, the item
 * being left, and a writable Cancel flag that starts false and can be read back after handlers
 * run.
 */
using System;

namespace Sellario.DatabaseApp
{
    public class PositionChangingEventArgs<T> : EventArgs
    {
        private T newItem;
        private T oldItem;
        private bool cancel;

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public T OldItem
        {
            get { return oldItem; }
            set { oldItem = value; }
        }

        public T NewItem
        {
            get { return newItem; }
            set { newItem = value; }
        }

        /// <summary>
        /// The new item comes first and the old one second, the reverse of the property order
        /// above.
        /// </summary>
        public PositionChangingEventArgs(T newItem, T oldItem)
        {
            this.newItem = newItem;
            this.oldItem = oldItem;
        }
    }
}
