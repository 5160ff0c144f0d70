using System.Drawing;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Presentación que AppSplash muestra al arrancar.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            Label labelTitle = new Label();
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Font = new Font(this.Font.FontFamily, 16F, FontStyle.Bold);
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelTitle.Text = "Control de Presencia" + "\n" + AppUtil.GetVersion();
            this.Controls.Add(labelTitle);
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
        }
    }
}
