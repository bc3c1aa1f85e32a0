using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CSVViewer400
{
    /// <summary>
    /// Translates texts through a dictionary of "text","translation" lines. Without a dictionary,
    /// or while DoTranslate is off, every text stays as written.
    /// </summary>
    public class Translate
    {
        public static bool DoTranslate = false;

        private static Dictionary<string, string> Dictionary = new Dictionary<string, string>();

        public static void OpenDictionary(string FilePath)
        {
            Dictionary.Clear();

            if (File.Exists(FilePath) == true)
            {
                StreamReader sr = new StreamReader(FilePath, Encoding.Default);
                ArrayList AL;

                while (sr.EndOfStream == false)
                {
                    AL = CSVClass.SplitCSVLine(sr.ReadLine());
                    if (AL.Count > 1)
                        Dictionary[AL[0].ToString()] = AL[1].ToString();
                }

                sr.Close();
            }
        }

        /// <summary>
        /// Returns the translation of the text, with %1, %2... replaced by the arguments in order.
        /// </summary>
        public static string Text(string text, params string[] args)
        {
            string translation;
            if (DoTranslate == false || Dictionary.TryGetValue(text, out translation) == false)
                translation = text;

            for (int i = 0; i < args.Length; i++)
                translation = translation.Replace("%" + (i + 1).ToString(), args[i]);

            return translation;
        }

        public static void Form(Form form)
        {
            Control(form);
        }

        /// <summary>
        /// Translates the control's text, the controls it holds and, for a menu or tool strip, its
        /// items and their drop-down items.
        /// </summary>
        public static void Control(Control control)
        {
            control.Text = Text(control.Text);

            foreach (Control child in control.Controls)
                Control(child);

            if (control is ToolStrip)
                Items(((ToolStrip)control).Items);
        }

        private static void Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = Text(item.Text);

                if (item is ToolStripDropDownItem)
                    Items(((ToolStripDropDownItem)item).DropDownItems);
            }
        }
    }
}
