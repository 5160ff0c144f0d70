/*
 * Shows one generic calendar in a dialog where WorkCalendarCtrl edits it, and saves or deletes it
 * through a Model built on the calendars adapter. Setting Current first loads the calendar's days
 * and layers when both are empty, then clears the dirty flag. Edits in the control raise
 * DirtyChanged, which drives the title asterisk and the save buttons. Closing by any route passes
 * through OnFormClosing, which offers to save pending changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Ficha de un calendario genérico: WorkCalendarCtrl edita su nombre, sus días y sus capas, y
    /// el calendario se guarda con todo ello.
    /// </summary>
    [BrowseRight(typeof(WorkCalendar))]
    public class WorkCalendarsDetailForm : Form, IDetailControl<WorkCalendar>
    {
        #region Fields

        /// <summary>
        /// Windows message value for a key press, checked in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private static string title = "Calendario Genérico";

        private Model<WorkCalendar> model;

        private ToolStrip toolStrip1;
        private ToolStripButton buttonNew;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonSaveAndClose;
        private ToolStripButton buttonDelete;
        private WorkCalendarCtrl calendarCtrl;

        #endregion Fields

        #region Constructors

        public WorkCalendarsDetailForm()
            : this(new Model<WorkCalendar>(WorkCalendarsDb.Adapter))
        {
        }

        public WorkCalendarsDetailForm(Model<WorkCalendar> model)
        {
            InitializeComponent();
            this.model = model;
            Icon = Global.Icon;
            calendarCtrl.ViewType = WorkCalendarCtrl.ViewTypes.Normal;
            // Mirrors the control's dirty flag into the title and the save buttons.
            calendarCtrl.DirtyChanged += delegate { SetDirty(calendarCtrl.IsDirty); };
            SetDirty(false);
        }

        #endregion Constructors

        public WorkCalendar Current
        {
            get { return calendarCtrl.Current; }
            set
            {
                // Only a saved calendar whose two lists are both empty is read, so a new calendar
                // or one already filled is not queried again.
                if (value != null && !value.IsNew && value.Days.Count == 0 && value.Layers.Count == 0)
                    FillCalendar(value);
                calendarCtrl.Current = value;
                // Loading is not an edit, so the form starts clean.
                SetDirty(false);
            }
        }

        /// <summary>
        /// Lee todos los días del calendario y sus capas, con los días de cada capa.
        /// </summary>
        internal static void FillCalendar(WorkCalendar calendar)
        {
            // A wide fixed period stands for all time, and passing false to FillLayers loads every
            // layer calendar with its days and its own layers, level by level.
            DatePeriod period = new DatePeriod(new DateTime(1900, 1, 1), new DateTime(2100, 12, 31));
            WorkCalendarsDb.FillDays(calendar, period);
            WorkCalendarsDb.FillLayers(calendar, false, period);
        }

        public void New()
        {
            try
            {
                WorkCalendar calendar = WorkCalendarsDb.Adapter.NewItem();
                calendar.Description = "Nuevo calendario";
                calendar.IsEmployeeCalendar = false;
                Current = calendar;
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        public void SetBussy(bool value)
        {
            UseWaitCursor = value;
        }

        public void SetDirty(bool value)
        {
            calendarCtrl.IsDirty = value;
            // The text gets a trailing asterisk while there are unsaved edits, e.g. "Calendario
            // Genérico*".
            Text = title + (value ? "*" : null);
            buttonSave.Enabled = value;
            buttonSaveAndClose.Enabled = value;
        }

        /// <summary>
        /// Returns false without saving when there is no calendar or its description is empty;
        /// otherwise it saves through the model and clears the dirty flag.
        /// </summary>
        private bool Save()
        {
            WorkCalendar calendar = Current;
            if (calendar == null)
                return false;
            if (string.IsNullOrEmpty(calendar.Description))
            {
                AppMsgBox.ShowInfo("El calendario debe tener un nombre");
                return false;
            }
            model.Save(calendar);
            SetDirty(false);
            return true;
        }

        /// <summary>
        /// Returns true when the caller may go on: nothing to save, the user chose No, or the save
        /// succeeded; Cancel, a refused save or an exception returns false.
        /// </summary>
        private bool SaveChangesIfDirty()
        {
            if (!calendarCtrl.IsDirty)
                return true;
            DialogResult answer = AppMsgBox.ShowYesNoCancelQuestion(AppResources.QuestionSaveChanges);
            if (answer == DialogResult.Cancel)
                return false;
            if (answer == DialogResult.Yes)
            {
                try
                {
                    return Save();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.OnException(ex);
                    return false;
                }
            }
            return true;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonSaveAndClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Save())
                    return;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                WorkCalendar item = Current;
                if (item == null || AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
                    return;
                // A calendar never saved has no rows to delete; clearing the dirty flag keeps
                // OnFormClosing from asking to save what was just deleted.
                if (!item.IsNew)
                    model.Delete(item);
                SetDirty(false);
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancels the close when the user cancels the save prompt or the save fails.
            e.Cancel = !SaveChangesIfDirty();
            base.OnFormClosing(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        // Close still runs OnFormClosing, so unsaved edits are offered for saving
                        // first.
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                    case Keys.Control | Keys.S:
                        // Goes through the button so the same Save call and error handling run as
                        // for a click.
                        buttonSave.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Nuevo first offers to save pending changes and only then replaces the calendar.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            buttonNew = new ToolStripButton("Nuevo", null, delegate { if (SaveChangesIfDirty()) New(); });
            buttonSave = new ToolStripButton("Guardar", null, buttonSave_Click);
            buttonSaveAndClose = new ToolStripButton("Guardar y Cerrar", null, buttonSaveAndClose_Click);
            buttonDelete = new ToolStripButton("Eliminar", null, buttonDelete_Click);
            toolStrip1.Items.AddRange(new ToolStripItem[] { buttonNew, buttonSave, buttonSaveAndClose, buttonDelete });

            calendarCtrl = new WorkCalendarCtrl();
            calendarCtrl.Dock = DockStyle.Fill;

            Controls.Add(calendarCtrl);
            Controls.Add(toolStrip1);
            ClientSize = new Size(900, 600);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
