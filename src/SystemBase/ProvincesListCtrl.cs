/*
 * Shows a searchable grid of Province records, filtered by a country chosen in an entity selector,
 * with toolbar and keyboard commands to create, edit and delete records. The constructor builds
 * the designer controls, then wires everything in Init, then runs a first search. A
 * Model<Province> owns the list and the current position. The grid is bound to that list and its
 * events flow back into the grid and out through this control's events. Changing the country
 * selector re-runs the search. In select mode, clicking a row or saving a new record raises
 * ItemSelected instead of just browsing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Sellario;
using Sellario.Data;
using Sellario.WinForms;
using Sellario.WinForms.Controls;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	[BrowseRight(typeof(Province))]
	public class ProvincesListCtrl : UserControl, IDatabaseAppModule, IListControl<Province>
	{
		/// <summary>
		/// Win32 key-down message id, used so the shortcuts below react only to key presses and not
		/// to other messages routed through ProcessCmdKey.
		/// </summary>
		const int WM_KEYDOWN = 0x100;

		/// <summary>
		/// Shared caption used for the control's Text and the caption pane.
		/// </summary>
		static string title = "Provincias";

		/// <summary>
		/// Created in InitModel and used by almost every other member, so nothing touching it may
		/// run before Init.
		/// </summary>
		Model<Province> model;
		/// <summary>
		/// When true, grid clicks and new records are reported through ItemSelected and the grid
		/// shows a hand cursor.
		/// </summary>
		bool selectItemMode = false;

		#region Designer

		private IContainer components;
		private Label labelIdCountry;
		private EntitySelector entitySelIdCountry;
		private CaptionPane captionPane1;
		private DataGridView grid;
		private ToolStripMenuItem nuevoToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem eliminarToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private GradientPanel gradientPanel1;
		private ToolStripPanel toolStripPanel1;
		private MenuStrip menuStrip1;
		private ToolStrip toolStrip1;
		private ToolStripButton buttonNew;
		private ToolStripButton buttonEdit;
		private ToolStripButton buttonDelete;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton buttonSearch;
		private ToolStripButton buttonClear;
		private PictureBox pictureBox1;

		/// <summary>
		/// Releases the designer component container, if one exists, before the base control
		/// cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Docked controls are laid out in reverse order of addition, so
		/// toolStripPanel1 takes the top edge first, then the caption pane and then the search
		/// panel below it, and the grid fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProvincesListCtrl));
			this.labelIdCountry = new Label();
			this.entitySelIdCountry = new EntitySelector();
			this.grid = new DataGridView();
			this.gradientPanel1 = new GradientPanel();
			this.captionPane1 = new CaptionPane();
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
			this.pictureBox1 = new PictureBox();
			((ISupportInitialize)(this.grid)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			this.toolStripPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelIdCountry
			// 
			this.labelIdCountry.AutoSize = true;
			this.labelIdCountry.BackColor = Color.Transparent;
			this.labelIdCountry.Location = new Point(97, 53);
			this.labelIdCountry.Name = "labelIdCountry";
			this.labelIdCountry.Size = new Size(27, 13);
			this.labelIdCountry.TabIndex = 61;
			this.labelIdCountry.Text = "Pais";
			// 
			// entitySelIdCountry
			// 
			this.entitySelIdCountry.BackColor = Color.Transparent;
			this.entitySelIdCountry.DescriptionText = "";
			this.entitySelIdCountry.IdText = "";
			this.entitySelIdCountry.IdTextBoxVisible = true;
			this.entitySelIdCountry.Location = new Point(130, 50);
			this.entitySelIdCountry.Name = "entitySelIdCountry";
			this.entitySelIdCountry.ReadOnly = false;
			this.entitySelIdCountry.SelectedItem = null;
			this.entitySelIdCountry.Size = new Size(290, 21);
			this.entitySelIdCountry.TabIndex = 1;
			this.entitySelIdCountry.TextBoxesBackColor = SystemColors.Window;
			this.entitySelIdCountry.TxtIdReadOnly = false;
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 158);
			this.grid.Name = "grid";
			this.grid.Size = new Size(870, 195);
			this.grid.TabIndex = 3;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
			this.gradientPanel1.Controls.Add(this.labelIdCountry);
			this.gradientPanel1.Controls.Add(this.entitySelIdCountry);
			this.gradientPanel1.Dock = DockStyle.Top;
			this.gradientPanel1.GradientColor = Color.FromArgb(215, 215, 229);
			this.gradientPanel1.Location = new Point(0, 75);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 90F;
			this.gradientPanel1.Size = new Size(870, 83);
			this.gradientPanel1.TabIndex = 56;
			// 
			// captionPane1
			// 
			this.captionPane1.AllowActive = false;
			this.captionPane1.AntiAlias = false;
			this.captionPane1.Caption = "Búsqueda";
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.captionPane1.Image = null;
			this.captionPane1.InactiveGradientHighColor = Color.FromArgb(168, 167, 191);
			this.captionPane1.InactiveGradientLowColor = Color.FromArgb(112, 111, 145);
			this.captionPane1.Location = new Point(0, 49);
			this.captionPane1.Name = "captionPane1";
			this.captionPane1.Size = new Size(870, 26);
			this.captionPane1.TabIndex = 53;
			// 
			// nuevoToolStripMenuItem
			// 
			this.nuevoToolStripMenuItem.Name = "nuevoToolStripMenuItem";
			this.nuevoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
			this.nuevoToolStripMenuItem.Size = new Size(160, 22);
			this.nuevoToolStripMenuItem.Text = "Nuevo";
			this.nuevoToolStripMenuItem.Click += new EventHandler(this.nuevoToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(157, 6);
			// 
			// eliminarToolStripMenuItem
			// 
			this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
			this.eliminarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
			this.eliminarToolStripMenuItem.Size = new Size(160, 22);
			this.eliminarToolStripMenuItem.Text = "Eliminar";
			this.eliminarToolStripMenuItem.Click += new EventHandler(this.eliminarToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(157, 6);
			// 
			// toolStripPanel1
			// 
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.toolStripPanel1.Dock = DockStyle.Top;
			this.toolStripPanel1.Location = new Point(0, 0);
			this.toolStripPanel1.Name = "toolStripPanel1";
			this.toolStripPanel1.Orientation = Orientation.Horizontal;
			this.toolStripPanel1.RowMargin = new Padding(3, 0, 0, 0);
			this.toolStripPanel1.Size = new Size(870, 49);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = DockStyle.None;
			this.menuStrip1.Location = new Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new Size(870, 24);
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
			this.toolStrip1.Location = new Point(5, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(313, 25);
			this.toolStrip1.TabIndex = 2;
			// 
			// buttonNew
			// 
			this.buttonNew.Image = ((Image)(resources.GetObject("buttonNew.Image")));
			this.buttonNew.ImageTransparentColor = Color.Magenta;
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new Size(58, 22);
			this.buttonNew.Text = "Nuevo";
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Image = ((Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.ImageTransparentColor = Color.Magenta;
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(55, 22);
			this.buttonEdit.Text = "Editar";
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = ((Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageTransparentColor = Color.Magenta;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(63, 22);
			this.buttonDelete.Text = "Eliminar";
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// buttonSearch
			// 
			this.buttonSearch.Image = ((Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.ImageTransparentColor = Color.Magenta;
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new Size(59, 22);
			this.buttonSearch.Text = "Buscar";
			this.buttonSearch.Click += new EventHandler(this.toolStripButtonSearch_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Image = ((Image)(resources.GetObject("buttonClear.Image")));
			this.buttonClear.ImageTransparentColor = Color.Magenta;
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new Size(60, 22);
			this.buttonClear.Text = "Borrar Filtros de Búsqueda (Ver todo)";
			this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new Point(10, 81);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(72, 72);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 62;
			this.pictureBox1.TabStop = false;
			// 
			// ProvincesListCtrl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.gradientPanel1);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "ProvincesListCtrl";
			this.Size = new Size(870, 353);
			((ISupportInitialize)(this.grid)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.toolStripPanel1.ResumeLayout(false);
			this.toolStripPanel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Eventos

		/// <summary>
		/// Raised with the chosen Province when a row is clicked in select mode, or when a new
		/// record is saved in that mode.
		/// </summary>
		public event EventHandler<EventArgs<Province>> ItemSelected;
		/// <summary>
		/// Mirror the model's background search start and end through SetBussy, so a host can show
		/// progress.
		/// </summary>
		public event EventHandler BackgroundWorkStarted;
		public event EventHandler BackgroundWorkCompleted;
		public event EventHandler ListChanged;

		#endregion

		#region Propiedades Publicas

		/// <summary>
		/// Built lazily on first access, which InitModel triggers when it creates the model.
		/// </summary>
		ProvincesAdapter _provincesAdapter;
		/// <summary>
		/// Adaptador usado para obtener la lista Provincee
		/// </summary>
		ProvincesAdapter ProvincesAdapter
		{
			get
			{
				if (_provincesAdapter == null)
				{
					_provincesAdapter = new ProvincesAdapter();
				}
				return _provincesAdapter;
			}
		}

		/// <summary>
		/// Tipo de las entidades mostradas
		/// </summary>
		public Type GenericType
		{
			get { return typeof(Province); }
		}

		/// <summary>
		/// Título del control
		/// </summary>
		public string Title
		{
			get { return title; }
		}

		/// <summary>
		///  Indica y establece si el listado está en modo para seleccion de entidades.
		///  En este modo, sólo se aceptan acciónes para la búsqueda y selección de registros. 
		/// </summary>
		public bool SelectItemMode
		{
			get { return selectItemMode; }
			set
			{
				selectItemMode = value;
			}
		}

		/// <summary>
		/// Barra de herramientas
		/// </summary>
		public ToolStrip ToolStrip
		{
			get { return toolStrip1; }
		}

		/// <summary>
		/// Menú Principal
		/// </summary>
		public MenuStrip MenuStrip
		{
			get { return menuStrip1; }
		}

		/// <summary>
		/// Entidad Current
		/// </summary>
		public Province Current
		{
			get
			{
				if (grid.SelectedRows.Count > 0)
				{
					// Only the first selected row counts. Rows not bound to a Province give null.
					return grid.SelectedRows[0].DataBoundItem as Province;
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Scans every row and selects any whose bound object is the same reference as the
				// value, scrolling it into view. A value not in the list changes nothing.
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

		/// <summary>
		/// Entidades mostradas
		/// </summary>
		public EntityList<Province> List
		{
			// Throws if read before InitModel has run, because model is still null.
			get { return model.List; }
		}

		#endregion

		#region Constructor

		public ProvincesListCtrl()
		{
			// Controls must exist before Init binds to them, and Init must finish before Fill uses
			// the model.
			InitializeComponent();
			Init();
			Fill();
		}

		#endregion

		#region Init

		private void Init()
		{
			// The model must come first because InitUI binds the grid to model.List.
			InitModel();
			InitUI();
			InitChangesTracker();
			InitSearchShorcutKeys();
			InitEntitySelectorManagers();
		}

		EntitySelectorManager<Country> idCountrySelManager;

		private void InitEntitySelectorManagers()
		{
			// Links the country selector to the country adapter, the detail form and the selector
			// list, and uses the entity's Description property as the displayed text.
			idCountrySelManager = new EntitySelectorManager<Country>(entitySelIdCountry);
			idCountrySelManager.EntityDescriptionProperty = "Description";
			idCountrySelManager.DetailEditorType = typeof(CountriesDetailForm);
			idCountrySelManager.ListEditorType = typeof(CountriesSelector);
			idCountrySelManager.Adapter = new CountriesAdapter();

		}

		private void InitUI()
		{
			this.Text = title;
			menuStrip1.Visible = false;
			this.captionPane1.Text = title;
			// Styles are applied before binding, so columns are configured when the data arrives.
			ProvincesGridStyles.Apply(this.grid);
			grid.DataSource = model.List;
			grid.CellClick += new DataGridViewCellEventHandler(grid_CellClick);
			grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
			grid.KeyDown += new KeyEventHandler(grid_KeyDown);
			grid.CellMouseEnter += new DataGridViewCellEventHandler(grid_CellMouseEnter);
			grid.CellMouseLeave += new DataGridViewCellEventHandler(grid_CellMouseLeave);
		}

		ControlValueChangeTracker changesTracker;

		private void InitChangesTracker()
		{
			changesTracker = new ControlValueChangeTracker();
			// Any value change in the tracked country selector triggers a new search through Fill.
			changesTracker.ControlChanged += new EventHandler(changesTracker_ControlChanged);
			changesTracker.Add(entitySelIdCountry);
		}

		private void changesTracker_ControlChanged(object sender, EventArgs e)
		{
			Fill();
		}

		private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (selectItemMode)
			{
				grid.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Pone el cursor de mano cuando está el selectItemMode
		/// </summary>
		private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (selectItemMode)
			{
				grid.Cursor = Cursors.Hand;
			}
		}


		protected virtual void InitModel()
		{
			// Subscribes to all model notifications so the grid, the busy state and the host stay
			// in sync with searches and edits.
			model = new Model<Province>(this.ProvincesAdapter);
			model.BackgroundWorkStarted += new EventHandler(ModelBackgroundWorkStarted);
			model.BackgroundWorkCompleted += new EventHandler(ModelBackgroundWorkCompleted);
			model.ListChanged += new EventHandler(OnListChanged);
			model.PositionChanged += new EventHandler<PositionChangedEventArgs<Province>>(model_PositionChanged);
			model.ItemChanged += new EventHandler<EventArgs<Province>>(model_ItemChanged);
		}

		private void InitSearchShorcutKeys()
		{
		}

		#endregion

		#region Busqueda

		/// <summary>
		/// Instancia una colección de parámetros con los datos de búsqueda
		/// </summary>
		/// <returns></returns>
		public ParameterCollection GetSearchParameters()
		{
			ParameterCollection parameters = new ParameterCollection();
			// The only filter is the country id typed or picked in the selector, passed as the
			// "idCountry" search value.
			parameters.AddSearch("idCountry", this.entitySelIdCountry.IdText);
			return parameters;
		}

		#endregion

		#region Atajos
		/// <summary>
		/// Atajos de teclado
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (msg.Msg == WM_KEYDOWN)
			{
				switch (keyData)
				{
					// Ctrl+Delete and Ctrl+D both run delete, and Ctrl+N runs new. Returning true
					// marks the key as handled so it goes no further.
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
		#endregion

		#region EventHandlers
		/// <summary>
		/// Maneja el seleccionar un registro del grid
		/// </summary>
		private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// The position is set first, for any row index, including the header row's. The
			// selection event below fires only for data rows.
			model.Position = e.RowIndex;
			if (selectItemMode && (e.RowIndex >= 0))
			{
				Province item = GetRowItem(e.RowIndex);
				if (item != null && ItemSelected != null)
				{
					ItemSelected(this, new EventArgs<Province>(item));
				}
			}
		}


		/// <summary>
		/// Editar item seleccionado
		/// </summary>
		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header double-clicks give a negative row index and are ignored.
			if (e.RowIndex < 0)
			{
				return;
			}
			ShowItem(e.RowIndex);
		}



		/// <summary>
		/// Obtiene el DataBoundItem del grid en la fila indicada
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private Province GetRowItem(int index)
		{
			return GridUtil.GetDataBountItem(grid, index) as Province;
		}

		/// <summary>
		///  Ejecuta una busqueda en modo Async
		/// </summary>
		/// <param name="parameters"></param>
		public void Search(params object[] parameters)
		{
			try
			{
				// Runs in the background. Only errors raised while starting the search are caught
				// here.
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
				// Re-runs the search with the current filter values. The constructor, the change
				// tracker and the search button all use this path.
				model.SearchAsync(GetSearchParameters().ToObjectArray());
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		void grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Stops the Enter key from also moving the grid to the next row before the edit
				// opens.
				e.SuppressKeyPress = true;
				EditSelectedItem();
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			EditSelectedItem();
		}

		private void EditSelectedItem()
		{
			if (this.grid.SelectedRows.Count > 0)
			{
				ShowItem(this.grid.SelectedRows[0].Index);
			}
		}


		/// <summary>
		/// Muestra un registro en un formulario
		/// </summary>
		/// <param name="index"></param>
		private void ShowItem(int index)
		{
			Province busy = GetRowItem(index);
			if (busy != null)
			{
				try
				{
					// The form gets a clone of the model, and the using block disposes it after
					// the modal dialog closes.
					using (ProvincesDetailForm win = new ProvincesDetailForm(model.Clone()))
					{
						win.Current = busy;
						win.ShowDialog();
					}
				}
				catch (Exception ex)
				{
					ExceptionHandler.OnException(ex);
				}
			}
		}

		void model_ItemChanged(object sender, EventArgs<Province> e)
		{
			// Refreshes the grid row bound to the changed entity so edits show without rebinding.
			this.model.List.ResetItem(e.Item);
		}


		void model_PositionChanged(object sender, PositionChangedEventArgs<Province> e)
		{
			// Keeps the grid selection aligned with the model's position, given the old and new
			// items.
			GridUtil.SelectDataBoundItem(this.grid, e.NewItem, e.OldItem);
		}

		private void OnListChanged(object sender, EventArgs e)
		{
			// The model may replace its list after a search, so the grid is rebound before
			// listeners are told.
			grid.DataSource = model.List;
			EventUtil.Invoke(ListChanged, this);
		}

		private void ModelBackgroundWorkCompleted(object sender, EventArgs e)
		{
			SetBussy(false);
		}

		private void ModelBackgroundWorkStarted(object sender, EventArgs e)
		{
			SetBussy(true);
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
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
		/// Converts the model's busy state into this control's BackgroundWorkStarted or
		/// BackgroundWorkCompleted event.
		/// </summary>
		public void SetBussy(bool value)
		{
			if (value)
			{
				EventUtil.Invoke(BackgroundWorkStarted, this);
			}
			else
			{
				EventUtil.Invoke(BackgroundWorkCompleted, this);
			}
		}

		public void SetDirty(bool value)
		{
			SetTitle(value);
		}

		private void SetTitle(bool dirty)
		{
			this.Text = title;
		}

		public void SetCurrentItemActive(bool value)
		{
			// Delete stays enabled only while a current item is active.
			buttonDelete.Enabled = value;
		}


		private void toolStripButtonSearch_Click(object sender, EventArgs e)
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

		private void buttonClear_Click(object sender, EventArgs e)
		{
			try
			{
				// Empties the filter controls, then searches with no parameters, which lists every
				// province.
				BindingUtil.ClearControls(this);
				model.Search();
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}
		#endregion

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			DeleteSelectedItems();
		}

		private void DeleteSelectedItems()
		{
			try
			{
				// Deletes the model's current item, not the grid selection, after a Yes
				// confirmation.
				Province item = model.Current;
				if (item == null)
				{
					return;
				}
				if (AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(item)) != DialogResult.Yes)
				{
					return;
				}
				// The entity is deleted before it is removed from the model. If the delete throws,
				// the list is left as it was and the error goes to ExceptionHandler.
				item.Delete();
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

		private void NewItem()
		{
			try
			{
				using (ProvincesDetailForm win = new ProvincesDetailForm(model.Clone()))
				{
					// The form starts in new-record mode. Only a dialog closed with OK in select
					// mode reports the created item.
					win.New();
					if ((win.ShowDialog() == DialogResult.OK) && selectItemMode && (ItemSelected != null))
					{
						ItemSelected(this, new EventArgs<Province>(win.Current));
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
				Province item = model.Current;
				if (item != null)
				{
					// Prints only when the model has a current item.
					EntityPrinter.Print(item);
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void nuevoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewItem();
		}

		private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteSelectedItems();
		}
	}
}
