/*
 * Edits one WorkDayPeriod in a modal dialog. The constructor builds the controls, registers
 * validations and property bindings, and loads the period types into the combo before assigning
 * Current. Edits flow back through the binding manager, and each property update refreshes the
 * read-only flexible end field. OK closes the dialog with OK only after the cross-field checks,
 * the overlap check and the binding validations pass; it also copies the chosen type's description
 * and color onto the period. Escape or Cancel closes it with Cancel.
 */
#region USINGS

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

#endregion

namespace Sellario.PresenceControl
{
    public class WorkPeriodsDetailForm : Form
    {
        /// <summary>
        /// The Win32 key-down message id, so only key presses trigger the shortcut logic.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;

        #region FIELDS

        private static String title = "Periodo de la Jornada";

        private BindingManager<WorkDayPeriod> bindingManager;
        /// <summary>
        /// True while the Current setter changes checkFlexibleStart, so the CheckedChanged handler
        /// does not clear FlexibleStartTime on the model.
        /// </summary>
        private bool updatingUI;

        private System.ComponentModel.IContainer components;
        private GradientPanel gradientPanel1;
        private PictureBox pictureBox1;
        private Line line1;
        private Button buttonOk;
        private Button buttonCancel;
        private TimeSelector txtEndTime;
        private TimeSelector txtStartTime;
        private Label labelStartTime;
        private Label labelEndTime;
        private CheckBox checkEndTimeOccursNextDay;
        private Label label1;
        private TimeSelector txtStartMargin;
        private Label labelMovementType;
        private NullableComboBox comboPeriodType;
        private CheckBox checkOptional;
        private Label label2;
        private TextBox txtComments;
        private Label label3;
        private TimeSelector txtFlexibleEnd;
        private CheckBox checkFlexibleStart;

        #endregion

        #region CONSTRUCTORS

        public WorkPeriodsDetailForm(WorkDayPeriod workPeriod)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the bindings refer to the controls, and
            // before Current is set, because the setter uses bindingManager.
            Init();
            Current = workPeriod;
        }

        private void Init()
        {
            Icon = Global.Icon;
            this.Text = title;
            InitBindingManager();
            comboPeriodType.DataSource = WorkDayPeriodTypesDb.Load();            
        }

        #endregion

        #region BINDINGMANAGER

        private void InitBindingManager()
        {
            bindingManager = new BindingManager<WorkDayPeriod>();
            bindingManager.AddValidation(new RequiredValidation(comboPeriodType));
            bindingManager.AddValidation(new RequiredValidation(txtStartTime));
            bindingManager.AddValidation(new RequiredValidation(txtEndTime));
            bindingManager.AddValidation(new TimeFormatValidation(txtStartTime));
            bindingManager.AddValidation(new TimeFormatValidation(txtStartMargin));
            bindingManager.AddValidation(new TimeFormatValidation(txtEndTime));
            bindingManager.AddBinding(comboPeriodType, "SelectedId", "WorkPeriodType");
            bindingManager.AddBinding(txtStartTime, "Time", "StartTime");
            bindingManager.AddBinding(txtStartMargin, "Time", "FlexibleStartTime");
            // The model supplies FlexibleEndTime and the control only displays it, so it is
            // refreshed on every property update rather than written back.
            bindingManager.AddBinding(txtFlexibleEnd, "Time", "FlexibleEndTime", BindingMode.ReadOnly);
            bindingManager.AddBinding(txtEndTime, "Time", "EndTime");
            bindingManager.AddBinding(checkEndTimeOccursNextDay, "Checked", "EndTimeOccursNextDay");
            bindingManager.AddBinding(checkOptional, "Checked", "Optional");
            bindingManager.AddBinding(txtComments, "Text", "Comments");
            bindingManager.PropertyUpdated += bindingManager_PropertyUpdated; 
        }

        private void bindingManager_PropertyUpdated(object sender, PropertyUpdateEventArgs e)
        {
            // Whenever any bound property changes, the derived flexible end is re-read so the
            // shown value follows the edited start fields.
            bindingManager.Read(txtFlexibleEnd);
        }

        #endregion

        #region CURRENT

        public WorkDayPeriod Current
        {
            get { return bindingManager.Current; }
            set
            {
                // The period enters edit mode before the binding manager pushes its values into
                // the controls.
                if (value != null)
                    value.BeginEdit();
                bindingManager.Current = value;
                if (value != null)
                {                    
                    updatingUI = true;
                    try
                    {
                        // Setting Checked fires CheckedChanged only when the value changes, so
                        // UpdateFlexibleTimeUI is also called directly to set control visibility
                        // either way.
                        checkFlexibleStart.Checked = Current.FlexibleStartTime != null;
                        UpdateFlexibleTimeUI();                        
                    }
                    finally
                    {
                        updatingUI = false;
                    }
                }

            }
        }

        #endregion

        #region DISPOSE

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region KEYBOARD SHORTCUTS

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape marks the dialog cancelled and closes it, and returning true stops further
            // handling of the key.
            if (msg.Msg == WM_KEYDOWN)
                switch (keyData)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region VALIDATIONS

        /// <summary>
        /// The checks run in order and stop at the first failure. For example, start 22:00 and end
        /// 06:00 fail unless the next-day box is checked. An empty time makes the lifted comparison
        /// false, so that case falls through to the required validations at the end.
        /// </summary>
        private bool ValidateCurrent()
        {
            if (txtEndTime.Time < txtStartTime.Time && !checkEndTimeOccursNextDay.Checked)
            {
                AppMsgBox.ShowInfo("La hora de salida debe ser posterior a la de entrada");
                return false;
            }
            // With no flexible start the comparison is false and the check passes.
            if (txtStartMargin.Time < txtStartTime.Time)
            {
                AppMsgBox.ShowInfo("La hora de entrada flexible debe ser mayor o igual a la de entrada");
                return false;
            }
            if (!CheckNoPeriodOverlapping())
            {
                AppMsgBox.ShowInfo("El periodo de trabajo se superpone con otro ya existente");
                return false;
            }
            return bindingManager.Validate();
        }

        /// <summary>
        /// Compares the edited period with every other period of the same day type, excluded by
        /// reference. It returns false at the first intersection and true when there are no other
        /// periods.
        /// </summary>
        private bool CheckNoPeriodOverlapping()
        {
            var current = Current;
            var time = current.TimePeriod;
            IList<WorkDayPeriod> periods = current.WorkDayType.WorkPeriods.GetDefaultView();
            foreach (var period in periods)
                if (period != current)
                    if (period.TimePeriod.Intersects(time)) 
                        return false;
            return true;
        }
        #endregion        

        #region EVENT HANDLERS

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateCurrent())
            {                
                // Copies the combo's display text and the selected type's color onto the period.
                // This assumes SelectedTag holds a WorkDayPeriodType.
                Current.PeriodTypeDescription = comboPeriodType.Text;
                Current.PeriodTypeColor = ((WorkDayPeriodType)comboPeriodType.SelectedTag).Color;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void checkFlexibleStart_CheckedChanged(object sender, EventArgs e)
        {
            // Only a user unchecking the box clears FlexibleStartTime. Checking it sets no value,
            // and the change is skipped while the binding manager or the Current setter is
            // updating controls.
            if (!bindingManager.IsUpdatingControl && !updatingUI && !checkFlexibleStart.Checked)
                bindingManager.UpdateCurrent("FlexibleStartTime", null);
            UpdateFlexibleTimeUI();
        }

        /// <summary>
        /// The flexible start editor, the flexible end editor and their two labels are shown or
        /// hidden together, following the checkbox.
        /// </summary>
        private void UpdateFlexibleTimeUI()
        {
            label1.Visible = checkFlexibleStart.Checked;
            label3.Visible = checkFlexibleStart.Checked;
            txtStartMargin.Visible = checkFlexibleStart.Checked;
            txtFlexibleEnd.Visible = checkFlexibleStart.Checked;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Cancel closes the dialog with Cancel through its DialogResult and the form's
        /// CancelButton. Enter triggers buttonOk_Click through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkPeriodsDetailForm));
            this.gradientPanel1 = new GradientPanel();
            this.checkFlexibleStart = new CheckBox();
            this.label3 = new Label();
            this.txtFlexibleEnd = new TimeSelector();
            this.label2 = new Label();
            this.txtComments = new TextBox();
            this.checkOptional = new CheckBox();
            this.labelMovementType = new Label();
            this.comboPeriodType = new NullableComboBox();
            this.checkEndTimeOccursNextDay = new CheckBox();
            this.label1 = new Label();
            this.txtStartMargin = new TimeSelector();
            this.pictureBox1 = new PictureBox();
            this.line1 = new Line();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.txtEndTime = new TimeSelector();
            this.txtStartTime = new TimeSelector();
            this.labelStartTime = new Label();
            this.labelEndTime = new Label();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            this.gradientPanel1.Controls.Add(this.checkFlexibleStart);
            this.gradientPanel1.Controls.Add(this.label3);
            this.gradientPanel1.Controls.Add(this.txtFlexibleEnd);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.txtComments);
            this.gradientPanel1.Controls.Add(this.checkOptional);
            this.gradientPanel1.Controls.Add(this.labelMovementType);
            this.gradientPanel1.Controls.Add(this.comboPeriodType);
            this.gradientPanel1.Controls.Add(this.checkEndTimeOccursNextDay);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.txtStartMargin);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.line1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Controls.Add(this.txtEndTime);
            this.gradientPanel1.Controls.Add(this.txtStartTime);
            this.gradientPanel1.Controls.Add(this.labelStartTime);
            this.gradientPanel1.Controls.Add(this.labelEndTime);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.GradientColor = Color.FromArgb(210, 210, 224);
            this.gradientPanel1.Location = new Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 80F;
            this.gradientPanel1.Size = new Size(601, 273);
            this.gradientPanel1.TabIndex = 15;
            // 
            // checkFlexibleStart
            // 
            this.checkFlexibleStart.AutoSize = true;
            this.checkFlexibleStart.BackColor = Color.Transparent;
            this.checkFlexibleStart.Location = new Point(175, 119);
            this.checkFlexibleStart.Name = "checkFlexibleStart";
            this.checkFlexibleStart.Size = new Size(169, 17);
            this.checkFlexibleStart.TabIndex = 6;
            this.checkFlexibleStart.Text = "Posibilidad de Entrada Flexible";
            this.checkFlexibleStart.UseVisualStyleBackColor = false;
            this.checkFlexibleStart.CheckedChanged += new EventHandler(this.checkFlexibleStart_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(219, 73);
            this.label3.Name = "label3";
            this.label3.Size = new Size(33, 13);
            this.label3.TabIndex = 54;
            this.label3.Text = "hasta";
            // 
            // txtFlexibleEnd
            // 
            this.txtFlexibleEnd.HidePromptOnLeave = true;
            this.txtFlexibleEnd.Location = new Point(260, 70);
            this.txtFlexibleEnd.Mask = "00:00";
            this.txtFlexibleEnd.Name = "txtFlexibleEnd";
            this.txtFlexibleEnd.ReadOnly = true;
            this.txtFlexibleEnd.Size = new Size(38, 20);
            this.txtFlexibleEnd.TabIndex = 4;
            this.txtFlexibleEnd.TextAlign = HorizontalAlignment.Center;
            this.txtFlexibleEnd.Time = null;
            this.txtFlexibleEnd.TimeMode = EditorTimeMode.NotFixed;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(67, 168);
            this.label2.Name = "label2";
            this.label2.Size = new Size(78, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Observaciones";
            // 
            // txtComments
            // 
            this.txtComments.AcceptsReturn = true;
            this.txtComments.Location = new Point(175, 165);
            this.txtComments.MaxLength = 500;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = ScrollBars.Both;
            this.txtComments.Size = new Size(412, 56);
            this.txtComments.TabIndex = 8;
            // 
            // checkOptional
            // 
            this.checkOptional.AutoSize = true;
            this.checkOptional.BackColor = Color.Transparent;
            this.checkOptional.Location = new Point(175, 142);
            this.checkOptional.Name = "checkOptional";
            this.checkOptional.Size = new Size(133, 17);
            this.checkOptional.TabIndex = 7;
            this.checkOptional.Text = "Cumplimiento Opcional";
            this.checkOptional.UseVisualStyleBackColor = false;
            // 
            // labelMovementType
            // 
            this.labelMovementType.AutoSize = true;
            this.labelMovementType.BackColor = Color.Transparent;
            this.labelMovementType.Location = new Point(102, 20);
            this.labelMovementType.Name = "labelMovementType";
            this.labelMovementType.Size = new Size(67, 13);
            this.labelMovementType.TabIndex = 33;
            this.labelMovementType.Text = "Tipo de hora";
            // 
            // comboPeriodType
            // 
            this.comboPeriodType.DisplayMember = "Description";
            this.comboPeriodType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboPeriodType.FirstItemNull = false;
            this.comboPeriodType.Location = new Point(175, 17);
            this.comboPeriodType.Name = "comboPeriodType";
            this.comboPeriodType.SelectedId = null;
            this.comboPeriodType.SelectedTag = null;
            this.comboPeriodType.Size = new Size(200, 21);
            this.comboPeriodType.TabIndex = 0;
            this.comboPeriodType.ValueMember = "Id";
            // 
            // checkEndTimeOccursNextDay
            // 
            this.checkEndTimeOccursNextDay.AutoSize = true;
            this.checkEndTimeOccursNextDay.BackColor = Color.Transparent;
            this.checkEndTimeOccursNextDay.Location = new Point(175, 96);
            this.checkEndTimeOccursNextDay.Name = "checkEndTimeOccursNextDay";
            this.checkEndTimeOccursNextDay.Size = new Size(186, 17);
            this.checkEndTimeOccursNextDay.TabIndex = 5;
            this.checkEndTimeOccursNextDay.Text = "La hora de fin es del día siguiente";
            this.checkEndTimeOccursNextDay.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(219, 47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(33, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "hasta";
            // 
            // txtStartMargin
            // 
            this.txtStartMargin.HidePromptOnLeave = true;
            this.txtStartMargin.Location = new Point(260, 44);
            this.txtStartMargin.Mask = "00:00";
            this.txtStartMargin.Name = "txtStartMargin";
            this.txtStartMargin.Size = new Size(38, 20);
            this.txtStartMargin.TabIndex = 2;
            this.txtStartMargin.TextAlign = HorizontalAlignment.Center;
            this.txtStartMargin.Time = null;
            this.txtStartMargin.TimeMode = EditorTimeMode.NotFixed;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(5, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(80, 84);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            // 
            // line1
            // 
            this.line1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.line1.BorderStyle = BorderStyle.Fixed3D;
            this.line1.Location = new Point(0, 230);
            this.line1.Name = "line1";
            this.line1.Size = new Size(610, 2);
            this.line1.TabIndex = 28;
            this.line1.Text = "line1";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonOk.Location = new Point(433, 238);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 27;
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(514, 238);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 26;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // txtEndTime
            // 
            this.txtEndTime.HidePromptOnLeave = true;
            this.txtEndTime.Location = new Point(175, 70);
            this.txtEndTime.Mask = "00:00";
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new Size(38, 20);
            this.txtEndTime.TabIndex = 3;
            this.txtEndTime.TextAlign = HorizontalAlignment.Center;
            this.txtEndTime.Time = null;
            this.txtEndTime.TimeMode = EditorTimeMode.NotFixed;
            // 
            // txtStartTime
            // 
            this.txtStartTime.HidePromptOnLeave = true;
            this.txtStartTime.Location = new Point(175, 44);
            this.txtStartTime.Mask = "00:00";
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new Size(38, 20);
            this.txtStartTime.TabIndex = 1;
            this.txtStartTime.TextAlign = HorizontalAlignment.Center;
            this.txtStartTime.Time = null;
            this.txtStartTime.TimeMode = EditorTimeMode.NotFixed;
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.BackColor = Color.Transparent;
            this.labelStartTime.Location = new Point(102, 47);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new Size(32, 13);
            this.labelStartTime.TabIndex = 20;
            this.labelStartTime.Text = "Inicio";
            // 
            // labelEndTime
            // 
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.BackColor = Color.Transparent;
            this.labelEndTime.Location = new Point(102, 73);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new Size(21, 13);
            this.labelEndTime.TabIndex = 21;
            this.labelEndTime.Text = "Fin";
            // 
            // WorkPeriodsDetailForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(601, 273);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkPeriodsDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
