using System;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// A control that lists entities and can search them.
    /// </summary>
    public interface IListControl
    {
        event EventHandler ListChanged;
        bool SelectItemMode { get; set; }
        void Fill();
        void Search(params object[] parameters);
    }

    /// <summary>
    /// A list control of entities of type T; in select mode it reports the chosen item through
    /// ItemSelected.
    /// </summary>
    public interface IListControl<T> : IListControl where T : Entity
    {
        event EventHandler<EventArgs<T>> ItemSelected;
        EntityList<T> List { get; }
    }
}
