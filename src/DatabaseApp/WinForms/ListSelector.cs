/*
 * Generic modal dialog that lists entities of type T and returns the user's choice. Callers set
 * Adapter, columns and options, call Fill, show the dialog, then read SelectedItem or
 * SelectedItems after it closes with OK. MultiSelect decides both how a choice is made (checkboxes
 * or a single click) and how it is read back. An optional editor built from DetailEditorType lets
 * the user add an entity, which is then appended and returned at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sellario.WinForms;
using Sellario.WinForms.Controls;

namespace Sellario.DatabaseApp.WinForms {
    /// <summary>
    /// Each row keeps its entity in Tag, and the selection getters cast Tag back to T.
    /// </summary>
    public class ListSelector<T>: Form, IEntitySelectDialog<T> where T: Entity {
        private IContainer components = null;
        private ListViewExtended listView;
        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonNew;
        private CaptionPane captionPane1;
        private GradientPanel gradientPanel1;
        private Line line1;

        /// <summary>
        /// Starts false, but the constructor's MultiSelect = false turns it on, so one click closes
        /// the dialog by default.
        /// </summary>
        private bool selectOnOneClick = false;
        private bool autoSizeLastColumn = true;
        private IAdapter<T> adapter;
        private Type detailEditorType;
        /// <summary>
        /// Created on first use from detailEditorType and reused for every later Nuevo click.
        /// </summary>
        private Form detailEditor;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls.Add order sets z-order: gradientPanel1, added last, lies behind the caption and
        /// the OK and Cancel buttons. Its size equals ClientSize (332×377), so the 17-pixel caption
        /// covers its top and listView starts at y 24.
        /// </summary>
        private void InitializeComponent() {
            this.listView = new ListViewExtended();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.buttonNew = new Button();
            this.captionPane1 = new CaptionPane();
            this.gradientPanel1 = new GradientPanel();
            this.line1 = new Line();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Activation = ItemActivation.OneClick;
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.DataSource = null;
            this.listView.FullRowSelect = true;
            this.listView.GroupingKeyProperty = null;
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Location = new Point(71, 24);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.SelectedItem = null;
            this.listView.ShowGroups = false;
            this.listView.Size = new Size(250, 306);
            this.listView.TabIndex = 5;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.UseGroups = false;
            this.listView.View = View.Details;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(252, 345);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new Point(171, 345);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonNew.Location = new Point(12, 345);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 23);
            this.buttonNew.TabIndex = 6;
            this.buttonNew.Text = "Nuevo";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            // 
            // captionPane1
            // 
            this.captionPane1.AllowActive = false;
            this.captionPane1.AntiAlias = false;
            this.captionPane1.Dock = DockStyle.Top;
            this.captionPane1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.captionPane1.Image = null;
            this.captionPane1.InactiveGradientHighColor = Color.LightSteelBlue;
            this.captionPane1.InactiveGradientLowColor = Color.LightSlateGray;
            this.captionPane1.Location = new Point(0, 0);
            this.captionPane1.Name = "captionPane1";
            this.captionPane1.Size = new Size(332, 17);
            this.captionPane1.TabIndex = 7;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = Color.FromArgb(240, 240, 245);
            this.gradientPanel1.Controls.Add(this.line1);
            this.gradientPanel1.Controls.Add(this.listView);
            this.gradientPanel1.Controls.Add(this.buttonNew);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.GradientColor = Color.FromArgb(210, 210, 224);
            this.gradientPanel1.Location = new Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Rotation = 85F;
            this.gradientPanel1.Size = new Size(332, 377);
            this.gradientPanel1.TabIndex = 8;
            // 
            // line1
            // 
            this.line1.BorderStyle = BorderStyle.Fixed3D;
            this.line1.Location = new Point(-10, 337);
            this.line1.Name = "line1";
            this.line1.Size = new Size(391, 2);
            this.line1.TabIndex = 7;
            this.line1.Text = "line1";
            // 
            // ListSelector
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(332, 377);
            this.Controls.Add(this.captionPane1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public bool AllowAddNew {
            get {
                return buttonNew.Visible;
            }
            set {
                buttonNew.Visible = value;
            }
        }

        public ListSelector() {
            InitializeComponent();
            Shown += ListSelector_Shown;
            listView.ItemClick += listView_ItemClick;
            listView.ItemDoubleClick += listView_ItemDoubleClick;
            // Runs after the handlers are attached and sets selectOnOneClick to true, so
            // SelectOnOneClick must be set after MultiSelect to take effect.
            MultiSelect = false;
        }

        public Type DetailEditorType
        {
            get
            {
                return detailEditorType;
            }
            set
            {
                detailEditorType = value;
            }
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor, and a type that is
        /// not a Form gives null here.
        /// </summary>
        private Form DetailEditor
        {
            get
            {
                if (detailEditor == null)
                {
                    detailEditor = Activator.CreateInstance(detailEditorType) as Form;
                }

                return detailEditor;
            }
        }

        public override string Text
        {
            get
            {
                // captionPane1 is null until InitializeComponent runs, so a read made before then
                // returns an empty string.
                if (captionPane1 != null)
                {
                    return captionPane1.Caption;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (captionPane1 != null)
                {
                    captionPane1.Caption = value;
                }
                base.Text = value;
            }
        }

        public IAdapter<T> Adapter {
            get {
                return adapter;
            }
            set {
                adapter = value;
            }
        }

		public ColumnHeaderStyle ListViewColumnHeaderStyle
		{
			get
			{
				return listView.HeaderStyle;
			}
			set
			{
				listView.HeaderStyle = value;
			}
		}

        /// <summary>
        /// Adapter must be assigned first; the loaded collection replaces whatever the list showed.
        /// </summary>
        public void Fill() {
            DataSource = adapter.Load();
        }

        public void Fill(object[] parameters) {
            DataSource = adapter.Load(parameters);
        }

        /// <summary>
        /// Seleccionar el ítem al hacer clic simple.
        /// </summary>
        public bool SelectOnOneClick {
            get {
                return selectOnOneClick;
            }
            set {
                selectOnOneClick = value;
            }
        }

        public bool MultiSelect {
            get {
                return listView.MultiSelect;
            }
            set {
                listView.MultiSelect = value;
                // Checkboxes carry the choice in multi-select mode, so a click must not close the
                // dialog there.
                if (value) {
                    selectOnOneClick = false;
                    listView.CheckBoxes = true;
                } else {
                    selectOnOneClick = true;
                    listView.CheckBoxes = false;
                }
            }
        }

        public bool SelectItemMode {
            get {
                return true;
            }
            set {
                // Ignorado. Para compatibilidad con algunos EntitySelectDialogs.
            }
        }

        /// <summary>
        /// Ampliar la última columna al tamaño de la ventana.
        /// </summary>
        public bool AutoSizeLastColumn {
            get {
                return autoSizeLastColumn;
            }
            set {
                autoSizeLastColumn = value;
            }
        }

        public T SelectedItem {
            get {
                // With rows A, B and C, where B and C are checked, this returns B, the first
                // checked row in list order.
                if (MultiSelect) {
                    List<T> list = SelectedItems;
                    if (list.Count > 0) {
                        return list[0];
                    } else {
                        return default(T);
                    }
                } else {
                    if (listView.SelectedItem != null) {
                        return (T)listView.SelectedItem.Tag;
                    } else {
                        return default(T);
                    }
                }
            }
        }

        public List<T> SelectedItems {
            get {
                List<T> list = new List<T>();
                // Checked state counts in multi-select mode, and selection state counts otherwise.
                foreach (ListViewItem item in listView.Items) {
                    if (MultiSelect) {
                        if (item.Checked) {
                            list.Add((T)item.Tag);
                        }
                    } else {
                        if (item.Selected) {
                            list.Add((T)item.Tag);
                        }
                    }
                }
                return list;
            }
        }

        public System.Windows.Forms.ListView.ColumnHeaderCollection Columns {
            get {
                return listView.Columns;
            }
        }

        public IEnumerable<T> DataSource
        {
            get
            {
                return (IEnumerable<T>)listView.DataSource;
            }
            set
            {
                listView.DataSource = value;
            }
        }

        /// <summary>
        /// Follows the same rule as ItemClick, so with MultiSelect on, neither handler closes the
        /// dialog.
        /// </summary>
        private void listView_ItemDoubleClick(object sender, ListViewItemEventArgs e) {
            if (selectOnOneClick) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void listView_ItemClick(object sender, ListViewItemEventArgs e) {
            if (selectOnOneClick) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Shown fires on first display, after the caller has set columns and data.
        /// </summary>
        private void ListSelector_Shown(object sender, EventArgs e) {
            if (autoSizeLastColumn) {
                ListViewUtil.AutoSizeLastColumn(listView);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Unlike buttonCancel, buttonOk has no DialogResult set in InitializeComponent, so the
            // handler sets OK itself.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // New prepares an empty entity. ShowDialog blocks until the editor closes, and
                // then Current holds what was entered.
                IDetailControl<T> detailEditorInterfaz = DetailEditor as IDetailControl<T>;
                detailEditorInterfaz.New();

                detailEditor.ShowDialog();

                T item = detailEditorInterfaz.Current;

                // Only a saved new entity is Inserted, and any other status leaves the list and
                // the dialog as they were. The cast below needs DataSource to be an EntityList<T>.
                if (item.DbStatus == EntityDbStatus.Inserted)
                {
                    ((EntityList<T>)listView.DataSource).Add(item);
                    listView.UpdateUI();
                    // Selecting the new row makes SelectedItem return it after the dialog closes
                    // with OK.
                    listView.SelectedItem = listView.GetItem(item);
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Failures here, including a null DetailEditorType or an editor without
                // IDetailControl<T>, go to ExceptionHandler and leave the dialog open.
                ExceptionHandler.OnException(ex);
            }
        }

	}
}
