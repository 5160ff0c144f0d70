using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Sellario.WinForms
{
	/// <summary>
	/// Menú de estilo Outlook. Utiliza un panel con opciones del tipo arbol y una botonera
	/// Cuando se clickea en un item de la botonera, se presentarán las opciones 
	/// disponibles en el arbol segun lo especificado en la propiedad Items.
	/// </summary>
	public class OutlookPanel : UserControl
	{
		OutlookPanelItem selectedItem;
		List<OutlookPanelItem> items;
		ImageList imageList;
		private readonly Color backColor = Color.FromArgb(124, 124, 148);
		private bool setSelectedItemTextOnCaptionPane = true;
		private TreeViewAction selectAction;

		public event EventHandler<EventArgs<OutlookPanelItem>> ItemSelected;

		/// <summary>
		/// Invocado antes de seleccionar un ítem.
		/// </summary>
		public event EventHandler<CancelEventArgs<OutlookPanelItem>> BeforeItemSelect;

		/// <summary>
		/// Setea el texto del CaptionPane con el contenido del ítem que se 
		/// selecciona
		/// </summary>
		public bool SetSelectedItemTextOnCaptionPane
		{
			get
			{
				return setSelectedItemTextOnCaptionPane;
			}
			set
			{
				setSelectedItemTextOnCaptionPane = value;
			}
		}

		private bool outlookPanelOnTop;
		/// <summary>
		/// Position of the outlookPanel within the control
		/// </summary>
		public bool OutlookPanelOnTop
		{
			get{return outlookPanelOnTop;}
			set
			{
				outlookPanelOnTop = value;
				// Only the bar moves; the caption stays docked at the top and the tree panel fills
				// the space left between them.
				outlookBar.Dock = (value ? DockStyle.Top : DockStyle.Bottom);
			}
		}

		public OutlookPanel()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so this color replaces the AppWorkspace color
			// the designer code assigns to the bar.
			outlookBar.BackColor = backColor;

			// Register events
			outlookBar.Click += new OutlookBar.ButtonClickEventHandler(outlookBar_Click);
			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			treeView.BeforeSelect += new TreeViewCancelEventHandler(treeView_BeforeSelect);
		}

		private void OutlookPanel_BeforeItemSelect(object sender, CancelEventArgs<OutlookPanelItem> e)
		{
		}

		private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Mono gives the action only here: its AfterSelect says Unknown even for a key.
			selectAction = e.Action;
		}

		/// <summary>
		/// Retrieves and set the selected item.
		/// 
		/// Retorna el ítem actualmente seleccionado
		/// </summary>
		public OutlookPanelItem SelectedItem
		{
			get
			{
				return selectedItem;
   			}
			// Only a root item whose text matches a button moves the bar selection and reloads the
			// tree and caption. For a child or null item only the field changes. Listeners are
			// notified in both cases, after the field is set.
			set
			{
				selectedItem= value;

				// Select button
				OutlookBarButton button = FindButton(value);
				if(button!=null)
				{
					outlookBar.SelectedButton = button;
					UpdateSelectedItem();
				}

				// Notificación
				OnSelectedItem(selectedItem);
			}
		}

		/// <summary>
		/// Agrega un ítem a la raíz de OutlookPanel
		/// </summary>
		/// <param name="text">Texto que mostrará ítem. Ej: Main, Reports</param>
		/// <remarks>
		/// Para agregar un ítem como hijo de otro ítem existente, utilizar el 
		/// método Add(string text, int? imageIndex, object tag, params string[] path)
		/// </remarks>
		public void Add(string text)
		{
			// The trailing null binds to path as a null array, not as an array holding null, so
			// the item is added at the root.
			Add(text, null, null, null);
		}
		/// <summary>
		/// Agrega un ítem a la raíz de OutlookPanel
		/// </summary>
		/// <param name="imageIndex">Indice de imagen que sera mostrada al lado del texto</param>
		/// <param name="text">Texto que mostrará ítem. Ej: Main, Reports</param>
		/// <remarks>
		/// Para agregar un ítem como hijo de otro ítem existente, utilizar el 
		/// método Add(string text, int? imageIndex, object tag, params string[] path)
		/// </remarks>
		public void Add(string text, int? imageIndex)
		{
			Add(text, imageIndex, null, null);
		}

		/// <summary>
		/// Agrega un ítem a la raíz de OutlookPanel
		/// </summary>
		/// <param name="image">Imagen que sera mostrada al lado del texto</param>
		/// <param name="text">Texto que mostrará ítem. Ej: Main, Reports</param>
		/// <remarks>
		/// Para agregar un ítem como hijo de otro ítem existente, utilizar el 
		/// método Add(string text, int? imageIndex, object tag, params string[] path)
		/// </remarks>
		public void Add(string text, Image image)
		{
			Add(text, image, null);
		}

		/// <summary>
		/// Agrega un ítem a la raíz de OutlookPanel
		/// </summary>
		/// <param name="image">Imagen que sera mostrada al lado del texto</param>
		/// <param name="text">Texto que mostrará ítem. Ej: Main, Reports</param>
		/// <param name="tag">Asocia datos personalizados al ítem</param>
		/// <remarks>
		/// Para agregar un ítem como hijo de otro ítem existente, utilizar el 
		/// método Add(string text, int? imageIndex, object tag, params string[] path)
		/// </remarks>
		public void Add(string text, Image image, object tag)
		{
			OutlookPanelItem item = new OutlookPanelItem(text, image);
			item.Tag= tag;
			Items.Add(item);
		}

		/// <summary>
		/// Agrega un ítem a la raíz de OutlookPanel
		/// </summary>
		/// <param name="imageIndex">Indice de imagen que sera mostrada al lado del texto</param>
		/// <param name="text">Texto que mostrará ítem. Ej: Main, Reports</param>
		/// <param name="tag">Asocia datos personalizados al ítem</param>
		/// <param name="path">Lista de valores siendo el valor anterior el ítem padre para el ítem actual</param>
		public void Add(string text, int? imageIndex, object tag, params string[] path)
		{
			// Calling this overload with no path arguments gives an empty array rather than null,
			// and that is also treated as the root.
			OutlookPanelItem item = new OutlookPanelItem(text, imageIndex, tag);

			if (path == null || path.Length == 0) 
			{
				Items.Add(item);
			}
			else
			{
				// Lo pongo como ítem hijo del ítem encontrado
				OutlookPanelItem parentItem = FindItem(path);
				// FindItem throws when any segment is missing, so parentItem is never null here.
				item.ParentItem = parentItem;
				parentItem.ChildItems.Add(item);
			}
		}

		/// <summary>
		/// Busca un ítem utilizando un path (ruta) partiendo de los ítems de Root.
		/// </summary>
		/// <param name="path">El valor anterior es el padre del actual</param>
		public OutlookPanelItem FindItem(string[] path)
		{
			// Each segment matches the first item whose Text equals it exactly, so a duplicate
			// text at one level hides the later items. For example, {"Reports", "Sales"} finds the
			// root "Reports" and then its child "Sales".
			OutlookPanelItem item= null;

			// Validación
			if (path == null || path.Length == 0) 
			{
				throw new ArgumentException();
			}

			// Buscar la posición inicial
			foreach(OutlookPanelItem i in Items)
			{
				if(i.Text== path[0])
				{
					item= i;
					break;
				}
			}

			AssertValidItem(item, path[0]);

			// Buscar ítems hijos
			if (path.Length > 1)
			{
				for(int j=1; j< path.Length; j++)
				{
					item= FindChildItem(item, path[j]);

					AssertValidItem(item, path[j]);
				}
			}
					
			return item;
		}

		private void AssertValidItem(OutlookPanelItem item, string path)
		{
			if(item ==null)
			{
				string str= string.Format("Can not find element '{0}' int the menu", path);
				throw new Exception(str);
			}
		}

		private OutlookPanelItem FindChildItem(OutlookPanelItem item, string childText)
		{
			foreach(OutlookPanelItem i in item.ChildItems)
			{
				if(i.Text== childText)
				{
					return i;
				}
			}
			return null;
		}

		/// <summary>
		/// Busca un ítem están en la OutlookBar
		/// </summary>
		/// <param name="item">Ítem cuyo texto está en el botón</param>
		private OutlookBarButton FindButton(OutlookPanelItem item)
		{
			// No se puede encontrar
			if(item ==null || item.ParentItem!=null)
			{
				// Child items never get a button; UpdateButtons creates buttons only for root
				// items.
				return null;
			}

			// Buscar en botones
			foreach(OutlookBarButton button in outlookBar.Buttons)
			{
				// Buttons are matched by text, so the first button with that text wins even if its
				// Tag holds another item.
				if(button.Text == item.Text)
				{
					
					return button;
				}
			}

			return null;
		}

		/// <summary>
		/// ImageList utilizada para mostrar una imágen al lado del texto del ítem
		/// </summary>
		public ImageList ImageList
		{
			get{return imageList;}
			set
			{
				imageList = value;
				// Buttons read this list only inside UpdateButtons, so set it before that call,
				// while the tree uses it directly.
				this.treeView.ImageList = value;
			}
		}

		/// <summary>
		/// Notifica que se hizo click en un item del arbol
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// CreateNode stores the item in Tag. The tree selection has already happened, so a
			// cancel from BeforeItemSelect only suppresses ItemSelected here.
			// Only a node the user chose opens its item. Mono also selects nodes by itself, with
			// no action, when the nodes are rebuilt or when the tree takes the focus.
			if (selectAction == TreeViewAction.Unknown)
			{
				return;
			}
			OutlookPanelItem item= e.Node.Tag as OutlookPanelItem;
			OnSelectedItem(item);
		}

		/// <summary>
		/// Notifica que se hizo click en un ítem
		/// </summary>
		/// <returns>Si devuelve falso no hace nada, por que fué
		/// cancelado vía evento</returns>
		private bool OnSelectedItem(OutlookPanelItem item)
		{
			// Preguntar si el evento fue cancelado
			if(BeforeItemSelect!=null)
			{
				CancelEventArgs<OutlookPanelItem> cancelEventArgs= new CancelEventArgs<OutlookPanelItem>(item);
				// BeforeItemSelect is raised even for a null item, while ItemSelected below is
				// raised only for a non-null one.
				BeforeItemSelect(this, cancelEventArgs);

				if(cancelEventArgs.Cancel) 
				{
					return false;
				}
			}
			
			// Notificar Item Seleccionado
			if(item !=null && ItemSelected!=null)
			{
				ItemSelected(this, new EventArgs<OutlookPanelItem>(item));
			}
			return true;
		}

		/// <summary>
		/// Notifica las acciones
		/// </summary>
		private void outlookBar_Click(object sender, OutlookBar.ButtonClickEventArgs e)
		{
			// Asegurar que haya un botón seleccionado
			if(e.SelectedButton!=null)
			{
				OutlookPanelItem item= e.SelectedButton.Tag as OutlookPanelItem;

				// Notificar click en ítem y cancelar si es necesario
				e.Cancel = !OnSelectedItem(item);

				// The tree and caption are refreshed only when no listener cancelled, and the same
				// result goes back to the bar through e.Cancel.
				if(!e.Cancel)
				{
					selectedItem= item;
					UpdateSelectedItem();
				}
			}
		}

		/// <summary>
		/// Devuelve la lista de Ítems contenidos en el Panel
		/// </summary>
		public List<OutlookPanelItem> Items
		{
			get
			{
				// The list is created on first access, so Items is never null and Add works before
				// any other setup.
				if(items==null) 
				{
					items=new List<OutlookPanelItem>();
				}
				return items;
			}
		}

		/// <summary>
		/// Actualiza los botones del OutlookBar basado en los ítem del nivel 0
		/// </summary>
		public void UpdateButtons()
		{
			// Eliminar botones anteriores
			outlookBar.Buttons.Clear();

			// Recorrer ítems base
			foreach(OutlookPanelItem item in Items)
			{
				// Each call discards and rebuilds every button, and changes to Items show on the
				// bar only after it runs. Tag keeps the item so outlookBar_Click can read it back.
				OutlookBarButton botton= new OutlookBarButton(outlookBar);
				botton.Text= item.Text;
				botton.Tag= item;

				// An Image wins over ImageIndex. The index is used only if ImageList was set
				// before this call, and an index outside the list throws.
				if(item.Image !=null)
				{
					botton.Image= item.Image;
				}
				else if(item.ImageIndex!=null && imageList!=null)
				{
					botton.Image= imageList.Images[item.ImageIndex.Value];
				}
			
				outlookBar.Buttons.Add(botton);
			}
		}

		/// <summary>
		/// Actualiza el panel del TreeView basado en el ítem actual. Utilizar luego de
		/// cambiar los botones del OutlookBar
		/// </summary>
		private void UpdateSelectedItem()
		{
			// Cargar nodos del TreeView en base a OutlookPanelItem
			if (selectedItem != null)
			{
				// Only the children of the selected item become nodes, and the item itself appears
				// in the caption. A null selection leaves the tree and caption unchanged.
				treeView.Nodes.Clear();
				treeView.Nodes.AddRange(CreateNodes(selectedItem.ChildItems));

				if (setSelectedItemTextOnCaptionPane)
				{
					this.captionPane.Text = selectedItem.Text;
				}
			}
		}

		private TreeNode[] CreateNodes(List<OutlookPanelItem> items)
		{
			List <TreeNode> nodes= new List<TreeNode>();
			
			// Agregar los nodos hijos de los ítems pasados
			foreach(OutlookPanelItem item in items)
			{
				TreeNode node= CreateNode(item);

				if(item.ChildItems.Count>0)
				{
					// The recursion mirrors the item tree, so nodes nest exactly as deep as the
					// items.
					node.Nodes.AddRange(CreateNodes(item.ChildItems));
				}
				nodes.Add(node);
			}

			return nodes.ToArray();
		}

		private TreeNode CreateNode(OutlookPanelItem item)
		{	
			TreeNode node= new TreeNode(item.Text);

			if(item.ImageIndex!=null) 
			{
				// Imagen que se mostrará al lado del texto
				node.ImageIndex=item.ImageIndex.Value;
				// Using the same index for the selected state keeps the icon from changing;
				// otherwise the node falls back to the tree's own selected image index.
				node.SelectedImageIndex=item.ImageIndex.Value;
			}

			node.Tag= item;
			return node;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.treeView = new System.Windows.Forms.TreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.outlookBar = new Sellario.WinForms.OutlookBar();
			this.captionPane = new Sellario.WinForms.Controls.CaptionPane();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.treeView.BackColor = System.Drawing.Color.White;
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeView.HideSelection = false;
			this.treeView.ItemHeight = 19;
			this.treeView.Location = new System.Drawing.Point(8, 7);
			this.treeView.Name = "treeView";
			this.treeView.ShowLines = false;
			this.treeView.Size = new System.Drawing.Size(183, 220);
			this.treeView.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.treeView);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(1, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(199, 234);
			this.panel1.TabIndex = 3;
			// 
			// outlookBar
			// 
			this.outlookBar.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.outlookBar.ButtonHeight = 30;
			this.outlookBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.outlookBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.outlookBar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.outlookBar.GradientButtonDark = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(147)))), ((int)(((byte)(177)))));
			this.outlookBar.GradientButtonHoverDark = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(192)))), ((int)(((byte)(91)))));
			this.outlookBar.GradientButtonHoverLight = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
			this.outlookBar.GradientButtonLight = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(226)))), ((int)(((byte)(236)))));
			this.outlookBar.GradientButtonSelectedDark = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(150)))), ((int)(((byte)(21)))));
			this.outlookBar.GradientButtonSelectedLight = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
			this.outlookBar.Location = new System.Drawing.Point(1, 261);
			this.outlookBar.Name = "outlookBar";
			this.outlookBar.SelectedButton = null;
			this.outlookBar.Size = new System.Drawing.Size(199, 67);
			this.outlookBar.TabIndex = 2;
			// 
			// captionPane
			// 
			this.captionPane.AllowActive = false;
			this.captionPane.AntiAlias = false;
			this.captionPane.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionPane.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
			this.captionPane.ForeColor = System.Drawing.Color.White;
			this.captionPane.Image = null;
			this.captionPane.InactiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
			this.captionPane.InactiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(111)))), ((int)(((byte)(145)))));
			this.captionPane.Location = new System.Drawing.Point(1, 1);
			this.captionPane.Name = "captionPane";
			this.captionPane.Size = new System.Drawing.Size(199, 26);
			this.captionPane.TabIndex = 0;
			// 
			// OutlookPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.outlookBar);
			this.Controls.Add(this.captionPane);
			this.Name = "OutlookPanel";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(201, 329);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private TreeView treeView;
		private OutlookBar outlookBar;
		private Sellario.WinForms.Controls.CaptionPane captionPane;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
	}
}
