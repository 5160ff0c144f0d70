/*
 * Wraps an ExperienceCategoriesListCtrl in the generic list form and gives it the application
 * icon.
 */
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
  public sealed class ExperienceCategoriesListForm: ListForm<ExperienceCategory>
  {
    public ExperienceCategoriesListForm() : base(new ExperienceCategoriesListCtrl())
    {
    Icon = Sellario.DatabaseApp.Global.Icon;
    }

  }
}
