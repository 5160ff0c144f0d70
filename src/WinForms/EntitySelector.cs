/*
 * A WinForms user control for picking an entity, built from an id text box, a read-only
 * description box, a search button and a detail button. It stores the chosen object and raises
 * events so the host can run the search and show details. UpdateLayout places the child controls
 * again whenever the description, the id box visibility or the size changes. With no description,
 * the search button widens into a labelled "Seleccionar" button. Once a description is set, the
 * search button shrinks to an icon beside the description and the detail button is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms
{	
	public class EntitySelector : System.Windows.Forms.UserControl, IInputControl
	{
		private const int BUTTON_WIDTH = 26;
		/// <summary>
		/// OnResize forces the control to this height.
		/// </summary>
		private const int CONTROL_HEIGHT = 21;

		private System.ComponentModel.IContainer components;
		private Button buttonSearch;
		private TextBox txtId;
		private Button buttonShowDetail;
		private ToolTip toolTip1;
		private TextBox txtDescription;

		public event EventHandler SelectedItemChanged;
		public event EventHandler IdTextChanged;
		public event EventHandler UserChangedIdText;
		public event EventHandler SearchButtonClick;
		public event EventHandler ShowDetailButtonClick;

		private bool idTxtVisible = true;
		private bool detailEditorEnabled = true;
		/// <summary>
		/// Set by txtId_KeyUp and exposed through IsDirty.
		/// </summary>
		private bool isDirty;
		
		public EntitySelector()
		{
			InitializeComponent();

			BackColor = Color.Transparent;

			//Eventos
			txtId.KeyUp += txtId_KeyUp;
			txtDescription.KeyDown += txtDescription_KeyDown;

			toolTip1.SetToolTip(buttonSearch, "Buscar");
			toolTip1.SetToolTip(buttonShowDetail, "Ver Detalle");

			//Debe ir despues de los eventos
			UpdateLayout();
		}

		void txtDescription_KeyDown(object sender, KeyEventArgs e)
		{
			//Borra el codigo y la descripcion
			if (e.KeyCode == Keys.Delete && !readOnly)
			{
				IdText = null;
				// This writes to the box directly instead of going through DescriptionText, so the
				// layout only collapses because of the explicit UpdateLayout call below.
				txtDescription.Text = null;
				// Setting SelectedItem raises SelectedItemChanged, while setting IdText raises
				// IdTextChanged.
				SelectedItem = null;
				UpdateLayout();
			}
		}

		void txtId_KeyUp(object sender, KeyEventArgs e)
		{
			//Se invoca en vez de usar el evento txtId.TextChanged
			//se debe evitar invocar el evento en el cambio de
			//foco con el tab
			if(e.KeyCode != Keys.Tab)
			{
				// Any key release except Tab counts as a user edit, including arrow keys that
				// change no text.
				isDirty = true;
				EventUtil.Invoke(UserChangedIdText, this);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitySelector));
			this.buttonSearch = new System.Windows.Forms.Button();
			this.txtId = new System.Windows.Forms.TextBox();
			this.buttonShowDetail = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonSearch
			// 
			this.buttonSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSearch.Location = new System.Drawing.Point(176, 0);
			this.buttonSearch.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(26, 21);
			this.buttonSearch.TabIndex = 1;
			this.buttonSearch.Text = "Seleccionar";
			this.buttonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// txtId
			// 
			this.txtId.BackColor = System.Drawing.SystemColors.Window;
			this.txtId.Location = new System.Drawing.Point(0, 0);
			this.txtId.Name = "txtId";
			this.txtId.Size = new System.Drawing.Size(38, 20);
			this.txtId.TabIndex = 0;
			// 
			// buttonShowDetail
			// 
			this.buttonShowDetail.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonShowDetail.Enabled = false;
			this.buttonShowDetail.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowDetail.Image")));
			this.buttonShowDetail.Location = new System.Drawing.Point(201, 0);
			this.buttonShowDetail.Margin = new System.Windows.Forms.Padding(0);
			this.buttonShowDetail.Name = "buttonShowDetail";
			this.buttonShowDetail.Size = new System.Drawing.Size(26, 21);
			this.buttonShowDetail.TabIndex = 3;
			this.buttonShowDetail.TabStop = false;
			this.buttonShowDetail.UseVisualStyleBackColor = true;
			this.buttonShowDetail.Click += new System.EventHandler(this.buttonShowDetail_Click);
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtDescription.Location = new System.Drawing.Point(39, 0);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.Size = new System.Drawing.Size(137, 20);
			this.txtDescription.TabIndex = 4;
			this.txtDescription.TabStop = false;
			// 
			// EntitySelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonSearch);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.buttonShowDetail);
			this.Controls.Add(this.txtId);
			this.Name = "EntitySelector";
			this.Size = new System.Drawing.Size(226, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Propiedades

		[DefaultValue(true)]
		public bool DetailEditorEnabled
		{
			get { return detailEditorEnabled; }
			set
			{
				detailEditorEnabled = value;
				// This enables the button even when nothing is selected yet. IdText and
				// SelectedItem only adjust it while this flag is true.
				buttonShowDetail.Enabled = value;
			}
		}

		public bool HasValue
		{
			get
			{
				// A typed id that was never resolved to an item still counts as a value.
				return selectedItem != null || !string.IsNullOrEmpty(IdText);
			}
		}

		public bool TxtIdReadOnly
		{
			get { return txtId.ReadOnly; }
			set { txtId.ReadOnly = value; }
		}

		public Color TextBoxesBackColor
		{
			get { return txtDescription.BackColor; }
			set
			{
				txtId.BackColor = value;
				txtDescription.BackColor = value;
			}
		}
		#endregion

		protected override void OnResize(EventArgs e)
		{
			if (this.Height != CONTROL_HEIGHT)
				this.Height = CONTROL_HEIGHT;

			base.OnResize(e);
			// This runs after the base call so the layout uses the new width.
			UpdateLayout();
		}

		public void Clear()
		{
			txtId.Text = null;
			txtDescription.Text = null;
			// These are written directly, so neither IdTextChanged nor SelectedItemChanged is
			// raised, and the detail button keeps its Enabled state.
			selectedItem = null;
			UpdateLayout();     
		}

		public void PerformSearchButtonClick()
		{
			buttonSearch.PerformClick();
		}

		public void PerformShowDetailButtonClick()
		{
			buttonShowDetail.PerformClick();
		}

		public bool IsDirty
		{
			get { return isDirty; }
		}	    

		public string IdText
		{
			get { return txtId.Text; }
			set 
			{
				//Para evitar codigos con 0 que no son validos
				if (value != "0")
				{
					txtId.Text = value;

					// Null or empty disables the detail button, while "0" leaves it as it was.
					if (detailEditorEnabled)
						buttonShowDetail.Enabled = !string.IsNullOrEmpty(txtId.Text);
				}
				else
					txtId.Text = string.Empty;

				// Raised on every assignment, including "0" and repeated values.
				EventUtil.Invoke(IdTextChanged, this);
			} 
		}

		public string DescriptionText
		{
			get { return txtDescription.Text; }
			set
			{
				txtDescription.Text = value;
				// An empty description switches the layout to the wide search button.
				UpdateLayout();
			} 
		}

		public bool IdTextBoxVisible
		{
			get { return idTxtVisible; }
			set 
			{ 
				// Assigning the current value again does nothing.
				if(idTxtVisible != value)
				{
					idTxtVisible = value;
					txtId.Visible = value; 					
					UpdateLayout();
				}
			}
		}

		private object selectedItem;
		public object SelectedItem
		{
			get { return selectedItem; }
			set 
			{
				// Object inequality compares references, so a distinct but equal object still
				// raises SelectedItemChanged.
				if(value != selectedItem)
				{
					selectedItem = value;

					if (detailEditorEnabled)
						buttonShowDetail.Enabled = value != null;

					EventUtil.Invoke(SelectedItemChanged, this);
				}
			}
		}

		private bool readOnly;
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				readOnly = value;
				txtId.ReadOnly = value;
				buttonSearch.Enabled = !value;
			}
		}

		private void UpdateLayout()
		{
			if(idTxtVisible)
			{
				txtId.Visible = true;
				// Example: with width 226 and an id box 38 wide, the description starts at 39 and
				// is 226-38-52-1 = 135 wide.
				txtDescription.Left = txtId.Width + 1;
				txtDescription.Width = this.Width - txtId.Width - (BUTTON_WIDTH * 2) - 1;				
			}
			else
			{
				txtId.Visible = false;
				txtDescription.Left = 0;
				txtDescription.Width = this.Width - (BUTTON_WIDTH * 2) - 1;
			}

			if (String.IsNullOrEmpty(txtDescription.Text))
			{
				buttonShowDetail.Visible = false;
				txtDescription.Visible = false;
				// Example: with an empty description and the id box shown, the search button goes
				// at 39 and is 226-38 = 188 wide.
				buttonSearch.Left = idTxtVisible ? txtId.Width + 1 : 0;
				buttonSearch.Width = idTxtVisible ? this.Width - txtId.Width : this.Width;
				buttonSearch.Text = "Seleccionar";
				buttonSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
				buttonSearch.ImageAlign = ContentAlignment.MiddleRight;
			}
			else
			{
				buttonShowDetail.Visible = true;
				txtDescription.Visible = true;
				// Example: with the sizes above, the search button sits at 38+135+1 = 174.
				buttonSearch.Left = idTxtVisible ?
					txtId.Width + txtDescription.Width + 1 :
					txtDescription.Width + 1;
				buttonSearch.Width = BUTTON_WIDTH;
				buttonSearch.Text = string.Empty;
				buttonSearch.TextImageRelation = TextImageRelation.Overlay;
				buttonSearch.ImageAlign = ContentAlignment.MiddleCenter;	
			}

			this.Invalidate();   
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			EventUtil.Invoke(SearchButtonClick, this);
		}

		private void buttonShowDetail_Click(object sender, System.EventArgs e)
		{
			// The click is forwarded only while the detail editor is enabled.
			if (detailEditorEnabled)
				EventUtil.Invoke(ShowDetailButtonClick, this);
		}
	}
}
