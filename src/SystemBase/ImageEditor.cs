/*
 * Shows one image in a fixed dialog, drawn zoomed in a picture box, and lets the user turn it a
 * quarter turn per click. The image is held in the public field, and the rotate button works on
 * that same object. Aceptar and Cancelar close the dialog only through their DialogResult values,
 * so a caller reads the field after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Editor sencillo de una imagen (el logotipo de la empresa): la muestra y permite girarla.
	/// Con Aceptar, la imagen editada queda en el campo image.
	/// </summary>
	public class ImageEditor : Form
	{
		public Image image;

		private PictureBox pictureBox;

		public ImageEditor(Image image)
		{
			this.image = image;
			Text = "Editar imagen";
			ClientSize = new Size(400, 330);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			pictureBox = new PictureBox();
			pictureBox.Location = new Point(8, 8);
			pictureBox.Size = new Size(384, 280);
			pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox.Image = image;
			Button buttonRotate = new Button();
			buttonRotate.Text = "Girar";
			buttonRotate.Location = new Point(8, 298);
			buttonRotate.Click += new EventHandler(buttonRotate_Click);
			Button buttonOk = new Button();
			buttonOk.Text = "Aceptar";
			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Location = new Point(236, 298);
			Button buttonCancel = new Button();
			buttonCancel.Text = "Cancelar";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(317, 298);
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { pictureBox, buttonRotate, buttonOk, buttonCancel });
		}

		private void buttonRotate_Click(object sender, EventArgs e)
		{
			// RotateFlip turns the image object itself 90 degrees clockwise, so four clicks bring
			// it back to where it started.
			image.RotateFlip(RotateFlipType.Rotate90FlipNone);
			pictureBox.Image = image;
			// The picture box already holds this same instance, so Invalidate is what makes it
			// repaint the turned bitmap.
			pictureBox.Invalidate();
		}
	}
}
