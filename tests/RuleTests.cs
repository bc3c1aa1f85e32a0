using System;
using System.Linq;
using Xunit;

namespace CSVViewer400.Tests
{
  public class RuleTests
  {
    [Fact]
    public void SplitCSVLineKeepsQuotedCommasAndTrimsFields()
    {
      Assert.Equal(new[] { "a, b", "c", "" }, CSVClass.SplitCSVLine("\"a, b\" , c,").Cast<string>());
      Assert.Equal(new[] { "say hi" }, CSVClass.SplitCSVLine("\"say \"\"hi\"\"\"").Cast<string>());
      Assert.Equal(new[] { "" }, CSVClass.SplitCSVLine("").Cast<string>());
    }

    [Fact]
    public void ALineThatCannotBeLoadedFailsTheWholeLoad()
    {
      string[] rows = { Viewer.People[0], "\"Bad\",\"\",1,1,1,\"20200101\",\"not a time\",\"x\"" };
      using (Viewer viewer = new Viewer(Viewer.WriteCsv(Viewer.MakeFolder(), "bad.csv", rows)))
      {
        Assert.Equal("CSV Viewer", viewer.Form.Text);
        Assert.Equal("", CSVClass.CSVFilename);
        Assert.False(viewer.Grid.Visible);
      }
    }
  }
}
