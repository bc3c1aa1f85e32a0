/*
 * About dialog showing the product name and version; Enter and Escape both close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmAbout : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label lblProduct;
    private System.Windows.Forms.Button btnOK;

    private void InitializeComponent()
    {
      this.lblProduct                         = new System.Windows.Forms.Label();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblProduct
      // 
      this.lblProduct.Location                = new System.Drawing.Point(12, 12);
      this.lblProduct.Name                    = "lblProduct";
      this.lblProduct.Size                    = new System.Drawing.Size(268, 40);
      this.lblProduct.TextAlign               = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult                 = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location                     = new System.Drawing.Point(108, 62);
      this.btnOK.Name                         = "btnOK";
      this.btnOK.Size                         = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex                     = 0;
      this.btnOK.Text                         = "OK";
      // 
      // frmAbout
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnOK;
      this.ClientSize                         = new System.Drawing.Size(292, 97);
      this.Controls.Add(this.lblProduct);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmAbout";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Load                               += new System.EventHandler(this.frmAbout_Load);
      this.ResumeLayout(false);
    }

    public frmAbout()
    {
      InitializeComponent();
    }

    void frmAbout_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
      // Set after translating, so the name and version never pass through the dictionary.
      lblProduct.Text     = Application.ProductName + " " + Application.ProductVersion;
    }
  }
}
