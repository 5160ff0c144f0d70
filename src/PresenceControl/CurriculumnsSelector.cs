/*
 * Sets up a list selector for Curriculumn records with one "Nombre" column bound to Description,
 * loading through CurriculumnsAdapter and editing in CurriculumnsDetailForm.
 */
using Sellario.DatabaseApp.WinForms;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    public sealed class CurriculumnsSelector : ListSelector<Curriculumn>
    {
        public CurriculumnsSelector()
        {
            Text = "Curriculumns";
            Columns.Add("Description", "Nombre");
            Adapter = new CurriculumnsAdapter();
            DetailEditorType = typeof(CurriculumnsDetailForm);
        }
    }
}
