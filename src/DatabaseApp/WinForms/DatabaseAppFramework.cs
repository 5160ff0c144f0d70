/*
 * Hosts a left navigation panel, a module area on the right, a top toolbar panel, a status label
 * and a hidden progress bar. When the panel is about to select an item, the control lets
 * subscribers cancel, raises ItemSelected and then builds the item's module. The module is an
 * instance of the Type stored in the item's Tag. It replaces whatever occupied the right panel,
 * and its menu and toolbar are merged into the host's. currentModule and the host menu strip are
 * the state shared across these steps, and background-work events from the module toggle the same
 * busy indicator used while it loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Sellario.ResourcesManagement;
using Sellario.WinForms;

namespace Sellario.DatabaseApp.WinForms {
    public partial class DatabaseAppFramework : UserControl {
        private MenuStrip menuStripMain;
        /// <summary>
        /// Holds the module last passed to ShowDatabaseAppModule, or null when the right panel is
        /// empty.
        /// </summary>
        private IDatabaseAppModule currentModule;

        public event EventHandler<EventArgs<OutlookPanelItem>> ItemSelected;
        public event EventHandler<DbModuleInitializeEventArgs> ItemInitializating;
        public event EventHandler<CancelEventArgs<OutlookPanelItem>> BeforeItemSelect;

        /// <summary>
        /// Setting this only replaces the reference; nothing is shown, disposed or merged.
        /// </summary>
        public IDatabaseAppModule CurrentModule {
            get { return currentModule; }
            set { currentModule = value; }
        }

        /// <summary>
        /// These pass-through properties read and write the left panel directly; the control keeps
        /// no copy.
        /// </summary>
        public bool SetSelectedItemTextOnCaptionPane {
            get { return outlookLeftPanel1.SetSelectedItemTextOnCaptionPane; }
            set { outlookLeftPanel1.SetSelectedItemTextOnCaptionPane = value; }
        }

        public bool OutlookPanelOnTop {
            get { return outlookLeftPanel1.OutlookPanelOnTop; }
            set { outlookLeftPanel1.OutlookPanelOnTop = value; }
        }

        /// <summary>
        /// Host menu that module menus merge into. It must be assigned before an item is shown;
        /// while it is null, menu merging is skipped entirely.
        /// </summary>
        public MenuStrip MenuStripMain {
            get { return menuStripMain; }
            set { menuStripMain = value; }
        }

        /// <summary>
        /// Subscribing to the panel's event is what drives module loading. UpdateShowPanelButton
        /// replaces the designer's button text and image with the expanded-state ones.
        /// </summary>
        public DatabaseAppFramework() {
            InitializeComponent();
            outlookLeftPanel1.BeforeItemSelect += new EventHandler<CancelEventArgs<OutlookPanelItem>>(outlookLeftPanel1_BeforeItemSelect);
            toolStripStatusLabel.Text = string.Empty;
            UpdateShowPanelButton();
        }

        /// <summary>
        /// BeforeItemSelect is raised first and may set Cancel to stop the load. ItemSelected fires
        /// before the module is created, so its handlers cannot see the new CurrentModule. Any
        /// ModuleException from ShowItem propagates out of the panel's event.
        /// </summary>
        private void outlookLeftPanel1_BeforeItemSelect(object sender, CancelEventArgs<OutlookPanelItem> e) {
            if (BeforeItemSelect != null) {
                BeforeItemSelect(this, e);
                if (e.Cancel) {
                    return;
                }
            }
            if (ItemSelected != null) {
                ItemSelected(this, new EventArgs<OutlookPanelItem>(e.Item));
            }
            ShowItem(e.Item);
        }

        public void Add(string text) {
            outlookLeftPanel1.Add(text, null, null, null);
        }

        public void Add(string text, int? imageIndex) {
            outlookLeftPanel1.Add(text, imageIndex, null, null);
        }

        public void Add(string text, Image image) {
            outlookLeftPanel1.Add(text, image, null);
        }

        public void Add(string text, Image image, object tag) {
            outlookLeftPanel1.Add(text, image, tag);
        }

        /// <summary>
        /// An item opens a module only if its tag is a Type with a public parameterless
        /// constructor; other tags leave the main area empty or fail in ShowItem.
        /// </summary>
        public void Add(string text, object tag) {
            outlookLeftPanel1.Add(text, null, tag, null);
        }

        public void Add(string text, int? imageIndex, object tag, params string[] path) {
            outlookLeftPanel1.Add(text, imageIndex, tag, path);
        }

        public List<OutlookPanelItem> Items {
            get { return outlookLeftPanel1.Items; }
        }

        public OutlookPanelItem SelectedItem {
            get { return outlookLeftPanel1.SelectedItem; }
            set { outlookLeftPanel1.SelectedItem = value; }
        }

        /// <summary>
        /// The path is split on dots, so "Ventas.Clientes" searches for "Clientes" under "Ventas".
        /// </summary>
        public OutlookPanelItem FindItem(string path) {
            return outlookLeftPanel1.FindItem(path.Split('.'));
        }

        public ImageList ImageList {
            get { return outlookLeftPanel1.ImageList; }
            set { outlookLeftPanel1.ImageList = value; }
        }

        public void UpdateButtons() {
            outlookLeftPanel1.UpdateButtons();
        }

        private void ShowItem(OutlookPanelItem item) {
            // A null item or Tag empties the main area and removes any merged menu and toolbar items.
            if (item == null || item.Tag == null) {
                ShowDatabaseAppModule(null);
                return;
            }
            // The finally block clears the status text and busy state whether creation succeeds or
            // throws.
            try {
                try {
                    toolStripStatusLabel.Text = string.Format("Abriendo {0}...", item.Text);
                    SetBussy(true);
                    // If Tag is not a Type, the cast gives null and CreateInstance throws, which
                    // the general catch wraps in a ModuleException.
                    object instance = Activator.CreateInstance(item.Tag as Type);
                    if (ItemInitializating != null) {
                        // Handlers get the new instance before it is shown, so they can configure
                        // it. An instance that is not an IDatabaseAppModule reaches
                        // ShowDatabaseAppModule as null and leaves the area empty.
                        ItemInitializating(this, new DbModuleInitializeEventArgs(item, instance));
                    }
                    ShowDatabaseAppModule(instance as IDatabaseAppModule);
                }
                catch (TargetInvocationException ex) {
                    string message;
                    if (ex.InnerException != null) {
                        message = string.Format("Error abriendo el módulo {0}: {1}", item.Text, ex.InnerException.Message);
                    }
                    else {
                        message = string.Format("Error abriendo el módulo {0}", item.Text);
                    }
                    throw new ModuleException(message, ex);
                }
                catch (Exception ex) {
                    string message = string.Format("Error abriendo el módulo: {0}", ex.Message);
                    throw new ModuleException(message, ex);
                }
            }
            finally {
                toolStripStatusLabel.Text = string.Empty;
                SetBussy(false);
            }
        }

        private void ShowDatabaseAppModule(IDatabaseAppModule instance) {
            try {
                // The previous module's controls are disposed before a new one is added, so only
                // one module occupies the right panel at a time.
                foreach (Control control in splitContainer.Panel2.Controls) {
                    control.Dispose();
                }
                splitContainer.Panel2.Controls.Clear();
                currentModule = instance;
                if (instance == null) {
                    // The workspace color marks the empty state; a loaded module gets the normal
                    // control color.
                    splitContainer.Panel2.BackColor = Color.FromKnownColor(KnownColor.AppWorkspace);
                    InitMenuStrip(null);
                    InitToolStrip(null);
                }
                else {
                    splitContainer.Panel2.BackColor = Color.FromKnownColor(KnownColor.Control);
                    // ShowControl runs before InitDbModule, so a module that is not a Control
                    // throws before any menu or toolbar merging happens.
                    ShowControl(instance as Control);
                    InitDbModule(instance);
                }
            }
            catch (Exception ex) {
                string message = string.Format("Error abriendo el módulo: {0}", ex.Message);
                throw new ModuleException(message, ex);
            }
        }

        private void ShowControl(Control control) {
            if (control == null) {
                string message = string.Format("The type {0} is not a Control", control);
                throw new Exception(message);
            }
            // Fill docking makes the module occupy the whole right panel, including the panel's
            // 3-pixel padding margins.
            control.Dock = DockStyle.Fill;
            splitContainer.SuspendLayout();
            splitContainer.Panel2.Controls.Add(control);
            splitContainer.ResumeLayout();
        }

        private void InitDbModule(IDatabaseAppModule dbModule) {
            if (dbModule == null) {
                string message = string.Format("The type {0} is not a IDatabaseAppModule", dbModule);
                throw new Exception(message);
            }
            InitMenuStrip(dbModule);
            InitToolStrip(dbModule);
            // Modules that do background work drive the same progress bar and wait cursor used
            // while a module loads.
            IBackgroundOperationItem backgroundItem = dbModule as IBackgroundOperationItem;
            if (backgroundItem != null) {
                backgroundItem.BackgroundWorkStarted += new EventHandler(dbModule_BackgroundWorkStarted);
                backgroundItem.BackgroundWorkCompleted += new EventHandler(dbModule_BackgroundWorkCompleted);
            }
        }

        private void InitMenuStrip(IDatabaseAppModule dbModule) {
            if (menuStripMain == null) {
                return;
            }
            // Reverting first removes items merged for the previous module, so switching modules
            // never accumulates menu items. The module's own strip is then hidden because its
            // items now appear in the host menu.
            ToolStripManager.RevertMerge(menuStripMain);
            if (dbModule != null && dbModule.MenuStrip != null) {
                ToolStripManager.Merge(dbModule.MenuStrip, menuStripMain);
                dbModule.MenuStrip.Visible = false;
            }
        }

        /// <summary>
        /// Items added here widen toolStripMain, which moves where a module toolbar is joined.
        /// </summary>
        public void AddToolStrip(ToolStripItem item) {
            toolStripMain.Items.Add(item);
        }

        private void InitToolStrip(IDatabaseAppModule dbModule) {
            // Only the host toolStripMain stays; any toolbar joined by the previous module is
            // removed. The host strip is joined again, after the rows a removed strip leaves empty,
            // since Mono keeps them and puts the next strip on the last row.
            toolStripPanelMain.Controls.Clear();
            toolStripPanelMain.Join(toolStripMain);
            if (dbModule != null && dbModule.ToolStrip != null) {
                // The module toolbar sits to the right of the host strip with a 4-pixel gap, e.g.
                // width 134 puts it at x = 138. The preferred width counts the buttons added after
                // the designer's layout. A docked toolbar would not show in the panel.
                dbModule.ToolStrip.Dock = DockStyle.None;
                toolStripPanelMain.Join(dbModule.ToolStrip, toolStripMain.PreferredSize.Width + 4, 0);
            }
        }

        private void dbModule_BackgroundWorkCompleted(object sender, EventArgs e) {
            SetBussy(false);
        }

        private void dbModule_BackgroundWorkStarted(object sender, EventArgs e) {
            SetBussy(true);
        }

        /// <summary>
        /// Marquee animates while busy; Blocks is restored when idle. DoEvents lets the progress
        /// bar and cursors repaint before the blocking module constructor or background work
        /// continues.
        /// </summary>
        private void SetBussy(bool value) {
            progressBar.Visible = value;
            progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
            outlookLeftPanel1.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            splitContainer.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Collapsing Panel1 gives the module area the full width; the button text and image then
        /// switch to match the new state.
        /// </summary>
        private void buttonLeftMenu_Click(object sender, EventArgs e) {
            splitContainer.Panel1Collapsed = !splitContainer.Panel1Collapsed;
            UpdateShowPanelButton();
        }

        private void UpdateShowPanelButton() {
            if (splitContainer.Panel1Collapsed) {
                buttonLeftMenu.Text = "Mostrar Menú Principal";
                buttonLeftMenu.Image = ResourcesManager.LoadImage("Sellario.Database.WinForms.Images.LeftMenu.gif");
                return;
            }
            buttonLeftMenu.Text = "Ocultar Menú Principal";
            buttonLeftMenu.Image = ResourcesManager.LoadImage("Sellario.Database.WinForms.Images.Out.gif");
        }
    }
}
