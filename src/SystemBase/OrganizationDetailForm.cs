/*
 * Edits one Organization in a dialog. The constructor builds the controls, wires a binding manager
 * that maps each text box and the province combo to a property of the bound object, and fills the
 * province list. Assigning Current calls BeginEdit on the object, hands it to the binding manager
 * and resets the title. After that, any control change marks the form dirty. Accept closes with OK
 * only after validation passes.
 */
using System;
using System.Windows.Forms;

namespace Sellario.SystemBase
{
    [BrowseRight(typeof(Organization))]
    public partial class OrganizationDetailForm : Form
    {
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Static, so every instance shares it: setting Current on one form changes the base title
        /// that any other open instance uses on its next SetTitle call.
        /// </summary>
        private static string title = "Organización";

        private bool isDirty = false;
        private Sellario.WinForms.BindingManager<Organization> bindingManager;

		#region Constructor y métodos privados/protegidos

        public OrganizationDetailForm()
        {
            InitializeComponent();
            this.Icon = Sellario.DatabaseApp.Global.Icon;
            this.Text = title;

            InitBindingManager();

            this.comboProvince.ValueMember = "Id";
            this.comboProvince.DisplayMember = "Description";
            this.comboProvince.DataSource = ProvincesDb.Load();
        }


        private void InitBindingManager()
        {
			this.bindingManager = new Sellario.WinForms.BindingManager<Organization>();
            this.bindingManager.ControlChanged += new EventHandler(bindingManager_ControlChanged);
            // Makes Description mandatory; buttonAccept_Click relies on this through Validate.
            this.bindingManager.AddValidation(new Sellario.WinForms.RequiredValidation(this.txtDescription));

            this.bindingManager.AddBinding(this.txtDescription, "Text", "Description");
			this.bindingManager.AddBinding(this.txtContact, "Text", "Contact");
			this.bindingManager.AddBinding(this.txtPhone1, "Text", "Phone1");
			this.bindingManager.AddBinding(this.txtPhone2, "Text", "Phone2");
			this.bindingManager.AddBinding(this.txtPhone3, "Text", "Phone3");
			this.bindingManager.AddBinding(this.txtFax, "Text", "Fax");
			this.bindingManager.AddBinding(this.txtMail1, "Text", "Mail1");
			this.bindingManager.AddBinding(this.txtMail2, "Text", "Mail2");
			this.bindingManager.AddBinding(this.txtWebPage, "Text", "WebPage");
			this.bindingManager.AddBinding(this.txtWebPage2, "Text", "WebPage2");
			this.bindingManager.AddBinding(this.txtAddressLine1, "Text", "AddressLine1");
			this.bindingManager.AddBinding(this.txtAddressLine2, "Text", "AddressLine2");
			// Bound through SelectedId rather than Text, so the property takes the combo's
			// selected Id value.
			this.bindingManager.AddBinding(this.comboProvince, "SelectedId", "Province");
			this.bindingManager.AddBinding(this.txtPostalCode, "Text", "PostalCode");
			this.bindingManager.AddBinding(this.txtComments, "Text", "Comments");
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                // keyData carries modifier bits, so Shift+Escape or Ctrl+Escape does not match the
                // Escape case and falls through to the base handler.
                Keys keyCode = (Keys)(keyData);
                switch (keyCode)
                {
                    case Keys.Escape:
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void bindingManager_ControlChanged(object sender, EventArgs e)
        {
            SetDirty(true);
        }

        public void SetDirty(bool value)
        {
            this.isDirty = value;
            SetTitle(value);
        }

        private void SetTitle(bool dirty)
        {
            // A null format argument prints as empty, so a clean form shows just the title; a
            // dirty form with title "Acme" shows "Acme*".
            string dirtyToken = dirty ? "*" : null;
            this.Text = string.Format("{0}{1}", title, dirtyToken);
        }

		#endregion

		public Organization Current
		{
			get { return this.bindingManager.Current; }
			set
			{
				if (value != null)
					value.BeginEdit();
				this.bindingManager.Current = value;
                // Updated before SetDirty so the new title is what SetTitle formats; null restores
                // the default caption.
                title = value != null ? value.Description : "Organización";
                // A bound object that already reports IsDirty opens with the asterisk shown.
                SetDirty(value != null && value.IsDirty);
			}
		}

		private void buttonAccept_Click(object sender, EventArgs e)
		{
            // On a failed validation the dialog stays open with DialogResult unchanged.
            if (this.bindingManager.Validate())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
		}
		}
}
