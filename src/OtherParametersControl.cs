/*
 * Holds a read-only three-column grid of parameter rows (name, value, unit) that callers fill with
 * AddParameter and empty with ClearParameters. GetParameters copies every row out as text tuples.
 * GetParameter finds a row by name and turns its value text into a number through ParseSuffix.
 * Identification joins TypeName and Number for the modality header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Deep
{
    /// <summary>
    /// Lists named parameters with their values and units
    /// </summary>
    public partial class OtherParametersControl : UserControl
    {

        /// <summary>
        /// Name of the modality that is selected
        /// </summary>
        public string TypeName
        {
            get;
            set;
        }

        public int Number
        {
            get;
            set;
        }

        public string Identification
        {
            // A TypeName of "X" with Number 2 gives "X.2". A Number of 0 or below leaves just
            // TypeName, and a null TypeName concatenates as empty.
            get { return TypeName + (Number > 0 ? "."+Number : String.Empty); }
        }

        /// <summary>
        /// Gets current parameter names, values and units
        /// </summary>
        /// <returns>An array of parameter (name,value,unit) tuples</returns>
        public Tuple<string,string ,string >[] GetParameters()
        {
            var parameters = new List<Tuple<string, string,string>>();

            // Rows are copied in grid order. Every cell must hold a non-null value because
            // ToString is called on each, so a row added with a null value or unit makes this
            // throw.
            foreach (DataGridViewRow row in ParameterDataGridView.Rows)
            {
                parameters.Add(Tuple.Create(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString(), row.Cells[2].Value.ToString()));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// Splits the name at its first dot only, so "a.b.c" searches for row "a" with suffix
        /// "b.c". The scan compares the first column ordinal and case-insensitively and stops at
        /// the first match, so with duplicate names the earliest row wins. No match gives NaN;
        /// otherwise the value text and the suffix (empty when there is no dot) go to ParseSuffix.
        /// </summary>
        public double GetParameter(String name)
        {
            string[] nameParts = name.Split(new char[] { '.' }, 2);
            int i = 0;
            for (; i < ParameterDataGridView.Rows.Count && !ParameterDataGridView.Rows[i].Cells[0].Value.ToString().Equals(nameParts[0], StringComparison.OrdinalIgnoreCase); i++) ;
            if (i >= ParameterDataGridView.Rows.Count) return Double.NaN;
            return ParameterDataGridView.Rows[i].Cells[1].Value.ToString().ParseSuffix( nameParts.Length>1?nameParts[1]:String.Empty);
        }
         

        public void AddParameter(String name, String value, String unit)
        {
            // Cells follow the column order name, value, unit, which GetParameters and
            // GetParameter read as indexes 0, 1 and 2.
            ParameterDataGridView.Rows.Add(new object[] { name, value, unit });
        }

        public void ClearParameters()
        {
            ParameterDataGridView.Rows.Clear();
        }


        /// <summary>
        /// Basic constructor
        /// </summary>
        public OtherParametersControl()
        {
            InitializeComponent();
        }
    }
}
