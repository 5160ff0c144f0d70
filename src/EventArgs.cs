/*
 * Event data holding one item of type T, set by the constructor or through the Item property.
 */
namespace Sellario
{
    public sealed class EventArgs<T> : System.EventArgs
    {
        T item;

        public EventArgs() { }

        public EventArgs(T item)
        {
            this.Item = item; 
        }

        public T Item 
        {
            get { return item;  }
            set { item = value;  }
        }
    }
}
