using System;
using System.Collections.Generic;

namespace Sellario.Collections
{
    /// <summary>
    /// This interface has to be implemented by all the list that are served to grids.
    /// </summary>
    /// <typeparam name="T">The type of the elements of the collection.</typeparam>
    public interface IEvented<T>
    {
        /// <summary>
        /// This occurs when one or more elements are added to the collection.
        /// </summary>
        event EventHandler<EventArgs<IEnumerable<T>>> Added;
        /// <summary>
        /// This occurs when one ore more elements are removed from the collection.
        /// </summary>
        event EventHandler<EventArgs<IEnumerable<T>>> Removed;
        /// <summary>
        /// This occurs when one ore more properties of the collection change.
        /// </summary>
        event EventHandler Changed;
    }
}
