using System.Windows.Forms;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// A module shown in the main panel (DatabaseAppFramework) or in a ListForm. The module must also
    /// be a Control.
    /// </summary>
    public interface IDatabaseAppModule : IBackgroundOperationItem
    {
        string Title { get; }
        ToolStrip ToolStrip { get; }
        MenuStrip MenuStrip { get; }
        void SetBussy(bool value);
        void SetDirty(bool value);
        void SetCurrentItemActive(bool value);
    }
}
