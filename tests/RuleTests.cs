/*
 * Checks two CSVClass rules directly: how SplitCSVLine breaks a line into fields, and that one
 * unreadable line leaves the viewer with no file loaded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CSVViewer400.Tests
{
  public class RuleTests
  {
    [Fact]
    public void SplitCSVLineKeepsQuotedCommasAndTrimsFields()
    {
      // Quoted commas stay inside a field, spaces around fields are trimmed, a trailing comma adds
      // an empty field, and doubled quotes become one.
      Assert.Equal(new[] { "a, b", "c", "" }, CSVClass.SplitCSVLine("\"a, b\" , c,").Cast<string>());
      Assert.Equal(new[] { "say \"hi\", twice", "x" }, CSVClass.SplitCSVLine("\"say \"\"hi\"\", twice\",x").Cast<string>());
      Assert.Equal(new[] { "" }, CSVClass.SplitCSVLine("").Cast<string>());
    }

    [Fact]
    public void ALineThatCannotBeLoadedFailsTheWholeLoad()
    {
      // The second record's START is not a time, so the whole load is dropped: the title is bare,
      // no file name is held, there are no columns, nothing is marked changed and the progress bar
      // is hidden again.
      string[] rows = { Viewer.People[0], "\"Bad\",\"\",1,1,1,\"20200101\",\"not a time\",\"x\"" };
      using (Viewer viewer = new Viewer(Viewer.WriteCsv(Viewer.MakeFolder(), "bad.csv", rows)))
      {
        Assert.Equal("CSV Viewer", viewer.Form.Text);
        Assert.Equal("", CSVClass.CSVFilename);
        Assert.True(viewer.Grid.Visible);
        Assert.Equal(0, viewer.Grid.Columns.Count);
        Assert.False(CSVClass.CSVChanged);
        Assert.False(Viewer.Get<ToolStripProgressBar>(viewer.Form, "staProgress").Visible);
      }
    }
  }
}
