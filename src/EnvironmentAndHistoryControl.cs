/*
 * Shows two read-only grids side by side: name-value environment pairs on the left and
 * single-column history lines on the right. Each grid is filled and emptied by its own Add and
 * Clear pair. Resizing keeps the environment box at half the width, and Identification names the
 * control for the modality header.
 */
using System;
using System.Windows.Forms;

namespace Deep
{
    /// <summary>
    /// Reports environment values and history entries in grids.
    /// </summary>
    public partial class EnvironmentAndHistoryControl : UserControl
    {


        public int Number
        {
            get;
            set;
        }

        public string Identification
        {
            // Number 0 gives "Environment and history", while Number 3 gives "Environment and
            // history.3".
            get { return "Environment and history" + (Number > 0 ? "."+Number : String.Empty); }
        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        public EnvironmentAndHistoryControl()
        {
            InitializeComponent();
        }

        public void AddEnvironment(string name, string value)
        {
            EnvironmentDataGridView.Rows.Add(new object[] { name, value });
        }

        public void ClearEnvironment()
        {
            EnvironmentDataGridView.Rows.Clear();
        }

        public void AddHistory(string history)
        {
            HistoryDataGridView.Rows.Add(new object[] { history });
        }

        public void ClearHistory()
        {
            HistoryDataGridView.Rows.Clear();
        }

        private void EnvironmentAndHistoryControlResize(object sender, EventArgs e)
        {
            // Integer halving: a width of 357 gives the environment box 178 pixels, and the
            // fill-docked history box takes the remaining client width.
            EnvironmentGroupBox.Width = Width / 2;
        }
    }
}
