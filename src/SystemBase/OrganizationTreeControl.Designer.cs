namespace Sellario.SystemBase
{
    partial class OrganizationTreeControl
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizationTreeControl));
            this.contextMenuEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.añadirElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.expandirTodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuSelect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.seleccionarTodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desseleccioanrTodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView1 = new Sellario.WinForms.TreeViewExtended();
            this.contextMenuEdit.SuspendLayout();
            this.contextMenuSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.añadirElementoToolStripMenuItem,
            this.eliminarElementoToolStripMenuItem,
            this.toolStripSeparator1,
            this.expandirTodoToolStripMenuItem});
            this.contextMenuEdit.Name = "contextMenuStrip1";
            this.contextMenuEdit.Size = new System.Drawing.Size(249, 76);
            // 
            // añadirElementoToolStripMenuItem
            // 
            this.añadirElementoToolStripMenuItem.Name = "añadirElementoToolStripMenuItem";
            this.añadirElementoToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.añadirElementoToolStripMenuItem.Text = "Añadir Centro de la Organización";
            this.añadirElementoToolStripMenuItem.Click += new System.EventHandler(this.añadirElementoToolStripMenuItem_Click_1);
            // 
            // eliminarElementoToolStripMenuItem
            // 
            this.eliminarElementoToolStripMenuItem.Name = "eliminarElementoToolStripMenuItem";
            this.eliminarElementoToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.eliminarElementoToolStripMenuItem.Text = "Eliminar Centro de la Organización";
            this.eliminarElementoToolStripMenuItem.Click += new System.EventHandler(this.eliminarElementoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(245, 6);
            // 
            // expandirTodoToolStripMenuItem
            // 
            this.expandirTodoToolStripMenuItem.Name = "expandirTodoToolStripMenuItem";
            this.expandirTodoToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.expandirTodoToolStripMenuItem.Text = "Expandir Todo";
            this.expandirTodoToolStripMenuItem.Click += new System.EventHandler(this.expandirTodoToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder-2.gif");
            this.imageList1.Images.SetKeyName(1, "FolderOpen.png");
            this.imageList1.Images.SetKeyName(2, "User_16_whiteback.png");
            this.imageList1.Images.SetKeyName(3, "empleado_16.png");
            // 
            // contextMenuSelect
            // 
            this.contextMenuSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seleccionarTodoToolStripMenuItem,
            this.desseleccioanrTodoToolStripMenuItem});
            this.contextMenuSelect.Name = "contextMenuSelect";
            this.contextMenuSelect.Size = new System.Drawing.Size(155, 48);
            // 
            // seleccionarTodoToolStripMenuItem
            // 
            this.seleccionarTodoToolStripMenuItem.Name = "seleccionarTodoToolStripMenuItem";
            this.seleccionarTodoToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.seleccionarTodoToolStripMenuItem.Text = "Expandir";
            this.seleccionarTodoToolStripMenuItem.Click += new System.EventHandler(this.seleccionarTodoToolStripMenuItem_Click);
            // 
            // desseleccioanrTodoToolStripMenuItem
            // 
            this.desseleccioanrTodoToolStripMenuItem.Name = "desseleccioanrTodoToolStripMenuItem";
            this.desseleccioanrTodoToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.desseleccioanrTodoToolStripMenuItem.Text = "Expandir Todo";
            this.desseleccioanrTodoToolStripMenuItem.Click += new System.EventHandler(this.desseleccioanrTodoToolStripMenuItem_Click);
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ExpandOnDoubleClick = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 1;
            this.treeView1.Size = new System.Drawing.Size(324, 540);
            this.treeView1.TabIndex = 1;
            // 
            // OrganizationTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "OrganizationTreeControl";
            this.Size = new System.Drawing.Size(324, 540);
            this.contextMenuEdit.ResumeLayout(false);
            this.contextMenuSelect.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Sellario.WinForms.TreeViewExtended treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem añadirElementoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eliminarElementoToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuSelect;
        private System.Windows.Forms.ToolStripMenuItem seleccionarTodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem desseleccioanrTodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem expandirTodoToolStripMenuItem;
    }
}
