/*
 * Dialog that builds an ordered list of column names to sort by. The caller sets Grid before
 * showing it. Load lists every column name, and the arrow buttons move the selected name between
 * the two lists. OK copies the right-hand list into Columns, keeping its order, and clears Cancel.
 * Columns is only worth reading when Cancel is false.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmAdvancedSort : System.Windows.Forms.Form
  {
    private System.Windows.Forms.ListBox lstColumns;
    private System.Windows.Forms.ListBox lstSort;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    public DataGridView Grid                  = null;
    public List<string> Columns               = null;
    public bool Cancel                        = true;

    private void InitializeComponent()
    {
      this.lstColumns                         = new System.Windows.Forms.ListBox();
      this.lstSort                            = new System.Windows.Forms.ListBox();
      this.btnAdd                             = new System.Windows.Forms.Button();
      this.btnRemove                          = new System.Windows.Forms.Button();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.btnCancel                          = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstColumns
      // 
      this.lstColumns.Location                = new System.Drawing.Point(12, 12);
      this.lstColumns.Name                    = "lstColumns";
      this.lstColumns.Size                    = new System.Drawing.Size(150, 238);
      this.lstColumns.TabIndex                = 0;
      // 
      // btnAdd
      // 
      this.btnAdd.Location                    = new System.Drawing.Point(170, 100);
      this.btnAdd.Name                        = "btnAdd";
      this.btnAdd.Size                        = new System.Drawing.Size(40, 23);
      this.btnAdd.TabIndex                    = 1;
      this.btnAdd.Text                        = ">";
      this.btnAdd.Click                       += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Location                 = new System.Drawing.Point(170, 129);
      this.btnRemove.Name                     = "btnRemove";
      this.btnRemove.Size                     = new System.Drawing.Size(40, 23);
      this.btnRemove.TabIndex                 = 2;
      this.btnRemove.Text                     = "<";
      this.btnRemove.Click                    += new System.EventHandler(this.btnRemove_Click);
      // 
      // lstSort
      // 
      this.lstSort.Location                   = new System.Drawing.Point(218, 12);
      this.lstSort.Name                       = "lstSort";
      this.lstSort.Size                       = new System.Drawing.Size(150, 238);
      this.lstSort.TabIndex                   = 3;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult                 = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location                     = new System.Drawing.Point(212, 262);
      this.btnOK.Name                         = "btnOK";
      this.btnOK.Size                         = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex                     = 4;
      this.btnOK.Text                         = "OK";
      this.btnOK.Click                        += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult             = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location                 = new System.Drawing.Point(293, 262);
      this.btnCancel.Name                     = "btnCancel";
      this.btnCancel.Size                     = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex                 = 5;
      this.btnCancel.Text                     = "Cancel";
      // 
      // frmAdvancedSort
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnCancel;
      this.ClientSize                         = new System.Drawing.Size(380, 297);
      this.Controls.Add(this.lstColumns);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.btnRemove);
      this.Controls.Add(this.lstSort);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmAdvancedSort";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text                               = "Advanced Sort";
      this.Load                               += new System.EventHandler(this.frmAdvancedSort_Load);
      this.ResumeLayout(false);
    }

    public frmAdvancedSort()
    {
      InitializeComponent();
    }

    void frmAdvancedSort_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
      foreach (DataGridViewColumn column in Grid.Columns)
      {
        lstColumns.Items.Add(column.Name);
      }
    }

    void btnAdd_Click(object sender, EventArgs e)
    {
      MoveSelected(lstColumns, lstSort);
    }

    void btnRemove_Click(object sender, EventArgs e)
    {
      MoveSelected(lstSort, lstColumns);
    }

    void MoveSelected(ListBox source, ListBox target)
    {
      if (source.SelectedItem != null)
      {
        // The item is added to the target before it is removed, since removal clears the source's
        // selection.
        target.Items.Add(source.SelectedItem);
        source.Items.Remove(source.SelectedItem);
      }
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      Columns             = new List<string>();
      foreach (string column in lstSort.Items)
      {
        Columns.Add(column);
      }
      Cancel              = false;
    }
  }
}
