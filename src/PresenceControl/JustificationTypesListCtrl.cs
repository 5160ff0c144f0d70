/*
 * Shows JustificationType records in a grid, backed by a Model<JustificationType> built on a
 * lazily created adapter, and starts loading them as soon as the control is constructed. Model
 * events drive the UI: background-work events toggle the busy state and are passed on to the host,
 * ListChanged rebinds the grid, PositionChanged moves the selection and ItemChanged refreshes a
 * row. Grid clicks, the Enter key, toolbar buttons, menu items and Ctrl shortcuts all go to shared
 * helpers. These helpers open a detail form on a clone of the model, delete the model's current
 * item after confirmation, or run a search. In select-item mode, clicking a row or saving a new
 * item raises ItemSelected.
 */
#region IMPORTS

using System;
using Sellario.DatabaseApp;

using System.Windows.Forms;

using Sellario.WinForms;
using Sellario.DatabaseApp.WinForms;

#endregion

namespace Sellario.PresenceControl
{
	[BrowseRight(typeof(JustificationType))]
	public class JustificationTypesListCtrl : UserControl, IDatabaseAppModule, IListControl<JustificationType>
	{
		/// <summary>
		/// Win32 key-down message id; ProcessCmdKey compares msg.Msg with it so the shortcuts act
		/// only on key-down messages.
		/// </summary>
		private const int WM_KEYDOWN = 0X100;

		private System.ComponentModel.IContainer components = null;
		private Sellario.WinForms.Controls.CaptionPane captionPane1;
		private DataGridView grid;
		private ToolStripMenuItem nuevoToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem eliminarToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private Sellario.WinForms.Controls.GradientPanel gradientPanel1;
		private PictureBox pictureBoxSearchIcon;
		private ToolStripPanel toolStripPanel1;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton buttonNew;
		private ToolStripButton buttonEdit;
		private ToolStripButton buttonDelete;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton buttonSearch;
		private ToolStripButton buttonClear;

		/// <summary>
		/// Its ControlChanged event re-runs Fill, so a tracked control change reloads the list.
		/// </summary>
		private ControlValueChangeTracker changesTracker;

		/// <summary>
		///  Crea una nueva instancia de la clase <see cref="JustificationTypesListCtrl"/>.
		/// </summary>
		public JustificationTypesListCtrl()
		{
			// Order matters: InitializeComponent must create the grid and buttons before Init uses
			// them, and Init must create the model before Fill calls model.SearchAsync.
			InitializeComponent();
			Init();
			Fill();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JustificationTypesListCtrl));
			this.grid = new DataGridView();
			this.gradientPanel1 = new Sellario.WinForms.Controls.GradientPanel();
			this.pictureBoxSearchIcon = new PictureBox();
			this.captionPane1 = new Sellario.WinForms.Controls.CaptionPane();
			this.nuevoToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.eliminarToolStripMenuItem = new ToolStripMenuItem();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.toolStripPanel1 = new ToolStripPanel();
			this.menuStrip1 = new MenuStrip();
			this.toolStrip1 = new ToolStrip();
			this.buttonNew = new ToolStripButton();
			this.buttonEdit = new ToolStripButton();
			this.buttonDelete = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.buttonSearch = new ToolStripButton();
			this.buttonClear = new ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).BeginInit();
			this.toolStripPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 163);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(870, 138);
			this.grid.TabIndex = 3;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 245);
			this.gradientPanel1.Controls.Add(this.pictureBoxSearchIcon);
			this.gradientPanel1.Dock = DockStyle.Top;
			this.gradientPanel1.GradientColor = System.Drawing.Color.FromArgb(215, 215, 229);
			this.gradientPanel1.Location = new System.Drawing.Point(0, 75);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 90F;
			this.gradientPanel1.Size = new System.Drawing.Size(870, 88);
			this.gradientPanel1.TabIndex = 56;
			// 
			// pictureBoxSearchIcon
			// 
			this.pictureBoxSearchIcon.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSearchIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSearchIcon.Image")));
			this.pictureBoxSearchIcon.Location = new System.Drawing.Point(10, 11);
			this.pictureBoxSearchIcon.Name = "pictureBoxSearchIcon";
			this.pictureBoxSearchIcon.Size = new System.Drawing.Size(67, 64);
			this.pictureBoxSearchIcon.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBoxSearchIcon.TabIndex = 59;
			this.pictureBoxSearchIcon.TabStop = false;
			// 
			// captionPane1
			// 
			this.captionPane1.AllowActive = false;
			this.captionPane1.AntiAlias = false;
			this.captionPane1.Caption = "Búsqueda";
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
			this.captionPane1.Image = null;
			this.captionPane1.InactiveGradientHighColor = System.Drawing.Color.FromArgb(168, 167, 191);
			this.captionPane1.InactiveGradientLowColor = System.Drawing.Color.FromArgb(112, 111, 145);
			this.captionPane1.Location = new System.Drawing.Point(0, 49);
			this.captionPane1.Name = "captionPane1";
			this.captionPane1.Size = new System.Drawing.Size(870, 26);
			this.captionPane1.TabIndex = 53;
			// 
			// nuevoToolStripMenuItem
			// 
			this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
			this.nuevoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
			this.nuevoToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.nuevoToolStripMenuItem.Text = "Nuevo";
			this.nuevoToolStripMenuItem.Click += new EventHandler(this.nuevoToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
			// 
			// eliminarToolStripMenuItem
			// 
			this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
			this.eliminarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
			this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.eliminarToolStripMenuItem.Text = "Eliminar";
			this.eliminarToolStripMenuItem.Click += new EventHandler(this.eliminarToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
			// 
			// toolStripPanel1
			// 
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Dock = DockStyle.Top;
			this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
			this.toolStripPanel1.Name = "toolStripPanel1";
			this.toolStripPanel1.Orientation = Orientation.Horizontal;
			this.toolStripPanel1.RowMargin = new Padding(3, 0, 0, 0);
			this.toolStripPanel1.Size = new System.Drawing.Size(870, 49);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = DockStyle.None;
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(870, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = DockStyle.None;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.buttonNew,
				this.buttonEdit,
				this.buttonDelete,
				this.toolStripSeparator1,
				this.buttonSearch,
				this.buttonClear});
			this.toolStrip1.Location = new System.Drawing.Point(5, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(344, 25);
			this.toolStrip1.TabIndex = 2;
			// 
			// buttonNew
			// 
			this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
			this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(58, 22);
			this.buttonNew.Text = "Nuevo";
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(55, 22);
			this.buttonEdit.Text = "Editar";
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(63, 22);
			this.buttonDelete.Text = "Eliminar";
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// buttonSearch
			// 
			this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(59, 22);
			this.buttonSearch.Text = "Buscar";
			this.buttonSearch.Click += new EventHandler(this.toolStripButtonSearch_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
			this.buttonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(60, 22);
			this.buttonClear.Text = "Borrar Filtros de Búsqueda (Ver todo)";
			this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
			// 
			// JustificationTypesListCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.gradientPanel1);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "JustificationTypesListCtrl";
			this.Size = new System.Drawing.Size(870, 301);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSearchIcon)).EndInit();
			this.toolStripPanel1.ResumeLayout(false);
			this.toolStripPanel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        private JustificationTypesAdapter _justificationTypesAdapter;
        /// <summary>
        /// Created on first read, which is InitModel, and then reused for the life of the control.
        /// </summary>
        private JustificationTypesAdapter JustificationTypesAdapter
        { 
            get
            {
                if (_justificationTypesAdapter == null)
                {
                    _justificationTypesAdapter = new JustificationTypesAdapter();
                }
                return _justificationTypesAdapter;
            }
        }
        private static string title = "Tipos de Justificaciones";
		public event EventHandler<EventArgs<JustificationType>> ItemSelected;
		public event EventHandler BackgroundWorkStarted;
		public event EventHandler BackgroundWorkCompleted;
		public event EventHandler ListChanged;

		public string Title { get { return title; } }
	
		/// <summary>
		/// When true, cells show a hand cursor, and both a row click and a saved new item raise
		/// ItemSelected.
		/// </summary>
		bool selectItemMode;
		public bool SelectItemMode
		{
			get { return selectItemMode; }
			set { selectItemMode = value; }
		}

		public ToolStrip ToolStrip
		{
			get { return toolStrip1; }
		}

		public MenuStrip MenuStrip
		{
			get { return menuStrip1; }
		}

		public JustificationType Current
		{
			// Returns the first selected row's bound item, or null when nothing is selected or the
			// item is not a JustificationType.
			get
			{
				if (grid.SelectedRows.Count > 0)
					return grid.SelectedRows[0].DataBoundItem as JustificationType;
				else
					return null;
			}
			// Compares each row's bound item by reference, then selects every match and scrolls to
			// it; if nothing matches, the selection is left as it is.
			set
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					if (row.DataBoundItem == value)
					{
					    row.Selected = true;
					    grid.FirstDisplayedScrollingRowIndex = row.Index;
					}
				}
			}
		}

		public EntityList<JustificationType> List
		{
			get { return model.List; }
		}
		
   	    Model<JustificationType> model;	

		private void Init()
		{
			// InitModel must run before InitUI, because InitUI binds grid.DataSource to
			// model.List.
			InitModel();
			InitUI();
			InitChangesTracker();
			InitSearchShorcutKeys();
			InitEntitySelectorManagers();
		}

        /// <summary>
        /// Virtual so a subclass can build the model differently; it also subscribes the five model
        /// events the UI depends on.
        /// </summary>
        protected virtual void InitModel()
        {
            model = new Model<JustificationType>(JustificationTypesAdapter);
			model.BackgroundWorkStarted += ModelBackgroundWorkStarted;
			model.BackgroundWorkCompleted += ModelBackgroundWorkCompleted;
			model.ListChanged += OnListChanged;
			model.PositionChanged += model_PositionChanged;
			model.ItemChanged += model_ItemChanged;
		}

		private void InitSearchShorcutKeys()
		{

 		}

		/// <summary>
		/// Builds a new collection on every call and adds nothing to it; Fill, the search button
		/// and TextBox_KeyDown convert it to an object array for SearchAsync.
		/// </summary>
		public Sellario.Data.ParameterCollection GetSearchParameters()
		{
			Sellario.Data.ParameterCollection items = new Sellario.Data.ParameterCollection();
		 
			return items;
		}

		private void InitEntitySelectorManagers()
		{
		}

		private void InitUI()
		{
			Text = title;
			menuStrip1.Visible = false;
			captionPane1.Text = title;

			JustificationTypesGridStyles.Apply(grid);
			// Also reassigned in OnListChanged, so the grid follows the model when it raises
			// ListChanged.
			grid.DataSource = model.List;

			grid.CellClick += grid_CellClick;
			grid.CellDoubleClick += grid_CellDoubleClick;
			grid.KeyDown += grid_KeyDown;
			grid.CellMouseEnter += grid_CellMouseEnter;
			grid.CellMouseLeave += grid_CellMouseLeave;
		}

		private void InitChangesTracker()
		{
			changesTracker = new ControlValueChangeTracker();
			changesTracker.ControlChanged += changesTracker_ControlChanged;
		}

		void changesTracker_ControlChanged(object sender, EventArgs e)
		{
			Fill();
		}

		void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (selectItemMode) grid.Cursor = Cursors.Default;
		}

		void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (selectItemMode) grid.Cursor = Cursors.Hand;
		}

        /// <summary>
        /// Runs before the focused child control sees the key: Ctrl+Delete and Ctrl+D both press
        /// the delete button and Ctrl+N presses the new button, so they share the toolbar handlers;
        /// returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.Delete:
                    case Keys.Control | Keys.D:
                        buttonDelete.PerformClick();
                        return true;
                    case Keys.Control | Keys.N:
						buttonNew.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

		void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Position receives e.RowIndex even for a header click (-1); only the ItemSelected
			// branch checks for a row index of 0 or more.
			model.Position = e.RowIndex;

			if (selectItemMode && e.RowIndex >= 0)
			{
				JustificationType item = GetRowItem(e.RowIndex);
				if (item != null && ItemSelected != null)
					ItemSelected(this, new EventArgs<JustificationType>(item));
			}
		}

		void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report a row index of -1, so double-clicking them opens nothing.
			if (e.RowIndex < 0)
				return;

			ShowItem(e.RowIndex);
		}

		JustificationType GetRowItem(int index)
		{
			return GridUtil.GetDataBountItem(grid, index) as JustificationType;
		}

		public void Search(params object[] parameters)
		{
			try
			{
				model.SearchAsync(parameters);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		public void Fill()
		{
			try
			{
				model.SearchAsync(GetSearchParameters().ToObjectArray());
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		void grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Suppressing the key press keeps Enter from being passed on as a key press once
				// it has been used to open the editor.
				e.SuppressKeyPress = true;
				EditSelectedItem();
			}
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			EditSelectedItem();
		}

		private void EditSelectedItem()
		{
			if (grid.SelectedRows.Count > 0)
				ShowItem(grid.SelectedRows[0].Index);
		}

		private void ShowItem(int index)
		{
			JustificationType item = GetRowItem(index);

			if (item != null)
			{
				try
				{
					// The form gets model.Clone() rather than the list's own model; the using
					// block disposes the form once the modal dialog closes.
					using (JustificationTypesDetailForm f = new JustificationTypesDetailForm(model.Clone()))
					{
						f.Current = item;
						f.ShowDialog();
					}
				}
				catch (Exception ex)
				{
					ExceptionHandler.OnException(ex);
				}
			}
		}

		void model_ItemChanged(object sender, global::Sellario.EventArgs<JustificationType> e)
		{
			// ResetItem makes the bound grid repaint the row of the changed item.
			model.List.ResetItem(e.Item);
		}

		void model_PositionChanged(object sender, global::Sellario.DatabaseApp.PositionChangedEventArgs<JustificationType> e)
		{
			// Passes both the new and old items so the grid selection can move from one to the
			// other.
			GridUtil.SelectDataBoundItem(grid, e.NewItem, e.OldItem);
		}

		void OnListChanged(object sender, EventArgs e)
		{
			grid.DataSource = model.List;
			EventUtil.Invoke(ListChanged, this);
		}

		void ModelBackgroundWorkCompleted(object sender, EventArgs e)
		{
			SetBussy(false);
		}

		void ModelBackgroundWorkStarted(object sender, EventArgs e)
		{
			SetBussy(true);
		}

		/// <summary>
		/// Same search as the toolbar button, but errors are shown in a message box instead of
		/// going to ExceptionHandler.
		/// </summary>
		void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				try
				{
					model.SearchAsync(GetSearchParameters().ToObjectArray());
				}
				catch (Exception ex)
				{
					AppMsgBox.ShowError(ex.Message);
				}
			}
		}

		/// <summary>
		/// Updates this control's busy state through ControlUtil and then forwards the matching
		/// event: true raises BackgroundWorkStarted, false raises BackgroundWorkCompleted.
		/// </summary>
		public void SetBussy(bool value)
		{
			ControlUtil.SetBussy(this, value);
			if (value) EventUtil.Invoke(BackgroundWorkStarted, this);
			else EventUtil.Invoke(BackgroundWorkCompleted, this);
		}

		public void SetDirty(bool value)
		{
			SetTitle(value);
		}

		private void SetTitle(bool dirty)
		{
			// The dirty flag is ignored; the text is always reset to the fixed title.
			this.Text = title;
		}

		public void SetCurrentItemActive(bool value)
		{
			buttonDelete.Enabled = value;
		}

        private void toolStripButtonSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                model.SearchAsync(GetSearchParameters().ToObjectArray());
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            try
            {
				// Clears this control's inputs first, then calls model.Search() with no parameters
				// instead of using GetSearchParameters.
				Sellario.WinForms.BindingUtil.ClearControls(this);
                model.Search();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedItems();
		}

		private void DeleteSelectedItems()
		{
			try
			{
				// Deletes the model's current item, not the grid's selected rows; a null item or
				// any answer other than Yes ends the method without deleting.
				JustificationType item = model.Current;
				if (item == null) return;
				if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes) return;
				model.Delete(item);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			NewItem();
		}

		void NewItem()
		{
			try
			{
				using (JustificationTypesDetailForm f = new JustificationTypesDetailForm(model.Clone()))
				{
                    f.New();
                    // ItemSelected fires only if the dialog returns OK, select-item mode is on and
                    // someone has subscribed; it carries the form's Current after saving.
                    if (f.ShowDialog() == DialogResult.OK && selectItemMode && ItemSelected != null)
                    {
                        ItemSelected(this, new EventArgs<JustificationType>(f.Current));
                    }
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}


		private void buttonPrint_Click(object sender, EventArgs e)
		{
			try
			{
				// Prints only when the model has a current item; errors go to ExceptionHandler.
				JustificationType Current = model.Current;
				if (Current != null)
					EntityPrinter.Print(Current);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void nuevoToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // Shares NewItem with the toolbar button and with Ctrl+N in ProcessCmdKey.
            NewItem();
		}

		private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
		{
            DeleteSelectedItems();
		}
	}
}
