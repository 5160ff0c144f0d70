using System.Collections;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Loads and saves the entities of type T.
    /// </summary>
    public interface IAdapter<T> where T : Entity
    {
        EntityList<T> Load();

        EntityList<T> Load(params object[] parameters);

        /// <summary>
        /// Inserts, updates or deletes the item as its Status says.
        /// </summary>
        void Update(T item);
    }

    /// <summary>
    /// Loads entities without knowing their type.
    /// </summary>
    public interface IAdapter
    {
        IEnumerable LoadList();

        IEnumerable LoadList(params object[] parameters);
    }
}
