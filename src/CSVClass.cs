/*
 * Loads a CSV file into a WinForms DataGridView and writes it back, and supports find, fill, sort,
 * filter and delete on the grid. Column editors and field conversions come from the nearest
 * driver.inf in the file's directory or an ancestor. Its records are stored in each column's Tag,
 * where Load reads them to convert fields and GetSaveRecord reads them to write fields back, while
 * a viewer.ini found by a similar upward search holds each column's visibility and lock flags. All
 * state is static: the open file's path and name, the changed flag, the last find and filter, and
 * the status strip and progress bar that long operations claim through BeginStatusStrip and
 * release with EndStatusStrip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Globalization;

namespace CSVViewer400
{
    /// <summary>
    /// Every member is static, so one file and grid pair is handled at a time, and the path,
    /// changed flag, find text and filter values carry over between calls.
    /// </summary>
    public class CSVClass
    {
        //Variables/Properties
        public static string CSVPath = "";
        /// <summary>
        /// Load sets this to the file name after the last directory separator, and CSVPath to
        /// everything up to and including that separator. Save writes to CSVPath + CSVFilename, and
        /// a failed load empties both.
        /// </summary>
        public static string CSVFilename = "";
        /// <summary>
        /// A successful Load or Save clears this flag. QuickSort, AdvancedSort and DeleteRecords
        /// set it, because row order and removed rows change what Save would write.
        /// </summary>
        public static bool CSVChanged = false;

        /// <summary>
        /// These hold the last column name and value passed to Filter. NoFilter shows all rows
        /// again but leaves both values in place.
        /// </summary>
        public static string FilterColumn;
        public static string FilterValue;

        /// <summary>
        /// Find stores this lowercased so DoFind can compare it with lowercased cell text, and
        /// FindAgain reuses it. Before any Find it is empty, and Contains counts an empty string as
        /// a match in any cell.
        /// </summary>
        private static string FindText = "";
        /// <summary>
        /// When true, a match needs the whole lowercased cell text to equal FindText instead of
        /// just containing it.
        /// </summary>
        private static bool FindWholeWordOnly = false;

        /// <summary>
        /// BeginStatusStrip sets these, and UpdateProgressBar and EndStatusStrip use them, so Begin
        /// must run before either. progress stays null until the first Begin, which is why
        /// UpdateProgressBar and Load's catch check it.
        /// </summary>
        private static StatusStrip statusstrip = null;
        private static ToolStripProgressBar progress = null;

        /// <summary>
        /// This counts UpdateProgressBar calls so the bar and strip are redrawn only on every 50th
        /// call instead of on every row.
        /// </summary>
        private static int progressinc = 0;

        private static void BeginStatusStrip(ref StatusStrip strip, string status)
        {
            //Overload.  Call this overload to not have a progress bar.
            BeginStatusStrip(ref strip, status, 0);
        }

        /// <summary>
        /// The strip's item 0 must take the status text, item 1 must be a ToolStripProgressBar
        /// (otherwise the cast throws), and item 2's text is cleared. When progressmaximum is zero
        /// or less, the bar keeps its current visibility and value. Otherwise it is shown with
        /// range 0..progressmaximum and the 50-call counter restarts.
        /// </summary>
        private static void BeginStatusStrip(ref StatusStrip strip, string status, int progressmaximum)
        {
            Cursor.Current = Cursors.WaitCursor;

            statusstrip = strip;
            statusstrip.Items[0].Text = status;

            progress = (ToolStripProgressBar)statusstrip.Items[1];

            statusstrip.Items[2].Text = "";

            if (progressmaximum > 0)
            {
                progress.Visible = true;
                progress.Minimum = 0;
                progress.Maximum = progressmaximum;
                progress.Value = 0;
                progressinc = 0;
            }

            // The strip is repainted at once so the status text shows before the loop that follows
            // begins.
            statusstrip.Refresh();
        }

        /// <summary>
        /// value is the caller's running count, and the bar jumps to it only when progressinc
        /// reaches 50. For example, calls with counts 1..120 redraw only at 50 and 100, and
        /// EndStatusStrip later resets the bar.
        /// </summary>
        private static void UpdateProgressBar(int value)
        {
            if (progress != null)
            {
                progressinc++;
                if (progressinc == 50)
                {
                    progress.Value = value;
                    statusstrip.Refresh();
                    progressinc = 0;
                }
            }
        }

        /// <summary>
        /// This resets and hides the bar and restores the default cursor. It depends on progress
        /// having been set by an earlier BeginStatusStrip.
        /// </summary>
        private static void EndStatusStrip()
        {
            progress.Value = 0;
            progress.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Everything runs inside one try, and any exception makes the method return false. With
        /// Append true, the file's header line is skipped and its rows are placed by field position
        /// after the existing rows; otherwise the columns are rebuilt from the header. The grid is
        /// hidden while rows are added and made visible again on both the success and failure
        /// paths.
        /// </summary>
        public static bool Load(string FilePath, ref DataGridView grid, ref StatusStrip status, bool Append)
        {
            grid.Visible = false;

            bool success = true;

            StreamReader sr = null;

            // On Windows, C:\data\log.csv gives CSVPath C:\data\ and CSVFilename log.csv. With no
            // separator, LastIndexOf returns -1, so CSVPath is empty and CSVFilename is the whole
            // path. Both are set before the try, so an append also changes the file that Save
            // targets.
            CSVPath = FilePath.Substring(0, FilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            CSVFilename = FilePath.Substring(FilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            try
            {
                sr = new StreamReader(FilePath, Encoding.Default);

                string Line = "";
                ArrayList newrecord = null;
                bool FirstRecord = false;

                int LineCounter = 0;
                int i = 0;

                DataGridViewColumn newcolumn = null;

                string FieldName = "";
                string DataItem = "";

                DriverInfRecord diri = null;

                // This is null when neither the file's directory nor any ancestor has a
                // driver.inf; every column below then becomes a plain text column.
                ArrayList drivers = LoadDriverInf(FilePath);

                DateTime DataValue;

                // The file is read a second time only to count its lines for the progress maximum;
                // the records themselves are read through sr.
                string[] lines = System.IO.File.ReadAllLines(FilePath);

                bool DriverInfFound = false;

                // The progress maximum is what LineCounter reaches: the rows already there on
                // append, plus the line count including the header.
                BeginStatusStrip(ref status, Translate.Text("Loading..."), (Append ? grid.Rows.Count : 0) + lines.Length);

                // A new load discards the existing rows and columns. An append keeps them and
                // starts LineCounter at the existing row count so the new rows follow them.
                if (Append == false)
                {
                    grid.Rows.Clear();

                    grid.Columns.Clear();
                }
                else
                    LineCounter = grid.Rows.Count;

                while (sr.EndOfStream == false)
                {
                    Line = sr.ReadLine();
                    newrecord = SplitCSVLine(Line);

                    // The first line read is the header. During an append it is consumed without
                    // being checked against the existing columns; CompareSchema is the separate
                    // method that compares a file's header with the grid.
                    if (FirstRecord == false)
                    {
                        if (Append == false)
                        {
                            foreach (string field in newrecord)
                            {
                                // Header names are matched against driver record names exactly and
                                // case-sensitively, and the break below keeps the first matching
                                // record.
                                FieldName = field.Replace("\"", "");
                                if (drivers != null)
                                {
                                    DriverInfFound = false;

                                    foreach (DriverInfRecord driverrecord in drivers)
                                    {
                                        if (driverrecord.Name == FieldName)
                                        {
                                            DriverInfFound = true;

                                            diri = driverrecord;

                                            //switch for Column Type

                                            if (driverrecord.Enum != null)
                                            {
                                                // The combo's first item is always a blank, so enum
                                                // entry k (counting from 0) sits at item index k+1
                                                // and item 0 stands for empty or zero. The BYTE
                                                // conversions in Load and GetSaveRecord rely on this
                                                // offset.
                                                DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn();
                                                comboColumn.Items.Add("");

                                                foreach (string item in driverrecord.Enum)
                                                {
                                                    comboColumn.Items.Add(item);
                                                }

                                                newcolumn = comboColumn;
                                            }
                                            else
                                                newcolumn = new DataGridViewTextBoxColumn();

                                            // The type switch runs after the editor is chosen.
                                            // BOOLEAN replaces any combo with a checkbox, and
                                            // numeric types are right-aligned (BYTE only when it
                                            // has no enum). DATE and TIME columns become
                                            // read-only, and unknown types keep their text or
                                            // combo column and are only logged.
                                            switch (driverrecord.Type)
                                            {
                                                case "BOOLEAN":
                                                    newcolumn = new DataGridViewCheckBoxColumn();
                                                    break;

                                                case "BYTE":
                                                    if (driverrecord.Enum == null)
                                                        newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "INTEGER":
                                                    newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "LONG":
                                                    newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "SINGLE":
                                                    newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "DATE":
                                                    newcolumn.ReadOnly = true;
                                                    newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "TIME":
                                                    newcolumn.ReadOnly = true;
                                                    newcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                                    break;

                                                case "TEXT":
                                                    break;
                                                default:
                                                    Console.WriteLine("Unhandled Type: " + driverrecord.Type);
                                                    break;

                                            }

                                            // Field conversion below, GetSaveRecord, Filter and
                                            // NoFilter all cast Tag back to DriverInfRecord, so
                                            // every column built here carries one.
                                            newcolumn.Tag = diri;

                                            break;
                                        }
                                    }
                                    // A header field with no matching record gets a text column
                                    // whose record is built from the field name alone.
                                    if (DriverInfFound == false)
                                    {
                                        newcolumn = new DataGridViewTextBoxColumn();
                                        diri = new DriverInfRecord(FieldName);
                                        newcolumn.Tag = diri;
                                    }
                                }
                                else
                                {
                                    newcolumn = new DataGridViewTextBoxColumn();
                                    diri = new DriverInfRecord(FieldName);
                                    newcolumn.Tag = diri;
                                }
                                // The column Name comes from the record, and viewer.ini,
                                // CompareSchema, Filter and the saved header all use it.
                                // Programmatic sort mode means a header click does not sort by
                                // itself; sorting happens through the grid.Sort calls in the sort
                                // methods.
                                newcolumn.Name = diri.Name;
                                newcolumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                                // Units are added in parentheses only when present; for example,
                                // Description Speed with Units km/h gives "Speed (km/h)".
                                if (diri.Units != "" && diri.Units != null)
                                    newcolumn.HeaderText = diri.Description + " (" + diri.Units + ")";
                                else
                                    newcolumn.HeaderText = diri.Description;
                                grid.Columns.Add(newcolumn);
                            }
                        }
                        FirstRecord = true;
                    }
                    else
                    {
                        // The new row's index is LineCounter - 1 because the header line also
                        // advanced the counter. On a new load the header leaves LineCounter at 1,
                        // so the first data row is row 0. On an append to 5 rows it starts at 5,
                        // the header makes it 6, and the first new row is row 5.
                        grid.Rows.Add();

                        i = 0;
                        // Fields map to columns by position. A record with more fields than
                        // columns makes Columns[i] throw, which the outer catch turns into a
                        // failed load; a shorter record leaves the remaining cells empty.
                        foreach (string field in newrecord)
                        {
                            DataItem = field;

                            diri = (DriverInfRecord)grid.Columns[i].Tag;
                            switch (diri.Type)
                            {
                                case "TEXT":
                                    grid[i, LineCounter - 1].Value = DataItem.ToString();
                                    break;
                                case "BOOLEAN":
                                    // Only "true" in any case or "-1" gives a checked box;
                                    // anything else, including an empty field, gives unchecked.
                                    if (DataItem.ToLower() == "true" || DataItem.ToString() == "-1")
                                        grid[i, LineCounter - 1].Value = true;
                                    else
                                        grid[i, LineCounter - 1].Value = false;
                                    break;
                                case "BYTE":
                                    // An enum BYTE field stores an item index, where 0 is the
                                    // blank item and 1 the first enum entry. HandleNullInt turns
                                    // empty or non-integer fields into 0, and values above
                                    // Enum.Count are also reset to 0. Enum.Count itself is still
                                    // valid because the blank item makes Items one longer.
                                    if (diri.Enum != null)
                                    {
                                        int Value = HandleNullInt(DataItem);
                                        if (Value > diri.Enum.Count)
                                            Value = 0;

                                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)grid[i, LineCounter - 1];
                                        grid[i, LineCounter - 1].Value = cell.Items[Value].ToString();
                                    }
                                    else
                                        grid[i, LineCounter - 1].Value = DataItem.ToString();
                                    break;
                                case "INTEGER":
                                    grid[i, LineCounter - 1].Value = DataItem.ToString();
                                    break;
                                case "LONG":
                                    grid[i, LineCounter - 1].Value = DataItem.ToString();
                                    break;
                                case "SINGLE":
                                    grid[i, LineCounter - 1].Value = DataItem.ToString();
                                    // A SINGLE column can be an enum combo, and the raw text may
                                    // not equal an item's text exactly (1.50 against item 1.5).
                                    // Items are therefore compared by float value, and the first
                                    // equal non-blank item becomes the cell value.
                                    if (grid[i, LineCounter - 1].GetType().Name == "DataGridViewComboBoxCell")
                                    {
                                        DataGridViewComboBoxCell combocell = (DataGridViewComboBoxCell)grid[i, LineCounter - 1];
                                        if (combocell.FormattedValue != combocell.Value)
                                        {
                                            foreach (string item in combocell.Items)
                                            {
                                                if (item != "" && float.Parse(item) == float.Parse(DataItem))
                                                {
                                                    combocell.Value = item;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "DATE":
                                    // Dates are stored as yyyyMMdd, reshaped to yyyy/MM/dd for
                                    // Convert.ToDateTime, and shown in the current culture's short
                                    // date pattern. An empty field is skipped, and an exception
                                    // from a short or unparsable field is swallowed; either way
                                    // the cell stays empty.
                                    if (DataItem != "")
                                    {
                                        try
                                        {
                                            DataValue = Convert.ToDateTime(DataItem.Substring(0, 4) + "/" + DataItem.Substring(4, 2) + "/" + DataItem.Substring(6, 2));

                                            grid[i, LineCounter - 1].Value = FormatDate(DataValue);
                                        }
                                        catch { }
                                    }

                                    break;
                                case "TIME":
                                    // Times are parsed as given and shown in the culture's long
                                    // time pattern. There is no local catch, so an unparsable time
                                    // ends the whole load through the outer catch.
                                    if (DataItem != "")
                                    {
                                        DataValue = Convert.ToDateTime(DataItem);
                                        grid[i, LineCounter - 1].Value = FormatTime(DataValue);
                                    }
                                    break;
                                default:
                                    Console.WriteLine("Unhandled Type: " + diri.Type);
                                    break;
                            }
                            i++;

                        }
                    }
                    // LineCounter advances for every line, header included. This keeps it one
                    // ahead of the last row index and lets it reach the progress maximum.
                    LineCounter++;
                    UpdateProgressBar(LineCounter);
                }

                sr.Close();
                // Visibility and lock flags are applied only after all rows exist. An exception
                // while reading viewer.ini also reaches the catch and fails the load.
                LoadViewerIni(ref grid, FilePath);

                EndStatusStrip();

                grid.Visible = true;

                CSVChanged = false;

            }
            catch
            {
                if (sr != null)
                    sr.Close();
                CSVPath = "";
                CSVFilename = "";
                success = false;
                // A failed load leaves no file open: a new load's half-built grid is emptied and
                // holds no changes, and the grid and status strip come back as after a load.
                if (Append == false)
                {
                    grid.Columns.Clear();
                    CSVChanged = false;
                }
                if (progress != null)
                    EndStatusStrip();
                grid.Visible = true;
            }

            return success;
        }

        /// <summary>
        /// Each viewer.ini line holds FIELD,VISIBLE,LOCK, and lines that name no grid column,
        /// including the header line, are ignored. VISIBLE shows the column only for "true" in any
        /// case. LOCK "RO" makes the column read-only, and any other value leaves its current
        /// state, such as the read-only state of DATE and TIME columns. A line with fewer than
        /// three fields makes the indexing throw.
        /// </summary>
        private static void LoadViewerIni(ref DataGridView grid, string filepath)
        {
            string FilePath = GetViewerIniPath(filepath, false);

            if (FilePath != "")
            {
                StreamReader sr = new StreamReader(FilePath, Encoding.Default);

                string Line = "";
                ArrayList AL;

                while (sr.EndOfStream == false)
                {
                    Line = sr.ReadLine();
                    AL = SplitCSVLine(Line);

                    if (grid.Columns.Contains(AL[0].ToString()) == true)
                    {

                        if (AL[1].ToString().ToLower() == "true")
                            grid.Columns[AL[0].ToString()].Visible = true;
                        else
                            grid.Columns[AL[0].ToString()].Visible = false;

                        if (AL[2].ToString() == "RO")
                            grid.Columns[AL[0].ToString()].ReadOnly = true;
                    }
                }

                sr.Close();
            }
        }

        /// <summary>
        /// Only the first line of FileName is read. The result is true when its fields, with quotes
        /// removed by SplitCSVLine, match the grid's column Names in count and order. The match is
        /// case-sensitive and ignores header text and column types.
        /// </summary>
        public static bool CompareSchema(ref DataGridView grid, string FileName)
        {
            StreamReader sr = new StreamReader(FileName, Encoding.Default);
            ArrayList AL = SplitCSVLine(sr.ReadLine());
            sr.Close();

            if (AL.Count != grid.Columns.Count)
                return false;

            for (int i = 0; i < AL.Count; i++)
                if (AL[i].ToString() != grid.Columns[i].Name)
                    return false;

            return true;
        }
        /// <summary>
        /// This writes a header with every column name, then only the selected rows, in the order
        /// SelectedRows enumerates them. It does not change CSVPath, CSVFilename, CSVChanged or
        /// viewer.ini.
        /// </summary>
        public static void SaveSelection(ref DataGridView grid, ref StatusStrip status, string FilePath)
        {
            BeginStatusStrip(ref status, Translate.Text("Saving..."), grid.Rows.Count);

            grid.Refresh();

            // The false argument opens the file for overwriting, so any existing file at FilePath
            // is replaced.
            StreamWriter sw = new StreamWriter(FilePath, false, Encoding.Default);

            string Line = "";
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (Line != "")
                    Line += ",";
                Line += "\"" + column.Name + "\"";
            }

            sw.WriteLine(Line);

            int counter = 0;
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                Line = GetSaveRecord(ref grid, row);
                sw.WriteLine(Line);

                counter++;
                UpdateProgressBar(counter);
            }

            sw.Close();


            EndStatusStrip();
        }

        /// <summary>
        /// Save overwrites CSVPath + CSVFilename from the last Load and writes every row, including
        /// rows hidden by Filter. The header uses column Names, not header text. It then clears
        /// CSVChanged and rewrites viewer.ini. There is no try, so a write failure propagates as an
        /// exception; whenever the method returns, it returns true.
        /// </summary>
        public static bool Save(ref DataGridView grid, ref StatusStrip status)
        {
            BeginStatusStrip(ref status, Translate.Text("Saving..."), grid.Rows.Count);

            grid.Refresh();

            bool success = true;

            string FilePath = CSVPath + CSVFilename;
            StreamWriter sw = new StreamWriter(FilePath, false, Encoding.Default);

            string Line = "";
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (Line != "")
                    Line += ",";
                Line += "\"" + column.Name + "\"";
            }

            sw.WriteLine(Line);

            int counter = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                Line = GetSaveRecord(ref grid, row);
                sw.WriteLine(Line);

                counter++;
                UpdateProgressBar(counter);
            }

            sw.Close();

            CSVChanged = false;

            // Passing the CSV path makes SaveViewerIni rewrite the nearest viewer.ini above the
            // file, or create one next to it.
            SaveViewerIni(ref grid, FilePath);


            EndStatusStrip();

            return success;
        }

        /// <summary>
        /// Each line looks like "Name","True",RO"" or has nothing before the final pair of quotes.
        /// SplitCSVLine reads the third field back as RO or empty. bool.ToString gives True or
        /// False, which LoadViewerIni's lowercase "true" test accepts.
        /// </summary>
        public static void SaveViewerIni(ref DataGridView grid, string filepath)
        {
            string FilePath = GetViewerIniPath(filepath, true);

            if (FilePath != "")
            {

                StreamWriter sw = new StreamWriter(FilePath, false, Encoding.Default);

                sw.WriteLine("\"FIELD\",\"VISIBLE\",\"LOCK\"");

                string readonlytext;
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    readonlytext = "";
                    if (column.ReadOnly == true)
                        readonlytext = "RO";

                    sw.WriteLine("\"" + column.Name + "\",\"" + column.Visible.ToString() + "\"," + readonlytext + "\"\"");

                }

                sw.Close();
            }
        }

        /// <summary>
        /// This builds one CSV line from a row using each column's record Type, reversing Load's
        /// conversions: TEXT is quoted with inner quotes doubled, numbers are written bare, and
        /// empty values become "". Each cell after the first adds its comma before the value, so an
        /// unknown type still yields an empty field and the field count matches the header.
        /// </summary>
        private static string GetSaveRecord(ref DataGridView grid, DataGridViewRow row)
        {
            DriverInfRecord diri = null;
            object DataItem = null;
            string NumberValue = "";
            string ComboSelected = "";

            string Record = "";

            foreach (DataGridViewCell cell in row.Cells)
            {
                diri = (DriverInfRecord)grid.Columns[cell.ColumnIndex].Tag;

                if (Record != "")
                    Record += ",";

                // EditedFormattedValue is used first so that a cell still being edited is written
                // with its pending text.
                if (cell.EditedFormattedValue == null)
                    DataItem = cell.Value;
                else
                    DataItem = cell.EditedFormattedValue;

                // For an enum combo whose formatted value is empty, the stored Value is used
                // instead.
                if (DataItem == (object)"" && diri.Enum != null)
                    DataItem = cell.Value;

                switch (diri.Type)
                {
                    case "TEXT":
                        Record += "\"" + HandleNullString(DataItem).Replace("\"", "\"\"") + "\"";
                        break;
                    case "BOOLEAN":
                        // Checkbox cells give a bool here. Checked is written as "-1" and
                        // unchecked as "", which Load maps back to checked and unchecked.
                        if ((bool)DataItem == true)
                            Record += "\"-1\"";
                        else
                            Record += "\"\"";
                        break;
                    case "BYTE":
                        // The number written is the item's position in Combo.Items, the inverse of
                        // Load's Items[Value]; for example, the second enum entry is written as 2.
                        // The blank item 0 is written as "", and text that matches no item writes
                        // nothing between the commas.
                        if (diri.Enum != null)
                        {
                            DataGridViewComboBoxCell Combo = (DataGridViewComboBoxCell)cell;
                            int i = 0;
                            ComboSelected = HandleNullString(DataItem);

                            string selected = "";

                            foreach (string str in Combo.Items)
                            {
                                if (str == ComboSelected)
                                {
                                    selected = i.ToString();
                                    break;
                                }
                                i++;
                            }

                            if (selected == "0")
                                selected = "\"\"";
                            Record += selected;
                        }
                        else
                        {
                            NumberValue = HandleNullString(DataItem);
                            if (NumberValue == "")
                                NumberValue = "\"\"";
                            Record += NumberValue;
                        }
                        break;
                    case "INTEGER":
                        NumberValue = HandleNullString(DataItem);
                        if (NumberValue == "")
                            NumberValue = "\"\"";
                        Record += NumberValue;
                        break;
                    case "LONG":
                        NumberValue = HandleNullString(DataItem);
                        if (NumberValue == "")
                            NumberValue = "\"\"";
                        Record += NumberValue;
                        break;
                    case "SINGLE":
                        NumberValue = HandleNullString(DataItem);
                        if (NumberValue == "")
                            NumberValue = "\"\"";
                        Record += NumberValue;
                        break;
                    case "DATE":
                        string strdate = "";
                        try
                        {
                            // The text is parsed in the current culture, as FormatDate displayed
                            // it, and written as yyyyMMdd, the layout Load reads. Empty or
                            // unparsable text, or an exception while parsing, gives "".
                            DateTime d = DateTime.Parse(DataItem.ToString());
                            strdate = String.Format("{0:yyyyMMdd}", d);
                        }
                        catch
                        {
                            strdate = "";
                        }
                        Record += "\"" + strdate + "\"";
                        break;
                    case "TIME":
                        string strtime = "";
                        try
                        {
                            // The time is written as 24-hour HH:mm:ss, and a failed parse writes
                            // "".
                            DateTime t = DateTime.Parse(DataItem.ToString());
                            strtime = String.Format("{0:HH:mm:ss}", t);
                        }
                        catch
                        {
                            strtime = "";
                        }
                        Record += "\"" + strtime + "\"";
                        break;
                    default:
                        Console.WriteLine("Unhandled Type: " + diri.Type);
                        break;
                }
            }

            return Record;
        }

        /// <summary>
        /// The scan runs row by row and, within each row, column by column, skipping hidden rows
        /// and columns and starting at the current cell, or at row 0, column 0 when there is none.
        /// It stops at the last row without wrapping, and a miss shows the completion message and
        /// returns false. A whole-cell hit starts editing with all text selected; a substring hit
        /// selects the matched part when the cell allows it.
        /// </summary>
        private static bool DoFind(ref DataGridView grid, bool FindNext, ref StatusStrip status)
        {
            BeginStatusStrip(ref status, Translate.Text("Searching..."));

            string testvalue = "";

            int R = 0;
            int C = 0;

            if (grid.CurrentCell != null)
            {
                R = grid.CurrentCell.RowIndex;
                C = grid.CurrentCell.ColumnIndex;
            }

            // FindNext steps past the current cell so the same match is not found again; from the
            // last column of row 3 it moves to column 0 of row 4.
            if (FindNext == true)
            {
                C++;
                if (C >= grid.Columns.Count)
                {
                    C = 0;
                    R++;
                }
            }

            for (int Row = R; Row < grid.Rows.Count; Row++)
            {
                for (int ColumnCount = C; ColumnCount < grid.Columns.Count; ColumnCount++)
                {
                    if (grid.Columns[ColumnCount].Visible == true && grid.Rows[Row].Visible == true)
                    {
                        // Both sides are lowercased, so matching ignores case. Whole-word mode
                        // compares the entire cell text, not words inside it.
                        testvalue = HandleNullString(grid[ColumnCount, Row].Value).ToLower();
                        if (FindWholeWordOnly == true)
                        {
                            if (testvalue == FindText)
                            {
                                grid.CurrentCell = grid[ColumnCount, Row];
                                grid.BeginEdit(true);
                                EndStatusStrip();
                                return true;
                            }
                        }
                        else
                            if (testvalue.Contains(FindText) == true)
                            {
                                grid.CurrentCell = grid[ColumnCount, Row];

                                // Only editable text box columns get an editing control whose
                                // selection can be set to the matched substring.
                                if (grid.Columns[ColumnCount].GetType().Name == "DataGridViewTextBoxColumn" && grid.CurrentCell.ReadOnly == false)
                                {
                                    grid.BeginEdit(false);
                                    DataGridViewTextBoxEditingControl EditControl = (DataGridViewTextBoxEditingControl)grid.EditingControl;
                                    // The selection covers the first occurrence of the text in the
                                    // cell.
                                    EditControl.SelectionStart = testvalue.IndexOf(FindText);
                                    EditControl.SelectionLength = FindText.Length;
                                }

                                EndStatusStrip();
                                return true;
                            }
                    }
                }
                // Only the starting row begins at column C; every later row starts at column 0.
                C = 0;
            }

            EndStatusStrip();

            MessageBox.Show(Translate.Text("Search complete."), Translate.Text("Find"));
            return false;
        }

        /// <summary>
        /// Find stores the lowercased text and the mode for FindAgain, then searches from the
        /// current cell itself, so a match in that cell is found.
        /// </summary>
        public static bool Find(string SearchText, bool FindWholeWordOnlyFlag, ref DataGridView grid, ref StatusStrip status)
        {
            FindText = SearchText.ToLower();
            FindWholeWordOnly = FindWholeWordOnlyFlag;

            return DoFind(ref grid, false, ref status);
        }

        public static bool FindAgain(ref DataGridView grid, ref StatusStrip status)
        {
            return DoFind(ref grid, true, ref status);
        }

        /// <summary>
        /// This copies the current cell's edited value into the same column of every visible row
        /// below it, so rows hidden by Filter keep their values. A current cell is required, and
        /// nothing happens on the last row.
        /// </summary>
        public static void ColumnFill(ref DataGridView grid, ref StatusStrip status)
        {
            int i = grid.CurrentCell.RowIndex;
            int j = grid.CurrentCell.ColumnIndex;
            object o = grid.CurrentCell.EditedFormattedValue;

            if (i < grid.Rows.Count - 1)
            {
                BeginStatusStrip(ref status, "Filling Column...", grid.Rows.Count - grid.CurrentCell.RowIndex);
                int counter = 0;

                for (int x = grid.CurrentCell.RowIndex + 1; x < grid.Rows.Count; x++)
                {
                    if (grid.Rows[x].Visible == true)
                        grid[j, x].Value = o;
                    counter++;
                    UpdateProgressBar(counter);
                }

                EndStatusStrip();
            }
        }

        /// <summary>
        /// The sort is ascending on the current cell's column. With no current cell, the first
        /// visible cell becomes current and its column is used. Afterwards the current cell moves
        /// to the first visible row in the same column, and CSVChanged is set because Save writes
        /// rows in grid order.
        /// </summary>
        public static void QuickSort(ref DataGridView grid, ref StatusStrip status)
        {
            grid.Refresh();
            BeginStatusStrip(ref status, "Sorting...");

            if (grid.CurrentCell != null)
            {
                grid.Sort(grid.Columns[grid.CurrentCell.ColumnIndex], ListSortDirection.Ascending);
            }
            else
            {
                int LowestDisplayedColumn = -1;
                int i;
                for (i = 0; i < grid.Columns.Count; i++)
                {
                    if (grid.Columns[i].Visible)
                    {
                        LowestDisplayedColumn = i;
                        break;
                    }
                }

                int LowestDisplayedRow = -1;
                for (i = 0; i < grid.Rows.Count; i++)
                {
                    if (grid.Rows[i].Visible)
                    {
                        LowestDisplayedRow = i;
                        break;
                    }
                }



                if (LowestDisplayedColumn > -1 && LowestDisplayedRow > -1)
                {
                    grid.CurrentCell = grid[LowestDisplayedColumn, LowestDisplayedRow];
                    grid.Sort(grid.Columns[LowestDisplayedColumn], ListSortDirection.Ascending);
                }
            }

            for (int x = 0; x < grid.Rows.Count; x++)
            {
                if (grid.Rows[x].Visible == true)
                {
                    grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex, x];
                    break;
                }
            }

            EndStatusStrip();
            CSVChanged = true;
        }


        /// <summary>
        /// Each row's values in the listed columns are joined with no separator into a temporary
        /// sort_column, which is sorted ascending and then removed. The join is plain text, so "10"
        /// sorts before "9", and values 1,23 and 12,3 both become "123" and tie. A null list does
        /// nothing.
        /// </summary>
        public static void AdvancedSort(ref DataGridView grid, List<string> columns, ref StatusStrip status)
        {
            if (columns != null)
            {

                grid.Refresh();
                BeginStatusStrip(ref status, "Sorting...");

                string sort = "sort_column";

                // The temporary column uses sort_column as both name and header and has no
                // DriverInfRecord Tag, so it is removed before any code that casts Tag runs. No
                // existing column may already use this name.
                grid.Columns.Add(sort, sort);

                string s;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    s = "";
                    foreach (string column in columns)
                    {
                        s += row.Cells[column].Value;
                    }

                    row.Cells[sort].Value = s;
                }

                grid.Sort(grid.Columns[sort], ListSortDirection.Ascending);

                grid.Columns.Remove(sort);

                for (int x = 0; x < grid.Rows.Count; x++)
                {
                    if (grid.Rows[x].Visible == true)
                    {
                        grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex, x];
                        break;
                    }
                }

                EndStatusStrip();
                CSVChanged = true;

            }
        }

        /// <summary>
        /// Rows stay visible only when their FilterColumn cell text equals value exactly; the match
        /// is case-sensitive and null counts as empty. Every call re-checks all rows, so a new
        /// filter replaces the old one instead of narrowing it. Headers are rebuilt from their
        /// records, and only the filtered column gets the marker. A current cell is required, and
        /// its column stays current on the first visible row.
        /// </summary>
        public static void Filter(ref DataGridView grid, string columnname, string value, ref StatusStrip status)
        {
            FilterColumn = columnname;
            FilterValue = value;

            int counter = 0;

            int HighlitedColumn = grid.CurrentCell.ColumnIndex;

            BeginStatusStrip(ref status, Translate.Text("Filtering..."), grid.Rows.Count);

            foreach (DataGridViewColumn column in grid.Columns)
            {
                DriverInfRecord diri = (DriverInfRecord)column.Tag;

                string name = "";

                if (column.Name == FilterColumn)
                    name = "\n\n[FILTERED]";

                if (diri.Units != "")
                    column.HeaderText = diri.Description + " (" + diri.Units + ")" + name;
                else
                    column.HeaderText = diri.Description + name;
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (HandleNullString(row.Cells[FilterColumn].Value) == FilterValue)
                    row.Visible = true;
                else
                    row.Visible = false;

                counter++;
                UpdateProgressBar(counter);
            }

            EndStatusStrip();

            for (int x = 0; x < grid.Rows.Count; x++)
            {
                if (grid.Rows[x].Visible == true)
                {
                    grid.CurrentCell = grid[HighlitedColumn, x];
                    break;
                }
            }
        }

        /// <summary>
        /// Every header is restored from its record and every row is shown again. An empty grid is
        /// left untouched.
        /// </summary>
        public static void NoFilter(ref DataGridView grid, ref StatusStrip status)
        {
            if (grid.Rows.Count > 0)
            {
                grid.Refresh();
                BeginStatusStrip(ref status, Translate.Text("Filtering..."), grid.Rows.Count);

                foreach (DataGridViewColumn column in grid.Columns)
                {
                    DriverInfRecord diri = (DriverInfRecord)column.Tag;
                    if (diri.Units != "")
                        column.HeaderText = diri.Description + " (" + diri.Units + ")";
                    else
                        column.HeaderText = diri.Description;
                }

                int counter = 0;

                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Visible = true;
                    counter++;
                    UpdateProgressBar(counter);
                }

                EndStatusStrip();
            }
        }

        /// <summary>
        /// Every selected row is removed and CSVChanged is set; the file itself changes only when
        /// Save runs.
        /// </summary>
        public static void DeleteRecords(ref DataGridView grid, ref StatusStrip status)
        {
            grid.Refresh();
            BeginStatusStrip(ref status, Translate.Text("Deleting Record(s)..."), grid.SelectedRows.Count);

            int counter = 0;

            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                grid.Rows.Remove(row);

                counter++;
                UpdateProgressBar(counter);
            }
            EndStatusStrip();
            CSVChanged = true;
        }

        public static string HandleNullString(object obj)
        {
            string rstr = "";
            if (obj != null)
                rstr = obj.ToString();

            return rstr;
        }

        /// <summary>
        /// This returns the integer value of obj's text, or 0 otherwise: "7" gives 7, while "",
        /// "7.5" and "abc" give 0.
        /// </summary>
        public static int HandleNullInt(object obj)
        {
            int rint = 0;
            if (obj.ToString() == "")
                obj = 0;

            if (obj == null)
                rint = 0;
            else
                if (IsInteger(obj) == true)
                {
                    rint = Convert.ToInt32(obj);
                }
                else
                    rint = 0;

            return rint;
        }

        /// <summary>
        /// int.TryParse also returns false for values outside the int range, so those count as
        /// non-integers too.
        /// </summary>
        public static bool IsInteger(object obj)
        {
            int intValue;
            bool success = int.TryParse(obj.ToString(), out intValue);
            return success;

        }

        /// <summary>
        /// The date is formatted with the current culture's short date pattern, and GetSaveRecord
        /// parses it back with DateTime.Parse, so both depend on the same culture.
        /// </summary>
        public static string FormatDate(System.DateTime date)
        {
            string ds = "";
            System.Globalization.DateTimeFormatInfo regFMT = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            ds = String.Format("{0:" + regFMT.ShortDatePattern + "}", date);
            return ds;
        }

        /// <summary>
        /// The time is formatted with the culture's long time pattern; GetSaveRecord parses it back
        /// and stores it as HH:mm:ss.
        /// </summary>
        public static string FormatTime(System.DateTime time)
        {
            string ds = "";
            System.Globalization.DateTimeFormatInfo regFMT = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            ds = String.Format("{0:" + regFMT.LongTimePattern + "}", time);
            return ds;
        }

        /// <summary>
        /// The search walks up from the file's own directory and returns the first viewer.ini
        /// found; for C:\a\b\f.csv it checks C:\a\b, then C:\a, then C:. If none is found it
        /// returns an empty string when loading, or the file's own directory when saving. Saving
        /// therefore rewrites an ancestor's viewer.ini when one exists.
        /// </summary>
        private static string GetViewerIniPath(string FilePath, bool Save)
        {
            string ViewerIniPath = "";

            string DefaultIniPath = FilePath.Substring(0, FilePath.LastIndexOf(Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar + "viewer.ini";

            while (FilePath.Contains(Path.DirectorySeparatorChar.ToString()) == true)
            {
                FilePath = FilePath.Substring(0, FilePath.LastIndexOf(Path.DirectorySeparatorChar));

                if (File.Exists(FilePath + Path.DirectorySeparatorChar + "viewer.ini") == true)
                {
                    ViewerIniPath = FilePath + Path.DirectorySeparatorChar + "viewer.ini";
                    break;
                }
            }

            if (ViewerIniPath == "")
            {
                if (Save == true)
                    ViewerIniPath = DefaultIniPath;
            }

            return ViewerIniPath;
        }

        /// <summary>
        /// This walks up the directories the same way as GetViewerIniPath and reads only the
        /// nearest driver.inf. Its first line is a header, and each later line is split and passed
        /// to the DriverInfRecord constructor. With no file found it returns null; a file holding
        /// only a header gives an empty list, and Load then also makes every column text.
        /// </summary>
        private static ArrayList LoadDriverInf(string FilePath)
        {
            ArrayList drivers = null;
            StreamReader sr = null;
            ArrayList AL = null;

            string Line = "";
            DriverInfRecord diri = null;

            while (FilePath.Contains(Path.DirectorySeparatorChar.ToString()) == true)
            {
                FilePath = FilePath.Substring(0, FilePath.LastIndexOf(Path.DirectorySeparatorChar));

                if (File.Exists(FilePath + Path.DirectorySeparatorChar + "driver.inf") == true)
                {
                    drivers = new ArrayList();
                    sr = new StreamReader(FilePath + Path.DirectorySeparatorChar + "driver.inf", Encoding.Default);

                    int LineCounter = 0;

                    while (sr.EndOfStream == false)
                    {

                        Line = sr.ReadLine();

                        if (LineCounter > 0) //Skip the first header record.
                        {
                            AL = SplitCSVLine(Line);
                            diri = new DriverInfRecord(AL);
                            drivers.Add(diri);
                        }

                        LineCounter++;
                    }

                    sr.Close();
                    break;
                }

            }

            return drivers;
        }

        /// <summary>
        /// Splits one CSV line on commas outside double quotes; quote characters toggle the
        /// in-quotes state and are dropped, except that a doubled quote inside quotes becomes one
        /// quote, as TEXT fields are saved. Each field is trimmed. An empty line yields one empty
        /// field, never an empty list, and a line ending in a comma yields a trailing empty field.
        /// </summary>
        public static ArrayList SplitCSVLine(string Line)
        {
            ArrayList items = new ArrayList();

            bool InQuotes = false;
            char c;
            string item = "";

            for (int x = 0; x < Line.Length; x++)
            {
                c = Line[x];

                switch (c)
                {
                    case '"':
                        // Inside quotes, a doubled quote adds one quote and skips its partner. For
                        // example, the field "say ""hi""" reads as: say "hi". An empty "" pair
                        // outside quotes toggles twice and adds nothing, which is how empty saved
                        // values read back as empty.
                        if (InQuotes == true && x + 1 < Line.Length && Line[x + 1] == '"')
                            item += Line[++x].ToString();
                        else
                            InQuotes = !InQuotes;
                        break;

                    case ',':
                        if (InQuotes == false)
                        {
                            // Trim runs after the quotes are gone, so spaces at the ends of a
                            // quoted field are dropped as well.
                            items.Add(item.Trim());
                            item = "";
                        }
                        else
                            item += c.ToString();

                        break;

                    default:
                        item += c.ToString();
                        break;
                }
            }
            items.Add(item.Trim());
            return items;
        }
        /// <summary>
        /// This splits value at each occurrence of separator and keeps empty pieces. After a match
        /// it resumes one character past where the separator starts, so with ";" as separator,
        /// "a;b;" gives a, b and an empty piece. A value without the separator gives one piece, the
        /// whole value.
        /// </summary>
        public static ArrayList Explode(string value, string separator)
        {
            ArrayList ar = new ArrayList();
            string s;
            int i;

            while (true)
            {
                if (value.IndexOf(separator) == -1)
                {
                    ar.Add(value);
                    break;
                }
                i = value.IndexOf(separator);
                s = value.Substring(0, i);
                value = value.Substring(i + 1);
                ar.Add(s);
            }
            return ar;
        }
    }
}
