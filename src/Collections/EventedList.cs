/*
 * Extends List<T> so that adding, removing and clearing raise events that observers can track.
 * Added or Removed carries the affected items, and then Changed follows. The events fire only when
 * Add, Remove or Clear are called on an EventedList-typed reference, because these methods hide
 * the List<T> members. Other List<T> members such as Insert or AddRange raise nothing.
 */
using System;
using System.Collections.Generic;

namespace Sellario.Collections
{
	/// <summary>
	/// List that raises Added, Removed and Changed when items are added or removed.
	/// </summary>
	public class EventedList<T> : List<T>, IEvented<T>
	{
		public event EventHandler<EventArgs<IEnumerable<T>>> Added;
		public event EventHandler<EventArgs<IEnumerable<T>>> Removed;
		public event EventHandler Changed;

		public new void Add(T item)
		{
			base.Add(item);
			OnAdded(new T[] { item });
		}

		public new bool Remove(T item)
		{
			// Removed fires only when an item was actually found and removed.
			bool removed = base.Remove(item);
			if (removed)
				OnRemoved(new T[] { item });
			return removed;
		}

		public new void Clear()
		{
			// The snapshot is taken before clearing so that Removed can report every item that was
			// dropped.
			T[] items = ToArray();
			base.Clear();
			OnRemoved(items);
		}

		protected virtual void OnAdded(IEnumerable<T> items)
		{
			if (Added != null)
				Added(this, new EventArgs<IEnumerable<T>>(items));
			OnChanged();
		}

		protected virtual void OnRemoved(IEnumerable<T> items)
		{
			if (Removed != null)
				Removed(this, new EventArgs<IEnumerable<T>>(items));
			OnChanged();
		}

		protected virtual void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
