/*
 * An owner-drawn drop-down list that shows each entry as a colour swatch followed by its text. Its
 * Items property hides ComboBox.Items with an EventedList of ColorComboItem, whose Added and
 * Removed events copy each change into base.Items. That keeps the two lists index-aligned, which
 * SelectedItem and OnDrawItem rely on. The selection properties translate an item, a colour, an
 * ARGB value or a tag into SelectedIndex by linear search, and a value that is not found sets the
 * index to -1, clearing the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Sellario.WinForms
{
	/// <summary>
	/// Colorea los items de un combo
	/// </summary>
	public sealed class ColorCombo : ComboBox
	{
		#region Constantes
		/// <summary>
		/// The layout in pixels: the swatch sits 2 px from the left edge and is 20 px wide, and the
		/// text starts at 2 + 20 + 3 = 25 px.
		/// </summary>
		private const int COLOR_HORIZONTAL_MARGIN = 2;
		private const int COLOR_VERTICAL_MARGIN = 1;
		private const int TEXT_MARGIN = 3;
		private const int COLOR_WIDTH = 20;	
		#endregion Constantes

		#region Campos
		private Collections.EventedList<ColorComboItem> items;
		#endregion Campos

		#region Propiedades

		public Collections.EventedList<ColorComboItem> Items
		{
			get
			{
				// The list is created on first access and its two handlers are subscribed once;
				// only changes made through this list reach the base combo.
				if (items == null)
				{
					items = new Collections.EventedList<ColorComboItem>();
					items.Added += new EventHandler<EventArgs<IEnumerable<ColorComboItem>>>(colorItems_Added);
					items.Removed += new EventHandler<EventArgs<IEnumerable<ColorComboItem>>>(colorItems_Removed);
				}
				return items;
			}
		} 
		#endregion Propiedades

		#region Constructores
		public ColorCombo()
		{
			// DropDownList blocks typed text, and OwnerDrawFixed routes every item through
			// OnDrawItem.
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			MaxDropDownItems = 20;
		} 
		#endregion Constructores

		#region Utils

		/// <summary>
		/// Inicializar los items del combo con los web colors.
		/// <remarks>
		/// Borrar los items anteriores.
		/// </remarks>
		/// </summary>
		public void InitWithWebColors()
		{
			Items.Clear();

			// Adds 31 named colours, each labelled with its Color.Name, e.g. "Maroon".
			AddItem(Color.Maroon);
			AddItem(Color.DarkRed);
			AddItem(Color.IndianRed);
			AddItem(Color.Salmon);
			AddItem(Color.OrangeRed);
			AddItem(Color.Chocolate);
			AddItem(Color.DarkOrange);
			AddItem(Color.Orange);
			AddItem(Color.Gold);
			AddItem(Color.Yellow);
			AddItem(Color.YellowGreen);
			AddItem(Color.LimeGreen);
			AddItem(Color.PaleGreen);
			AddItem(Color.SpringGreen);
			AddItem(Color.MediumTurquoise);
			AddItem(Color.DeepSkyBlue);
			AddItem(Color.DodgerBlue);
			AddItem(Color.LightSlateGray);
			AddItem(Color.CornflowerBlue);
			AddItem(Color.RoyalBlue);
			AddItem(Color.SlateBlue);
			AddItem(Color.MediumSlateBlue);
			AddItem(Color.MediumPurple);
			AddItem(Color.MediumOrchid);
			AddItem(Color.Plum);
			AddItem(Color.Violet);
			AddItem(Color.Magenta);
			AddItem(Color.Orchid);
			AddItem(Color.HotPink);
			AddItem(Color.PaleVioletRed);
			AddItem(Color.Pink);
		}
		#endregion Utils

		#region Management
		void colorItems_Removed(object sender, EventArgs<IEnumerable<ColorComboItem>> e)
		{
			// Items are removed from the base list by the same object references that were added.
			foreach (ColorComboItem item in e.Item) base.Items.Remove(item);
		}

		void colorItems_Added(object sender, EventArgs<IEnumerable<ColorComboItem>> e)
		{
			foreach (ColorComboItem item in e.Item) base.Items.Add(item);
		}

		public void AddItem(Color color)
		{
			// A known colour's Name is used as the label; a colour built from ARGB values gets its
			// hex name instead.
			AddItem(color, color.Name, null);
		}

		public void AddItem(Color color, string text)
		{
			AddItem(color, text, null);
		}

		public void AddItem(Color color, string text, object tag)
		{
			Items.Add(new ColorComboItem(color, text, tag));
		}


		#endregion Management

		#region Selection

		/// <summary>
		/// This hides ComboBox.SelectedItem and reads from the typed list at SelectedIndex, relying
		/// on the two lists being index-aligned.
		/// </summary>
		public ColorComboItem SelectedItem
		{
			get
			{
				int index = this.SelectedIndex;
				if (index != -1)
				{
					return Items[index];
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					// The match is by the item's Color, so with duplicate colours the first one is
					// chosen.
					SelectedIndex = GetItemIndex(value.Color);
				}
				else
				{
					SelectedIndex = -1;
				}
			}
		}

		[DefaultValue(null)]
		[Bindable(true)]
		public Color? SelectedColor
		{
			get
			{
				ColorComboItem item = this.SelectedItem;
				if (item != null)
				{
					return item.Color;
				}
				return null;
			}
			set
			{
				// NOTA: su el puntero en la posicion -1, es necesario lanzar un evento de cambio
				// de selecccion para actualizar la informacion
				if (value != null)
				{
					// Color equality also compares how the colour was made, so Color.FromArgb(255,
					// 0, 0) does not match an item built from Color.Red; SelectedArgb does match
					// it.
					SelectedIndex = GetItemIndex(value.Value);
				}
				else
				{
					SelectedIndex = -1;
				}
			}
		}

		public int? SelectedArgb
		{
			get
			{
				ColorComboItem item = this.SelectedItem;
				if (item != null)
				{
					return item.Color.ToArgb();
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					// The int overload compares ToArgb values, ignoring names.
					SelectedIndex = GetItemIndex(value.Value);
				}
				else
				{
					SelectedIndex = -1;
				}
			}
		}


		[Bindable(true)]
		public object SelectedTag
		{
			get
			{
				ColorComboItem item = this.SelectedItem;
				if (item == null)
				{
					return null;
				}
				return item.Tag;
			}
			set
			{
				// A tag that matches no item sets the index to -1, clearing the selection.
				SelectedIndex = GetItemIndexByTag(value);
			}
		}

		private int GetItemIndexByTag(object value)
		{
			foreach (ColorComboItem item in Items)
			{
				if (ObjectComparer.AreEqual(value, item.Tag))
				{
					return Items.IndexOf(item);
				}
			}
			return -1;
		}

		private int GetItemIndex(int value)
		{
			foreach (ColorComboItem item in Items)
			{
				if (value == item.Color.ToArgb())
				{
					return Items.IndexOf(item);
				} 
			}
			return -1;
		}

		private int GetItemIndex(Color value)
		{
			foreach (ColorComboItem item in Items)
			{
				if (value == item.Color)
				{
					return Items.IndexOf(item);
				}
			}
			return -1;
		}
		#endregion Selection

		/// <summary>
		/// Dibujar los items
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// At index -1 nothing is painted here; the base call below still raises DrawItem for
			// any subscribers.
			if (e.Index != -1)
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				Rectangle rect = e.Bounds;
				ColorComboItem item = Items[e.Index];

				int left = rect.Left + COLOR_HORIZONTAL_MARGIN;
				int top = rect.Top + COLOR_VERTICAL_MARGIN; 
				// This leaves 1 px above and below, so a 16 px item gets a 14 px swatch.
				int height = rect.Height - 2;
				Brush brush = SolidBrushes.GetBrush(item.Color);
				e.Graphics.FillRectangle(brush, left, top, COLOR_WIDTH, height);

				left = rect.Left + COLOR_HORIZONTAL_MARGIN + COLOR_WIDTH + TEXT_MARGIN;
				Brush textBrush = SolidBrushes.GetBrush(e.ForeColor);
				e.Graphics.DrawString(item.Text, e.Font, textBrush, left, rect.Top);
			}
			base.OnDrawItem(e);
		}
	}
}
