/*
 * A tool strip for stepping through the records of an IModel, with first, previous, next and last
 * buttons and a label showing the current position and the total count. Assigning Model subscribes
 * to the model's position and list change events, and both call UpdateUI. UpdateUI enables each
 * button by whether the position is at the start or end of the list, and enables the action items
 * only while the model has a current item. Button clicks only move model.Position within 0 to
 * ListCount - 1, so the UI is refreshed by the model's events. Handlers are detached when the
 * model is replaced and on disposal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sellario.ResourcesManagement;

namespace Sellario.DatabaseApp.WinForms
{
    #region ModelNavigator

    /// <summary>
    /// Navigator tool strip.
    /// </summary>
    public sealed class ModelNavigator : ToolStrip
    {
        #region Navigation fields

        /// <summary>
        /// These items are created in Init, which the constructor calls before it wires their Click
        /// handlers.
        /// </summary>
        private ToolStripButton buttonLast;
        private ToolStripButton buttonDown;
        private ToolStripLabel lblNavigatorListCount;
        private ToolStripButton buttonUp;
        private ToolStripButton buttonFirst;

        /// <summary>
        /// Set through the Model property, so that its events are always wired to this strip.
        /// </summary>
        private IModel model;

        /// <summary>
        /// Composite format string: {0} is the one-based position and {1} is the count. The
        /// constructor reads it from AppResources.
        /// </summary>
        private string navigatorListCountText;
        #endregion

        /// <summary>
        /// Set at the end of Dispose(bool), so the events are unwired only once on explicit
        /// disposal.
        /// </summary>
        private bool disposed;


        #region ActionToolStripItems

        private List<ToolStripItem> _actionToolStripItems;

        /// <summary>
        /// Created on first access. Callers add items to the returned list directly, and
        /// UpdateActionControls enables or disables them together.
        /// </summary>
        public List<ToolStripItem> ActionToolStripItems
        {
            get
            {
                if (_actionToolStripItems == null)
                {
                    _actionToolStripItems = new List<ToolStripItem>();
                }
                return _actionToolStripItems;
            }
        }

        #endregion

        #region Model

        public IModel Model
        {
            get
            {
                return model;
            }
            // Detaching from the previous model stops it from calling UpdateUI on this strip after
            // it is replaced. Assigning does not refresh the UI; that waits for the model's next
            // event or an explicit UpdateUI call.
            set
            {
                if (model != null)
                {
                    model.PositionIndexChanged -= model_PositionIndexChanged;
                    model.ListChanged -= model_ListChanged;

                }
                model = value;
                if (value != null)
                {
                    model.PositionIndexChanged += model_PositionIndexChanged;
                    model.ListChanged += model_ListChanged;
                }
            }
        }

        #endregion



        #region Constructor

        public ModelNavigator()
        {
            Init();
            navigatorListCountText = AppResources.NavigatorListCountText;
            buttonFirst.Click += buttonFirst_Click;
            buttonUp.Click += buttonUp_Click;
            buttonDown.Click += buttonDown_Click;
            buttonLast.Click += buttonLast_Click;
            // Unwiring on Disposed covers disposal through the base Component path as well as the
            // public Dispose below.
            Disposed += (sender, e) => UnWireExternalEvents();

        }

        #endregion

        #region Events

        void model_ListChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        void model_PositionIndexChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads model directly, so Model must already be set.
        /// </summary>
        public void UpdateUI()
        {
            UpdateNavigatorControls();
            // The action items depend only on whether the model has a current item, not on the
            // position.
            UpdateActionControls(!model.CurrentIsNull);
        }

        private void UpdateActionControls(bool value)
        {
            foreach (ToolStripItem _itemStrip in ActionToolStripItems)
            {
                _itemStrip.Enabled = value;
            }
        }

        void buttonLast_Click(object sender, EventArgs e)
        {
            if (model == null) return;
            // Example: with ListCount 5 and Position 2, Position becomes 4, and at 4 nothing
            // happens. With ListCount 0 the test 0 < -1 fails, so Position stays unchanged.
            if (model.Position < model.ListCount - 1)
                model.Position = model.ListCount - 1;
        }

        void buttonDown_Click(object sender, EventArgs e)
        {
            if (model == null) return;
            // Stops at the last index. The model's PositionIndexChanged event then re-enables the
            // buttons.
            if (model.Position < model.ListCount - 1)
                model.Position++;
        }

        void buttonUp_Click(object sender, EventArgs e)
        {
            if (model == null) return;
            // Stops at index 0.
            if (model.Position > 0)
                model.Position--;
        }

        void buttonFirst_Click(object sender, EventArgs e)
        {
            if (model == null) return;
            if (model.Position > 0)
                model.Position = 0;
        }


        /// <summary>
        /// Leaves ActionToolStripItems as they are. A later UpdateUI enables the items again
        /// according to the model.
        /// </summary>
        public void Disable()
        {
            buttonDown.Enabled = false;
            buttonUp.Enabled = false;
            buttonLast.Enabled = false;
            buttonFirst.Enabled = false;
            lblNavigatorListCount.Enabled = false;
            lblNavigatorListCount.Text = string.Empty;
        }

        /// <summary>
        /// Example: with Position 0 and ListCount 3, First and Up are disabled, Down and Last are
        /// enabled, and the label formats 1 and 3. With ListCount 0, all four buttons are disabled
        /// because 0 &gt; 0 and 0 &lt; -1 are both false.
        /// </summary>
        void UpdateNavigatorControls()
        {
            int position = model.Position;
            int listCount = model.ListCount;
            if (buttonDown != null)
                buttonDown.Enabled = position < listCount - 1;

            if (buttonUp != null)
                buttonUp.Enabled = position > 0;

            if (buttonFirst != null)
                buttonFirst.Enabled = position > 0;

            if (buttonLast != null)
                buttonLast.Enabled = position < listCount - 1;

            if (lblNavigatorListCount != null)
            {
                if (model.ListCount == 0)
                {
                    lblNavigatorListCount.Enabled = false;
                    lblNavigatorListCount.Text = string.Format(navigatorListCountText, 0, 0);
                }
                else
                {
                    lblNavigatorListCount.Enabled = true;
                    lblNavigatorListCount.Text = string.Format(navigatorListCountText, position + 1, listCount);
                }
            }
        }

        /// <summary>
        /// Builds the four buttons and the label, loads their images from embedded resources
        /// through ResourcesManager, and adds them in display order: first, up, count label, down,
        /// last.
        /// </summary>
        private void Init()
        {
            buttonFirst = new ToolStripButton();
            buttonUp = new ToolStripButton();
            lblNavigatorListCount = new ToolStripLabel();
            buttonDown = new ToolStripButton();
            buttonLast = new ToolStripButton();
            // 
            // buttonFirst
            // 
            buttonFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonFirst.Image = 
                 ResourcesManager.LoadImage("Sellario.Database.WinForms.ModelNavigation.Images.Top.png");
            // Pixels of this colour in the image are drawn transparent.
            buttonFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonFirst.Name = "buttonFirst";
            buttonFirst.Size = new System.Drawing.Size(23, 22);
            buttonFirst.Text = "Principio";
            // 
            // buttonUp
            // 
            buttonUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonUp.Image = 
                ResourcesManager.LoadImage("Sellario.Database.WinForms.ModelNavigation.Images.up.png");
            buttonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonUp.Name = "buttonUp";
            buttonUp.Size = new System.Drawing.Size(23, 22);
            buttonUp.Text = "Subir";
            // 
            // lblNavigatorListCount
            // 
            lblNavigatorListCount.Enabled = false;
            lblNavigatorListCount.Name = "lblNavigatorListCount";
            lblNavigatorListCount.Size = new System.Drawing.Size(57, 22);
            // Placeholder text that the first UpdateNavigatorControls call replaces.
            lblNavigatorListCount.Text = "{0} de {1}";
            // 
            // buttonDown
            // 
            buttonDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonDown.Image = 
                ResourcesManager.LoadImage("Sellario.Database.WinForms.ModelNavigation.Images.Down.png");
            buttonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonDown.Name = "buttonDown";
            buttonDown.Size = new System.Drawing.Size(23, 22);
            buttonDown.Text = "Bajar";
            // 
            // buttonLast
            // 
            buttonLast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonLast.Image = 
                ResourcesManager.LoadImage("Sellario.Database.WinForms.ModelNavigation.Images.Bottom.png");
            buttonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonLast.Name = "buttonLast";
            buttonLast.Size = new System.Drawing.Size(23, 22);
            buttonLast.Text = "Final";

            Items.AddRange(new ToolStripItem[] 
            { 
                buttonFirst,
                buttonUp,
                lblNavigatorListCount,
                buttonDown,
                buttonLast  
            });

        }

        #region Dispose
        /// <summary>
        /// Runs the disposal path with disposing set to true, then suppresses the finalizer, which
        /// has nothing left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);    //Required for CA1816
        }

        private void Dispose(bool disposing)
        {
            // Event unwiring runs only when disposing, because during finalization other managed
            // objects such as the model may already have been finalized.
            if (!disposed && disposing)
            {
                //Release all Non - Garbage resources

                UnWireExternalEvents();
            }//Release all Garbage Collected Resources
            if (disposing)
                base.Dispose();
            disposed = true;
        }

        /// <summary>
        /// Passes false, so neither event unwiring nor base disposal runs; only the flag is set.
        /// </summary>
        ~ModelNavigator()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns early when no model is set.
        /// </summary>
        private void UnWireExternalEvents()
        {
            if (model == null) return;
            model.PositionIndexChanged -= model_PositionIndexChanged;
            model.ListChanged -= model_ListChanged;
        }

        #endregion
        #endregion
    }
    #endregion
}
