using System;
using System.Collections;

namespace CSVViewer400
{
    /// <summary>
    /// One field definition of driver.inf: NAME, TYPE, DESCRIPTION, UNITS, ENUM. Enum holds the
    /// pick-list items split on "|", or null when the field has none.
    /// </summary>
    public class DriverInfRecord
    {
        public string Name = "";
        public string Type = "TEXT";
        public string Description = "";
        public string Units = "";
        public ArrayList Enum = null;

        /// <summary>
        /// The record of a column that driver.inf does not list: a TEXT field described by its name.
        /// </summary>
        public DriverInfRecord(string FieldName)
        {
            Name = FieldName;
            Description = FieldName;
        }

        /// <summary>
        /// One driver.inf line as SplitCSVLine gives it.
        /// </summary>
        public DriverInfRecord(ArrayList Fields)
        {
            Name = Fields[0].ToString();
            Type = Fields[1].ToString();
            Description = Fields[2].ToString();
            Units = Fields[3].ToString();

            if (Fields[4].ToString() != "")
                Enum = CSVClass.Explode(Fields[4].ToString(), "|");
        }
    }
}
