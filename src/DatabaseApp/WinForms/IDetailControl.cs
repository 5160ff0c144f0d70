namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// A form that edits one entity of type T.
    /// </summary>
    public interface IDetailControl<T> where T : Entity
    {
        T Current { get; set; }
        void New();
    }
}
