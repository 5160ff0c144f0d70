/*
 * Edits one Incidence in a modal dialog through a BindingManager that ties controls to incidence
 * properties. The constructor builds the controls, sets up validations and bindings, loads
 * incidence types, and only then assigns Current, which starts the edit and syncs the
 * flexible-start fields. When a time or minutes box is written back, the manager's Read is called
 * on all five time and minutes controls. Accepting checks rules against the work-day type, then
 * the binding validations, then stores the type's description and colour and closes with OK;
 * Escape or Cancel closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sellario;
using Sellario.WinForms.Controls;
using Sellario.WinForms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.PresenceControl;

namespace Sellario.PresenceControl
{
    public class IncidencesDetailForm : Form
    {
        /// <summary>
        /// Windows message id for a key press; ProcessCmdKey acts on Escape only for messages of
        /// this kind.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        private static string title = "Incidencia de la Jornada";

        /// <summary>
        /// Holds the validations and bindings for the edited Incidence; it is created in
        /// InitBindingManager, so Current cannot be used before Init runs.
        /// </summary>
        private BindingManager<Incidence> bindingManager;
        private System.ComponentModel.IContainer components;
        private GradientPanel gradientPanel1;
        private PictureBox pictureBox1;
        private Line line1;
        private Button buttonOk;
        private Button buttonCancel;
        private Label labelMovementType;
        private NullableComboBox comboIncidenceType;
        private CheckBox checkMandatory;
        private Label label2;
        private TextBox txtComments;
        private CheckBox checkFlexible;
        private Label label3;
        private TimeSelector txtFlexibleEnd;
        private Label label1;
        private TimeSelector txtFlexibleStart;
        private TimeSelector txtEndTime;
        private TimeSelector txtStartTime;
        private Label labelStartTime;
        private Label labelEndTime;
        private NumericTextBox txtMinutes;
        private Label duración;
        private CheckBox checkFlexibleStart;

        /// <summary>
        /// The setter calls BeginEdit on a non-null incidence before binding it, then ticks
        /// checkFlexibleStart when FlexibleStartTime has a value. A null value is still passed to
        /// the manager, but the checkbox and field visibility are left unchanged.
        /// </summary>
        public Incidence Current
        {
            get
            {
                return bindingManager.Current;
            }
            set
            {
                if (value != null) {
                    value.BeginEdit();
                }
                bindingManager.Current = value;
                if (value != null) {
                    // CheckedChanged fires only when the value actually changes, so the explicit
                    // UpdateFlexibleTimeUI call covers the case where the box already had this
                    // state.
                    this.checkFlexibleStart.Checked = value.FlexibleStartTime != null;
                    UpdateFlexibleTimeUI();
                }
            }
        }

        public IncidencesDetailForm(Incidence incidence)
        {
            // Init uses the controls, so it must follow InitializeComponent; Current is set last
            // because its setter needs bindingManager.
            this.InitializeComponent();
            this.Init();

            this.Current = incidence;
        }

        private void Init()
        {
            this.Icon = Global.Icon;
            this.Text = title;
            this.InitBindingManager();

            // The combo shows each type's Description and uses its Id as the value, as set in
            // InitializeComponent.
            this.comboIncidenceType.DataSource = IncidenceTypesDb.Load();
        }

        /// <summary>
        /// The type and minutes are required, start and flexible start must be valid times, and the
        /// range check carries the message that flexible start must follow start. FlexibleEndTime
        /// is bound ReadOnly, matching its read-only box.
        /// </summary>
        private void InitBindingManager()
        {
            this.bindingManager = new BindingManager<Incidence>();
            bindingManager.AddValidation(new RequiredValidation(this.comboIncidenceType));
            bindingManager.AddValidation(new RequiredValidation(this.txtMinutes));
            bindingManager.AddValidation(new TimeFormatValidation(this.txtStartTime));
            bindingManager.AddValidation(new TimeFormatValidation(this.txtFlexibleStart));
            bindingManager.AddValidation(new TimeRangeValidation(this.txtStartTime, this.txtFlexibleStart, "La entrada flexible debe ser posterior a la entrada"));
            bindingManager.AddBinding(this.comboIncidenceType, "SelectedId", "IncidenceType");
            bindingManager.AddBinding(this.txtStartTime, "Time", "StartTime");
            bindingManager.AddBinding(this.txtEndTime, "Time", "EndTime");
            bindingManager.AddBinding(this.txtFlexibleStart, "Time", "FlexibleStartTime");
            bindingManager.AddBinding(this.txtFlexibleEnd, "Time", "FlexibleEndTime", BindingMode.ReadOnly);
            bindingManager.AddBinding(this.txtMinutes, "Text", "Minutes");
            bindingManager.AddBinding(this.checkMandatory, "Checked", "Mandatory");
            bindingManager.AddBinding(this.checkFlexible, "Checked", "Flexible");
            bindingManager.AddBinding(this.txtComments, "Text", "Comments");

            bindingManager.PropertyUpdated += new EventHandler<PropertyUpdateEventArgs>(bindingManager_PropertyUpdated);
        }

        /// <summary>
        /// Runs only for changes from the start, end, flexible-start or minutes boxes. Read is then
        /// called on all five, so the read-only EndTime and FlexibleEnd boxes are refreshed as well
        /// after, for example, Minutes changes.
        /// </summary>
        private void bindingManager_PropertyUpdated(object sender, PropertyUpdateEventArgs e)
        {
            if (e.Control == txtStartTime ||
                e.Control == txtEndTime ||
                e.Control == txtFlexibleStart ||
                e.Control == txtMinutes
            ) {
                bindingManager.Read(txtStartTime);
                bindingManager.Read(txtEndTime);
                bindingManager.Read(txtFlexibleStart);
                bindingManager.Read(txtFlexibleEnd);
                bindingManager.Read(txtMinutes);
            }
        }

        /// <summary>
        /// Runs before the focused control sees the key, so Escape closes the dialog from any
        /// field; returning true marks it handled, and other keys take the default path.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                Keys k = keyData;
                switch (keyData)
                {
                    case Keys.Escape:
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each rule shows a message and returns false on failure: a non-flexible incidence needs a
        /// start time; under a flexible work-day type the incidence must be flexible; otherwise its
        /// period must fit a work period. Current.WorkDayType is dereferenced, so the incidence
        /// must carry one.
        /// </summary>
        private bool ValidateCurrent()
        {
            if (!this.checkFlexible.Checked)
            {
                if (!this.txtStartTime.Time.HasValue)
                {
                    AppMsgBox.ShowInfo("Si la incidencia no es flexible debe seleccionar la hora de inicio");
                    return false;
                }
            }

            if (this.Current.WorkDayType.IsFlexible)
            {
                if (!this.Current.Flexible)
                {
                    AppMsgBox.ShowInfo("La incidencia debe ser flexible por que pertenece a una jornada flexible");
                    return false;
                }
            } 
            else if (!this.IsContainedInAWorkPeriod())
            {
                AppMsgBox.ShowInfo("La incidencia debe estar comprendida dentro de una jornada de trabajo");
                return false;
            }

            return this.bindingManager.Validate();
        }

        /// <summary>
        /// Returns true at the first work period whose TimePeriod contains the incidence's Period.
        /// With 10:00–10:30 and a single period 09:00–14:00 the answer is true; an empty
        /// WorkPeriods list always gives false.
        /// </summary>
        private bool IsContainedInAWorkPeriod()
        {
            TimePeriod tp = this.Current.Period;
            foreach (WorkDayPeriod wPeriod in this.Current.WorkDayType.WorkPeriods) {
                if (wPeriod.TimePeriod.Contains(tp)) {
                    return true;    
                }                
            }
            return false;
        }

        /// <summary>
        /// The cast assumes SelectedTag is an IncidenceType; the combo also has a
        /// RequiredValidation, which runs inside ValidateCurrent before this point.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (this.ValidateCurrent())
            {
                this.Current.IncidenceTypeDescription = comboIncidenceType.Text;
                this.Current.IncidenceTypeColor = ((IncidenceType)comboIncidenceType.SelectedTag).Color;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Handles checkFlexible. Ticking it clears StartTime, EndTime and FlexibleStartTime on the
        /// incidence; unticking leaves them empty. In both states the time fields, their labels and
        /// checkFlexibleStart are enabled only while the incidence is not flexible.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkFlexible.Checked)
            {
                this.bindingManager.UpdateCurrent("StartTime", null);
                this.bindingManager.UpdateCurrent("EndTime", null);
                this.bindingManager.UpdateCurrent("FlexibleStartTime", null);
            }

            this.labelStartTime.Enabled = !this.checkFlexible.Checked;
            this.labelEndTime.Enabled = !this.checkFlexible.Checked;
            this.txtStartTime.Enabled = !this.checkFlexible.Checked;
            this.txtFlexibleStart.Enabled = !this.checkFlexible.Checked;
            this.txtEndTime.Enabled = !this.checkFlexible.Checked;
            this.checkFlexibleStart.Enabled = !this.checkFlexible.Checked;
            this.label1.Enabled = !this.checkFlexible.Checked;
            this.label3.Enabled = !this.checkFlexible.Checked;
            this.txtFlexibleStart.Enabled = !this.checkFlexible.Checked;
            this.txtFlexibleEnd.Enabled = !this.checkFlexible.Checked;
        }

        private void checkFlexibleStart_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateFlexibleTimeUI();
        }

        /// <summary>
        /// Hiding these fields does not clear FlexibleStartTime; only checkBox1_CheckedChanged
        /// resets it.
        /// </summary>
        private void UpdateFlexibleTimeUI()
        {
            this.label1.Visible = this.checkFlexibleStart.Checked;
            this.label3.Visible = this.checkFlexibleStart.Checked;
            this.txtFlexibleStart.Visible = this.checkFlexibleStart.Checked;
            this.txtFlexibleEnd.Visible = this.checkFlexibleStart.Checked;
        }
                
        /// <summary>
        /// Hooks checkFlexibleStart_CheckedChanged, checkBox1_CheckedChanged on checkFlexible, and
        /// buttonOk_Click. EndTime and FlexibleEnd are read-only, and the Cancel button's
        /// DialogResult closes the dialog without any validation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncidencesDetailForm));
            this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
            this.checkFlexibleStart = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFlexibleEnd = new Sellario.WinForms.Controls.TimeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFlexibleStart = new Sellario.WinForms.Controls.TimeSelector();
            this.txtEndTime = new Sellario.WinForms.Controls.TimeSelector();
            this.txtStartTime = new Sellario.WinForms.Controls.TimeSelector();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.txtMinutes = new Sellario.WinForms.NumericTextBox();
            this.checkFlexible = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.checkMandatory = new System.Windows.Forms.CheckBox();
            this.labelMovementType = new System.Windows.Forms.Label();
            this.comboIncidenceType = new Sellario.DatabaseApp.WinForms.NullableComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.line1 = new Sellario.WinForms.Controls.Line();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.duración = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
            this.gradientPanel1.Controls.Add(this.checkFlexibleStart);
            this.gradientPanel1.Controls.Add(this.label3);
            this.gradientPanel1.Controls.Add(this.txtFlexibleEnd);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.txtFlexibleStart);
            this.gradientPanel1.Controls.Add(this.txtEndTime);
            this.gradientPanel1.Controls.Add(this.txtStartTime);
            this.gradientPanel1.Controls.Add(this.labelStartTime);
            this.gradientPanel1.Controls.Add(this.labelEndTime);
            this.gradientPanel1.Controls.Add(this.txtMinutes);
            this.gradientPanel1.Controls.Add(this.checkFlexible);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.txtComments);
            this.gradientPanel1.Controls.Add(this.checkMandatory);
            this.gradientPanel1.Controls.Add(this.labelMovementType);
            this.gradientPanel1.Controls.Add(this.comboIncidenceType);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.line1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Controls.Add(this.duración);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 80F;
            this.gradientPanel1.Size = new System.Drawing.Size(579, 298);
            this.gradientPanel1.TabIndex = 15;
            // 
            // checkFlexibleStart
            // 
            this.checkFlexibleStart.AutoSize = true;
            this.checkFlexibleStart.BackColor = System.Drawing.Color.Transparent;
            this.checkFlexibleStart.Location = new System.Drawing.Point(152, 145);
            this.checkFlexibleStart.Name = "checkFlexibleStart";
            this.checkFlexibleStart.Size = new System.Drawing.Size(169, 17);
            this.checkFlexibleStart.TabIndex = 7;
            this.checkFlexibleStart.Text = "Posibilidad de Entrada Flexible";
            this.checkFlexibleStart.UseVisualStyleBackColor = false;
            this.checkFlexibleStart.CheckedChanged += new System.EventHandler(this.checkFlexibleStart_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(195, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "hasta";
            // 
            // txtFlexibleEnd
            // 
            this.txtFlexibleEnd.HidePromptOnLeave = true;
            this.txtFlexibleEnd.Location = new System.Drawing.Point(236, 119);
            this.txtFlexibleEnd.Mask = "00:00";
            this.txtFlexibleEnd.Name = "txtFlexibleEnd";
            this.txtFlexibleEnd.ReadOnly = true;
            this.txtFlexibleEnd.Size = new System.Drawing.Size(38, 20);
            this.txtFlexibleEnd.TabIndex = 6;
            this.txtFlexibleEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFlexibleEnd.Time = null;
            this.txtFlexibleEnd.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(195, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 60;
            this.label1.Text = "hasta";
            // 
            // txtFlexibleStart
            // 
            this.txtFlexibleStart.HidePromptOnLeave = true;
            this.txtFlexibleStart.Location = new System.Drawing.Point(236, 67);
            this.txtFlexibleStart.Mask = "00:00";
            this.txtFlexibleStart.Name = "txtFlexibleStart";
            this.txtFlexibleStart.Size = new System.Drawing.Size(38, 20);
            this.txtFlexibleStart.TabIndex = 3;
            this.txtFlexibleStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFlexibleStart.Time = null;
            this.txtFlexibleStart.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // txtEndTime
            // 
            this.txtEndTime.HidePromptOnLeave = true;
            this.txtEndTime.Location = new System.Drawing.Point(151, 119);
            this.txtEndTime.Mask = "00:00";
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.ReadOnly = true;
            this.txtEndTime.Size = new System.Drawing.Size(38, 20);
            this.txtEndTime.TabIndex = 5;
            this.txtEndTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEndTime.Time = null;
            this.txtEndTime.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // txtStartTime
            // 
            this.txtStartTime.HidePromptOnLeave = true;
            this.txtStartTime.Location = new System.Drawing.Point(151, 67);
            this.txtStartTime.Mask = "00:00";
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(38, 20);
            this.txtStartTime.TabIndex = 2;
            this.txtStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStartTime.Time = null;
            this.txtStartTime.TimeMode = Sellario.WinForms.EditorTimeMode.NotFixed;
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.BackColor = System.Drawing.Color.Transparent;
            this.labelStartTime.Location = new System.Drawing.Point(102, 70);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(32, 13);
            this.labelStartTime.TabIndex = 58;
            this.labelStartTime.Text = "Inicio";
            // 
            // labelEndTime
            // 
            this.labelEndTime.AutoSize = true;
            this.labelEndTime.BackColor = System.Drawing.Color.Transparent;
            this.labelEndTime.Location = new System.Drawing.Point(102, 122);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(21, 13);
            this.labelEndTime.TabIndex = 59;
            this.labelEndTime.Text = "Fin";
            // 
            // txtMinutes
            // 
            this.txtMinutes.Location = new System.Drawing.Point(151, 93);
            this.txtMinutes.Name = "txtMinutes";
            this.txtMinutes.Size = new System.Drawing.Size(38, 20);
            this.txtMinutes.TabIndex = 4;
            // 
            // checkFlexible
            // 
            this.checkFlexible.AutoSize = true;
            this.checkFlexible.BackColor = System.Drawing.Color.Transparent;
            this.checkFlexible.Location = new System.Drawing.Point(151, 44);
            this.checkFlexible.Name = "checkFlexible";
            this.checkFlexible.Size = new System.Drawing.Size(315, 17);
            this.checkFlexible.TabIndex = 1;
            this.checkFlexible.Text = "La incidencia se puede realizar en cualquier momento del día";
            this.checkFlexible.UseVisualStyleBackColor = false;
            this.checkFlexible.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(67, 194);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Observaciones";
            // 
            // txtComments
            // 
            this.txtComments.AcceptsReturn = true;
            this.txtComments.Location = new System.Drawing.Point(151, 191);
            this.txtComments.MaxLength = 500;
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtComments.Size = new System.Drawing.Size(412, 56);
            this.txtComments.TabIndex = 9;
            // 
            // checkMandatory
            // 
            this.checkMandatory.AutoSize = true;
            this.checkMandatory.BackColor = System.Drawing.Color.Transparent;
            this.checkMandatory.Location = new System.Drawing.Point(152, 168);
            this.checkMandatory.Name = "checkMandatory";
            this.checkMandatory.Size = new System.Drawing.Size(76, 17);
            this.checkMandatory.TabIndex = 8;
            this.checkMandatory.Text = "Obligatoria";
            this.checkMandatory.UseVisualStyleBackColor = false;
            // 
            // labelMovementType
            // 
            this.labelMovementType.AutoSize = true;
            this.labelMovementType.BackColor = System.Drawing.Color.Transparent;
            this.labelMovementType.Location = new System.Drawing.Point(102, 20);
            this.labelMovementType.Name = "labelMovementType";
            this.labelMovementType.Size = new System.Drawing.Size(28, 13);
            this.labelMovementType.TabIndex = 33;
            this.labelMovementType.Text = "Tipo";
            // 
            // comboIncidenceType
            // 
            this.comboIncidenceType.DisplayMember = "Description";
            this.comboIncidenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIncidenceType.FirstItemNull = false;
            this.comboIncidenceType.Location = new System.Drawing.Point(151, 17);
            this.comboIncidenceType.Name = "comboIncidenceType";
            this.comboIncidenceType.SelectedId = null;
            this.comboIncidenceType.SelectedTag = null;
            this.comboIncidenceType.Size = new System.Drawing.Size(200, 21);
            this.comboIncidenceType.TabIndex = 0;
            this.comboIncidenceType.ValueMember = "Id";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 84);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            // 
            // line1
            // 
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.line1.Location = new System.Drawing.Point(0, 255);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(588, 2);
            this.line1.TabIndex = 28;
            this.line1.Text = "line1";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(411, 263);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(492, 263);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // duración
            // 
            this.duración.AutoSize = true;
            this.duración.BackColor = System.Drawing.Color.Transparent;
            this.duración.Location = new System.Drawing.Point(102, 96);
            this.duración.Name = "duración";
            this.duración.Size = new System.Drawing.Size(44, 13);
            this.duración.TabIndex = 21;
            this.duración.Text = "Minutos";
            // 
            // IncidencesDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 298);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IncidencesDetailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
