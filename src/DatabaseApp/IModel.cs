using System;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// A list with a current position, as navigators see it.
    /// </summary>
    public interface IModel
    {
        event EventHandler PositionIndexChanged;

        event EventHandler ListChanged;

        bool CurrentIsNull { get; }

        int Position { get; set; }

        int ListCount { get; }
    }

    /// <summary>
    /// A model of the entities of type T.
    /// </summary>
    public interface IModel<T> : IModel where T : Entity
    {
    }
}
