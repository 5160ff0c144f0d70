/*
 * A Windows Forms list control that shows IncidenceType records in a grid bound to a Model. It
 * lets the user create, edit and delete records through IncidenceTypesDetailForm, and can act as a
 * picker when SelectItemMode is on. Construction builds the designer layout, wires the model's
 * events to grid updates and busy notifications, then runs an initial Fill. The grid's DataSource
 * is the model's List and is rebound whenever the model reports a list change. Row clicks push
 * their index into the model's Position. Model background-work events are relayed outward through
 * SetBussy as BackgroundWorkStarted and BackgroundWorkCompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// UserControl que muestra un listado de <see cref="IncidenceType"/>
	/// </summary>
	[BrowseRight(typeof(IncidenceType))]
	public class IncidenceTypesListCtrl : UserControl, IDatabaseAppModule, IListControl<IncidenceType>
	{
		/// <summary>
		/// Shared by every instance; used for the control's Text, its caption pane and the Title
		/// property.
		/// </summary>
		private static string title = "Tipos de Incidencias";
		/// <summary>
		/// Win32 key-down message identifier; ProcessCmdKey only reacts to this message, so key-up
		/// and all other messages go straight to the base handler.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;

		/// <summary>
		/// Holds the data: its List is the grid's DataSource, and its Position and Current follow
		/// the row the user clicked.
		/// </summary>
		private Model<IncidenceType> model;
		private bool selectItemMode;
		/// <summary>
		/// Backing delegates for the public events below; the control raises them by invoking these
		/// fields, after a null check or through EventUtil.Invoke.
		/// </summary>
		private EventHandler<EventArgs<IncidenceType>> itemSelected;
		private EventHandler backgroundWorkStarted;
		private EventHandler backgroundWorkCompleted;
		private EventHandler listChanged;
		/// <summary>
		/// Any change it reports re-runs Fill.
		/// </summary>
		private ControlValueChangeTracker changesTracker;

		#region Propiedades

		/// <summary>
		/// Evento producido cuando se selecciona un <see cref="IncidenceType"/> 
		/// del listado cuando se está en modo de selección de elemento (<see cref="selectItemMode"/>)
		/// </summary>
		public event EventHandler<EventArgs<IncidenceType>> ItemSelected
		{
			add { itemSelected += value; }
			remove { itemSelected -= value; }
		}

		/// <summary>
        /// Evento producido cuando comienza un proceso en segundo plano
		/// </summary>
        public event EventHandler BackgroundWorkStarted
        {
            add { backgroundWorkStarted += value; }
            remove { backgroundWorkStarted -= value; }
        }

		/// <summary>
        /// Evento producido cuando acaba un proceso en segundo plano
		/// </summary>
        public event EventHandler BackgroundWorkCompleted
        {
            add { backgroundWorkCompleted += value; }
            remove { backgroundWorkCompleted -= value; }
        }

		/// <summary>
		/// Evento producido cuando se modifica la lista contenida en <see cref="List"/>
		/// </summary>
		public event EventHandler ListChanged
		{
			add { listChanged += value; }
			remove { listChanged -= value; }
		}

		/// <summary>
		/// Obtiene el título del control
		/// </summary>
		public string Title
		{ 
			get { return title; }
		}

		/// <summary>
		/// Indica si el control está en modo de selección de elemento. En este modo
		/// al seleccionar un elemento del listado se producirá el evento <see cref="ItemSelected"/>
		/// </summary>
		/// <value><b>false</b> por defecto</value>
		public bool SelectItemMode
		{ 
			get { return selectItemMode; }
			set { selectItemMode = value; }
		}

		/// <summary>
		/// Barra de herramientas
		/// </summary>
		public ToolStrip ToolStrip
		{
			get { return toolStrip1;}
		}

		/// <summary>
		/// Barra de menú
		/// </summary>
		public MenuStrip MenuStrip
		{
			get { return menuStrip1; }
		}

		/// <summary>
		/// Obtiene o establece el elemento seleccionado en el listado
		/// </summary>
		public IncidenceType Current
		{
			get 
			{
				// Only the first selected row counts; with no selection, or with a row bound to
				// something other than an IncidenceType, the result is null.
				if (grid.SelectedRows.Count <= 0)
					return null;

				return grid.SelectedRows[0].DataBoundItem as IncidenceType;
			}
			set 
			{
				// Every row whose bound object is the same reference as value is selected and
				// scrolled into view; with null or an item not in the grid, nothing changes.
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
		/// Obtiene la lista de elementos <see cref="IncidenceType"/> mostrados,
		/// que coincide con <see cref="Model.List"/> del <see cref="Model"/>
		/// contenido en la propiedad <see cref="Model"/>
		/// </summary>
		public EntityList<IncidenceType> List
		{
			// The same object the grid is bound to, so changes made through it show in the grid.
			get { return this.model.List; }
		}

		#endregion

		/// <summary>
		/// Inicializa la ventana e inicia la búsqueda
		/// </summary>
		public IncidenceTypesListCtrl()
		{
			// Order matters: the designer controls must exist before Init wires them, and Init
			// must attach the model handlers before Fill so that the first result rebinds the grid
			// and raises ListChanged.
			InitializeComponent();
			this.Init();
			this.Fill();
		}

		private void Init()
		{
			// The model comes first because InitUI binds the grid to model.List.
			this.InitModel();
			this.InitUI();
			this.InitChangesTracker();
			this.InitSearchShorcutKeys();
			this.InitEntitySelectorManagers();
		}

		/// <summary>
		/// Inicializa el modelo de datos
		/// </summary>
		protected virtual void InitModel()
		{
			this.model = new Model<IncidenceType>(IncidenceTypesDb.Adapter);
			// Each model event is forwarded: work start and end go to SetBussy, list replacement
			// to a grid rebind, position changes to the grid selection and item changes to a row
			// refresh.
			this.model.BackgroundWorkStarted += new EventHandler(this.ModelBackgroundWorkStarted);
			this.model.BackgroundWorkCompleted += new EventHandler(this.ModelBackgroundWorkCompleted);
			this.model.ListChanged += new EventHandler(this.OnListChanged);
			this.model.PositionChanged += new EventHandler<PositionChangedEventArgs<IncidenceType>>(this.model_PositionChanged);
			this.model.ItemChanged += new EventHandler<EventArgs<IncidenceType>>(this.model_ItemChanged);
		}
        
		private void InitSearchShorcutKeys()
		{ 
		}

		/// <summary>
		/// Inicializa y devuelve un <see cref="ParameterCollection"/> con los parámetros
		/// seleccionados para búsqueda de elementos
		/// </summary>
		public ParameterCollection GetSearchParameters()
		{
			// Returned empty, so Fill searches with no parameters.
			ParameterCollection pc = new ParameterCollection();
			return pc;
		}


		/// <summary>
		/// Inicializa los selectores de elementos
		/// </summary>
		private void InitEntitySelectorManagers()
		{ 
		}


		#region Métodos protegidos

		/// <summary>
		/// Inicializa los objetos de interfaz de usuario
		/// </summary>
		private void InitUI()
		{
			this.Text = title;
			// The menu strip stays hidden; commands come from the tool strip and from the keyboard
			// shortcuts in ProcessCmdKey.
			menuStrip1.Visible = false;
			this.captionPane1.Text = title;
			
			IncidenceTypesGridStyles.Apply(this.grid);
			
			this.grid.DataSource = this.model.List;
			this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
			this.grid.CellMouseEnter += new DataGridViewCellEventHandler(this.grid_CellMouseEnter);
			this.grid.CellMouseLeave += new DataGridViewCellEventHandler(this.grid_CellMouseLeave);
		}

		private void InitChangesTracker()
		{
			this.changesTracker = new ControlValueChangeTracker();
			this.changesTracker.ControlChanged += new EventHandler(this.changesTracker_ControlChanged);
		}

		private void changesTracker_ControlChanged(object sender, EventArgs e)
		{
			this.Fill();
		}

		private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (this.selectItemMode)
			{
				this.grid.Cursor = Cursors.Default;
			}
		}
		private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			// The hand cursor appears only in select mode, where a single click picks the row.
			if (this.selectItemMode)
			{
				this.grid.Cursor = Cursors.Hand;
			}
		}

		/// <summary>
		/// Maneja las pulsaciones de teclas
		/// </summary>
		protected override bool ProcessCmdKey( ref Message msg, Keys keyData)
		{ 
			// The first two cases both click the Delete button, and Ctrl+N clicks the New button;
			// returning true stops further processing of the key, and any other key goes to the
			// base class.
			if (msg.Msg == WM_KEYDOWN)
			{ 
				switch (keyData)
				{
					case (Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control):
					case (Keys.D | Keys.Control):
						this.buttonDelete.PerformClick();
						return true;
					case (Keys.N | Keys.Control):
						this.buttonNew.PerformClick();
						return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}


		private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// The model's Position takes the clicked row index before any picking, so
			// model.Current matches the row that later actions such as delete and print use.
			this.model.Position = e.RowIndex;

			// Header clicks give a row index of -1 and never raise ItemSelected; the event also
			// needs a resolved item and at least one subscriber.
			if(this.selectItemMode && e.RowIndex >= 0)
			{
				IncidenceType incidenceType = this.GetRowItem(e.RowIndex);

				if (incidenceType != null && this.itemSelected != null)
				{
					itemSelected(this, new EventArgs<IncidenceType>(incidenceType));
				}
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{ 			
			// Header double-clicks (row index -1) are ignored.
			if (e.RowIndex < 0)
				return;
			
			this.ShowItem(e.RowIndex);
		}

		/// <summary>
		/// Obtiene la <see cref="IncidenceType"/> en la fila indicada
		/// </summary>
		/// <returns>
		/// La <see cref="IncidenceType"/> encontrada en la fila indicada, o 
		/// <b>null</b> en caso de no haber encontrado ninguna
		/// </returns>
		private IncidenceType GetRowItem(int index)
		{
			// GridUtil resolves the row's bound object; the as-cast yields null for anything that
			// is not an IncidenceType.
			return GridUtil.GetDataBountItem(this.grid, index) as IncidenceType;
		}

		/// <overloads>
		/// Busca elementos que cumplan las condiciones establecidas en
		/// los parámetros de búsqueda y muestra los resultados en pantalla.
		/// </overloads>
		/// <summary>
		/// Busca elementos que cumplan los parámetros.
		/// </summary>
		public void Search(params object[] parameters)
		{
			try
			{
				this.model.Search(parameters);
			}
			catch (Exception ex)
			{
				// Exceptions go to ExceptionHandler instead of propagating to the caller.
				ExceptionHandler.OnException(ex);
			}
		}

		/// <summary>
		/// Busca elementos que cumplan con los parámetros establecidos en los controles de búsqueda.
		/// </summary>
		public void Fill()
		{
			try
			{
				// Called from the constructor and after every tracked control change; failures are
				// reported through ExceptionHandler rather than thrown.
				model.Search(this.GetSearchParameters().ToObjectArray());
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		#endregion

		#region Eventos de controles

		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Suppressing the key press keeps the grid from moving to the next row before the
				// editor opens.
				e.SuppressKeyPress = true;
				this.EditSelectedItem();
			}
		}
		
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			this.EditSelectedItem();
		}
		
		private void EditSelectedItem()
		{
			// Uses the first selected row; nothing happens when no row is selected.
			if (this.grid.SelectedRows.Count > 0)
			{
				this.ShowItem(this.grid.SelectedRows[0].Index);
			}
		}
		
		/// <summary>
		/// Muestra el elemento en la fila indicada en el detalle de <see cref="IncidenceType">Elementos</see>
		/// </summary>
		private void ShowItem(int index)
		{
			IncidenceType incidenceType = this.GetRowItem(index);
	
			if (incidenceType != null)
			{
				try
				{
					// The detail form gets a clone of the model and is disposed when the dialog
					// closes; the item shown is the one bound to the clicked row.
					using (IncidenceTypesDetailForm f = new IncidenceTypesDetailForm(this.model.Clone()))
					{
						f.Current = incidenceType;
						f.ShowDialog();
					}
				}
				catch (Exception ex)
				{
					ExceptionHandler.OnException(ex);
				}
			}
		}


		private void model_ItemChanged(object sender, EventArgs<IncidenceType> e)
		{
			// Resets that item in the bound list so the grid can redisplay its row with the
			// changed values.
			this.model.List.ResetItem(e.Item);
		}

		private void model_PositionChanged(object sender, PositionChangedEventArgs<IncidenceType> e)
		{
			// Moves the grid selection from the old item to the new one, so position changes made
			// by the model show in the grid.
			GridUtil.SelectDataBoundItem(this.grid, e.NewItem, e.OldItem);
		}

		private void OnListChanged(object sender, EventArgs e)
		{
			// The grid is rebound because the model may hand out a new List after a search;
			// without this it would keep showing the old one.
			this.grid.DataSource = this.model.List;
			
			// Invocar al evento ListChanged
			EventUtil.Invoke(listChanged, this);
		}
		
		

		private void ModelBackgroundWorkCompleted(object sender, EventArgs e)
		{
			// Model work completion maps to SetBussy(false), which raises BackgroundWorkCompleted.
			this.SetBussy(false);
        }

		private void ModelBackgroundWorkStarted(object sender, EventArgs e)
		{
			// Model work start maps to SetBussy(true), which raises BackgroundWorkStarted.
			this.SetBussy(true);
        }

		#endregion

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter starts a SearchAsync with the current parameters; errors here are shown in
				// a message box instead of going through ExceptionHandler.
				e.SuppressKeyPress = true;

				try
				{
					this.model.SearchAsync(this.GetSearchParameters().ToObjectArray());
				}
				catch(Exception ex)
				{
					AppMsgBox.ShowError(ex.Message);					
				}
			}
		}

		#region IDatabaseAppModule Members

		/// <summary>
        /// Establece el estado de actividad del formulario. En un estado de actividad
        /// se pueden realizar operaciones sobre ella
		/// </summary>
        public void SetBussy(bool value)
        {
			// true raises BackgroundWorkStarted and false raises BackgroundWorkCompleted; no other
			// state changes here.
			if (value == true)
				EventUtil.Invoke(backgroundWorkStarted, this);
			else
				EventUtil.Invoke(backgroundWorkCompleted, this);
        }
		
		/// <summary>
		/// Establece el estado de actualización del formulario.
		/// </summary>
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
			// Delete can only be clicked while the current item is active.
			this.buttonDelete.Enabled = value;		
		}

		#endregion

		private void toolStripButtonSearch_Click(object sender, EventArgs e)
		{
			try
			{
				this.model.SearchAsync(this.GetSearchParameters().ToObjectArray());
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
				// The search controls are cleared first, then the model searches with no
				// parameters to show every record.
				BindingUtil.ClearControls(this);
				this.model.Search();
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedItems();
		}
		
		private void DeleteSelectedItems()
		{
			try
			{
				// Deletes model.Current, which follows the last clicked row, rather than reading
				// the grid selection; with no current item nothing happens.
				IncidenceType incidenceType = this.model.Current;
				
				if (incidenceType == null)return;

				// Confirmar el borrado	
				DialogResult dr = AppMsgBox.ShowQuestion(EntityFormatter.GetDeleteConfirmation(incidenceType));
				// Any answer other than Yes cancels the deletion.
				if (!DialogResult.Yes.Equals(dr))return;  
				
				this.model.DeleteAsync(incidenceType);
			}
			catch(Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			this.NewItem();
		}
		
		private void NewItem()
		{
			try
			{
				// The new item is built in a cloned model. When the dialog returns OK in select
				// mode with subscribers present, the new item is raised through ItemSelected so
				// the picker receives it directly.
				using (IncidenceTypesDetailForm f = new IncidenceTypesDetailForm(this.model.Clone()))
				{
					f.New();
					if (f.ShowDialog() == DialogResult.OK && this.selectItemMode && this.itemSelected != null)
					{
						this.itemSelected(this, new EventArgs<IncidenceType>(f.Current));
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			try
			{
				// Prints the model's current item; does nothing when there is none.
				IncidenceType item = this.model.Current;
				if (item != null)
					EntityPrinter.Print(item);
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		private void nuevoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same action as the New toolbar button.
			this.NewItem();
		}

		private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same action as the Delete toolbar button and its keyboard shortcuts.
			this.DeleteSelectedItems();
		}


		#region GUI

		private System.ComponentModel.IContainer components;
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
		/// Libera los recursos utilizados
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
		/// Designer layout. Controls are added with the grid first and toolStripPanel1 last, and
		/// docking places the last added first. So the top-docked panels stack at Y 0, 49 and 75
		/// (heights 49, 26 and 103), and the fill-docked grid takes the rest: it starts at Y 178
		/// and is 123 pixels high in the 301-pixel control.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncidenceTypesListCtrl));
			this.grid = new DataGridView();
			this.gradientPanel1 = new GradientPanel();
			this.pictureBox1 = new PictureBox();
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
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.toolStripPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Location = new Point(0, 178);
			this.grid.Name = "grid";
			this.grid.Size = new Size(870, 123);
			this.grid.TabIndex = 3;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
			this.gradientPanel1.Controls.Add(this.pictureBox1);
			this.gradientPanel1.Dock = DockStyle.Top;
			this.gradientPanel1.GradientColor = Color.FromArgb(215, 215, 229);
			this.gradientPanel1.Location = new Point(0, 75);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Rotation = 90F;
			this.gradientPanel1.Size = new Size(870, 103);
			this.gradientPanel1.TabIndex = 56;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new Point(11, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(80, 84);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 31;
			this.pictureBox1.TabStop = false;
			// 
			// captionPane1
			// 
			this.captionPane1.AllowActive = false;
			this.captionPane1.AntiAlias = false;
			this.captionPane1.Caption = "Búsqueda";
			this.captionPane1.Dock = DockStyle.Top;
			this.captionPane1.Font = new Font("Tahoma", 13F, FontStyle.Bold);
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
			this.nuevoToolStripMenuItem.ShortcutKeys = Keys.N | Keys.Control;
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
			this.eliminarToolStripMenuItem.ShortcutKeys = Keys.D | Keys.Control;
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
			this.toolStripPanel1.Controls.Add(this.menuStrip1);
			this.toolStripPanel1.Controls.Add(this.toolStrip1);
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
			this.toolStrip1.Size = new Size(344, 25);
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
			// IncidenceTypesListCtrl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.gradientPanel1);
			this.Controls.Add(this.captionPane1);
			this.Controls.Add(this.toolStripPanel1);
			this.Name = "IncidenceTypesListCtrl";
			this.Size = new Size(870, 301);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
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
