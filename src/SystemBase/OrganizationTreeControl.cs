/*
 * Shows the organizations from OrganizationsDb as a tree, optionally with users under their
 * departments, and lets the user add, rename and delete units in edit mode or expand and check
 * them in select mode. LoadItems must be called first: it subscribes the tree's handlers and
 * builds the tree from the loaded organizations. With LazyLoad set, each node gets a placeholder
 * child tagged with a Guid, and BeforeExpand replaces a lone placeholder with children read from
 * the database. Adds, renames and deletes are stored at once, and selection, checks, double-clicks
 * and empty first expansions are reported through events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
    public partial class OrganizationTreeControl : UserControl
    {
        public OrganizationTreeControl()
        {
            InitializeComponent();
            // The designer enables label editing; this sets it to editMode, which starts false, so
            // labels stay read-only until EditMode is set.
            UpdateTreeEditMode();
        }

        /// <summary>
        /// Placeholders are recognised by any Guid tag, not by comparing with this value.
        /// </summary>
        private readonly Guid dummyNodeGuid = Guid.NewGuid();

        private SelectMode selectMode;
        private Organization selectedItem;
        private bool lazyLoad;

        public void LoadItems()
        {
            // Each call subscribes the handlers again and adds the loaded nodes to whatever the
            // tree already holds.
            Init();
            InitTree();
        }

        private void Init()
        {
            treeView1.AfterCheck += treeView1_AfterCheck;

            treeView1.ExpandOnDoubleClick = false;
            treeView1.AfterSelect += treeView1_AfterSelect;
            treeView1.AfterLabelEdit += treeView1_AfterLabelEdit;
            treeView1.BeforeExpand += treeView1_BeforeExpand;
            treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
            treeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseClick);
            treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick);
        }


        void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Acts only while nothing is selected; otherwise the menu chosen by the last node
            // click stays. In edit mode deleting is disabled, since there is no node to delete.
            if (treeView1.SelectedNode == null)
            {
                if (editMode)
                {
                    eliminarElementoToolStripMenuItem.Enabled = false;
                    treeView1.ContextMenuStrip = contextMenuEdit;
                }
                else
                    treeView1.ContextMenuStrip = contextMenuSelect;
            }
        }


        #region Events

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Copies the parent's state to each direct child; setting Checked raises AfterCheck
            // for that child, so the state spreads down the subtree and ItemCheckedChanged is
            // raised for each node reached.
            if (e.Node.Nodes.Count > 0)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }

            if (ItemCheckedChanged != null)
            {
                ItemCheckedChanged(this, new EventArgs<TreeNode>(e.Node));
            }
        }

        public void SelectId(int organizationId)
        {
            // Searches only nodes already in the tree, so a unit behind a lazy placeholder is not
            // found and the selection is left unchanged.
            TreeNode node = FindNode(organizationId);
            if (node != null)
            {
                treeView1.SelectedNode = node;
            }
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // User nodes and placeholders carry no Organization, so they get no context menu;
            // organization nodes get the edit or select menu, with deleting enabled in edit mode.
            Organization item = e.Node.Tag as Organization;
            if (item != null)
            {
                if (editMode)
                {
                    eliminarElementoToolStripMenuItem.Enabled = true;
                    treeView1.ContextMenuStrip = contextMenuEdit;
                }
                else
                {
                    treeView1.ContextMenuStrip = contextMenuSelect;
                }
            }
            else
            { 
                treeView1.ContextMenuStrip = null;
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // SelectedItem becomes null when a user node is selected, yet ItemSelected is still
            // raised with that node.
            Organization item = e.Node.Tag as Organization;
            if (item != null)
            {
                selectedItem = item;
            }
            else
            {
                selectedItem = null;
            }

            // informar select child
            if (ItemSelected != null)
            {
                ItemSelected(this, new EventArgs<TreeNode>(e.Node));
            }
        }

        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            EventUtil.Invoke(ItemDoubleClick, e.Node);
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            // Loads only when the single child is a placeholder, so a node is read from the
            // database once; afterwards it has real children or none.
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag is Guid)
            {
                node.Nodes.Clear();
                Organization OrganizationItem = node.Tag as Organization;
                // Children are read by parent id: expanding unit 7 loads every organization whose
                // parentOrganizationItem is 7. They get no placeholders, so expanding them loads
                // nothing further.
                foreach (Organization org in OrganizationsDb.Load("parentOrganizationItem", OrganizationItem.Id))
                {
                    node.Nodes.Add(CreateNode(org, false));
                }
                // A unit with no sub-units is left empty, and BeforeFirstExpand lets a subscriber
                // add nodes to it.
                if (node.Nodes.Count == 0)
                {
                    if (BeforeFirstExpand != null)
                    {
                        BeforeFirstExpand(this, new EventArgs<TreeNode>(node));
                    }
                }
            }
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Organization item = e.Node.Tag as Organization;
            if (item != null)
            {
                // Label is null when the text was not changed and empty when it was cleared;
                // cancelling keeps the old caption and stores nothing. Other text is saved at
                // once, and a failing Update is not caught here.
                if (!string.IsNullOrEmpty(e.Label))
                {
                    item.Description = e.Label;
                    OrganizationsDb.Update(item);
                }
                else
                {
                    e.CancelEdit = true;
                }
            }
        }

        public event EventHandler ItemDoubleClick;
        public event EventHandler<EventArgs<TreeNode>> BeforeFirstExpand;
        public event EventHandler<EventArgs<TreeNode>> ItemCheckedChanged;
        public event EventHandler<EventArgs<TreeNode>> ItemSelected;

        #endregion



        #region Private

        /// <summary>
        /// All nodes are created first and linked afterwards, so parents need not come before
        /// children in the loaded list. Organizations without a parent, or whose parent is not in
        /// the list, become roots. A linked parent loses its placeholder. An exception leaves in
        /// the tree whatever was linked before it.
        /// </summary>
        private void InitTree()
        {
            try
            {
                Dictionary<Organization, TreeNode> nodes = CreateNodes();
                TreeNode node;
                Organization parent;

                foreach (Organization org in nodes.Keys)
                {
                    node = nodes[org];
                    // E.g. with units 4 and 9, where 9 has parent 4, node 9 is added to node 4's
                    // children. Each lookup scans all keys, so the work grows with the square of
                    // the count.
                    parent = org.ParentOrganizationItem.HasValue ? GetOrganization(org.ParentOrganizationItem.Value, nodes) : null;
                    if (parent != null)
                    {
                        if (nodes[parent].Nodes.Count == 1 && nodes[parent].Nodes[0].Tag is Guid)
                            nodes[parent].Nodes.Clear();
                        nodes[parent].Nodes.Add(node);
                    }
                    else
                    {
                        treeView1.Nodes.Add(node);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        /// <summary>
        /// Linear scan by Id; the first match wins, and null means the parent was not loaded.
        /// </summary>
        private Organization GetOrganization(int id, Dictionary<Organization, TreeNode> nodes)
        {
            foreach (Organization org in nodes.Keys)
            {
                if (org.Id == id)
                    return org;
            }

            return null;
        }

        private Dictionary<Organization, TreeNode> CreateNodes()
        {
            Dictionary<Organization, TreeNode> nodes = new Dictionary<Organization, TreeNode>();
            // Loads organizations without a filter; each gets a placeholder only when LazyLoad is
            // on.
            IList<Organization> organizationItems = OrganizationsDb.Load();
            TreeNode node;
            foreach (Organization org in organizationItems)
            {
                node = CreateNode(org, lazyLoad);
                // Dictionary.Add throws for a key already present; InitTree catches that before
                // linking anything, so no node is added.
                nodes.Add(org, node);
            }
            return nodes;
        }

        public System.Windows.Forms.ImageList ImageList
        {
            get { return imageList1; }
        }

        public TreeView TreeView
        {
            get { return treeView1; }
        }

        #region LoadData

        public void LoadItems(bool loadSecurityUsers)
        {
            try
            {
                // Organizations are built first, so users can be placed under their department's
                // node.
                LoadItems();

                if (loadSecurityUsers)
                {
                    // User Items
                    IList<User> userItems = UsersDb.Load();
                    TreeNode parentNode, node;
                    foreach (User user in userItems)
                    {
                        // The department is matched against organization Ids anywhere in the
                        // loaded tree; in lazy mode, units still behind a placeholder are not
                        // found.
                        parentNode = FindNode(user.Department);
                        // Image 2 is used both unselected and selected, so user nodes keep one
                        // icon.
                        node = new TreeNode(user.Name, 2, 2);
                        node.Tag = user;

                        // A user whose department matches no organization goes at the root.
                        (parentNode == null ? treeView1.Nodes : parentNode.Nodes).Add(node);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        #endregion


        #region FindNodes

        public TreeNode FindNode(int organizationId)
        {
            return FindNode(treeView1.Nodes, organizationId);
        }

        public TreeNodeCollection Nodes
        {
            get { return treeView1.Nodes; }
        }

        private TreeNode FindNode(TreeNodeCollection nodes, int organizationId)
        {
            // Depth-first, parent before children, returning the first node whose Organization Id
            // matches; nodes with other tags are skipped but their children are still searched.
            foreach (TreeNode node in nodes)
            {
                Organization item = node.Tag as Organization;
                if (item != null && item.Id == organizationId)
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    TreeNode node2 = FindNode(node.Nodes, organizationId);
                    if (node2 != null)
                        return node2;
                }
            }
            return null;
        }
        #endregion

        private TreeNode CreateNode(Organization item, bool addDummyChild)
        {
            // No image index is given, so the node uses the tree's defaults, images 0 and 1 as set
            // in the designer.
            TreeNode node = new TreeNode(item.Description);
            node.Tag = item;

            if (addDummyChild)
            {
                // The placeholder makes the node expandable before its children are loaded.
                node.Nodes.Add(CreateDummyNode());
            }

            return node;
        }

        private TreeNode CreateDummyNode()
        {
            TreeNode node = new TreeNode("Dummy");
            node.Tag = dummyNodeGuid;
            return node;
        }

        public IList<TreeNode> GetCheckedNodes()
        {
            return treeView1.GetCheckedNodes();
        }

        public Organization SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                SelectItem(value);
            }
        }

        private void SelectItem(Organization item)
        {
            // The node is scrolled into view only when one is found for the item.
            TreeNode node = treeView1.FindNode(item);
            treeView1.SelectedNode = node;
            if (node != null)
            {
                treeView1.SelectedNode = node;
                node.EnsureVisible();
            }
        }

        public SelectMode SelectMode
        {
            get { return selectMode; }
            set
            {
                selectMode = value;
                // Only CheckBoxes shows check boxes; any other mode hides them.
                if (value == SelectMode.CheckBoxes)
                {
                    treeView1.CheckBoxes = true;
                }
                else
                {
                    treeView1.CheckBoxes = false;
                }
            }
        }

        private void añadirElementoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Get Parent
                AddElement(treeView1.SelectedNode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }
        public void AddElement(TreeNode parentNode)
        {
            // New Element
            Organization org = OrganizationsDb.NewItem();
            // The unit is stored under a default name and then opened for renaming; the new name
            // is saved by treeView1_AfterLabelEdit.
            org.Description = "Nuevo Centro";

            if (parentNode != null)
            {
                Organization parent = parentNode.Tag as Organization;
                // A selected node that is not an organization, such as a user, gives the new unit
                // no parent id.
                if (parent != null)
                {
                    org.ParentOrganizationItem = parent.Id;
                }
            }
            // Stored before the node exists, so a failed save adds nothing to the tree.
            OrganizationsDb.Update(org);

            TreeNode node = CreateNode(org, false);
            if (parentNode != null)
            {
                parentNode.Nodes.Add(node);
            }
            else
            {
                treeView1.Nodes.Add(node);
            }
            treeView1.SelectedNode = node;
            node.EnsureVisible();
            node.BeginEdit();
        }

        private void RemoveElement(TreeNode node)
        {
            // Null selections and nodes without an Organization, such as users, are ignored.
            if (node != null)
            {
                Organization organization = node.Tag as Organization;
                if (organization != null)
                {
                    string msg = EntityFormatter.GetDeleteConfirmation(organization);
                    if (AppMsgBox.ShowQuestion(msg) == DialogResult.Yes)
                    {
                        // The node is removed only after the deletion is stored, so a failure
                        // leaves it in the tree. Its child nodes go with it, as its sub-units do.
                        Delete(organization);

                        node.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// The sub-units, read from the database, are deleted first, so no unit is left under a
        /// deleted parent.
        /// </summary>
        private static void Delete(Organization organization)
        {
            foreach (Organization child in OrganizationsDb.Load("parentOrganizationItem", organization.Id))
            {
                Delete(child);
            }
            organization.Delete();
            OrganizationsDb.Update(organization);
        }

        private bool editMode;

        /// <summary>
        /// Read only when nodes are created in LoadItems, so it must be set before that call.
        /// </summary>
        public bool LazyLoad
        {
            get { return lazyLoad; }
            set { lazyLoad = value; }
        }

        public bool EditMode
        {
            get { return editMode; }
            set
            {
                // Context menus read editMode on each click, so a change takes effect with the
                // next click.
                editMode = value;
                UpdateTreeEditMode();
            }
        }

        private void UpdateTreeEditMode()
        {
            treeView1.LabelEdit = editMode;
        }

        #endregion

        /// <summary>
        /// Attached by the designer to the add item; with no node selected the new unit becomes a
        /// root.
        /// </summary>
        private void añadirElementoToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                //Get Parent
                AddElement(treeView1.SelectedNode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void eliminarElementoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Reached from the edit menu, where deleting is disabled while nothing is
                // selected.
                RemoveElement(treeView1.SelectedNode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.OnException(ex);
            }
        }

        private void seleccionarTodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Expands only the selected node's subtree; expanding a placeholder node goes through
            // BeforeExpand and loads its children.
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.ExpandAll();
            }
        }

        private void desseleccioanrTodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The select menu's second item expands the whole tree, as the edit menu's item does.
            treeView1.ExpandAll();
        }

        private void expandirTodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeView1.ExpandAll();
        }
    }
}
