/*
 * Selects the first item in the combo box whose Value equals the given value under
 * ObjectComparer.AreEqual; if no item matches, the current selection stays as it was.
 */
using System;

namespace Sellario.DatabaseApp.WinForms
{
    public sealed class NullableComboBoxUtil
    {
        private NullableComboBoxUtil()
        {
        }

        public static void SelectValue(NullableComboBox comboBox, object value)
        {
            foreach (NullableComboBoxItem item in comboBox.Items)            
            {
                if (ObjectComparer.AreEqual(item.Value, value))
                {
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(item);
                    break;
                }
            }
        }

    }
}
