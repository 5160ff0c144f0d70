namespace Sellario.DatabaseApp.WinForms {
    partial class DatabaseAppFramework {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripPanel toolStripPanelMain;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton buttonLeftMenu;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Sellario.WinForms.OutlookPanel outlookLeftPanel1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseAppFramework));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripPanelMain = new System.Windows.Forms.ToolStripPanel();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.buttonLeftMenu = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.outlookLeftPanel1 = new Sellario.WinForms.OutlookPanel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusStrip1.SuspendLayout();
            this.toolStripPanelMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 605);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(869, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel1";
            // 
            // toolStripPanelMain
            // 
            this.toolStripPanelMain.Controls.Add(this.toolStripMain);
            this.toolStripPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripPanelMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanelMain.Name = "toolStripPanelMain";
            this.toolStripPanelMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanelMain.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanelMain.Size = new System.Drawing.Size(869, 25);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonLeftMenu});
            this.toolStripMain.Location = new System.Drawing.Point(3, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(134, 25);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // buttonLeftMenu
            // 
            this.buttonLeftMenu.Image = ((System.Drawing.Image)(resources.GetObject("buttonLeftMenu.Image")));
            this.buttonLeftMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLeftMenu.Name = "buttonLeftMenu";
            this.buttonLeftMenu.Size = new System.Drawing.Size(91, 22);
            this.buttonLeftMenu.Text = "Ocultar Menú";
            this.buttonLeftMenu.ToolTipText = "Ocultar o mostrar el menu izquierdo";
            this.buttonLeftMenu.Click += new System.EventHandler(this.buttonLeftMenu_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.outlookLeftPanel1);
            this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(3, 2, 0, 3);
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.splitContainer.Size = new System.Drawing.Size(869, 580);
            this.splitContainer.SplitterDistance = 231;
            this.splitContainer.TabIndex = 5;
            // 
            // outlookLeftPanel1
            // 
            this.outlookLeftPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.outlookLeftPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlookLeftPanel1.ImageList = null;
            this.outlookLeftPanel1.Location = new System.Drawing.Point(3, 2);
            this.outlookLeftPanel1.Name = "outlookLeftPanel1";
            this.outlookLeftPanel1.OutlookPanelOnTop = false;
            this.outlookLeftPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.outlookLeftPanel1.SelectedItem = null;
            this.outlookLeftPanel1.SetSelectedItemTextOnCaptionPane = true;
            this.outlookLeftPanel1.Size = new System.Drawing.Size(228, 575);
            this.outlookLeftPanel1.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(748, 610);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(82, 12);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // DatabaseAppFramework
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripPanelMain);
            this.Name = "DatabaseAppFramework";
            this.Size = new System.Drawing.Size(869, 627);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripPanelMain.ResumeLayout(false);
            this.toolStripPanelMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
