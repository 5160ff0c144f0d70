namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// A dialog that lets the user pick one entity of type T (ListForm, ListSelector).
    /// </summary>
    public interface IEntitySelectDialog<T> where T : Entity
    {
        T SelectedItem { get; }
        bool SelectItemMode { get; set; }
        void Fill();
        void Fill(object[] parameters);
    }
}
