/*
 * Signs the user in. The static Login either uses the configured default credentials or shows this
 * dialog, and only a successful AppSecurity.Login closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Inicio de sesión: pide login y contraseña cuando la configuración lo exige; si no, entra con los
    /// valores por defecto de la configuración.
    /// </summary>
    public class LoginForm : Form
    {
        #region Constructors
        public LoginForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Devuelve false si el usuario cancela el inicio de sesión.
        /// </summary>
        public static bool Login()
        {
            SecurityConfig security = Global.Config.Security;
            if (!security.UsersMustLogin)
            {
                // If the default credentials are rejected, an error is shown and execution falls
                // through to the dialog.
                if (AppSecurity.Login(security.UserDefaultLogin, security.UserDefaultPassword))
                {
                    return true;
                }
                AppMsgBox.ShowError("El login y la contraseña por defecto no son válidos");
            }
            using (LoginForm form = new LoginForm())
            {
                // Returns false when the dialog is cancelled or closed, because only buttonOk sets
                // OK.
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (AppSecurity.Login(textBoxLogin.Text, textBoxPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                AppMsgBox.ShowError("Login o contraseña incorrectos");
                // On failure the login text stays, and only the password is cleared and refocused
                // for another try.
                textBoxPassword.Text = string.Empty;
                textBoxPassword.Focus();
            }
        }

        /// <summary>
        /// Enter triggers Aceptar and Escape triggers Cancelar, through AcceptButton and
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLogin = new Label();
            this.textBoxLogin = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new Point(12, 18);
            this.labelLogin.Text = "Login:";

            this.textBoxLogin.Location = new Point(100, 15);
            this.textBoxLogin.Size = new Size(180, 20);
            this.textBoxLogin.Name = "textBoxLogin";

            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 48);
            this.labelPassword.Text = "Contraseña:";

            this.textBoxPassword.Location = new Point(100, 45);
            this.textBoxPassword.Size = new Size(180, 20);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;

            this.buttonOk.Location = new Point(124, 80);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "Aceptar";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(205, 80);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "Cancelar";

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(294, 115);
            this.Controls.AddRange(new Control[] { labelLogin, textBoxLogin, labelPassword, textBoxPassword, buttonOk, buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Iniciar sesión";
            this.Icon = Global.Icon;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Fields
        private Label labelLogin;
        private TextBox textBoxLogin;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;
        #endregion
    }
}
