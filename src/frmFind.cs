/*
 * Find dialog. OK copies the search text and the whole-word choice into Value and
 * FindWholeWordOnly and clears Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmFind : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label lblValue;
    private System.Windows.Forms.TextBox txtValue;
    private System.Windows.Forms.CheckBox chkWholeWord;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    public string Value                       = "";
    public bool FindWholeWordOnly             = false;
    /// <summary>
    /// Starts true, so closing by Escape, the Cancel button or the close box reports a cancel.
    /// </summary>
    public bool Cancel                        = true;

    private void InitializeComponent()
    {
      this.lblValue                           = new System.Windows.Forms.Label();
      this.txtValue                           = new System.Windows.Forms.TextBox();
      this.chkWholeWord                       = new System.Windows.Forms.CheckBox();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.btnCancel                          = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblValue
      // 
      this.lblValue.AutoSize                  = true;
      this.lblValue.Location                  = new System.Drawing.Point(12, 15);
      this.lblValue.Name                      = "lblValue";
      this.lblValue.Text                      = "Find what:";
      // 
      // txtValue
      // 
      this.txtValue.Location                  = new System.Drawing.Point(80, 12);
      this.txtValue.Name                      = "txtValue";
      this.txtValue.Size                      = new System.Drawing.Size(200, 20);
      this.txtValue.TabIndex                  = 0;
      // 
      // chkWholeWord
      // 
      this.chkWholeWord.AutoSize              = true;
      this.chkWholeWord.Location              = new System.Drawing.Point(80, 40);
      this.chkWholeWord.Name                  = "chkWholeWord";
      this.chkWholeWord.TabIndex              = 1;
      this.chkWholeWord.Text                  = "Whole word only";
      // 
      // btnOK
      // 
      this.btnOK.DialogResult                 = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location                     = new System.Drawing.Point(124, 70);
      this.btnOK.Name                         = "btnOK";
      this.btnOK.Size                         = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex                     = 2;
      this.btnOK.Text                         = "OK";
      this.btnOK.Click                        += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult             = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location                 = new System.Drawing.Point(205, 70);
      this.btnCancel.Name                     = "btnCancel";
      this.btnCancel.Size                     = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex                 = 3;
      this.btnCancel.Text                     = "Cancel";
      // 
      // frmFind
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnCancel;
      this.ClientSize                         = new System.Drawing.Size(292, 105);
      this.Controls.Add(this.lblValue);
      this.Controls.Add(this.txtValue);
      this.Controls.Add(this.chkWholeWord);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmFind";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text                               = "Find";
      this.Load                               += new System.EventHandler(this.frmFind_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public frmFind()
    {
      InitializeComponent();
    }

    void frmFind_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      Value               = txtValue.Text;
      FindWholeWordOnly   = chkWholeWord.Checked;
      Cancel              = false;
    }
  }
}
