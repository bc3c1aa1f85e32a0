using System;

namespace CSVViewer400
{
    /// <summary>
    /// The text and selection of an editing text box, kept so that a key that makes the text an
    /// invalid number can be undone.
    /// </summary>
    public class ValidateRecord
    {
        public string Text;
        public int SelectionStart;
        public int SelectionLength;

        public ValidateRecord(string text, int selectionstart, int selectionlength)
        {
            Text = text;
            SelectionStart = selectionstart;
            SelectionLength = selectionlength;
        }
    }
}
