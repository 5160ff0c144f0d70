/*
 * Text box that accepts only text that is empty or passes RegExUtil.IsNumeric. Any other change
 * puts back the last accepted text, moves the caret to its end and shows an error balloon tooltip
 * for one second.
 */
using System;
using System.Windows.Forms;


namespace Sellario.WinForms
{
  /// <summary>
  /// Text box to accept only numbers
  /// </summary>
  public sealed class NumericTextBox : TextBox
  {
    #region Attribut

    private string previousValue;

    #endregion

    #region Controls

    /// <summary>
    /// Created on first use, as an error balloon.
    /// </summary>
    ToolTip _toolTip;
    ToolTip ToolTip
    {
      get
      {
        if (_toolTip == null)
        {
          _toolTip = new ToolTip();
          _toolTip.IsBalloon = true;
          _toolTip.ToolTipIcon = ToolTipIcon.Error;
        }
        return _toolTip;
      }
    }

    #endregion

    #region on text changed

    protected override void OnTextChanged(EventArgs e)
    {
      // False only while the old text is being put back, so that assignment does not run this
      // check again.
      if (processTextChanges)
      {
        if ((string.IsNullOrEmpty(this.Text)) || (RegExUtil.IsNumeric(this.Text)))
        {
          // Only accepted text is remembered and passed on to TextChanged handlers; rejected edits
          // raise no TextChanged.
          previousValue = Text;
          base.OnTextChanged(e);
        }
        else
        {
          processTextChanges = false;
          Text = previousValue;
          SelectionStart = Text.Length;
          processTextChanges = true;
          // The tip is deactivated and shown empty before the message is shown, for 1000 ms.
          ToolTip.Active = false;
          ToolTip.Show(string.Empty, this);
          ToolTip.Active = true;
          ToolTip.Show("Introduzca solo números", this, 1000);
        }
      }
    }

    #endregion

    #region Private variables

    private bool processTextChanges = true;

    #endregion
  }
}
