using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class Form1 : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mnuOpen;
    private System.Windows.Forms.DataGridView grid;
    private System.Windows.Forms.StatusStrip Status;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem mnuExit;
    private System.Windows.Forms.ToolStripMenuItem mnuSave;
    private System.Windows.Forms.ToolStripMenuItem mnuEdit;
    private System.Windows.Forms.ToolStripMenuItem mnuAdd;
    private System.Windows.Forms.ToolStripMenuItem mnuDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem mnuColumnFill;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem mnuFind;
    private System.Windows.Forms.ToolStripMenuItem mnuFindAgain;
    private System.Windows.Forms.ToolStripMenuItem mnuView;
    private System.Windows.Forms.ToolStripMenuItem mnuColumns;
    private System.Windows.Forms.ToolStripMenuItem mnuSort;
    private System.Windows.Forms.ToolStripMenuItem mnuQuickSort;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem mnuAdvanced;
    private System.Windows.Forms.ContextMenuStrip mnuColumn;
    private System.Windows.Forms.ToolStripMenuItem popupQuickSort;
    private System.Windows.Forms.ToolStripMenuItem mnuOpenAppend;
    private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
    private System.Windows.Forms.ToolStripMenuItem mnuSaveSelection;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem mnuFilter;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem popupHideColumn;
    private System.Windows.Forms.ToolStripMenuItem popupFilter;
    private System.Windows.Forms.ToolStripMenuItem popupShowAllColumns;
    private System.Windows.Forms.ToolStripMenuItem mnuNoFilter;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem popupNoFilter;
    private System.Windows.Forms.ToolStripMenuItem mnuShowAllColumns;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
    private System.Windows.Forms.ToolStripStatusLabel staStatus;
    private System.Windows.Forms.ToolStripProgressBar staProgress;
    private System.Windows.Forms.ToolStripStatusLabel staRecords;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripMenuItem mnuHelp;
    private System.Windows.Forms.ToolStripMenuItem mnuAbout;
     
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))      
        components.Dispose();
      base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
      this.components                         = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.menuStrip1                         = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem              = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOpen                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOpenAppend                      = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSave                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSaveAs                          = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSaveSelection                   = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuExit                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEdit                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuAdd                             = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDelete                          = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator9                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSelectAll                       = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuColumnFill                      = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFind                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFindAgain                       = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuView                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuColumns                         = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuShowAllColumns                  = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuFilter                          = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuNoFilter                        = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSort                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuQuickSort                       = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4                = new System.Windows.Forms.ToolStripSeparator();
      this.mnuAdvanced                        = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelp                            = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuAbout                           = new System.Windows.Forms.ToolStripMenuItem();
      this.grid                               = new MonoDataGridView();
      this.Status                             = new System.Windows.Forms.StatusStrip();
      this.staStatus                          = new System.Windows.Forms.ToolStripStatusLabel();
      this.staProgress                        = new System.Windows.Forms.ToolStripProgressBar();
      this.staRecords                         = new System.Windows.Forms.ToolStripStatusLabel();
      this.mnuColumn                          = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.popupQuickSort                     = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8                = new System.Windows.Forms.ToolStripSeparator();
      this.popupFilter                        = new System.Windows.Forms.ToolStripMenuItem();
      this.popupNoFilter                      = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7                = new System.Windows.Forms.ToolStripSeparator();
      this.popupHideColumn                    = new System.Windows.Forms.ToolStripMenuItem();
      this.popupShowAllColumns                = new System.Windows.Forms.ToolStripMenuItem();
      this.panel1                             = new System.Windows.Forms.Panel();
      this.menuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.Status.SuspendLayout();
      this.mnuColumn.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mnuEdit,
            this.mnuView,
            this.mnuSort,
            this.mnuHelp});
      this.menuStrip1.Location                = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name                    = "menuStrip1";
      this.menuStrip1.Size                    = new System.Drawing.Size(625, 24);
      this.menuStrip1.TabIndex                = 0;
      this.menuStrip1.Text                    = "menuStrip1";
      //
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuOpenAppend,
            this.toolStripSeparator1,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuSaveSelection,
            this.toolStripSeparator5,
            this.mnuExit});
      this.fileToolStripMenuItem.Font         = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.fileToolStripMenuItem.Name         = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size         = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItem.Text         = "&File";
      // 
      // mnuOpen
      // 
      this.mnuOpen.Font                       = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mnuOpen.Name                       = "mnuOpen";
      this.mnuOpen.ShortcutKeys               = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
      this.mnuOpen.Size                       = new System.Drawing.Size(167, 22);
      this.mnuOpen.Text                       = "&Open...";
      this.mnuOpen.Click                      += new System.EventHandler(this.Open);
      // 
      // mnuOpenAppend
      // 
      this.mnuOpenAppend.Enabled              = false;
      this.mnuOpenAppend.Name                 = "mnuOpenAppend";
      this.mnuOpenAppend.Size                 = new System.Drawing.Size(167, 22);
      this.mnuOpenAppend.Text                 = "Open Appen&d...";
      this.mnuOpenAppend.Click                += new System.EventHandler(this.OpenAppend);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name           = "toolStripSeparator1";
      this.toolStripSeparator1.Size           = new System.Drawing.Size(164, 6);
      // 
      // mnuSave
      // 
      this.mnuSave.Enabled                    = false;
      this.mnuSave.Name                       = "mnuSave";
      this.mnuSave.ShortcutKeys               = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.mnuSave.Size                       = new System.Drawing.Size(167, 22);
      this.mnuSave.Text                       = "&Save";
      this.mnuSave.Click                      += new System.EventHandler(this.Save);
      // 
      // mnuSaveAs
      // 
      this.mnuSaveAs.Enabled                  = false;
      this.mnuSaveAs.Name                     = "mnuSaveAs";
      this.mnuSaveAs.Size                     = new System.Drawing.Size(167, 22);
      this.mnuSaveAs.Text                     = "Save &As...";
      this.mnuSaveAs.Click                    += new System.EventHandler(this.SaveAs);
      // 
      // mnuSaveSelection
      // 
      this.mnuSaveSelection.Enabled           = false;
      this.mnuSaveSelection.Name              = "mnuSaveSelection";
      this.mnuSaveSelection.Size              = new System.Drawing.Size(167, 22);
      this.mnuSaveSelection.Text              = "Save Se&lection...";
      this.mnuSaveSelection.Click             += new System.EventHandler(this.SaveSelection);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name           = "toolStripSeparator5";
      this.toolStripSeparator5.Size           = new System.Drawing.Size(164, 6);
      // 
      // mnuExit
      // 
      this.mnuExit.Name                       = "mnuExit";
      this.mnuExit.Size                       = new System.Drawing.Size(167, 22);
      this.mnuExit.Text                       = "E&xit";
      this.mnuExit.Click                      += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // mnuEdit
      // 
      this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.mnuDelete,
            this.toolStripSeparator9,
            this.mnuSelectAll,
            this.toolStripSeparator2,
            this.mnuColumnFill,
            this.toolStripSeparator3,
            this.mnuFind,
            this.mnuFindAgain});
      this.mnuEdit.Enabled                    = false;
      this.mnuEdit.Name                       = "mnuEdit";
      this.mnuEdit.Size                       = new System.Drawing.Size(37, 20);
      this.mnuEdit.Text                       = "&Edit";
      // 
      // mnuAdd
      // 
      this.mnuAdd.Name                        = "mnuAdd";
      this.mnuAdd.ShortcutKeys                = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
      this.mnuAdd.Size                        = new System.Drawing.Size(192, 22);
      this.mnuAdd.Text                        = "Add &Record";
      this.mnuAdd.Click                       += new System.EventHandler(this.Add);
      // 
      // mnuDelete
      // 
      this.mnuDelete.Name                     = "mnuDelete";
      this.mnuDelete.ShortcutKeys             = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
      this.mnuDelete.Size                     = new System.Drawing.Size(192, 22);
      this.mnuDelete.Text                     = "&Delete Record";
      this.mnuDelete.Click                    += new System.EventHandler(this.Delete);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name           = "toolStripSeparator9";
      this.toolStripSeparator9.Size           = new System.Drawing.Size(189, 6);
      // 
      // mnuSelectAll
      // 
      this.mnuSelectAll.Name                  = "mnuSelectAll";
      this.mnuSelectAll.ShortcutKeys          = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.mnuSelectAll.Size                  = new System.Drawing.Size(192, 22);
      this.mnuSelectAll.Text                  = "Select &All";
      this.mnuSelectAll.Click                 += new System.EventHandler(this.SelectAll);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name           = "toolStripSeparator2";
      this.toolStripSeparator2.Size           = new System.Drawing.Size(189, 6);      
      // 
      // mnuColumnFill
      // 
      this.mnuColumnFill.Name                 = "mnuColumnFill";
      this.mnuColumnFill.ShortcutKeys         = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
      this.mnuColumnFill.Size                 = new System.Drawing.Size(192, 22);
      this.mnuColumnFill.Text                 = "Co&lumn Fill";
      this.mnuColumnFill.Click                += new System.EventHandler(this.ColumnFill);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name           = "toolStripSeparator3";
      this.toolStripSeparator3.Size           = new System.Drawing.Size(189, 6);      
      // 
      // mnuFind
      // 
      this.mnuFind.Name                       = "mnuFind";
      this.mnuFind.ShortcutKeys               = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
      this.mnuFind.Size                       = new System.Drawing.Size(192, 22);
      this.mnuFind.Text                       = "&Find...";
      this.mnuFind.Click                      += new System.EventHandler(this.Find);
      // 
      // mnuFindAgain
      // 
      this.mnuFindAgain.Name                  = "mnuFindAgain";
      this.mnuFindAgain.ShortcutKeys          = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F3)));
      this.mnuFindAgain.Size                  = new System.Drawing.Size(192, 22);
      this.mnuFindAgain.Text                  = "Find A&gain";
      this.mnuFindAgain.Click                 += new System.EventHandler(this.FindAgain);
      // 
      // mnuView
      // 
      this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuColumns,
            this.mnuShowAllColumns,
            this.toolStripSeparator6,
            this.mnuFilter,
            this.mnuNoFilter });
      this.mnuView.Enabled                    = false;
      this.mnuView.Name                       = "mnuView";
      this.mnuView.Size                       = new System.Drawing.Size(41, 20);
      this.mnuView.Text                       = "&View";
      // 
      // mnuColumns
      // 
      this.mnuColumns.Name                    = "mnuColumns";
      this.mnuColumns.Size                    = new System.Drawing.Size(168, 22);
      this.mnuColumns.Text                    = "&Columns...";
      this.mnuColumns.Click                   += new System.EventHandler(this.Columns);
      // 
      // mnuShowAllColumns
      // 
      this.mnuShowAllColumns.Name             = "mnuShowAllColumns";
      this.mnuShowAllColumns.Size             = new System.Drawing.Size(168, 22);
      this.mnuShowAllColumns.Text             = "Show All Columns";
      this.mnuShowAllColumns.Click            += new System.EventHandler(this.ShowAllColumns);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name           = "toolStripSeparator6";
      this.toolStripSeparator6.Size           = new System.Drawing.Size(165, 6);
      // 
      // mnuFilter
      // 
      this.mnuFilter.Name                     = "mnuFilter";
      this.mnuFilter.Size                     = new System.Drawing.Size(168, 22);
      this.mnuFilter.Text                     = "&Filter...";
      this.mnuFilter.Click                    += new System.EventHandler(this.Filter);
      // 
      // mnuNoFilter
      // 
      this.mnuNoFilter.Name                   = "mnuNoFilter";
      this.mnuNoFilter.Size                   = new System.Drawing.Size(168, 22);
      this.mnuNoFilter.Text                   = "&No Filter";
      this.mnuNoFilter.Click                  += new System.EventHandler(this.NoFilter);
      // 
      // mnuSort
      // 
      this.mnuSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuickSort,
            this.toolStripSeparator4,
            this.mnuAdvanced});
      this.mnuSort.Enabled                    = false;
      this.mnuSort.Name                       = "mnuSort";
      this.mnuSort.Size                       = new System.Drawing.Size(39, 20);
      this.mnuSort.Text                       = "&Sort";
      // 
      // mnuQuickSort
      // 
      this.mnuQuickSort.Name                  = "mnuQuickSort";
      this.mnuQuickSort.Size                  = new System.Drawing.Size(145, 22);
      this.mnuQuickSort.Text                  = "&Quick Sort";
      this.mnuQuickSort.Click                 += new System.EventHandler(this.QuickSort);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name           = "toolStripSeparator4";
      this.toolStripSeparator4.Size           = new System.Drawing.Size(142, 6);
      // 
      // mnuAdvanced
      // 
      this.mnuAdvanced.Name                   = "mnuAdvanced";
      this.mnuAdvanced.Size                   = new System.Drawing.Size(145, 22);
      this.mnuAdvanced.Text                   = "Ad&vanced...";
      this.mnuAdvanced.Click                  += new System.EventHandler(this.AdvancedSort);
      // 
      // mnuHelp
      // 
      this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
      this.mnuHelp.Name                       = "mnuHelp";
      this.mnuHelp.Size                       = new System.Drawing.Size(40, 20);
      this.mnuHelp.Text                       = "&Help";
      // 
      // mnuAbout
      // 
      this.mnuAbout.Name                      = "mnuAbout";
      this.mnuAbout.Size                      = new System.Drawing.Size(126, 22);
      this.mnuAbout.Text                      = "&About...";
      this.mnuAbout.Click                     += new System.EventHandler(this.mnuAbout_Click);      
      // 
      // grid
      // 
      this.grid.AllowUserToAddRows            = false;
      this.grid.AllowUserToDeleteRows         = false;
      this.grid.AllowUserToResizeRows         = false;
      this.grid.ColumnHeadersHeightSizeMode   = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grid.Dock                          = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location                      = new System.Drawing.Point(0, 24);
      this.grid.Name                          = "grid";
      this.grid.Size                          = new System.Drawing.Size(625, 539);
      this.grid.TabIndex                      = 1;
      this.grid.KeyDown                       += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
      this.grid.CellClick                     += new DataGridViewCellEventHandler(this.grid_CellClick);
      this.grid.ColumnHeaderMouseClick        += new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
      this.grid.SortCompare                   += new DataGridViewSortCompareEventHandler(this.grid_SortCompare);
      this.grid.CellValueChanged              += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
      this.grid.DataError                     += new DataGridViewDataErrorEventHandler(this.grid_DataError);
      this.grid.EditingControlShowing         += new DataGridViewEditingControlShowingEventHandler(this.grid_EditingControlShowing);
      this.grid.CurrentCellChanged            += new System.EventHandler(this.grid_CurrentCellChanged);
      this.grid.CellContentClick              += new DataGridViewCellEventHandler(this.CellContentClick);
      // 
      // Status
      // 
      this.Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.staStatus,this.staProgress,this.staRecords});
      this.Status.Location                    = new System.Drawing.Point(0, 563);
      this.Status.Name                        = "Status";
      this.Status.Size                        = new System.Drawing.Size(625, 22);
      this.Status.TabIndex                    = 2;
      this.Status.Text                        = "statusStrip1";
      // 
      // staStatus
      // 
      this.staStatus.AutoSize                 = false;
      this.staStatus.Name                     = "staStatus";
      this.staStatus.Size                     = new System.Drawing.Size(200, 17);
      this.staStatus.TextAlign                = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // staProgress
      // 
      this.staProgress.AutoSize               = false;
      this.staProgress.Name                   = "staProgress";
      this.staProgress.Size                   = new System.Drawing.Size(150, 16);
      this.staProgress.Visible                = false;
      // 
      // staRecords
      // 
      this.staRecords.Name                    = "staRecords";
      this.staRecords.Size                    = new System.Drawing.Size(410, 17);
      this.staRecords.Spring                  = true;
      this.staRecords.TextAlign               = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // mnuColumn
      // 
      this.mnuColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popupQuickSort,
            this.toolStripSeparator8,
            this.popupFilter,
            this.popupNoFilter,
            this.toolStripSeparator7,
            this.popupHideColumn,
            this.popupShowAllColumns});
      this.mnuColumn.Name                     = "mnuColumn";
      this.mnuColumn.Size                     = new System.Drawing.Size(169, 126);
      // 
      // popupQuickSort
      // 
      this.popupQuickSort.Name                = "popupQuickSort";
      this.popupQuickSort.Size                = new System.Drawing.Size(168, 22);
      this.popupQuickSort.Text                = "Quick Sort";
      this.popupQuickSort.Click               += new System.EventHandler(this.QuickSort);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name           = "toolStripSeparator8";
      this.toolStripSeparator8.Size           = new System.Drawing.Size(165, 6);
      // 
      // popupFilter
      // 
      this.popupFilter.Name                   = "popupFilter";
      this.popupFilter.Size                   = new System.Drawing.Size(168, 22);
      this.popupFilter.Text                   = "Filter...";
      this.popupFilter.Click                  += new System.EventHandler(this.Filter);
      // 
      // popupNoFilter
      // 
      this.popupNoFilter.Name                 = "popupNoFilter";
      this.popupNoFilter.Size                 = new System.Drawing.Size(168, 22);
      this.popupNoFilter.Text                 = "No Filter";
      this.popupNoFilter.Click                += new System.EventHandler(this.NoFilter);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name           = "toolStripSeparator7";
      this.toolStripSeparator7.Size           = new System.Drawing.Size(165, 6);
      // 
      // popupHideColumn
      // 
      this.popupHideColumn.Name               = "popupHideColumn";
      this.popupHideColumn.Size               = new System.Drawing.Size(168, 22);
      this.popupHideColumn.Text               = "Hide Column";
      this.popupHideColumn.Click              += new System.EventHandler(this.HideColumn);
      // 
      // popupShowAllColumns
      // 
      this.popupShowAllColumns.Name           = "popupShowAllColumns";
      this.popupShowAllColumns.Size           = new System.Drawing.Size(168, 22);
      this.popupShowAllColumns.Text           = "Show All Columns";
      this.popupShowAllColumns.Click          += new System.EventHandler(this.ShowAllColumns);
      //
      // panel1
      // 
      this.panel1.BackColor                   = System.Drawing.SystemColors.AppWorkspace;
      this.panel1.Dock                        = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location                    = new System.Drawing.Point(0 , 24);
      this.panel1.Name                        = "panel1";
      this.panel1.Size                        = new System.Drawing.Size(625 , 539);
      this.panel1.TabIndex                    = 3;
      // 
      // Form1
      // 
      this.AutoScaleDimensions                = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode                      = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor                          = System.Drawing.SystemColors.Control;
      this.ClientSize                         = new System.Drawing.Size(625, 585);
      this.Controls.Add(this.grid);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.menuStrip1);
      this.Controls.Add(this.Status);
      this.Icon                               = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip                      = this.menuStrip1;
      this.Name                               = "Form1";
      this.Text                               = "CSV Viewer";
      this.FormClosed                         += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
      this.FormClosing                        += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.Load                               += new System.EventHandler(this.Form1_Load);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.Status.ResumeLayout(false);
      this.Status.PerformLayout();
      this.mnuColumn.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    
    private string AppName = "";
    
    public Form1(string defaultFile)
    {
      Translate.OpenDictionary(System.IO.Path.Combine(Application.StartupPath, "CSVview.dic"));      
      AppName = Translate.Text(Application.ProductName);
      InitializeComponent(); 
      this.Show();
      this.Refresh();
      if (defaultFile != "")
      {
        Console.WriteLine("open file: [" + defaultFile + "]");
        CSVClass.Load(defaultFile,ref this.grid, ref this.Status,false);
        UpdateStates();
      }
    }
    
    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }
    
    void Open(object sender, EventArgs e)
    {
      bool openIt = true;
      if (CSVClass.CSVChanged)
      {
        string s = Translate.Text("Save any modifications?");
        switch (MessageBox.Show(s,AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
        {
          case DialogResult.No     :
            // Do nothing
            break;
          case DialogResult.Yes    :
            CSVClass.Save(ref grid,ref Status);
            UpdateStates();
            break;
          case DialogResult.Cancel :
            openIt = false;
            break;
        }
      }
      if (openIt)
      {
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.ReadOnlyChecked = false;
        dlg.CheckPathExists = true;
        dlg.CheckFileExists = true;
        dlg.Filter          = "CSV Databases (*.csv)|*.csv";
        dlg.FileName        = "*.csv";
        if (dlg.ShowDialog() != DialogResult.Cancel)
        {
          CSVClass.Load(dlg.FileName,ref this.grid, ref this.Status,false);
          UpdateStates();
        }
      }
    }
    
    void OpenAppend(object sender, EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.ReadOnlyChecked = false;
      dlg.CheckPathExists = true;
      dlg.CheckFileExists = true;
      dlg.Filter          = "CSV Databases (*.csv)|*.csv";
      dlg.FileName        = "*.csv";
      if (dlg.ShowDialog() != DialogResult.Cancel)
      {
        if (CSVClass.CompareSchema(ref grid, dlg.FileName))
        {
          CSVClass.Load(dlg.FileName,ref this.grid, ref this.Status,true);
          UpdateStates();
        }
        else
        {
          string s2 = Translate.Text("CSV files must be of the same design.");
          MessageBox.Show(s2,Translate.Text("Open Append"), MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
        }
      }
    }

    void Save(object sender, EventArgs e)
    {
      CSVClass.Save(ref grid,ref Status);
      UpdateStates();
    }
    
    void SaveAs(object sender, EventArgs e)
    {
      SaveFileDialog dlg  = new SaveFileDialog();
      dlg.CheckPathExists = true;
      dlg.Filter          = "CSV Databases (*.csv)|*.csv";
      dlg.FileName        = CSVClass.CSVPath + CSVClass.CSVFilename;
      if (dlg.ShowDialog() != DialogResult.Cancel)
      {
        CSVClass.CSVPath     = dlg.FileName.Substring(0 , dlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
        CSVClass.CSVFilename = dlg.FileName.Substring(dlg.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
        this.Text            = AppName + " - " + CSVClass.CSVFilename;
        CSVClass.Save(ref grid,ref Status);
        UpdateStates();
      }
    }

    void SaveSelection(object sender, EventArgs e)
    {
      if (grid.SelectedRows.Count > 0)
      {
        SaveFileDialog dlg  = new SaveFileDialog();
        dlg.CheckPathExists = true;
        dlg.Filter          = "CSV Databases (*.csv)|*.csv";
        dlg.FileName        = "*.csv";
        if (dlg.ShowDialog() != DialogResult.Cancel)
        {
          CSVClass.SaveSelection(ref grid,ref Status,dlg.FileName);
          UpdateStates();
        }
      }
      else
      {
        MessageBox.Show(Translate.Text("No records selected."),Translate.Text("Save Selection") , MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
      }
    }
    
    void CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      
    }
    
    void grid_KeyDown(object sender, KeyEventArgs e)
    {
      if (grid.CurrentCell == null)
        return;
      switch (e.KeyCode)
      {
        case Keys.Return :
          HandleCellContentClick(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
          break;
        case Keys.Space :
          HandleCellContentClick(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
          break;
        default :
          break;
      }
    }

    private void HandleCellContentClick(int row, int column)
    {
      if (column > -1)
      {
        DataGridViewColumn col = grid.Columns[column];
        DriverInfRecord record = (DriverInfRecord)col.Tag;
        if (record != null)
        {
          switch (record.Type)
          {
            case ("DATE") :
              frmDateSelector ds = new frmDateSelector();
              try
              {
                ds.Value = DateTime.Parse(grid[column , row].Value.ToString());
              }
              catch
              {
                // Nothing
              }
              ds.ShowDialog();
              if (!ds.Cancel)
              {
                grid[column , row].Value = CSVClass.FormatDate(ds.Value);
              }
              ds = null;
              break;
            case ("TIME") :
              frmTimeSelector ts = new frmTimeSelector();
              try
              {
                ts.Value = DateTime.Parse(grid[column , row].Value.ToString());
              }
              catch
              {
                // Nothing
              }
              ts.ShowDialog();
              if (!ts.Cancel)
              {
                grid[column , row].Value = CSVClass.FormatTime(ts.Value);
              }
              ts = null;
              break;
            default :
              break;        
          }
        }
      }
    }
    
    void Add(object sender, EventArgs e)
    {
      for (int iCol = 0; iCol < grid.Columns.Count; iCol++)
      {
        if (grid.Columns[iCol].Visible)
        {
          grid.Rows.Add();
          grid.CurrentCell = grid[iCol , grid.Rows.Count - 1];
          break;
        }
      }
      CSVClass.CSVChanged = true;
    }

    void grid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex == -1)
      {
        if (e.ColumnIndex == -1 || grid.CurrentCell == null)
          return;
        else
          grid.CurrentCell = grid[e.ColumnIndex , grid.CurrentCell.RowIndex];
      }
      else
      {
        HandleCellContentClick(e.RowIndex , e.ColumnIndex);
      }
    }
    
    void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        try
        {
          if (grid.CurrentCell == null)
          {
            for (int iRow = 0 ; iRow < grid.Rows.Count ; iRow++)
            {
              if (grid.Rows[iRow].Visible)
              {
                grid.CurrentCell = grid[e.ColumnIndex , iRow];
              }
            }
          }
          else
          {
            grid.CurrentCell = grid[e.ColumnIndex , grid.CurrentCell.RowIndex];
          }
        }
        catch
        {}
        mnuColumn.Show(this, Cursor.Position.X - this.Left - grid.Left - 10 ,
                             Cursor.Position.Y - this.Top  - grid.Top  - 10);
      }
    }
    
    void Delete(object sender, EventArgs e)
    {
      if (grid.SelectedRows.Count > 0)
      {
        string s1 = Translate.Text("Delete Records");
        string s2 = Translate.Text("You have selected %1 record(s) for deletion.\nAre you sure?",grid.SelectedRows.Count.ToString());
        if (MessageBox.Show(s2, s1, MessageBoxButtons.YesNo , MessageBoxIcon.Question , MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          CSVClass.DeleteRecords(ref grid,ref Status);
          UpdateStates();
        }
      }
    }
    
    void ColumnFill(object sender, EventArgs e)
    {
      CSVClass.ColumnFill(ref grid,ref Status);
      UpdateStates();
    }
    
    void Find(object sender, EventArgs e)
    {
      frmFind frmF  = new frmFind();
      frmF.ShowDialog();
      if (!frmF.Cancel)
      {
        CSVClass.Find(frmF.Value, frmF.FindWholeWordOnly, ref grid, ref Status);
      }
      frmF          = null;
      UpdateStates();
    }
    
    void FindAgain(object sender, EventArgs e)
    {
      CSVClass.FindAgain(ref grid, ref Status);
      UpdateStates();
    }
    
    void Columns(object sender, EventArgs e)
    {
      frmColumns frmCol = new frmColumns();
      frmCol.Grid       = grid;
      frmCol.ShowDialog();
      frmCol            = null;
    }

    private List<string> SortColumns;
    
    void QuickSort(object sender, EventArgs e)
    {
      SortColumns = new List<string>();      
      SortColumns.Add(grid.Columns[grid.CurrentCell.ColumnIndex].Name);
      CSVClass.QuickSort(ref grid, ref Status);
      UpdateStates();
    }
    
    void AdvancedSort(object sender, EventArgs e)
    {
      frmAdvancedSort frmAS = new frmAdvancedSort();
      frmAS.Grid            = grid;
      frmAS.ShowDialog();
      if (!frmAS.Cancel)
      {
        SortColumns = frmAS.Columns;
        CSVClass.QuickSort(ref grid, ref Status);
        UpdateStates();
      }
      frmAS              = null;
    }
    
    void Filter(object sender, EventArgs e)
    {
      Cursor.Current  = Cursors.WaitCursor;
      frmFilter frmF  = new frmFilter();
      frmF.Grid       = grid;
      frmF.ColumnName = grid.Columns[grid.CurrentCell.ColumnIndex].Name;
      frmF.FilterColumn = CSVClass.FilterColumn;
      frmF.Value      = CSVClass.FilterValue;
      frmF.ShowDialog();
      if (!frmF.Cancel)
      {
        grid.Refresh();
        CSVClass.Filter(ref grid, frmF.ColumnName, frmF.Value,ref Status);
      }
      frmF            = null;
      UpdateStates();
      Cursor.Current  = Cursors.Default;
    }
    
    void HideColumn(object sender, EventArgs e)
    {
      int col         = grid.CurrentCell.ColumnIndex;
      int row         = grid.CurrentCell.RowIndex;
      bool found      = false;
      grid.Columns[grid.CurrentCell.ColumnIndex].Visible = false;
      for (int iCol = col ; iCol < grid.Columns.Count ; iCol++)
      {
        if (grid.Columns[iCol].Visible)
        {
          grid.CurrentCell = grid[iCol , row];
          found = true;
          break;
        }
      }
      if (!found)
      {
        for (int iCol = col ; iCol > -1 ; iCol--)
        {
          if (grid.Columns[iCol].Visible)
          {
            grid.CurrentCell = grid[iCol , row];
            found = true;
            break;
          }
        }
      }
    }

    void ShowAllColumns(object sender, EventArgs e)
    {
      foreach (DataGridViewColumn col in grid.Columns)
      {
        col.Visible = true;
      }
    }

    void NoFilter(object sender, EventArgs e)
    {
      CSVClass.NoFilter(ref grid, ref Status);      
      UpdateStates();
    }
    
    private void UpdateStates()
    {
      this.Text = AppName;
      if (CSVClass.CSVFilename != "")
      {
        this.Text = AppName + " - " + CSVClass.CSVFilename;
      }

      if (grid.Columns.Count > 0)
      {
        mnuOpenAppend.Enabled     = true;
        mnuSave.Enabled           = true;
        mnuSaveAs.Enabled         = true;
        mnuSaveSelection.Enabled  = true;
        mnuEdit.Enabled           = true;
        mnuDelete.Enabled         = true;
        mnuSelectAll.Enabled      = true;
        mnuColumnFill.Enabled     = true;
        mnuFind.Enabled           = true;
        mnuFindAgain.Enabled      = true;
        mnuView.Enabled           = true;
        mnuFilter.Enabled         = true;
        mnuSort.Enabled           = true;
        mnuQuickSort.Enabled      = true;
        mnuAdvanced.Enabled       = true;
        popupFilter.Enabled       = true;
        popupQuickSort.Enabled    = true;
        bool NoRows = true;
        foreach (DataGridViewRow row in grid.Rows)
        {
          if (row.Visible)
          {
            NoRows = false;      
          }
        }
        if (NoRows)
        {
          mnuDelete.Enabled           = false;
          mnuSelectAll.Enabled        = false;
          mnuColumnFill.Enabled       = false;
          mnuFind.Enabled             = false;
          mnuFindAgain.Enabled        = false;
          mnuQuickSort.Enabled        = false;
          mnuAdvanced.Enabled         = false;
          popupQuickSort.Enabled      = false;
          mnuFilter.Enabled           = false;
          popupFilter.Enabled         = false;
        }
      }
      staStatus.Text    = Translate.Text("Ready");
      UpdateRecordStatus();
    }

    void SelectAll(object sender, EventArgs e)
    {
      foreach (DataGridViewRow row in grid.Rows)
      {
        if (row.Visible)
        {
          row.Selected = true;
        }
        else
        {
          row.Selected = false;
        }
      }
    }

    void grid_CurrentCellChanged(object sender, EventArgs e)
    {
      UpdateRecordStatus();
    }
    
    private void UpdateRecordStatus()
    {
      staRecords.Text = "";
      if (grid.Visible && grid.CurrentCell != null)
      {
        staRecords.Text = Translate.Text("%1/%2 Records",
          Convert.ToString(grid.CurrentCell.RowIndex + 1) ,
                  grid.Rows.Count.ToString());
      }
    }
    
    void Form1_Load(object sender, EventArgs e)
    {
      Translate.DoTranslate = true;
      Translate.Form(this);
      Translate.Control(mnuColumn);
      staStatus.Text  = Translate.Text("Ready");
      this.Top     = CSVClass.HandleNullInt(CSRegistry.GetValue("CSVViewer_Top"   , "50"));
      this.Left    = CSVClass.HandleNullInt(CSRegistry.GetValue("CSVViewer_Left"  , "50"));
      this.Width   = CSVClass.HandleNullInt(CSRegistry.GetValue("CSVViewer_Width" , "633"));
      this.Height  = CSVClass.HandleNullInt(CSRegistry.GetValue("CSVViewer_Height", "619"));
      WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), CSRegistry.GetValue("CSVViewer_WindowState" , "Normal"));
    }

    void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      CSVClass.CSVChanged = true;
    }

    void mnuAbout_Click(object sender, EventArgs e)
    {
      frmAbout frmA = new frmAbout();
      frmA.Text     = Translate.Text("About") + " " + AppName;
      frmA.ShowDialog();
      frmA          = null;
    }

    void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      CSVClass.CSVChanged = true;
      if (e.Control.GetType().Name == "DataGridViewTextBoxEditingControl")
      {
        DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)(e.Control);
        tb.Tag         = new ValidateRecord(tb.Text, tb.SelectionStart, tb.SelectionLength);
        tb.TextChanged -= new EventHandler(EditControlTextChanged);
        tb.KeyPress    -= new KeyPressEventHandler(EditControlKeyPress);
        tb.TextChanged += new EventHandler(EditControlTextChanged);
        tb.KeyPress    += new KeyPressEventHandler(EditControlKeyPress);
      }
    }

    void EditControlKeyPress(object sender, KeyPressEventArgs e)
    {
      DataGridViewTextBoxEditingControl tb  = (DataGridViewTextBoxEditingControl)sender;
      ValidateRecord vr       = new ValidateRecord(tb.Text, tb.SelectionStart, tb.SelectionLength);
      tb.Tag                  = vr;
    }

    bool EditControlLock      = false;
    
    void EditControlTextChanged(object sender, EventArgs e)
    {
      if (!EditControlLock)
      {
        EditControlLock         = true;
        ValidateRecord  originalValue = null;
        DataGridViewTextBoxEditingControl tb  = (DataGridViewTextBoxEditingControl)sender;
        DriverInfRecord record  = (DriverInfRecord)grid.Columns[grid.CurrentCell.ColumnIndex].Tag;
        bool  validate          = false;
        bool  valid             = false;
        switch (record.Type)
        {
          case "SINGLE":
            valid               = ValidateSingle(tb.Text);
            validate            = true;
            break;
          case "INTEGER":
            valid               = ValidateInteger(tb.Text);
            validate            = true;
            break;
        }
        
        if (validate)
        {
          if (!valid)
          {
            originalValue       = (ValidateRecord)tb.Tag;
            tb.Text             = originalValue.Text;
            tb.SelectionStart   = originalValue.SelectionStart;
            tb.SelectionLength  = originalValue.SelectionLength;
          }
          else
          {
            originalValue       = new ValidateRecord(tb.Text, tb.SelectionStart, tb.SelectionLength);
            tb.Tag              = originalValue;
          }        
        }
        EditControlLock         = false;
      }
    }

    bool ValidateSingle(string text)
    {
      int  asc;
      int countDOT = 0;
      if (text.Length > 0)
      {
        // Allow a single decimal point
        for (int i=0 ; i < text.Length ; i++)
        {
          if (text[i] == '.')
          {
            countDOT += 1;
          }
          if (countDOT > 1)
          {
            return false;
          }
        }   
        // cannot start with DOT
        if (text[0]  == '.')
        {
          return false;
        }
        // cannot start with zero (excpet for 0.XX)
        if (text[0] == '0')
        {
          if ((text.Length > 1) && (text[1] != '.'))
          {
            return false;
          }
        }
        // only numbers, 0-9 and decimal point!
        for (int i=0 ; i < text.Length ; i++)
        {
          asc = System.Convert.ToInt32(text[i]);
          if ((asc < 48) || (asc > 57))
          {
            if ((asc != 45) && (asc != 46))
            { 
              return false;
            }
          }
          if ((asc == 45) && (i > 0))
          { 
            return false;
          }
        }
      }
      
      if (text.Length > 1)
      {
        // if negative, cannot be "-0XX" (except for "-0.XX")
        if (text.Substring(0,2) == "-0")
        {
          if ((text.Length > 2) && (text[2] != '.'))
          {
            return false;
          }
        }
        if (text == "-.")
        {
          return false;
        }
      }
      
      return true;
    }

    bool ValidateInteger(string text)
    {
      if (text.Length > 1)
      {
        if (text[0] == '0')
        {
          return false;
        }
        if ((text.Substring(0,2) == "-0") && (text.Length > 2))
        {
          return false;
        }
      }
      
      int asc;
      for (int i=0 ; i < text.Length ; i++)
      {
        asc = System.Convert.ToInt32(text[i]);
        if ((asc < 48) || (asc > 57))
        {
          if (asc != 45)
          {
            return false;
          }
        }
        if ((asc == 45) && (i > 0))
        {
            return false;
        }
      }
 
      return true;
    }

    void grid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      DriverInfRecord record    = null;
      DataGridViewRow row1      = null;
      DataGridViewRow row2      = null;
      float float1              = 0f;
      float float2              = 0f;

      foreach (string col in SortColumns)
      {                                                            
        record = (DriverInfRecord)grid.Columns[col].Tag;
        row1 = grid.Rows[e.RowIndex1];
        row2 = grid.Rows[e.RowIndex2];        
        switch (record.Type)
        {
          case ("SINGLE")  :
          case ("INTEGER") :
            // Compare as floats
            float1              = 0f;
            if ((row1.Cells[col].Value != null) && (row1.Cells[col].Value.ToString() != ""))
            {
              float.TryParse(row1.Cells[col].Value.ToString(), out float1);
            }
            float2              = 0f; 
            if ((row2.Cells[col].Value != null) && (row2.Cells[col].Value.ToString() != ""))
            {
              float.TryParse(row2.Cells[col].Value.ToString(), out float2);
            }
            
            if (float1 > float2)
            {
              e.SortResult    = 1;
            }
            if (float1 < float2)
            {
              e.SortResult    = -1;
            }
            if (float1 == float2)
            {
              e.SortResult    = 0;
            }            
            break;
          default :
            // Standard compare as strings
            e.SortResult      = String.Compare(HandleNullString(row1.Cells[col].Value) , HandleNullString(row2.Cells[col].Value));
            break;        
        }
        // drop out when have single sort result, otherwise continue until done;
        if ((e.SortResult == 1) || (e.SortResult == -1))
        {
          break;
        }
      }
      e.Handled         = true;
    }
    
    string HandleNullString(object value)
    {
      string value2 = "";
      if (value != null)
      {
        value2 = value.ToString();
      }
      return value2;
    }

    void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (CSVClass.CSVChanged)
      {
        switch (MessageBox.Show(Translate.Text("Save any modifications?"),AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
        {
          case DialogResult.No     :
            // Nothing
            break;
          case DialogResult.Yes    :
            CSVClass.Save(ref grid,ref Status);
            break;
          case DialogResult.Cancel :
            e.Cancel = true;
            break;
        }
      }
    }

    void Form1_FormClosed(object sender, FormClosedEventArgs e)
    {
      CSRegistry.SetValue("CSVViewer_WindowState" , WindowState.ToString());
      if (WindowState == FormWindowState.Normal)
      {
        CSRegistry.SetValue("CSVViewer_Top" , this.Top.ToString());
        CSRegistry.SetValue("CSVViewer_Left" , this.Left.ToString());
        CSRegistry.SetValue("CSVViewer_Width" , this.Width.ToString());
        CSRegistry.SetValue("CSVViewer_Height" , this.Height.ToString());
      }
    }

    void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      Console.WriteLine("");
    }
  }
}
