/*
 * Runs Form1 with the first argument as a full path, or an empty string.
 */
using System;
using System.Windows.Forms;

namespace CSVViewer400
{
  public class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      Application.Run(new Form1(args.Length > 0 ? System.IO.Path.GetFullPath(args[0]) : ""));
    }
  }
}
