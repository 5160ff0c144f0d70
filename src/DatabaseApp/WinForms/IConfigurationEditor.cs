namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// A configuration page hosted by the configuration window. Implementers are Controls with a
    /// public parameterless constructor; they are found by the interface's name.
    /// </summary>
    public interface IConfigurationEditor
    {
        string Path { get; }
        string Description { get; }
        int Index { get; }
        bool IsDirty { get; set; }
        bool SaveChanges();
    }
}
