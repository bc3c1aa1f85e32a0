/*
 * Dialog that picks a column and a value to filter on. Load lists the names of the caller-set
 * Grid's columns and selects ColumnName. Choosing a column fills the value list from that column's
 * cells. When that column equals FilterColumn, its current Value is shown again. OK returns the
 * chosen column and the typed or picked value.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class frmFilter : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label lblColumn;
    private System.Windows.Forms.ComboBox cboColumn;
    private System.Windows.Forms.Label lblValue;
    private System.Windows.Forms.ComboBox cboValue;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    public DataGridView Grid                  = null;
    public string ColumnName                  = "";
    public string FilterColumn                = null;
    public string Value                       = null;
    public bool Cancel                        = true;

    private void InitializeComponent()
    {
      this.lblColumn                          = new System.Windows.Forms.Label();
      this.cboColumn                          = new System.Windows.Forms.ComboBox();
      this.lblValue                           = new System.Windows.Forms.Label();
      this.cboValue                           = new System.Windows.Forms.ComboBox();
      this.btnOK                              = new System.Windows.Forms.Button();
      this.btnCancel                          = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblColumn
      // 
      this.lblColumn.AutoSize                 = true;
      this.lblColumn.Location                 = new System.Drawing.Point(12, 15);
      this.lblColumn.Name                     = "lblColumn";
      this.lblColumn.Text                     = "Column:";
      // 
      // cboColumn
      // 
      this.cboColumn.DropDownStyle            = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboColumn.Location                 = new System.Drawing.Point(80, 12);
      this.cboColumn.Name                     = "cboColumn";
      this.cboColumn.Size                     = new System.Drawing.Size(200, 21);
      this.cboColumn.TabIndex                 = 0;
      this.cboColumn.SelectedIndexChanged     += new System.EventHandler(this.cboColumn_SelectedIndexChanged);
      // 
      // lblValue
      // 
      this.lblValue.AutoSize                  = true;
      this.lblValue.Location                  = new System.Drawing.Point(12, 42);
      this.lblValue.Name                      = "lblValue";
      this.lblValue.Text                      = "Value:";
      // 
      // cboValue
      // 
      this.cboValue.Location                  = new System.Drawing.Point(80, 39);
      this.cboValue.Name                      = "cboValue";
      this.cboValue.Size                      = new System.Drawing.Size(200, 21);
      this.cboValue.TabIndex                  = 1;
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
      // frmFilter
      // 
      this.AcceptButton                       = this.btnOK;
      this.CancelButton                       = this.btnCancel;
      this.ClientSize                         = new System.Drawing.Size(292, 105);
      this.Controls.Add(this.lblColumn);
      this.Controls.Add(this.cboColumn);
      this.Controls.Add(this.lblValue);
      this.Controls.Add(this.cboValue);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle                    = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox                        = false;
      this.MinimizeBox                        = false;
      this.Name                               = "frmFilter";
      this.ShowInTaskbar                      = false;
      this.StartPosition                      = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text                               = "Filter";
      this.Load                               += new System.EventHandler(this.frmFilter_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public frmFilter()
    {
      InitializeComponent();
    }

    void frmFilter_Load(object sender, EventArgs e)
    {
      Translate.Form(this);
      foreach (DataGridViewColumn column in Grid.Columns)
      {
        cboColumn.Items.Add(column.Name);
      }
      // When the name is in the list, this raises SelectedIndexChanged and so fills cboValue; an
      // unknown name selects nothing.
      cboColumn.SelectedItem  = ColumnName;
    }

    void cboColumn_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The set drops duplicates, so each cell text appears once, in sorted order.
      SortedSet<string> values  = new SortedSet<string>();
      foreach (DataGridViewRow row in Grid.Rows)
      {
        values.Add(CSVClass.HandleNullString(row.Cells[cboColumn.Text].Value));
      }
      cboValue.Items.Clear();
      foreach (string value in values)
      {
        cboValue.Items.Add(value);
      }
      cboValue.Text           = (cboColumn.Text == FilterColumn) ? Value : "";
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      ColumnName          = cboColumn.Text;
      Value               = cboValue.Text;
      Cancel              = false;
    }
  }
}
