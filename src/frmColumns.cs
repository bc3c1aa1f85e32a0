/*
 * Dialog with one checkbox per column of the caller-set Grid, checked when the column is visible.
 * OK sets each column's Visible from its box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmColumns : System.Windows.Forms.Form
  {
    private System.Windows.Forms.CheckedListBox lstColumns;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    public DataGridView Grid                  = null;

    private void InitializeComponent()
    {
      this.lstColumns                         = new System.Windows.Forms.CheckedListBox();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.btnCancel                          = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstColumns
      // 
      this.lstColumns.CheckOnClick            = true;
      this.lstColumns.Location                = new System.Drawing.Point(12, 12);
      this.lstColumns.Name                    = "lstColumns";
      this.lstColumns.Size                    = new System.Drawing.Size(268, 244);
      this.lstColumns.TabIndex                = 0;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult                 = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location                     = new System.Drawing.Point(124, 266);
      this.btnOK.Name                         = "btnOK";
      this.btnOK.Size                         = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex                     = 1;
      this.btnOK.Text                         = "OK";
      this.btnOK.Click                        += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult             = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location                 = new System.Drawing.Point(205, 266);
      this.btnCancel.Name                     = "btnCancel";
      this.btnCancel.Size                     = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex                 = 2;
      this.btnCancel.Text                     = "Cancel";
      // 
      // frmColumns
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnCancel;
      this.ClientSize                         = new System.Drawing.Size(292, 301);
      this.Controls.Add(this.lstColumns);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmColumns";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text                               = "Columns";
      this.Load                               += new System.EventHandler(this.frmColumns_Load);
      this.ResumeLayout(false);
    }

    public frmColumns()
    {
      InitializeComponent();
    }

    void frmColumns_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
      foreach (DataGridViewColumn column in Grid.Columns)
      {
        lstColumns.Items.Add(column.HeaderText, column.Visible);
      }
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      for (int i = 0 ; i < Grid.Columns.Count ; i++)
      {
        // Items were added in column order, so item i belongs to column i; Cancel leaves
        // visibility untouched.
        Grid.Columns[i].Visible = lstColumns.GetItemChecked(i);
      }
    }
  }
}
