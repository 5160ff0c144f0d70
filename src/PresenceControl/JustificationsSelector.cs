/*
 * Sets up a list selector for Justification items with a title, a single Description column, the
 * adapter and the detail editor form type.
 */
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
  public sealed class JustificationsSelector: ListSelector<Justification>
  {
    public JustificationsSelector()
    {
      this.Text = "Justificaciones Laborales";
      Columns.Add("Description", "Nombre");
      Adapter = new JustificationsAdapter();
      DetailEditorType = typeof(JustificationsDetailForm);
    }

  }
}
