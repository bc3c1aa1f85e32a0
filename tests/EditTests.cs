/*
 * Exercises the viewer's editing commands end to end. Each test builds a fresh Viewer on the
 * four-record people.csv, clicks menu items by their field names, and scripts the dialogs those
 * items open through WhenShown, Answer or AnswerFile. The scripts must be set up before the click,
 * because the dialogs are modal and the click returns only once they close. Assertions then read
 * the grid, the status text or CSVClass static state. Viewer.Dispose resets CSVChanged and closes
 * the form, and the tests do not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CSVViewer400.Tests
{
  public class EditTests
  {
    [Fact]
    public void AddDeleteAndSelectAllRecords()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // Adding to the four loaded records gives five rows, with the new row at index 4 made
        // current and the file marked changed.
        viewer.Click("mnuAdd");
        Assert.Equal(5, grid.Rows.Count);
        Assert.Equal(4, grid.CurrentCell.RowIndex);
        Assert.True(CSVClass.CSVChanged);

        grid.Rows[4].Selected = true;
        // Answer must be set up before the click, since the confirmation box is modal; the
        // returned list of captions fills in only when the box appears, so it is checked after the
        // click.
        var captions = Viewer.Answer(DialogResult.No);
        viewer.Click("mnuDelete");
        Assert.Equal(new[] { "Delete Records" }, captions);
        // Answering No to the Delete Records box leaves the selected new row in place, so the
        // count stays at five.
        Assert.Equal(5, grid.Rows.Count);
        // Answering Yes removes the selected row, leaving the original four names in their order.
        Viewer.Answer(DialogResult.Yes);
        viewer.Click("mnuDelete");
        Assert.Equal(new[] { "Smith", "Jones", "Brown", "Adams" }, viewer.Column("NAME"));

        // Select All is expected to skip hidden rows: with row 1 hidden, only rows 0, 2 and 3 are
        // selected; OrderBy makes the check independent of the order SelectedRows lists them in.
        grid.Rows[1].Visible = false;
        viewer.Click("mnuSelectAll");
        Assert.Equal(new[] { 0, 2, 3 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(i => i));
      }
    }

    [Fact]
    public void ColumnFillCopiesIntoTheVisibleRowsBelow()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // With row 2 hidden and the current cell on Jones in row 1, Column Fill copies Jones into
        // visible rows below only, so row 3 becomes Jones while hidden Brown keeps its name.
        grid.Rows[2].Visible = false;
        grid.CurrentCell = grid["NAME", 1];
        viewer.Click("mnuColumnFill");
        Assert.Equal(new[] { "Smith", "Jones", "Brown", "Jones" }, viewer.Column("NAME"));
      }
    }

    [Fact]
    public void FindThenFindAgainUntilTheSearchIsComplete()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // The search text OSLO matches the City value shown as Oslo, so the search ignores case.
        Viewer.WhenShown("frmFind", find =>
        {
          Viewer.Get<TextBox>(find, "txtValue").Text = "OSLO";
          Viewer.Get<Button>(find, "btnOK").PerformClick();
        });
        viewer.Click("mnuFind");
        // The first match is CITY, column 2, in row 0, which is Smith's Oslo.
        Assert.Equal(new[] { 2, 0 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });

        // Find Again carries on after the current cell and reaches Adams' Oslo in row 3.
        viewer.Click("mnuFindAgain");
        Assert.Equal(new[] { 2, 3 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });

        // No further match exists, so a message box captioned Find appears and the current cell
        // stays on row 3.
        var captions = Viewer.Answer(DialogResult.OK);
        viewer.Click("mnuFindAgain");
        Assert.Equal(new[] { "Find" }, captions);
        Assert.Equal(3, grid.CurrentCell.RowIndex);

        // A match in a read-only DATE column is selected without editing.
        grid.CurrentCell = grid[0, 0];
        // Starting again from cell 0,0, the text 1991 is first found in the 1991 birth date in row
        // 1, in BORN, column 5.
        Viewer.WhenShown("frmFind", find =>
        {
          Viewer.Get<TextBox>(find, "txtValue").Text = "1991";
          Viewer.Get<Button>(find, "btnOK").PerformClick();
        });
        viewer.Click("mnuFind");
        Assert.Equal(new[] { 5, 1 }, new[] { grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex });
      }
    }

    [Fact]
    public void FindWholeWordOnlyMatchesWholeCells()
    {
      using (Viewer viewer = new Viewer())
      {
        // Whole word needs the entire cell to equal the text, so ones, which is only part of
        // Jones, finds nothing and the Find message box appears.
        Viewer.WhenShown("frmFind", find =>
        {
          Viewer.Get<TextBox>(find, "txtValue").Text = "ones";
          Viewer.Get<CheckBox>(find, "chkWholeWord").Checked = true;
          Viewer.Get<Button>(find, "btnOK").PerformClick();
        });
        var captions = Viewer.Answer(DialogResult.OK);
        viewer.Click("mnuFind");
        Assert.Equal(new[] { "Find" }, captions);
      }
    }

    [Fact]
    public void ColumnsDialogHidesAndShowsColumns()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // The list follows grid column order. Index 7 is NOTE, unchecked because viewer.ini hides
        // it, and index 4 is WEIGHT; OK applies both changes.
        Viewer.WhenShown("frmColumns", columns =>
        {
          CheckedListBox list = Viewer.Get<CheckedListBox>(columns, "lstColumns");
          Assert.False(list.GetItemChecked(7));
          list.SetItemChecked(4, false);
          list.SetItemChecked(7, true);
          Viewer.Get<Button>(columns, "btnOK").PerformClick();
        });
        viewer.Click("mnuColumns");
        Assert.False(grid.Columns["WEIGHT"].Visible);
        Assert.True(grid.Columns["NOTE"].Visible);

        // Unchecking NAME and then pressing Cancel must leave every column as it was.
        Viewer.WhenShown("frmColumns", columns =>
        {
          Viewer.Get<CheckedListBox>(columns, "lstColumns").SetItemChecked(0, false);
          Viewer.Get<Button>(columns, "btnCancel").PerformClick();
        });
        viewer.Click("mnuColumns");
        Assert.True(grid.Columns["NAME"].Visible);

        grid.CurrentCell = grid["CITY", 0];
        // Hiding CITY through the popup is expected to move the current cell on to the next
        // column, COUNT.
        viewer.Click("popupHideColumn");
        Assert.False(grid.Columns["CITY"].Visible);
        Assert.Equal("COUNT", grid.Columns[grid.CurrentCell.ColumnIndex].Name);

        // Show All Columns makes every column visible again, NOTE included.
        viewer.Click("mnuShowAllColumns");
        Assert.All(grid.Columns.Cast<DataGridViewColumn>(), column => Assert.True(column.Visible));
      }
    }

    [Fact]
    public void FilterKeepsTheMatchingRowsAndNoFilterBringsTheRestBack()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        grid.CurrentCell = grid["CITY", 0];
        List<string> values = null;
        // values is filled inside the callback so the offered choices can be checked after the
        // modal dialog closes; the column box is expected to start on the current cell's column.
        Viewer.WhenShown("frmFilter", filter =>
        {
          Assert.Equal("CITY", Viewer.Get<ComboBox>(filter, "cboColumn").Text);
          ComboBox value = Viewer.Get<ComboBox>(filter, "cboValue");
          values = value.Items.Cast<string>().ToList();
          value.Text = "Oslo";
          Viewer.Get<Button>(filter, "btnOK").PerformClick();
        });
        viewer.Click("mnuFilter");
        // Each City value is offered once, although Smith and Adams share Oslo.
        Assert.Equal(new[] { "Oslo", "Paris", "Rome" }, values);
        // Only rows 0 and 3, both Oslo, stay visible, and the header gains a FILTERED marker on a
        // third line.
        Assert.Equal(new[] { true, false, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Visible));
        Assert.Equal("City\n\n[FILTERED]", grid.Columns["CITY"].HeaderText);
        // Drawing the grid to a bitmap makes it paint, after which the header row must be at least
        // three text lines tall.
        grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
        Assert.True(grid.ColumnHeadersHeight >= 3 * grid.Font.Height);

        // Reopening the filter shows the last value again, and Cancel leaves that value stored in
        // CSVClass.
        Viewer.WhenShown("frmFilter", filter =>
        {
          Assert.Equal("Oslo", Viewer.Get<ComboBox>(filter, "cboValue").Text);
          Viewer.Get<Button>(filter, "btnCancel").PerformClick();
        });
        viewer.Click("mnuFilter");
        Assert.Equal("Oslo", CSVClass.FilterValue);

        // No Filter shows every row again and restores the plain header text.
        viewer.Click("popupNoFilter");
        Assert.All(grid.Rows.Cast<DataGridViewRow>(), row => Assert.True(row.Visible));
        Assert.Equal("City", grid.Columns["CITY"].HeaderText);
      }
    }

    [Fact]
    public void QuickSortComparesIntegersAsNumbers()
    {
      using (Viewer viewer = new Viewer())
      {
        // The empty added row joins the COUNT values 100, 9, 10 and 9. A numeric sort puts 9
        // before 10 and 100, where a text sort would put 10 and 100 first, and the empty cell
        // comes first.
        viewer.Click("mnuAdd");
        viewer.Grid.CurrentCell = viewer.Grid["COUNT", 2];
        viewer.Click("mnuQuickSort");
        Assert.Equal(new[] { "", "9", "9", "10", "100" }, viewer.Column("COUNT"));
        Assert.Equal(0, viewer.Grid.CurrentCell.RowIndex);
        Assert.True(CSVClass.CSVChanged);

        // Sorting NAME from the popup orders the names as text, again with the empty added row
        // first.
        viewer.Grid.CurrentCell = viewer.Grid["NAME", 0];
        viewer.Click("popupQuickSort");
        Assert.Equal(new[] { "", "Adams", "Brown", "Jones", "Smith" }, viewer.Column("NAME"));

        // Text that is no number sorts as zero.
        viewer.Grid["COUNT", 0].Value = "x";
        viewer.Grid.CurrentCell = viewer.Grid["COUNT", 0];
        viewer.Click("mnuQuickSort");
        // x counts as zero, so it stays first, ahead of both 9s.
        Assert.Equal(new[] { "x", "9", "9", "10", "100" }, viewer.Column("COUNT"));
      }
    }

    [Fact]
    public void AdvancedSortBreaksTiesByTheNextColumn()
    {
      using (Viewer viewer = new Viewer())
      {
        // The script adds NAME and CITY, removes NAME and adds it back, so CITY becomes the first
        // key and NAME the second.
        Viewer.WhenShown("frmAdvancedSort", sort =>
        {
          ListBox columns = Viewer.Get<ListBox>(sort, "lstColumns");
          foreach (string name in new[] { "NAME", "CITY" })
          {
            columns.SelectedItem = name;
            Viewer.Get<Button>(sort, "btnAdd").PerformClick();
          }
          Viewer.Get<ListBox>(sort, "lstSort").SelectedItem = "NAME";
          Viewer.Get<Button>(sort, "btnRemove").PerformClick();
          columns.SelectedItem = "NAME";
          Viewer.Get<Button>(sort, "btnAdd").PerformClick();
          Viewer.Get<Button>(sort, "btnOK").PerformClick();
        });
        // The result Oslo, Paris, Rome follows the shown city names: by stored numbers, Jones'
        // Paris (1) would come before the Oslo rows (2).
        viewer.Click("mnuAdvanced");
        // Smith and Adams both live in Oslo; the name puts Adams first.
        Assert.Equal(new[] { "Adams", "Smith", "Jones", "Brown" }, viewer.Column("NAME"));
      }
    }

    [Fact]
    public void DateAndTimeCellsTakeTheSelectedValue()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // The selector is expected to open on the cell's own date, 15 February 1991, and OK writes
        // the picked date back in CSVClass's date format.
        Viewer.WhenShown("frmDateSelector", selector =>
        {
          DateTimePicker picker = Viewer.Get<DateTimePicker>(selector, "dtpValue");
          Assert.Equal(new DateTime(1991, 2, 15), picker.Value.Date);
          picker.Value = new DateTime(2001, 12, 24);
          Viewer.Get<Button>(selector, "btnOK").PerformClick();
        });
        // The grid's protected OnCellClick is called by reflection to raise CellClick for BORN,
        // column 5, in row 1, as a real click would.
        Viewer.Call(grid, "OnCellClick", new DataGridViewCellEventArgs(5, 1));
        Assert.Equal(CSVClass.FormatDate(new DateTime(2001, 12, 24)), grid["BORN", 1].Value);

        // On a TIME column, Return opens the time selector; the expected text is built from the
        // picked time alone, 17:05:09.
        grid.CurrentCell = grid["START", 2];
        Viewer.WhenShown("frmTimeSelector", selector =>
        {
          Viewer.Get<DateTimePicker>(selector, "dtpValue").Value = new DateTime(2000, 1, 1, 17, 5, 9);
          Viewer.Get<Button>(selector, "btnOK").PerformClick();
        });
        Viewer.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Equal(CSVClass.FormatTime(new DateTime(1, 1, 1, 17, 5, 9)), grid["START", 2].Value);

        // Space opens the same selector, and Cancel leaves the earlier time in place.
        Viewer.WhenShown("frmTimeSelector", selector => Viewer.Get<Button>(selector, "btnCancel").PerformClick());
        Viewer.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Space));
        Assert.Equal(CSVClass.FormatTime(new DateTime(1, 1, 1, 17, 5, 9)), grid["START", 2].Value);
      }

      // A file with no records has no current cell to click or open.
      using (Viewer viewer = new Viewer(Viewer.WriteCsv(Viewer.MakeFolder(), "empty.csv", new string[0])))
      {
        // Row index -1 is the header row. With no records, the click and Return must return
        // without opening a dialog, and no current cell appears.
        Viewer.Call(viewer.Form, "grid_CellClick", viewer.Grid, new DataGridViewCellEventArgs(5, -1));
        Viewer.Call(viewer.Grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Null(viewer.Grid.CurrentCell);
      }
    }

    [Fact]
    public void AKeyThatMakesAnInvalidNumberIsUndone()
    {
      using (Viewer viewer = new Viewer())
      {
        DataGridView grid = viewer.Grid;
        // For each number column, typing 5 after the value is kept, while x would make the number
        // invalid and is undone, so the box keeps the text it had after the 5.
        foreach (string column in new[] { "COUNT", "WEIGHT" })
        {
          grid.CurrentCell = grid[column, 2];
          grid.BeginEdit(false);
          TextBox box = (TextBox)grid.EditingControl;
          Assert.Equal("Type", Type(box, '5'));
          Assert.Equal(box.Text, Type(box, 'x'));
          grid.EndEdit();
        }

        // A change with no key press before it, as the Delete key makes, is undone too.
        grid.CurrentCell = grid["COUNT", 0];
        grid.BeginEdit(false);
        // Setting the text directly turns 100 into 00, which has a leading zero and is rejected,
        // so the box goes back to 100.
        grid.EditingControl.Text = "00";
        Assert.Equal("100", grid.EditingControl.Text);
      }
    }

    /// <summary>
    /// Types the key at the end of the box as the keyboard does: KeyPress, then the new text.
    /// </summary>
    private static string Type(TextBox box, char key)
    {
      // The text before the key is kept so the result can tell whether the change survived.
      string before = box.Text;
      box.SelectionStart = box.Text.Length;
      // OnKeyPress runs before the text changes, as with a real key, so the editing code sees the
      // key first.
      Viewer.Call(box, "OnKeyPress", new KeyPressEventArgs(key));
      box.Text = before + key;
      // Returns Type when the new text stands; otherwise it returns the text the box was set back
      // to.
      return box.Text == before + key ? "Type" : box.Text;
    }

    [Fact]
    public void NumberRulesForIntegerAndSingleCells()
    {
      using (Viewer viewer = new Viewer())
      {
        // valid calls the form's validator of that name by reflection and casts its result to
        // bool.
        Func<string, string, bool> valid = (method, text) => (bool)Viewer.Call(viewer.Form, method, text);
        // For integers, empty text and a lone minus pass as partial input, while a leading zero, a
        // trailing sign, a decimal point or letters fail.
        Assert.All(new[] { "", "-", "0", "-12", "105" }, text => Assert.True(valid("ValidateInteger", text), text));
        Assert.All(new[] { "01", "-01", "1-", "1.5", "1a" }, text => Assert.False(valid("ValidateInteger", text), text));
        // Singles follow the same rules but allow one decimal point after a digit; a leading
        // point, a second point, a leading zero, a bare -. and a comma fail.
        Assert.All(new[] { "", "-", "0.5", "-0.5", "12.25", "-3" }, text => Assert.True(valid("ValidateSingle", text), text));
        Assert.All(new[] { ".5", "1.2.3", "05", "-05", "-.", "1-", "1,5" }, text => Assert.False(valid("ValidateSingle", text), text));
      }
    }

    [Fact]
    public void AboutShowsTheProductNameAndVersion()
    {
      using (Viewer viewer = new Viewer())
      {
        string text = null;
        // The captions list fills in when the About box appears, and the label is read before OK
        // closes it.
        var captions = Viewer.WhenShown("frmAbout", about =>
        {
          text = Viewer.Get<Label>(about, "lblProduct").Text;
          Viewer.Get<Button>(about, "btnOK").PerformClick();
        });
        viewer.Click("mnuAbout");
        Assert.Equal(new[] { "About CSV Viewer" }, captions);
        Assert.Equal("CSV Viewer 1.0.0", text);
      }
    }
  }
}
