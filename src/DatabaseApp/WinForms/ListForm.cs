/*
 * Shows a list control module docked in a dialog with a status strip, and can hand back the item
 * the user picks. The constructor takes one object that must be a Control, an IDatabaseAppModule
 * and an IListControl<T>. It docks that object, takes its title and any background-work events,
 * then subscribes to its selection and list-change events. When SelectItemMode is on, an
 * ItemSelected event stores the item and closes the form with OK; Escape closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// EN:This form is designed for holding Sellario.DatabaseApp.WinForms.IListControl like UserListControl.
    /// 
    /// </summary>
    public class ListForm<T> : System.Windows.Forms.Form, IEntitySelectDialog<T>
        where T : Entity
    {
        /// <summary>
        /// Windows message code for a key press; ProcessCmdKey reacts to Escape only when this
        /// message arrives.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;

        /// <summary>
        /// Stays null unless an item was picked in select mode, so callers should read SelectedItem
        /// only after a DialogResult of OK.
        /// </summary>
        private T selectedItem;
        private IListControl<T> listControl;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;

        /// <summary>
        /// EN:Get the selected item IF the form were exited with OK (SelectItemMode==true)
        /// </summary>
        public T SelectedItem
        {
            get { return this.selectedItem; }
        }

        public IListControl<T> ListControl
        {
            get { return this.listControl; }
        }

        public void Fill()
        {
            this.listControl.Fill();
        }

        public void Fill(params object[] parameters)
        {
            this.listControl.Search(parameters);
        }

        /// <summary>
        /// Kept on the hosted control, not on the form; the ItemSelected handler reads it at the
        /// moment of selection.
        /// </summary>
        public bool SelectItemMode
        {
            get { return this.listControl.SelectItemMode; }
            set { this.listControl.SelectItemMode = value; }
        }

        public ListForm(IDatabaseAppModule iListControl) 
        {
            // Runs first because the later steps write to statusLabel and to the Controls
            // collection.
            InitializeComponent();

            statusLabel.Text = string.Empty;

            this.StartPosition = FormStartPosition.CenterParent;

            ShowControl(iListControl as Control);
            InitIListControl(iListControl);
            // Runs last, because UpdateListCount reads this.listControl, which is assigned only
            // inside InitSelectionList.
            InitSelectionList(iListControl as IListControl<T>);
        }

        private void InitSelectionList(IListControl<T> listControl)
        {
            if (listControl == null)
            {
                string msg = string.Format("The type {0} is not a IListControl<T>", listControl);
                throw new Exception(msg);
            }

            this.listControl = listControl;

            listControl.ItemSelected += new EventHandler<EventArgs<T>>(listControl_ItemSelected);
            listControl.ListChanged += new EventHandler(listControl_ListChanged);

            UpdateListCount();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Para interceptar la presentación de los mensajes de teclado en Formularios
            if (msg.Msg == WM_KEYDOWN)
            {
                // Returning true marks Escape as handled, so the hosted control never receives it.
                switch (keyData)
                {
                    case Keys.Escape:
                        this.DialogResult = DialogResult.Cancel;
                        Close();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
            
        }

        private void listControl_ListChanged(object sender, EventArgs e)
        {
            UpdateListCount();
        }

        private void UpdateListCount()
        {
            // Example: a list of 5 items shows "5 elementos encontrados", while an empty list
            // clears the label instead of showing zero.
            int count = listControl.List.Count;

            if (count == 0)
            {
                statusLabel.Text = string.Empty;
            }
            else
            {
                statusLabel.Text = count.ToString() + " elementos encontrados";
            }
        }

        private void listControl_ItemSelected(object sender, EventArgs<T> e)
        {
            // Outside select mode the event leaves the form open and SelectedItem unchanged.
            if (listControl.SelectItemMode)
            {
                this.selectedItem = e.Item;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ShowControl(Control control)
        {
            if (control == null)
            {
                string msg = string.Format("The type {0} is not a Control", control);
                throw new Exception(msg);
            }

            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
            // Brought to the front of the z-order so it docks last and fills the space left above
            // the status strip instead of lying under it.
            control.BringToFront();
        }

        private void InitIListControl(IDatabaseAppModule iListControl)
        {
            if (iListControl == null)
            {
                string msg = string.Format("The type {0} is not a IListControl", iListControl);
                throw new Exception(msg);
            }

            this.Text = iListControl.Title;

            //es mas rapido hacer el cast una unica vez
            IBackgroundOperationItem bgWorkItem = iListControl as IBackgroundOperationItem;

            // These events are optional, so a module without them never shows the progress bar or
            // the wait cursor.
            if (bgWorkItem != null)
            {
                bgWorkItem.BackgroundWorkStarted += new EventHandler(iListCtrl_BackgroundWorkStarted);
                bgWorkItem.BackgroundWorkCompleted += new EventHandler(iListCtrl_BackgroundWorkCompleted);
            }
        }

        private void iListCtrl_BackgroundWorkCompleted(object sender, EventArgs e)
        {
            // Hides the bar and drops the marquee style, so the next start event has to switch
            // both on again.
            this.progressBar.Visible = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            this.UseWaitCursor = false;
        }

        private void iListCtrl_BackgroundWorkStarted(object sender, EventArgs e)
        {
            progressBar.Visible = true;
            progressBar.Style = ProgressBarStyle.Marquee;

            this.UseWaitCursor = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the hosted control goes with the rest
            // of Controls when base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 483);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(826, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(705, 489);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(82, 12);
            this.progressBar.TabIndex = 5;
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(109, 17);
            this.statusLabel.Text = "toolStripStatusLabel1";
            // 
            // ListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 505);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip1);
            this.Name = "ListForm";
            this.Text = "ListSelectForm";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
