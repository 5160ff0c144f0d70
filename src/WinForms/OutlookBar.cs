/*
 * Draws a vertical stack of buttons, one ButtonHeight apart, and turns mouse input into hover
 * highlighting and selection. The collection calls back into the bar on each insert, removal and
 * clear, so the height follows the count and a removed selected button is dropped; a press finds
 * the button under the pointer, raises Click and then selects it unless a handler set Cancel.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// Column of Outlook-style buttons, each ButtonHeight high. Hovering highlights a button; a
	/// click raises Click and, unless a handler cancels it, selects the button.
	/// </summary>
	public class OutlookBar : Control
	{
		public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		/// <summary>
		/// The button that was clicked; Cancel keeps the selection unchanged.
		/// </summary>
		public class ButtonClickEventArgs : EventArgs
		{
			private OutlookBarButton selectedButton;
			private bool cancel;

			public ButtonClickEventArgs(OutlookBarButton selectedButton)
			{
				this.selectedButton = selectedButton;
			}

			public OutlookBarButton SelectedButton
			{
				get { return selectedButton; }
			}

			public bool Cancel
			{
				get { return cancel; }
				set { cancel = value; }
			}
		}

		/// <summary>
		/// Buttons of the bar; every change fits the bar's height to them.
		/// </summary>
		public sealed class ButtonCollection : Collection<OutlookBarButton>
		{
			private OutlookBar bar;

			internal ButtonCollection(OutlookBar bar)
			{
				this.bar = bar;
			}

			protected override void InsertItem(int index, OutlookBarButton item)
			{
				// Add and Insert of Collection both come through InsertItem, so either one refits
				// the bar.
				base.InsertItem(index, item);
				bar.FitHeight();
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				bar.FitHeight();
			}

			protected override void ClearItems()
			{
				base.ClearItems();
				bar.FitHeight();
			}
		}

		private ButtonCollection buttons;
		private OutlookBarButton selectedButton;
		private OutlookBarButton hoveringButton;
		private int buttonHeight = 30;
		private Color gradientButtonDark = Color.FromArgb(178, 193, 140);
		private Color gradientButtonLight = Color.FromArgb(234, 240, 207);
		private Color gradientButtonHoverDark = Color.FromArgb(247, 192, 91);
		private Color gradientButtonHoverLight = Color.FromArgb(255, 255, 220);
		private Color gradientButtonSelectedDark = Color.FromArgb(239, 150, 21);
		private Color gradientButtonSelectedLight = Color.FromArgb(251, 230, 148);

		/// <summary>
		/// Hides the inherited Click event for code that uses the control as an OutlookBar;
		/// handlers get the clicked button and can cancel its selection.
		/// </summary>
		public new event ButtonClickEventHandler Click;

		public OutlookBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			buttons = new ButtonCollection(this);
		}

		public ButtonCollection Buttons
		{
			get { return buttons; }
		}

		public int ButtonHeight
		{
			get { return buttonHeight; }
			set { buttonHeight = value; FitHeight(); }
		}

		public OutlookBarButton SelectedButton
		{
			get { return selectedButton; }
			set { selectedButton = value; Invalidate(); }
		}

		public Color GradientButtonDark
		{
			get { return gradientButtonDark; }
			set { gradientButtonDark = value; Invalidate(); }
		}

		public Color GradientButtonLight
		{
			get { return gradientButtonLight; }
			set { gradientButtonLight = value; Invalidate(); }
		}

		public Color GradientButtonHoverDark
		{
			get { return gradientButtonHoverDark; }
			set { gradientButtonHoverDark = value; Invalidate(); }
		}

		public Color GradientButtonHoverLight
		{
			get { return gradientButtonHoverLight; }
			set { gradientButtonHoverLight = value; Invalidate(); }
		}

		public Color GradientButtonSelectedDark
		{
			get { return gradientButtonSelectedDark; }
			set { gradientButtonSelectedDark = value; Invalidate(); }
		}

		public Color GradientButtonSelectedLight
		{
			get { return gradientButtonSelectedLight; }
			set { gradientButtonSelectedLight = value; Invalidate(); }
		}

		private void FitHeight()
		{
			// For example four buttons at the default 30 give a height of 121, one pixel beyond
			// the last button; with no buttons the height stays as it was.
			if (buttons.Count > 0)
				Height = buttons.Count * buttonHeight + 1;
			// Drops the selection when its button has left the collection, so it is no longer
			// painted as selected.
			if (selectedButton != null && !buttons.Contains(selectedButton))
				selectedButton = null;
			Invalidate();
		}

		private OutlookBarButton GetButtonAt(Point point)
		{
			// The index is y divided by the button height: y = 65 with height 30 gives index 2,
			// the third button; a height of zero or less, a negative y, an index past the last
			// button or an x outside the width all give null.
			int index = buttonHeight > 0 && point.Y >= 0 ? point.Y / buttonHeight : -1;
			return index >= 0 && index < buttons.Count && point.X >= 0 && point.X < Width ? buttons[index] : null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < buttons.Count; i++)
			{
				OutlookBarButton button = buttons[i];
				// Each button paints itself one pixel in from the left at its own row, told
				// whether it is the selected one and whether it is the hovered one.
				button.PaintButton(e.Graphics, 1, i * buttonHeight, button == selectedButton, button == hoveringButton);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			OutlookBarButton button = GetButtonAt(e.Location);
			// Repaints only when the pointer moves onto another button or off all of them, not on
			// every move inside one.
			if (button != hoveringButton)
			{
				hoveringButton = button;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hoveringButton = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			OutlookBarButton button = GetButtonAt(e.Location);
			// A press on an empty area or a disabled button does nothing; selection happens on the
			// press, not on release.
			if (button == null || !button.Enabled)
				return;
			ButtonClickEventArgs args = new ButtonClickEventArgs(button);
			if (Click != null)
				Click(this, args);
			if (!args.Cancel)
				SelectedButton = button;
		}
	}
}
