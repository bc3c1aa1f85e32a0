/*
 * Date picker dialog. The caller sets Value before showing it, and load puts that date in the
 * picker. OK copies the picked date back and clears Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmDateSelector : System.Windows.Forms.Form
  {
    protected System.Windows.Forms.DateTimePicker dtpValue;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    public DateTime Value                     = DateTime.Today;
    public bool Cancel                        = true;

    private void InitializeComponent()
    {
      this.dtpValue                           = new System.Windows.Forms.DateTimePicker();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.btnCancel                          = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // dtpValue
      // 
      this.dtpValue.Format                    = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpValue.Location                  = new System.Drawing.Point(12, 12);
      this.dtpValue.Name                      = "dtpValue";
      this.dtpValue.Size                      = new System.Drawing.Size(156, 20);
      this.dtpValue.TabIndex                  = 0;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult                 = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location                     = new System.Drawing.Point(12, 44);
      this.btnOK.Name                         = "btnOK";
      this.btnOK.Size                         = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex                     = 1;
      this.btnOK.Text                         = "OK";
      this.btnOK.Click                        += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult             = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location                 = new System.Drawing.Point(93, 44);
      this.btnCancel.Name                     = "btnCancel";
      this.btnCancel.Size                     = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex                 = 2;
      this.btnCancel.Text                     = "Cancel";
      // 
      // frmDateSelector
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnCancel;
      this.ClientSize                         = new System.Drawing.Size(180, 79);
      this.Controls.Add(this.dtpValue);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmDateSelector";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text                               = "Select Date";
      this.Load                               += new System.EventHandler(this.frmDateSelector_Load);
      this.ResumeLayout(false);
    }

    public frmDateSelector()
    {
      InitializeComponent();
    }

    void frmDateSelector_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
      dtpValue.Value      = Value;
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      // On Cancel this line never runs, so Value keeps the caller's date.
      Value               = dtpValue.Value;
      Cancel              = false;
    }
  }
}
