/*
 * A modal options window that lists configuration pages, shows the one chosen in a panel, and on
 * Aceptar saves each changed page and then the configuration file. Each page is both an
 * IConfigurationEditor and a Control: list items carry it, the panel hosts one at a time, and
 * Dispose frees them all. Closing without an OK result reloads the saved configuration into
 * Global.Config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Ventana de configuración: muestra las páginas (IConfigurationEditor) que encuentra
	/// ConfigurationEditManager, ordenadas por Index. Aceptar guarda las que han cambiado y el
	/// archivo de configuración.
	/// </summary>
	[SecurityScope("Opciones", ScopeType.Configuration)]
	public class ConfigurationForm : Form
	{
		private List<IConfigurationEditor> editors;

		private ListBox listEditors;
		private Panel panelEditor;
		private Button buttonOk;
		private Button buttonCancel;

		public ConfigurationForm()
		{
			InitializeComponent();
			Icon = Global.Icon;
			editors = ConfigurationEditManager.GetEditors();
			// Sorting before the list is filled makes the list order, and so the first page shown,
			// follow Index.
			editors.Sort(delegate(IConfigurationEditor a, IConfigurationEditor b) { return a.Index.CompareTo(b.Index); });
			foreach (IConfigurationEditor editor in editors)
			{
				listEditors.Items.Add(new NullableComboBoxItem { Value = editor, DisplayName = editor.Description });
			}
			if (listEditors.Items.Count > 0)
			{
				// Setting index 0 raises SelectedIndexChanged, which puts the first page in the
				// panel; with no pages the panel stays empty.
				listEditors.SelectedIndex = 0;
			}
		}

		private void listEditors_SelectedIndexChanged(object sender, EventArgs e)
		{
			NullableComboBoxItem item = listEditors.SelectedItem as NullableComboBoxItem;
			// Controls.Clear removes the previous page without disposing it, so switching back
			// shows the same instance with its edits.
			panelEditor.Controls.Clear();
			if (item != null)
			{
				Control control = (Control)item.Value;
				control.Dock = DockStyle.Fill;
				panelEditor.Controls.Add(control);
			}
		}

		/// <summary>
		/// Saves the pages that changed; the window stays open if one of them fails.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (IConfigurationEditor editor in editors)
				{
					if (editor.IsDirty)
					{
						// A failed save returns before SaveConfiguration and DialogResult are set,
						// so the window stays open; pages saved earlier in this loop already have
						// IsDirty cleared.
						if (!editor.SaveChanges())
						{
							return;
						}
						editor.IsDirty = false;
					}
				}
				Global.SaveConfiguration();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				ExceptionHandler.OnException(ex);
			}
		}

		/// <summary>
		/// The pages write into Global.Config as they are edited, so closing without Aceptar reads
		/// the saved settings back.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				Global.Config = Global.LoadConfiguration();
			}
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Every page is disposed here, including pages never shown, because a page outside
				// the panel is not among the form's controls.
				foreach (IConfigurationEditor editor in editors)
				{
					((Control)editor).Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.listEditors = new ListBox();
			this.panelEditor = new Panel();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.listEditors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.listEditors.Location = new Point(8, 8);
			this.listEditors.Size = new Size(150, 470);
			this.listEditors.SelectedIndexChanged += new EventHandler(this.listEditors_SelectedIndexChanged);
			this.panelEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelEditor.Location = new Point(166, 8);
			this.panelEditor.Size = new Size(560, 470);
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOk.Location = new Point(570, 488);
			this.buttonOk.Text = "Aceptar";
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(651, 488);
			this.buttonCancel.Text = "Cancelar";
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(734, 520);
			this.Controls.AddRange(new Control[] { listEditors, panelEditor, buttonOk, buttonCancel });
			this.MinimizeBox = false;
			this.Name = "ConfigurationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Configuración";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
