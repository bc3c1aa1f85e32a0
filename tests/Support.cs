using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// CSVClass and Translate keep static state, and every test drives one window at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CSVViewer400.Tests
{
  /// <summary>
  /// A CSV Viewer window started on a file, as the program starts it, and the means to use it:
  /// its menus, its fields and the dialogs it opens.
  /// </summary>
  public class Viewer : IDisposable
  {
    public const string Header = "\"NAME\",\"ACTIVE\",\"CITY\",\"COUNT\",\"WEIGHT\",\"BORN\",\"START\",\"NOTE\"";
    public static readonly string[] People =
    {
      "\"Smith\",\"-1\",2,100,70.5,\"19800131\",\"08:30:00\",\"first\"",
      "\"Jones\",\"\",1,9,65.25,\"19910215\",\"09:00:00\",\"second\"",
      "\"Brown\",\"-1\",3,10,80,\"20000101\",\"14:15:00\",\"third\"",
      "\"Adams\",\"\",2,9,55,\"19750704\",\"07:45:00\",\"fourth\"",
    };

    public Form1 Form;
    public string Folder;

    /// <summary>
    /// A folder holding driver.inf, with the CSV and a viewer.ini that hides NOTE one folder below.
    /// </summary>
    public static string MakeFolder()
    {
      string root = Path.Combine(Path.GetTempPath(), "csvviewer-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(root, "data"));
      File.WriteAllLines(Path.Combine(root, "driver.inf"), new[]
      {
        "\"NAME\",\"TYPE\",\"DESCRIPTION\",\"UNITS\",\"ENUM\"",
        "\"NAME\",\"TEXT\",\"Name\",\"\",\"\"",
        "\"ACTIVE\",\"BOOLEAN\",\"Active\",\"\",\"\"",
        "\"CITY\",\"BYTE\",\"City\",\"\",\"Paris|Oslo|Rome\"",
        "\"COUNT\",\"INTEGER\",\"Count\",\"pcs\",\"\"",
        "\"WEIGHT\",\"SINGLE\",\"Weight\",\"kg\",\"\"",
        "\"BORN\",\"DATE\",\"Born\",\"\",\"\"",
        "\"START\",\"TIME\",\"Start\",\"\",\"\"",
      });
      File.WriteAllLines(Path.Combine(root, "data", "viewer.ini"), new[] { "\"FIELD\",\"VISIBLE\",\"LOCK\"", "\"NOTE\",\"False\",\"\"" });
      return Path.Combine(root, "data");
    }

    public static string WriteCsv(string folder, string name, IEnumerable<string> rows)
    {
      string path = Path.Combine(folder, name);
      File.WriteAllLines(path, new[] { Header }.Concat(rows));
      return path;
    }

    public Viewer() : this(WriteCsv(MakeFolder(), "people.csv", People))
    {
    }

    public Viewer(string path)
    {
      Folder = path == "" ? "" : Path.GetDirectoryName(path);
      Form = new Form1(path);
    }

    public DataGridView Grid { get { return Get<DataGridView>(Form, "grid"); } }

    public string Status(string label) { return Get<ToolStripStatusLabel>(Form, label).Text; }

    public void Click(string menu) { Get<ToolStripMenuItem>(Form, menu).PerformClick(); }

    public List<string> Column(string name)
    {
      return Grid.Rows.Cast<DataGridViewRow>().Select(row => CSVClass.HandleNullString(row.Cells[name].Value)).ToList();
    }

    public void Dispose()
    {
      CSVClass.CSVChanged = false;
      if (!Form.IsDisposed)
        Form.Close();
    }

    public static T Get<T>(object o, string field)
    {
      for (Type t = o.GetType(); t != null; t = t.BaseType)
      {
        FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (f != null)
          return (T)f.GetValue(o);
      }
      throw new MissingFieldException(o.GetType().Name, field);
    }

    public static object Call(object o, string method, params object[] args)
    {
      return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
    }

    /// <summary>
    /// Runs act on the next dialog of that type as soon as it is shown, from inside its modal loop,
    /// and gives back the caption it had.
    /// </summary>
    public static List<string> WhenShown(string typeName, Action<Form> act)
    {
      List<string> captions = new List<string>();
      Timer timer = new Timer();
      timer.Interval = 50;
      timer.Tick += (s, e) =>
      {
        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
        if (dialog != null)
        {
          timer.Stop();
          captions.Add(dialog.Text);
          act(dialog);
        }
      };
      timer.Start();
      return captions;
    }

    public static List<string> Answer(DialogResult result)
    {
      return WhenShown("MessageBoxForm", box => box.DialogResult = result);
    }

    /// <summary>
    /// Types the path into the next Open or Save dialog and presses its Open or Save button.
    /// </summary>
    public static void AnswerFile(string path)
    {
      WhenShown("DialogForm", dialog =>
      {
        Controls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.csv)")).Text = path;
        ((Button)dialog.AcceptButton).PerformClick();
      });
    }

    public static IEnumerable<Control> Controls(Control parent)
    {
      foreach (Control child in parent.Controls)
      {
        yield return child;
        foreach (Control grandchild in Controls(child))
          yield return grandchild;
      }
    }
  }
}
