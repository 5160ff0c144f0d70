using System;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// The item an adapter is saving.
    /// </summary>
    public class ItemUpdateEventArgs<T> : EventArgs
    {
        private T item;

        public ItemUpdateEventArgs(T item)
        {
            this.item = item;
        }

        public T Item
        {
            get { return item; }
        }
    }
}
