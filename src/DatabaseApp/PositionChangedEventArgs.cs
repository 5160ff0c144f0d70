/*
 * Carries the items before and after a change of the current position, and is read only once it is
 * constructed.
 */
using System;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Event data raised after the current item changed.
    /// </summary>
    public class PositionChangedEventArgs<T> : EventArgs
    {
        private T newItem;
        private T oldItem;

        public T OldItem
        {
            get { return oldItem; }
        }

        public T NewItem
        {
            get { return newItem; }
        }

        /// <summary>
        /// The new item comes first and the old item second, which is the opposite of the order of
        /// the properties above.
        /// </summary>
        public PositionChangedEventArgs(T newItem, T oldItem)
        {
            this.newItem = newItem;
            this.oldItem = oldItem;
        }
    }
}
