/*
 * Edits one Country record at a time. A Model<Country> supplies the current item and saves it. A
 * BindingManager copies values between the two text boxes and that item, and a ModelNavigator
 * toolbar is joined beside the form's own New, Save, Save-and-close and Delete buttons. Model
 * events drive the form: a position change replaces Current, item changes and edits in bound
 * controls set the dirty flag, and background work toggles the wait cursor. Closing, navigating
 * and New each ask to save pending edits first and are cancelled on Cancel or a failed save.
 * Constructors must run InitializeComponent, then InitModel, then Init, because Init needs both
 * the buttons and the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Summary description for CountriesDetailForm.
	/// </summary>
	[BrowseRight(typeof(Country))]
	public class CountriesDetailForm : Form, IDetailControl<Country>
	{
		#region Static
		/// <summary>
		/// Base window caption; SetTitle shows it with a trailing "*" while there are unsaved
		/// changes.
		/// </summary>
		private static string title = "Paises";
		#endregion Static

		#region Fields (6)

		/// <summary>
		/// True while the bound item has unsaved edits; it is only assigned inside SetDirty, so the
		/// caption and save buttons always match it, and SaveChangesIfDirty reads it to decide
		/// whether to prompt.
		/// </summary>
		private bool isDirty = false;
		private Sellario.DatabaseApp.Model<Country> model;
		private Sellario.WinForms.BindingManager<Country> bindingManager;
		private Sellario.DatabaseApp.WinForms.ModelNavigator modelNavigator;
		/// <summary>
		/// Backing field for the lazily created CountriesAdapter; it is used only to create new
		/// items, and is a different instance from the adapter the parameterless constructor gives
		/// the model.
		/// </summary>
		private CountriesAdapter _countriesAdapter;

		private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelId;
		private System.Windows.Forms.TextBox txtId;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton buttonNew;
		private System.Windows.Forms.ToolStripButton buttonDelete;
		private System.Windows.Forms.ToolStripButton buttonSave;
		private System.Windows.Forms.ToolStripButton buttonSaveAndClose;
		private System.Windows.Forms.ToolStripPanel toolStripPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Win32 key-down message id; ProcessCmdKey handles its shortcuts only for this message and
		/// passes every other message to the base class.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;

		#endregion Fields

		#region Constructors (3)

		/// <summary>
		/// Created on first use, so forms that never create a new item never build this adapter.
		/// </summary>
		private CountriesAdapter CountriesAdapter {
			get {
				if (_countriesAdapter == null)
					_countriesAdapter = new CountriesAdapter();
				return _countriesAdapter;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CountriesDetailForm()
		{
			InitializeComponent();
			// The parameterless constructor builds its own model over a fresh adapter, while the
			// other constructor attaches to a model supplied and shared by the caller.
			model = new DatabaseApp.Model<Country>(new CountriesAdapter());
			InitModel(model);
			Init();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CountriesDetailForm(DatabaseApp.Model<Country> model)
		{
			// Must run first so the text boxes and toolbar buttons exist before InitModel and Init
			// wire them.
			InitializeComponent();
			InitModel(model);
			Init();
		}

		#endregion Constructors

		#region Properties (1)

		/// <summary>
		/// The getter reads the item held by the binding manager; the setter pushes the item into
		/// the controls and then takes the dirty state from the item itself, so null counts as
		/// clean.
		/// </summary>
		public Country Current
		{
			get { return bindingManager.Current; }
			set
			{
				bindingManager.Current = value;
				SetDirty(value != null && value.IsDirty);
			}
		}

		#endregion Properties

		#region Methods (18)

		// Public Methods (1) 

		public void SetBussy(bool value)
		{
			// Wait cursor is turned on and off by the model's background-work events.
			UseWaitCursor = value;
		}
		// Protected Methods (2) 

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// Removes this form's handlers from the model, which a caller may have supplied
				// and may keep after the form is gone.
				UnWireExternalEvents();
				modelNavigator.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Shortcuts act only on key-down; returning true marks the key as handled so it is not
			// processed further.
			if (msg.Msg == WM_KEYDOWN) {

				// keyData combines key and modifiers, so Ctrl+S arrives as Keys.S | Keys.Control
				// and clicks Save, while plain S matches no case and falls through to the base
				// class.
				switch (keyData) {
					case System.Windows.Forms.Keys.Escape:
						// Escape closes with Cancel, but FormClosing still prompts to save if
						// there are pending edits.
						this.DialogResult = DialogResult.Cancel;
						this.Close();
						return true;
					case Keys.S | Keys.Control:
						buttonSave.PerformClick();
						return true;
					case Keys.N | Keys.Control:
						buttonNew.PerformClick();
						return true;
					case Keys.A | Keys.Control:
						buttonSaveAndClose.PerformClick();
						return true;
					case Keys.D | Keys.Control:
						buttonDelete.PerformClick();
						return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// Private Methods (15) 

		public void SetDirty(bool value)
		{
			// Keeps the flag, the caption asterisk and the enabled state of both save buttons in
			// step; Current, New, model_ItemChanged and control edits all go through here.
			isDirty = value;
			SetTitle(value);
			buttonSave.Enabled = value;
			buttonSaveAndClose.Enabled = value;
		}

		private void bindingManager_ControlChanged(object sender, EventArgs e)
		{
			// Any edit in a bound control marks the form dirty.
			SetDirty(true);
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
            try  {
                Country item = Current;                    
				DialogResult choice = AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item));
				if (choice == DialogResult.Yes) {
                    // A missing or never-saved item has nothing to remove through the model, so
                    // only the controls are cleared.
                    if (item == null || item.IsNew)
                        bindingManager.Clear();
                    else {
                        // The entity's own Delete is called before the model is asked to delete
                        // it.
                        item.Delete();
                        model.Delete(item);
                    }
				}
            }
            catch (Exception ex) {
                // Errors are reported through ExceptionHandler rather than escaping the click
                // handler.
                ExceptionHandler.OnException(ex);
            }

		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			// Pending edits are offered for saving first; a Cancel answer or a failed save stops
			// the new item from replacing them.
			if (!SaveChangesIfDirty())
				return;
			New();
		}

		/// <summary>
		/// Creates a new country
		/// </summary>
		public void New()
		{
            try {
                Current = CountriesAdapter.NewItem();
                // Forces the fresh item to count as clean, whatever the Current setter or binding
                // events left, so no save prompt appears until the user edits.
                SetDirty(false);
            }
            catch (Exception ex) {
                ExceptionHandler.OnException(ex);
            }
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			try {
				if (Current != null)
					EntityPrinter.Print(Current);
			}
			catch (Exception ex) {
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			try {
				Save();
			}
			catch (Exception ex) {
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonSaveAndClose_Click(object sender, System.EventArgs e)
		{
			try {
				// Save returns false when validation fails; the form then stays open so the user
				// can correct the fields.
				if (!Save())
					return;

				// OK tells the caller that the item was saved.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex) {
				ExceptionHandler.OnException(ex);
			}
		}

		private void DetailForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled when the user chooses Cancel or the save fails.
			e.Cancel = !SaveChangesIfDirty();
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void Init()
		{
			// Init reads the model field, so InitModel must already have run.
			this.Icon = Global.Icon;
			Text = title;
			InitModelNavigator();
			InitBindingManager();
		}

		private void InitBindingManager()
		{
			bindingManager = new WinForms.BindingManager<Country>();
            
			// Validation
			bindingManager.AddValidation(new WinForms.RequiredValidation(txtId));
			bindingManager.AddValidation(new WinForms.RequiredValidation(txtDescription));

			// Events
			bindingManager.ControlChanged += new EventHandler(bindingManager_ControlChanged);

            // Bindings
			bindingManager.AddBinding(txtId, "Text", "Id");
			bindingManager.AddBinding(txtDescription, "Text", "Description");
		}

		private void InitModel(DatabaseApp.Model<Country> model)
		{
			// Five model events are subscribed here; UnWireExternalEvents must remove the same
			// five when the form is disposed.
			this.model = model;
			// Events
			this.model.BackgroundWorkStarted += new EventHandler(model_BackgroundWorkStarted);
			this.model.BackgroundWorkCompleted += new EventHandler(model_BackgroundWorkCompleted);
			this.model.PositionChanging += new EventHandler<DatabaseApp.PositionChangingEventArgs<Country>>(model_PositionChanging);
			this.model.PositionChanged += new EventHandler<DatabaseApp.PositionChangedEventArgs<Country>>(model_PositionChanged);
			this.model.ItemChanged += new EventHandler<EventArgs<Country>>(model_ItemChanged);
		}

		private void InitModelNavigator()
		{
			modelNavigator = new DatabaseApp.WinForms.ModelNavigator();
			modelNavigator.Model = model;
			// Registering Delete as an action item lets the navigator update that button along
			// with its own.
			modelNavigator.ActionToolStripItems.Add(buttonDelete);
			// Merges the navigator's tool strip into the same panel as toolStrip1, then refreshes
			// its buttons.
			ToolStripUtil.Join(toolStripPanel1, modelNavigator);
			modelNavigator.UpdateUI();
		}

		private void model_BackgroundWorkCompleted(object sender, EventArgs e)
		{
			SetBussy(false);
		}

		private void model_BackgroundWorkStarted(object sender, EventArgs e)
		{
			SetBussy(true);
		}

		private void model_ItemChanged(object sender, EventArgs<Country> e)
		{
			// Takes the dirty state from the changed item's own flag, so it can clear the asterisk
			// as well as set it.
			SetDirty(e.Item.IsDirty);
		}

		private void model_PositionChanged(object sender, DatabaseApp.PositionChangedEventArgs<Country> e)
		{
			// Moves the displayed item; PositionChanging has already had the chance to save or
			// cancel.
			Current = e.NewItem;
		}

		private void model_PositionChanging(object sender, DatabaseApp.PositionChangingEventArgs<Country> e)
		{
			// Navigation is cancelled when the user chooses Cancel or the save fails.
			e.Cancel = !SaveChangesIfDirty();
		}

		private bool Save()
		{
			// Returns false only on failed validation; exceptions from the model propagate to
			// callers, which catch them.
			if (!bindingManager.Validate())
				return false;

			Country saveValue = Current;
			// With nothing bound, a new item is created and the control values are copied into it
			// (UpdateSource) before saving.
			if (saveValue == null) {
				saveValue = CountriesAdapter.NewItem();
				this.bindingManager.UpdateCurrent(saveValue, Sellario.WinForms.UpdateType.UpdateSource);
			}
			this.model.Save(saveValue);

			return true;        
		}

		/// <summary>
		/// Returns true when it is fine to proceed: nothing was dirty, the user chose No and
		/// discards the edits, or the save succeeded.
		/// </summary>
		bool SaveChangesIfDirty()
		{
			if (isDirty) {
				DialogResult ans = AppMsgBox.ShowYesNoCancelQuestion(AppResources.QuestionSaveChanges);
				if (ans == DialogResult.Cancel)
					return false;
				else if (ans == DialogResult.Yes) {
					try {
						if (!Save())
							return false;
					}
					catch (Exception ex) {
						ExceptionHandler.OnException(ex);
						return false; 
					}
				}
			}
			return true;
		}

		private void SetTitle(bool dirty)
		{
			// string.Format renders the null as empty, so the caption is the title alone when
			// clean and the title followed by "*" when dirty.
			string asterisk = dirty ? "*" : null;
			Text = string.Format("{0}{1}", title, asterisk);
		}

		private void UnWireExternalEvents()
		{
			// Unwire the events here (=, -=)
			model.BackgroundWorkStarted -= new EventHandler(model_BackgroundWorkStarted);
			model.BackgroundWorkCompleted -= new EventHandler(model_BackgroundWorkCompleted);
			model.PositionChanging -= new EventHandler<DatabaseApp.PositionChangingEventArgs<Country>>(model_PositionChanging);
			model.PositionChanged -= new EventHandler<DatabaseApp.PositionChangedEventArgs<Country>>(model_PositionChanged);
			model.ItemChanged -= new EventHandler<EventArgs<Country>>(model_ItemChanged);
		}
		#endregion Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support. Do not change the method contents inside the source code editor. The Forms designer might not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountriesDetailForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.buttonNew = new System.Windows.Forms.ToolStripButton();
			this.buttonSave = new System.Windows.Forms.ToolStripButton();
			this.buttonSaveAndClose = new System.Windows.Forms.ToolStripButton();
			this.buttonDelete = new System.Windows.Forms.ToolStripButton();
			this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
			this.labelId = new System.Windows.Forms.Label();
			this.txtId = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolStrip1.SuspendLayout();
			this.gradientPanel1.SuspendLayout();
			this.toolStripPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNew,
            this.buttonSave,
            this.buttonSaveAndClose,
            this.buttonDelete});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(299, 25);
			this.toolStrip1.TabIndex = 1;
			// 
			// buttonNew
			// 
			this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
			this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(58, 22);
			this.buttonNew.Text = "Nuevo";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(66, 22);
			this.buttonSave.Text = "Guardar";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonSaveAndClose
			// 
			this.buttonSaveAndClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveAndClose.Image")));
			this.buttonSaveAndClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonSaveAndClose.Name = "buttonSaveAndClose";
			this.buttonSaveAndClose.Size = new System.Drawing.Size(109, 22);
			this.buttonSaveAndClose.Text = "Guardar y Cerrar";
			this.buttonSaveAndClose.Click += new System.EventHandler(this.buttonSaveAndClose_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(63, 22);
			this.buttonDelete.Text = "Eliminar";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(245)))));
			this.gradientPanel1.Controls.Add(this.pictureBox1);
			this.gradientPanel1.Controls.Add(this.labelId);
			this.gradientPanel1.Controls.Add(this.txtId);
			this.gradientPanel1.Controls.Add(this.labelDescription);
			this.gradientPanel1.Controls.Add(this.txtDescription);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(224)))));
			this.gradientPanel1.Location = new System.Drawing.Point(0, 25);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 80F;
			this.gradientPanel1.Size = new System.Drawing.Size(517, 118);
			this.gradientPanel1.TabIndex = 15;
			// 
			// labelId
			// 
			this.labelId.AutoSize = true;
			this.labelId.BackColor = System.Drawing.Color.Transparent;
			this.labelId.Location = new System.Drawing.Point(104, 38);
			this.labelId.Name = "labelId";
			this.labelId.Size = new System.Drawing.Size(59, 13);
			this.labelId.TabIndex = 0;
			this.labelId.Text = "Referencia";
			// 
			// txtId
			// 
			this.txtId.Location = new System.Drawing.Point(169, 38);
			this.txtId.MaxLength = 3;
			this.txtId.Name = "txtId";
			this.txtId.Size = new System.Drawing.Size(66, 20);
			this.txtId.TabIndex = 0;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Location = new System.Drawing.Point(104, 64);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(44, 13);
			this.labelDescription.TabIndex = 1;
			this.labelDescription.Text = "Nombre";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(169, 64);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(230, 20);
			this.txtDescription.TabIndex = 1;
			// 
			// toolStripPanel1
			// 
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
			this.toolStripPanel1.Name = "toolStripPanel1";
			this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.toolStripPanel1.Size = new System.Drawing.Size(517, 25);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(72, 72);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 39;
			this.pictureBox1.TabStop = false;
			// 
			// CountriesDetailForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(517, 143);
			this.Controls.Add(this.gradientPanel1);
			this.Controls.Add(this.toolStripPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CountriesDetailForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DetailForm_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.toolStripPanel1.ResumeLayout(false);
			this.toolStripPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code
	}
}
