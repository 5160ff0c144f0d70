/*
 * Dialog that edits one province. Setting Current copies the entity into the controls, and Save
 * copies the controls back and passes the entity to the model. The country field is an entity
 * selector wired to the country adapter and to its list and detail forms. Callers set Current or
 * call New before the form is shown, since Save writes into whatever Current holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Ficha de una provincia: referencia (generada), país y nombre.
	/// </summary>
	[BrowseRight(typeof(Province))]
	public class ProvincesDetailForm : Form, IDetailControl<Province>
	{
		private static string title = "Provincia";

		private Model<Province> model;
		private Province current;
		private EntitySelectorManager<Country> idCountrySelManager;

		private TextBox txtId;
		private EntitySelector entitySelIdCountry;
		private TextBox txtDescription;
		private Button buttonOk;
		private Button buttonCancel;

		public ProvincesDetailForm() : this(new Model<Province>(new ProvincesAdapter()))
		{
		}

		public ProvincesDetailForm(Model<Province> model)
		{
			this.model = model;
			InitializeComponent();
			Icon = Global.Icon;
			Text = title;
			idCountrySelManager = new EntitySelectorManager<Country>(entitySelIdCountry);
			idCountrySelManager.EntityDescriptionProperty = "Description";
			idCountrySelManager.DetailEditorType = typeof(CountriesDetailForm);
			idCountrySelManager.ListEditorType = typeof(CountriesSelector);
			idCountrySelManager.Adapter = new CountriesAdapter();
		}

		#region IDetailControl<Province>

		public Province Current
		{
			get { return current; }
			set
			{
				current = value;
				// A null entity leaves the controls showing whatever they held before.
				if (value == null)
				{
					return;
				}
				txtId.Text = value.Id.ToString();
				entitySelIdCountry.IdText = value.IdCountry;
				entitySelIdCountry.DescriptionText = value.CountryDescription;
				txtDescription.Text = value.Description;
			}
		}

		public void New()
		{
			Current = ProvincesDb.NewItem();
		}

		#endregion

		/// <summary>
		/// Returns false on an empty name, so the OK handler keeps the dialog open; the country may
		/// be left blank.
		/// </summary>
		public bool Save()
		{
			if (string.IsNullOrEmpty(txtDescription.Text))
			{
				AppMsgBox.ShowError("El nombre es obligatorio");
				return false;
			}
			// An empty selector is stored as null rather than as an empty string.
			current.IdCountry = string.IsNullOrEmpty(entitySelIdCountry.IdText) ? null : entitySelIdCountry.IdText;
			current.CountryDescription = entitySelIdCountry.DescriptionText;
			current.Description = txtDescription.Text;
			model.Save(current);
			return true;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (Save())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			Label labelId = new Label();
			Label labelCountry = new Label();
			Label labelDescription = new Label();
			this.txtId = new TextBox();
			this.entitySelIdCountry = new EntitySelector();
			this.txtDescription = new TextBox();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			labelId.AutoSize = true;
			labelId.Location = new Point(12, 15);
			labelId.Text = "Referencia";
			this.txtId.Location = new Point(90, 12);
			this.txtId.ReadOnly = true;
			this.txtId.Size = new Size(66, 20);
			labelCountry.AutoSize = true;
			labelCountry.Location = new Point(12, 41);
			labelCountry.Text = "Pais";
			this.entitySelIdCountry.Location = new Point(90, 38);
			this.entitySelIdCountry.Size = new Size(290, 21);
			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(12, 67);
			labelDescription.Text = "Nombre";
			this.txtDescription.Location = new Point(90, 64);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Size = new Size(290, 20);
			this.buttonOk.Location = new Point(224, 100);
			this.buttonOk.Text = "Aceptar";
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(305, 100);
			this.buttonCancel.Text = "Cancelar";
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(392, 135);
			this.Controls.AddRange(new Control[] { labelId, txtId, labelCountry, entitySelIdCountry, labelDescription, txtDescription, buttonOk, buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProvincesDetailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
