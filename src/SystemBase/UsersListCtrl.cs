/*
 * Lists backoffice User records in a grid bound to a Model<User> built over a UsersAdapter, and
 * lets the user search, create, edit and delete them. The constructor builds the controls, wires
 * the model events, binds the grid and then fills it, in that order, because Fill and the grid
 * both need the model to exist. Editing and creating happen in a modal UsersDetailForm that is
 * given model.Clone(). In select-item mode, a clicked row or a newly saved user is reported
 * through ItemSelected. The model's busy and list-change events are raised again as this control's
 * own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.WinForms;
using Sellario.WinForms.Controls;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Listado de usuarios del backoffice: buscar, crear, editar y eliminar. Sigue el modelo de ProvincesListCtrl.
	/// </summary>
	[BrowseRight(typeof(User))]
	public class UsersListCtrl : UserControl, IDatabaseAppModule, IListControl<User>
	{
		/// <summary>
		/// Only plain key-down messages trigger the shortcuts below; other messages go straight to
		/// the base handler.
		/// </summary>
		const int WM_KEYDOWN = 0x100;

		/// <summary>
		/// Static, so every instance shares it for Text, the caption and Title.
		/// </summary>
		static string title = "Usuarios Backoffice";

		/// <summary>
		/// Owns the list, searching and deleting; InitModel sets it before any other member reads
		/// it.
		/// </summary>
		Model<User> model;
		/// <summary>
		/// When true, clicking a row or saving a new user raises ItemSelected.
		/// </summary>
		bool selectItemMode = false;

		#region Designer

		private CaptionPane captionPane1;
		private DataGridView grid;
		private ToolStripPanel toolStripPanel1;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton buttonNew;
		private ToolStripButton buttonEdit;
		private ToolStripButton buttonDelete;
		private ToolStripButton buttonSearch;

		private void InitializeComponent()
		{
			this.captionPane1 = new CaptionPane();
			this.grid = new DataGridView();
			this.toolStripPanel1 = new ToolStripPanel();
			this.menuStrip1 = new MenuStrip();
			this.toolStrip1 = new ToolStrip();
			this.buttonNew = new ToolStripButton("Nuevo", null, buttonNew_Click, "buttonNew");
			this.buttonEdit = new ToolStripButton("Editar", null, buttonEdit_Click, "buttonEdit");
			this.buttonDelete = new ToolStripButton("Eliminar", null, buttonDelete_Click, "buttonDelete");
			this.buttonSearch = new ToolStripButton("Buscar", null, buttonSearch_Click, "buttonSearch");
			this.SuspendLayout();
			this.captionPane1.AllowActive = false;
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.captionPane1.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
			this.captionPane1.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
			this.captionPane1.Size = new Size(870, 26);
			this.grid.Dock = DockStyle.Fill;
			this.menuStrip1.Dock = DockStyle.None;
			this.toolStrip1.Dock = DockStyle.None;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { buttonNew, buttonEdit, buttonDelete, new ToolStripSeparator(), buttonSearch });
			this.toolStripPanel1.Dock = DockStyle.Top;
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "UsersListCtrl";
			this.Size = new Size(870, 353);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Eventos

		public event EventHandler<EventArgs<User>> ItemSelected;
		public event EventHandler BackgroundWorkStarted;
		public event EventHandler BackgroundWorkCompleted;
		public event EventHandler ListChanged;

		#endregion

		#region Propiedades Publicas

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

		/// <summary>
		/// Entidad de la fila seleccionada, o null
		/// </summary>
		public User Current
		{
			// Null when no row is selected or the row's bound item is not a User.
			get { return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].DataBoundItem as User : null; }
		}

		public EntityList<User> List
		{
			// The grid is rebound to this list on every model ListChanged.
			get { return model.List; }
		}

		#endregion

		#region Constructor

		public UsersListCtrl()
		{
			InitializeComponent();
			InitModel();
			InitUI();
			Fill();
		}

		private void InitModel()
		{
			model = new Model<User>(new UsersAdapter());
			// Busy state is passed on through SetBussy as BackgroundWorkStarted or
			// BackgroundWorkCompleted.
			model.BackgroundWorkStarted += delegate { SetBussy(true); };
			model.BackgroundWorkCompleted += delegate { SetBussy(false); };
			model.ListChanged += new EventHandler(OnListChanged);
			// ResetItem makes the bound grid redraw the row of the changed user.
			model.ItemChanged += delegate(object sender, EventArgs<User> e) { model.List.ResetItem(e.Item); };
		}

		private void InitUI()
		{
			this.Text = title;
			menuStrip1.Visible = false;
			captionPane1.Text = title;
			UsersGridStyles.Apply(grid);
			grid.DataSource = model.List;
			grid.CellClick += new DataGridViewCellEventHandler(grid_CellClick);
			grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
		}

		#endregion

		#region Busqueda

		public ParameterCollection GetSearchParameters()
		{
			// Empty, so Fill searches with no parameters.
			return new ParameterCollection();
		}

		public void Search(params object[] parameters)
		{
			try
			{
				// Only starting the search is guarded here; results reach the grid later through
				// ListChanged.
				model.SearchAsync(parameters);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		public void Fill()
		{
			Search(GetSearchParameters().ToObjectArray());
		}

		#endregion

		#region EventHandlers

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (msg.Msg == WM_KEYDOWN)
			{
				switch (keyData)
				{
					// Ctrl+Delete and Ctrl+D both go through buttonDelete, so the confirmation
					// question still applies; returning true stops further key handling.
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

		private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// The model position follows the clicked row even when no User is found for it.
			model.Position = e.RowIndex;
			User item = GridUtil.GetDataBountItem(grid, e.RowIndex) as User;
			if (selectItemMode && item != null && ItemSelected != null)
			{
				ItemSelected(this, new EventArgs<User>(item));
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			User item = GridUtil.GetDataBountItem(grid, e.RowIndex) as User;
			if (item != null)
			{
				ShowItem(item);
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			if (Current != null)
			{
				ShowItem(Current);
			}
		}

		private void ShowItem(User item)
		{
			try
			{
				// Disposed when the modal dialog closes, whatever its result.
				using (UsersDetailForm win = new UsersDetailForm(model.Clone()))
				{
					win.Current = item;
					win.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			try
			{
				using (UsersDetailForm win = new UsersDetailForm(model.Clone()))
				{
					win.New();
					// ItemSelected is raised only when the dialog returns OK.
					if ((win.ShowDialog() == DialogResult.OK) && selectItemMode && (ItemSelected != null))
					{
						ItemSelected(this, new EventArgs<User>(win.Current));
					}
				}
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
				User item = Current;
				// Nothing is deleted unless a row is selected and the user answers Yes.
				if (item == null || AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
				{
					return;
				}
				model.Delete(item);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			Fill();
		}

		private void OnListChanged(object sender, EventArgs e)
		{
			// Rebinding makes the grid show whatever list model.List returns after the change.
			grid.DataSource = model.List;
			EventUtil.Invoke(ListChanged, this);
		}

		public void SetBussy(bool value)
		{
			EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
		}

		public void SetDirty(bool value)
		{
		}

		/// <summary>
		/// Only the delete button follows the active state; new and edit stay enabled.
		/// </summary>
		public void SetCurrentItemActive(bool value)
		{
			buttonDelete.Enabled = value;
		}

		#endregion
	}
}
