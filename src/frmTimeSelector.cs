using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSVViewer400
{
  /// <summary>
  /// The date selector with its picker showing a time instead of a date.
  /// </summary>
  public class frmTimeSelector : frmDateSelector
  {
    public frmTimeSelector()
    {
      this.dtpValue.Format                    = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dtpValue.ShowUpDown                = true;
      this.Name                               = "frmTimeSelector";
      this.Text                               = "Select Time";
    }
  }
}
