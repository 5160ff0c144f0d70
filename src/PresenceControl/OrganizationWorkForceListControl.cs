/*
 * Shows the organization tree beside the staff of the selected node. Selecting a node reloads the
 * employee grid through EmployeesDb for that node's Id. Double-clicking a node edits it in
 * OrganizationDetailForm and saves it, and double-clicking an employee opens that employee's form
 * and then reloads the grid. Busy state only switches the wait cursor and raises the host's
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;
using Sellario.WinForms.Controls;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Módulo "Organización": el árbol de centros (añadir, renombrar y quitar con su menú, editar
    /// con doble clic) y la plantilla del centro elegido, cuyos empleados se abren en su ficha.
    /// </summary>
    [BrowseRight(typeof(Organization))]
    public class OrganizationWorkForceListControl : UserControl, IDatabaseAppModule
    {
        private static string title = "Organización";

        private OrganizationTreeControl treeControl;
        private DataGridView gridEmployees;
        private CaptionPane captionPane1;
        private ToolStrip toolStrip1;
        private MenuStrip menuStrip1;

        /// <summary>
        /// The handlers are attached before LoadItems, so any selection made while the tree loads
        /// already fills the grid.
        /// </summary>
        public OrganizationWorkForceListControl()
        {
            InitializeComponent();
            Text = title;
            captionPane1.Text = title;
            EmployeesGridStyles.Apply(gridEmployees);
            treeControl.EditMode = true;
            treeControl.ItemSelected += delegate { ShowWorkForce(); };
            treeControl.ItemDoubleClick += treeControl_ItemDoubleClick;
            gridEmployees.CellDoubleClick += gridEmployees_CellDoubleClick;
            treeControl.LoadItems();
        }

        #region IDatabaseAppModule Members

        public event EventHandler BackgroundWorkStarted;
        public event EventHandler BackgroundWorkCompleted;

        public string Title
        {
            get { return title; }
        }

        public ToolStrip ToolStrip
        {
            get { return toolStrip1; }
        }

        public MenuStrip MenuStrip
        {
            get { return menuStrip1; }
        }

        public void SetBussy(bool value)
        {
            // Unlike the movements list, this also shows the wait cursor over the whole control.
            UseWaitCursor = value;
            EventUtil.Invoke(value ? BackgroundWorkStarted : BackgroundWorkCompleted, this);
        }

        public void SetDirty(bool value)
        {
        }

        public void SetCurrentItemActive(bool value)
        {
        }

        #endregion

        /// <summary>
        /// Los empleados cuyo departamento es el centro elegido.
        /// </summary>
        private void ShowWorkForce()
        {
            // With no node selected, or a node whose Tag is not an Organization, the DataSource
            // becomes null and the grid is cleared.
            try
            {
                Organization organization = treeControl.TreeView.SelectedNode == null ? null : treeControl.TreeView.SelectedNode.Tag as Organization;
                gridEmployees.DataSource = organization == null ? null : EmployeesDb.Load("department", organization.Id);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// The tree control sends the double-clicked TreeNode as the sender. The form edits that
        /// same Organization object, and only an OK result saves it and refreshes the node's label
        /// from its Description.
        /// </summary>
        private void treeControl_ItemDoubleClick(object sender, EventArgs e)
        {
            TreeNode node = sender as TreeNode;
            Organization organization = node == null ? null : node.Tag as Organization;
            if (organization == null)
                return;
            try
            {
                using (OrganizationDetailForm form = new OrganizationDetailForm())
                {
                    form.Current = organization;
                    if (form.ShowDialog() != DialogResult.OK)
                        return;
                }
                OrganizationsDb.Update(organization);
                node.Text = organization.Description;
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// After the form closes, the grid is reloaded whatever the dialog result, so edits such as
        /// a change of department are shown.
        /// </summary>
        private void gridEmployees_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Employee employee = e.RowIndex < 0 ? null : gridEmployees.Rows[e.RowIndex].DataBoundItem as Employee;
            if (employee == null)
                return;
            try
            {
                using (EmployeesDetailForm form = new EmployeesDetailForm())
                {
                    form.Current = employee;
                    form.ShowDialog();
                }
                ShowWorkForce();
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// The toolbar delegate uses treeControl, which is only created further down; this works
        /// because the delegate runs at click time, when it then adds under the selected node.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            menuStrip1 = new MenuStrip();
            menuStrip1.Visible = false;
            toolStrip1.Items.Add(new ToolStripButton("Nuevo centro", null, delegate { treeControl.AddElement(treeControl.TreeView.SelectedNode); }));

            captionPane1 = new CaptionPane();
            captionPane1.AllowActive = false;
            captionPane1.Dock = DockStyle.Top;
            captionPane1.Font = new Font("Tahoma", 13F, FontStyle.Bold);
            captionPane1.Height = 26;

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            treeControl = new OrganizationTreeControl();
            treeControl.Dock = DockStyle.Fill;
            gridEmployees = new DataGridView();
            gridEmployees.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(treeControl);
            split.Panel2.Controls.Add(gridEmployees);

            Controls.Add(split);
            Controls.Add(captionPane1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Size = new Size(870, 400);
            // Set once the split has the control's width, or it is cut to the default width.
            split.SplitterDistance = 260;
        }
    }
}
