/*
 * A dialog for editing one WorkCalendarDay. A BindingManager links the controls to the day's
 * properties. An entity selector picks the work day type, and a combo picks the periodic mode.
 * Setting Current refreshes the title and the end-date and alternation controls, and changing the
 * mode repeats that enabling. Accept clears EndDate when "no end" is chosen, validates, and closes
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.WinForms;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl;

namespace Sellario.PresenceControl
{
	public partial class WorkCalendarDaysDetailForm : System.Windows.Forms.Form
	{
        private BindingManager<WorkCalendarDay> bindingManager;
        private EntitySelectorManager<WorkDayType> workDayIdSelManager;
        private System.ComponentModel.IContainer components;
		
		public WorkCalendarDay Current 
		{
			get
			{
				return bindingManager.Current;
			}
			set
			{
				// A null value is allowed; UpdateUI then shows the bare "Día" title and disables
				// the periodic controls.
				if(value != null) value.BeginEdit();
				bindingManager.Current = value;
				UpdateUI();
			}
		}

		private void UpdateUI() 
		{
			WorkCalendarDay workCalendarDay = Current;

			if(workCalendarDay != null) 
			{
				this.Text = "Día " + workCalendarDay.Date.ToLongDateString();
			}
			else 
			{
				this.Text = "Día";
			}
			// With no stored end date, the end picker is preset to the start date, and an equal
			// date passes the end-after-start check in ValidateCurrent.
			if(workCalendarDay != null && workCalendarDay.EndDate == null)
			{
				this.dateTimeEndDate.Value = Current.Date;
			}
			UpdatePeriodicUI();
		}

		private void radioYesEnd_CheckedChanged(object sender, System.EventArgs e)
		{
			dateTimeEndDate.Enabled = radioYesEnd.Checked;
		}

		/// <summary>
		/// The end-date and alternation controls are enabled only when there is a current day and a
		/// periodic mode other than the combo's null first item. The radio choice mirrors whether
		/// EndDate is set, and checking radioYesEnd enables the end picker through its
		/// CheckedChanged handler.
		/// </summary>
		private void UpdatePeriodicUI() 
		{
			WorkCalendarDay workCalendarDay = Current;

			if(workCalendarDay != null && comboPeriodicMode.SelectedId != null) 
			{
				radioNoEnd.Enabled = true;
				radioYesEnd.Enabled = true;
				txtActiveDays.Enabled = true;
				txtInactiveDays.Enabled = true;
				if(workCalendarDay.EndDate != null) 
				{
					radioYesEnd.Checked = true;
				}
				else 
				{
					radioNoEnd.Checked = true;
				}
			}
			else 
			{
				dateTimeEndDate.Enabled = false;
				radioNoEnd.Enabled = false;
				radioYesEnd.Enabled = false;
				txtActiveDays.Enabled = false;
				txtInactiveDays.Enabled = false;
			}
		}

		public WorkCalendarDaysDetailForm()
		{
			InitializeComponent();
            Init();
		}

        private static string title = "Día";

        private void Init() 
        {
            Icon = Global.Icon;
            this.Text = title;
            InitBindingManager();
            workDayIdSelManager = new EntitySelectorManager<WorkDayType>(entitySelWorkDay);
            workDayIdSelManager.EntityDescriptionProperty = "Description";
            workDayIdSelManager.DetailEditorType = typeof(WorkDaysDetailForm);
            workDayIdSelManager.ListEditorType = typeof(WorkDaysSelector);
            workDayIdSelManager.Adapter = new WorkDayTypesAdapter();
			comboPeriodicMode.DataSource = PeriodicModesDb.Load();
            // The handler is attached after the data source is set, so loading the list does not
            // run UpdatePeriodicUI.
            comboPeriodicMode.SelectedIndexChanged += new System.EventHandler(this.comboPeriodicMode_SelectedIndexChanged);
		}

        private void comboPeriodicMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdatePeriodicUI();
        }

        private void InitBindingManager()
        {
            bindingManager = new BindingManager<WorkCalendarDay>();
            // The work day type is the only required field; dates are checked separately in
            // ValidateCurrent.
            bindingManager.AddValidation(new RequiredValidation(entitySelWorkDay));
            bindingManager.AddBinding(dateTimeDay, "Value", "Date");
            bindingManager.AddBinding(dateTimeEndDate, "BindableValue", "EndDate");
            bindingManager.AddBinding(comboPeriodicMode, "SelectedId", "PeriodicMode");
            bindingManager.AddBinding(entitySelWorkDay, "IdText", "WorkDayId");
			bindingManager.AddBinding(txtActiveDays, "Text", "AlternatingActiveDays");
			bindingManager.AddBinding(txtInactiveDays, "Text", "AlternatingPauseDays");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Runs before validation, so a date left in the disabled picker never reaches EndDate
			// when "no end" is chosen.
			if(radioNoEnd.Checked) this.bindingManager.UpdateCurrent("EndDate", null);
			if(ValidateCurrent()) 
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

        private bool ValidateCurrent() 
        {
            if(!bindingManager.Validate()) return false;
			// Checked only for periodic days with an explicit end. Example: a start of 10 March
			// with an end of 9 March shows the error, while an end of 10 March is accepted.
			if(comboPeriodicMode.SelectedId != null && radioYesEnd.Checked && dateTimeEndDate.Value != null && Current.Date > this.dateTimeEndDate.SelectedDate) 
			{
				AppMsgBox.ShowError("La fecha de finalización debe ser posterior a la de comienzo");
				return false;
			}
			return true;
        }
	}
}
