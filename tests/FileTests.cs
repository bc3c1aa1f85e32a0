/*
 * Checks how the viewer loads and saves files: starting on a path, opening and appending through a
 * scripted file dialog, typing columns from driver.inf and viewer.ini, saving in the stored
 * formats, and closing with the unsaved-changes prompt. File dialogs are answered by AnswerFile
 * and message boxes by Answer, both set up before the click that opens them. Most tests work in a
 * fresh temporary folder from Viewer.MakeFolder, whose parent folder holds driver.inf.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CSVViewer400.Tests
{
  public class FileTests
  {
    [Fact]
    public void StartWithAPathLoadsTheFile()
    {
      using (Viewer viewer = new Viewer())
      {
        // The default Viewer starts Form1 on people.csv, so the title carries the file name and
        // the four records load.
        Assert.True(viewer.Form.Visible);
        Assert.Equal("CSV Viewer - people.csv", viewer.Form.Text);
        Assert.Equal(new[] { "Smith", "Jones", "Brown", "Adams" }, viewer.Column("NAME"));
      }
    }

    [Fact]
    public void OpenTypesColumnsFromTheNearestDriverInfAndViewerIni()
    {
      string path = Viewer.WriteCsv(Viewer.MakeFolder(), "people.csv", Viewer.People);
      // An empty path starts the window with no file and the bare title.
      using (Viewer viewer = new Viewer(""))
      {
        Assert.Equal("CSV Viewer", viewer.Form.Text);
        // driver.inf lies one folder above the CSV, so it has to be found in a parent folder.
        Viewer.AnswerFile(path);
        viewer.Click("mnuOpen");

        DataGridView grid = viewer.Grid;
        Assert.Equal("CSV Viewer - people.csv", viewer.Form.Text);
        // The status shows the current record over the total.
        Assert.Equal("1/4 Records", viewer.Status("staRecords"));
        // BOOLEAN becomes a check box column, with -1 read as true. A BYTE column with ENUM names
        // becomes a combo whose items begin with an empty choice, so stored 2 shows as Oslo.
        Assert.IsType<DataGridViewCheckBoxColumn>(grid.Columns["ACTIVE"]);
        Assert.Equal(true, grid["ACTIVE", 0].Value);
        Assert.Equal(new[] { "", "Paris", "Oslo", "Rome" }, ((DataGridViewComboBoxColumn)grid.Columns["CITY"]).Items.Cast<string>());
        Assert.Equal("Oslo", grid["CITY", 0].Value);
        // The header joins the description with its units, SINGLE columns are right aligned, and
        // DATE columns are read-only.
        Assert.Equal("Count (pcs)", grid.Columns["COUNT"].HeaderText);
        Assert.Equal(DataGridViewContentAlignment.MiddleRight, grid.Columns["WEIGHT"].DefaultCellStyle.Alignment);
        Assert.True(grid.Columns["BORN"].ReadOnly);
        // BORN, stored as 19800131, and START, stored as 08:30:00, are shown through FormatDate
        // and FormatTime.
        Assert.Equal(CSVClass.FormatDate(new DateTime(1980, 1, 31)), grid["BORN", 0].Value);
        Assert.Equal(CSVClass.FormatTime(new DateTime(1, 1, 1, 8, 30, 0)), grid["START", 0].Value);
        // NOTE is missing from driver.inf, so it is TEXT, and viewer.ini hides it.
        Assert.Equal("NOTE", grid.Columns["NOTE"].HeaderText);
        Assert.Equal("TEXT", ((DriverInfRecord)grid.Columns["NOTE"].Tag).Type);
        Assert.False(grid.Columns["NOTE"].Visible);
      }
    }

    [Fact]
    public void WithoutDriverInfEveryColumnIsText()
    {
      // The folder is made directly instead of through MakeFolder, so it holds neither driver.inf
      // nor viewer.ini.
      string folder = Path.Combine(Path.GetTempPath(), "csvviewer-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      using (Viewer viewer = new Viewer(Viewer.WriteCsv(folder, "plain.csv", Viewer.People)))
      {
        Assert.All(viewer.Grid.Columns.Cast<DataGridViewColumn>(), column => Assert.IsType<DataGridViewTextBoxColumn>(column));
        Assert.Equal("ACTIVE", viewer.Grid.Columns[1].HeaderText);
        // Without types, ACTIVE keeps its raw text, -1.
        Assert.Equal("-1", viewer.Grid["ACTIVE", 0].Value);
      }
    }

    [Fact]
    public void OpenAppendAddsRowsOfTheSameDesignOnly()
    {
      string folder = Viewer.MakeFolder();
      // Sixty records of the same eight-column design, named P0 to P59.
      string[] sixty = Enumerable.Range(0, 60).Select(i => "\"P" + i + "\",\"\",1," + i + ",1.5,\"20200101\",\"08:00:00\",\"n\"").ToArray();
      using (Viewer viewer = new Viewer(Viewer.WriteCsv(folder, "sixty.csv", sixty)))
      {
        Viewer.AnswerFile(Path.Combine(folder, "sixty.csv"));
        viewer.Click("mnuOpenAppend");
        // Appending the same file doubles the rows to 120, the last of them P59.
        Assert.Equal(120, viewer.Grid.Rows.Count);
        Assert.Equal("P59", viewer.Grid["NAME", 119].Value);

        // other.csv has only NAME and CITY, a different design, so appending it shows an Open
        // Append message and adds no rows.
        File.WriteAllLines(Path.Combine(folder, "other.csv"), new[] { "\"NAME\",\"CITY\"", "\"X\",1" });
        Viewer.AnswerFile(Path.Combine(folder, "other.csv"));
        var captions = Viewer.Answer(DialogResult.OK);
        viewer.Click("mnuOpenAppend");
        Assert.Equal(new[] { "Open Append" }, captions);
        Assert.Equal(120, viewer.Grid.Rows.Count);
      }
    }

    [Fact]
    public void SaveWritesTheStoredFormatsAndViewerIni()
    {
      using (Viewer viewer = new Viewer())
      {
        // Clearing CITY and unchecking ACTIVE are saved as empty quoted fields, and a name holding
        // a quote and a comma must come back whole through SplitCSVLine.
        viewer.Grid["CITY", 1].Value = "";
        viewer.Grid["ACTIVE", 2].Value = false;
        viewer.Grid["NAME", 3].Value = "5\" disk, big";
        viewer.Click("mnuSave");

        string[] lines = File.ReadAllLines(Path.Combine(viewer.Folder, "people.csv"));
        Assert.Equal(Viewer.Header, lines[0]);
        Assert.Equal(Viewer.People[0], lines[1]);
        Assert.Equal("\"Jones\",\"\",\"\",9,65.25,\"19910215\",\"09:00:00\",\"second\"", lines[2]);
        Assert.Equal("\"Brown\",\"\",3,10,80,\"20000101\",\"14:15:00\",\"third\"", lines[3]);
        Assert.Equal(new[] { "5\" disk, big", "", "2", "9" }, CSVClass.SplitCSVLine(lines[4]).Cast<string>().Take(4));
        // Saving also rewrites viewer.ini with NOTE still hidden and clears the changed flag.
        Assert.Contains("\"NOTE\",\"False\",\"\"", File.ReadAllLines(Path.Combine(viewer.Folder, "viewer.ini")));
        Assert.False(CSVClass.CSVChanged);
      }
    }

    [Fact]
    public void SaveAsMakesTheNewFileTheOneInUse()
    {
      using (Viewer viewer = new Viewer())
      {
        // Save As writes the header and four records to copy.csv and makes it the current file;
        // CSVPath holds the folder with a trailing separator.
        string path = Path.Combine(viewer.Folder, "copy.csv");
        Viewer.AnswerFile(path);
        viewer.Click("mnuSaveAs");
        Assert.Equal("CSV Viewer - copy.csv", viewer.Form.Text);
        Assert.Equal(viewer.Folder + Path.DirectorySeparatorChar, CSVClass.CSVPath);
        Assert.Equal(5, File.ReadAllLines(path).Length);
      }
    }

    [Fact]
    public void SaveSelectionWritesTheHeaderAndTheSelectedRowsOnly()
    {
      using (Viewer viewer = new Viewer())
      {
        string path = Path.Combine(viewer.Folder, "selection.csv");
        // With no rows selected, Save Selection shows only a message and writes no file.
        var captions = Viewer.Answer(DialogResult.OK);
        viewer.Click("mnuSaveSelection");
        Assert.Equal(new[] { "Save Selection" }, captions);
        Assert.False(File.Exists(path));

        // After Jones' row is selected, the file gets the header and that record exactly as
        // loaded.
        viewer.Grid.Rows[1].Selected = true;
        Viewer.AnswerFile(path);
        viewer.Click("mnuSaveSelection");
        Assert.Equal(new[] { Viewer.Header, Viewer.People[1] }, File.ReadAllLines(path));
      }
    }

    [Fact]
    public void ClosingAsksToSaveAndKeepsTheWindowPlace()
    {
      using (Viewer viewer = new Viewer())
      {
        string path = Path.Combine(viewer.Folder, "people.csv");
        string before = File.ReadAllText(path);
        // The edited cell makes Exit ask about saving; Cancel keeps the window open.
        viewer.Grid["NAME", 0].Value = "Changed";
        viewer.Form.Left = 123;

        var captions = Viewer.Answer(DialogResult.Cancel);
        viewer.Click("mnuExit");
        Assert.Equal(new[] { "CSV Viewer" }, captions);
        Assert.False(viewer.Form.IsDisposed);

        // No closes the window without saving, leaving the file as it was.
        Viewer.Answer(DialogResult.No);
        viewer.Click("mnuExit");
        Assert.True(viewer.Form.IsDisposed);
        Assert.Equal(before, File.ReadAllText(path));
      }
      // The window's left edge is stored in the registry on closing, and the next window started
      // without a file takes it back.
      Assert.Equal("123", CSRegistry.GetValue("CSVViewer_Left", ""));
      using (Viewer viewer = new Viewer(""))
      {
        Assert.Equal(123, viewer.Form.Left);
      }
    }

    [Fact]
    public void ADictionaryTranslatesTheMenusAndMessages()
    {
      string dictionary = Path.Combine(Viewer.MakeFolder(), "CSVview.dic");
      // Each dictionary line pairs a text with its translation, and %1 and %2 stand for the record
      // numbers.
      File.WriteAllLines(dictionary, new[] { "\"&File\",\"&Fichier\"", "\"Hide Column\",\"Masquer\"", "\"%1/%2 Records\",\"%1 sur %2\"" });
      using (Viewer viewer = new Viewer())
      {
        // Form1 reads CSVview.dic beside the exe when it starts; here the test host is the exe.
        Translate.OpenDictionary(dictionary);
        // Running Form1_Load again applies the dictionary: listed texts change, while &Edit, which
        // is not listed, keeps its text.
        Viewer.Call(viewer.Form, "Form1_Load", viewer.Form, EventArgs.Empty);
        Assert.Equal("&Fichier", Viewer.Get<ToolStripMenuItem>(viewer.Form, "fileToolStripMenuItem").Text);
        Assert.Equal("Masquer", Viewer.Get<ToolStripMenuItem>(viewer.Form, "popupHideColumn").Text);
        Assert.Equal("&Edit", Viewer.Get<ToolStripMenuItem>(viewer.Form, "mnuEdit").Text);
        Viewer.Call(viewer.Form, "UpdateRecordStatus");
        Assert.Equal("1 sur 4", viewer.Status("staRecords"));
        Translate.OpenDictionary("");
      }
    }
  }
}
