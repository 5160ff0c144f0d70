/*
 * Lists terminals in a read-only grid bound to a Model that loads through the shared
 * AccessReadersDb adapter. The model's busy events are relayed as BackgroundWorkStarted and
 * BackgroundWorkCompleted for the host. A new list from the model is rebound to the grid and
 * reported through ListChanged. Terminals are created and edited in F10ManagerForm; a dirty reader
 * is saved and the list is then reloaded. Delete asks for confirmation and then hands the reader
 * to the model's asynchronous delete.
 */
using System;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.IdentificationDevices.Microdynamics.F10;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Módulo "Terminales": listado de <see cref="AccessReader"/>. Cada terminal se edita en
	/// <see cref="F10ManagerForm"/>. Internal, as AccessReader is.
	/// </summary>
	[BrowseRight(typeof(AccessReader))]
	internal class AccessReadersListCtrl : UserControl, IDatabaseAppModule, IListControl<AccessReader>
	{
		/// <summary>
		/// Shared by the control's Text and the caption pane header.
		/// </summary>
		private static string title = "Terminales";

		private Model<AccessReader> model;
		/// <summary>
		/// When true, a click on a data row raises ItemSelected instead of only moving the
		/// position.
		/// </summary>
		private bool selectItemMode;

		public event EventHandler<EventArgs<AccessReader>> ItemSelected;
		public event EventHandler BackgroundWorkStarted;
		public event EventHandler BackgroundWorkCompleted;
		public event EventHandler ListChanged;

		#region Propiedades

		public string Title
		{
			get { return title; }
		}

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

		public AccessReader Current
		{
			get { return this.model.Current; }
			// Selects the grid row bound to the given reader. The getter reads the model, which
			// follows the grid only through cell clicks.
			set { GridUtil.SelectDataBoundItem(this.grid, value, null); }
		}

		public EntityList<AccessReader> List
		{
			get { return this.model.List; }
		}

		#endregion

		public AccessReadersListCtrl()
		{
			InitializeComponent();
			this.Text = title;
			this.model = new Model<AccessReader>(AccessReadersDb.Adapter);
			// The anonymous handlers ignore the sender and arguments and translate model activity
			// into this module's own events.
			this.model.BackgroundWorkStarted += delegate { this.SetBussy(true); };
			this.model.BackgroundWorkCompleted += delegate { this.SetBussy(false); };
			this.model.ListChanged += new EventHandler(this.OnListChanged);
			AccessReadersGridStyles.Apply(this.grid);
			// Binding happens before Fill, so the first loaded list already has a grid and styled
			// columns.
			this.grid.DataSource = this.model.List;
			this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.Fill();
		}

		public ParameterCollection GetSearchParameters()
		{
			// An empty collection means the search uses no criteria.
			return new ParameterCollection();
		}

		public void Search(params object[] parameters)
		{
			try
			{
				// Errors are logged and shown rather than thrown, so Fill called from the
				// constructor cannot abort creation of the control.
				this.model.Search(parameters);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		public void Fill()
		{
			this.Search();
		}

		private void OnListChanged(object sender, EventArgs e)
		{
			// Rebinding is needed because the model may hand out a new list object after a search.
			this.grid.DataSource = this.model.List;
			EventUtil.Invoke(ListChanged, this);
		}

		private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks give RowIndex -1, so the checks below raise ItemSelected only for a
			// real data row with a current item.
			this.model.Position = e.RowIndex;
			if (this.selectItemMode && e.RowIndex >= 0 && this.model.Current != null && ItemSelected != null)
			{
				ItemSelected(this, new EventArgs<AccessReader>(this.model.Current));
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// Reads the reader bound to the double-clicked row, not the model's position.
				this.Edit(GridUtil.GetDataBountItem(this.grid, e.RowIndex) as AccessReader);
			}
		}

		/// <summary>
		/// Opens the terminal dialog; a reader left dirty is saved, as MainForm does for the
		/// main terminal, and the list is read again.
		/// </summary>
		private void Edit(AccessReader reader)
		{
			if (reader == null)
				return;
			try
			{
				using (F10ManagerForm f = new F10ManagerForm(null, reader))
				{
					// Nothing is saved when the dialog is cancelled or the reader is unchanged.
					// Fill still runs afterwards either way.
					if (f.ShowDialog() == DialogResult.OK && reader.IsDirty)
					{
						AccessReadersDb.Update(reader);
					}
				}
				this.Fill();
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			// The new reader reaches the list only if it is saved and the following Fill reloads
			// it.
			this.Edit(AccessReadersDb.NewItem());
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			this.Edit(this.model.Current);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				AccessReader reader = this.model.Current;
				if (reader == null)
					return;
				// Any answer other than Yes leaves the reader untouched.
				if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(reader)) != DialogResult.Yes)
					return;
				reader.Delete();
				this.model.DeleteAsync(reader);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		#region IDatabaseAppModule Members

		public void SetBussy(bool value)
		{
			// true raises BackgroundWorkStarted and false raises BackgroundWorkCompleted. Nothing
			// is raised if no handler is attached.
			EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
		}

		/// <summary>
		/// Edits happen in a modal dialog and are saved there, so the list holds no unsaved state
		/// to track.
		/// </summary>
		public void SetDirty(bool value)
		{
		}

		public void SetCurrentItemActive(bool value)
		{
			// Only Delete depends on having a current item; New and Edit stay enabled.
			this.buttonDelete.Enabled = value;
		}

		#endregion

		#region GUI

		private CaptionPane captionPane1;
		private DataGridView grid;
		private ToolStripPanel toolStripPanel1;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton buttonNew;
		private ToolStripButton buttonEdit;
		private ToolStripButton buttonDelete;

		/// <summary>
		/// Top-docked controls are laid out from the last added, so toolStripPanel1 is outermost,
		/// the caption sits under it and the grid fills the rest. The menu strip is hidden and only
		/// exposed to the host through MenuStrip.
		/// </summary>
		private void InitializeComponent()
		{
			this.captionPane1 = new CaptionPane();
			this.grid = new DataGridView();
			this.toolStripPanel1 = new ToolStripPanel();
			this.menuStrip1 = new MenuStrip();
			this.toolStrip1 = new ToolStrip();
			this.buttonNew = new ToolStripButton();
			this.buttonEdit = new ToolStripButton();
			this.buttonDelete = new ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.toolStripPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionPane1
			// 
			this.captionPane1.Caption = title;
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.captionPane1.Name = "captionPane1";
			this.captionPane1.Size = new System.Drawing.Size(870, 26);
			// 
			// grid
			// 
			this.grid.Dock = DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 1;
			// 
			// toolStripPanel1
			// 
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Dock = DockStyle.Top;
			this.toolStripPanel1.Name = "toolStripPanel1";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = DockStyle.None;
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = DockStyle.None;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.buttonNew, this.buttonEdit, this.buttonDelete });
			this.toolStrip1.Name = "toolStrip1";
			// 
			// buttonNew
			// 
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Text = "Nuevo";
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Text = "Editar";
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Text = "Eliminar";
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// AccessReadersListCtrl
			// 
			this.Controls.Add(this.grid);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "AccessReadersListCtrl";
			this.Size = new System.Drawing.Size(870, 353);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.toolStripPanel1.ResumeLayout(false);
			this.toolStripPanel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
