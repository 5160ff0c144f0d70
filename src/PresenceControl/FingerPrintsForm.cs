/*
 * Declares a form whose only setup is a component container, font-based auto-scaling and a
 * caption; Dispose releases that container when disposing managed resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    public class FingerPrintsForm : Form
    {
        private System.ComponentModel.IContainer components;

        public FingerPrintsForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FingerPrintsForm";
        }
    }
}
