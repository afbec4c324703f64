/*
 * Lets the user choose a database directory, list its data groups with optional name, type and
 * notes filters, and hand back the ids of the selected rows. The constructor restores window
 * bounds, filters and database path from UserFile, and the Shown handler runs the first search.
 * Every refresh goes through SearchDatabase, which refills the grid and the match count. The
 * change, new, modify and delete handlers each call it after changing state, and save the new path
 * or filters to UserFile only if the search returns without exception. Hovering a Notes or
 * Contents cell sets the grid's tooltip, and leaving that cell clears it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Deep
{
    /// <summary>Class for database searching purposes</summary>
    public partial class DatabaseDialogForm : Form
    {
        /// <summary>
        /// A filter's on/off state lives in its text box's Enabled flag, so a disabled filter shows
        /// greyed out and SearchDatabase passes null instead of its text.
        /// </summary>
        bool NameFilterEnabled { get => NameFilterTextBox.Enabled; set => NameFilterTextBox.Enabled = value; }

        string NameFilter { get => NameFilterTextBox.Text; set => NameFilterTextBox.Text = value; }

        bool TypeFilterEnabled { get => TypeFilterTextBox.Enabled; set => TypeFilterTextBox.Enabled = value; }

        string TypeFilter { get => TypeFilterTextBox.Text; set => TypeFilterTextBox.Text = value; }

        bool NotesFilterEnabled { get => NotesFilterTextBox.Enabled; set => NotesFilterTextBox.Enabled = value; }

        string NotesFilter { get => NotesFilterTextBox.Text; set => NotesFilterTextBox.Text = value; }

        /// <summary>
        /// Write-only; formats the count with current culture settings into the matches label.
        /// </summary>
        int NumberOfMatches { set => MatchesLabel.Text = value.ToString(CultureInfo.CurrentCulture); }

        /// <summary>
        /// The setter hands the value to Database first and then displays what
        /// Database.DatabasePath returns, so the label and the getter reflect the path as Database
        /// holds it.
        /// </summary>
        string DatabasePath { get => DatabasePathLabel.Text; set { Database.DatabasePath = value; DatabasePathLabel.Text = Database.DatabasePath; } }

        /// <summary>
        /// Exceptions from Database are not caught here; callers catch only the missing-library and
        /// missing-entry-point cases.
        /// </summary>
        void SearchDatabase()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Rows are cleared before searching, so if the search throws the grid stays empty.
            DatabaseDataGridView.Rows.Clear();
            // A disabled filter is passed as null rather than its text, so stale text left in a
            // disabled box has no effect on the results.
            string[][] groups = Database.SearchGroups(true, true, true, true, true, null, NameFilterEnabled ? NameFilter : null, TypeFilterEnabled ? TypeFilter : null, NotesFilterEnabled ? NotesFilter : null, new int[] { 1 });
            // Cell 0 holds the parsed id that GetSelectedGroups and the Contents tooltip later
            // cast back with (int), and field 4 is read as an OLE Automation date number. Only
            // five values are added, so the Contents column stays blank.
            foreach (string[] group in groups)
                DatabaseDataGridView.Rows.Add(new object[] { group[0].Parse(0), group[1], group[2], group[3], DateTime.FromOADate(group[4].Parse(0D)) });
            NumberOfMatches = groups.Length;
        }

        /// <summary>Constructor</summary>
        public DatabaseDialogForm(System.Drawing.Icon icon)
        {
            // Must run first, because every property set below reads or writes controls created
            // here.
            InitializeComponent();
            Icon = icon;

            // One UserFile instance supplies all the saved dialog settings read below.
            UserFile userFile = new UserFile();

            //Set window location and dimensions
            Bounds = userFile.DatabaseDialogWindowBounds;

            //Set filters
            NameFilterEnabled = userFile.DatabaseDialogNameFilterEnabled;
            NameFilter = userFile.DatabaseDialogNameFilter;
            TypeFilterEnabled = userFile.DatabaseDialogTypeFilterEnabled;
            TypeFilter = userFile.DatabaseDialogTypeFilter;
            NotesFilterEnabled = userFile.DatabaseDialogNotesFilterEnabled;
            NotesFilter = userFile.DatabaseDialogNotesFilter;

            //Set directory
            DatabasePath = userFile.DatabaseDialogDatabasePathName;
        }

        /// <summary>Get array of selected data groups</summary>
        /// <returns>Array of selected data groups</returns>
        public int[] GetSelectedGroups()
        {
            // Reads the id in the first cell of each selected row; full-row selection makes these
            // the highlighted groups. With nothing selected the result is an empty array.
            var ids = new System.Collections.Generic.List<int>();
            foreach (DataGridViewRow row in DatabaseDataGridView.SelectedRows)
                ids.Add((int)row.Cells[0].Value);
            return ids.ToArray();
        }

        void DatabaseDialogFormShown(object sender, EventArgs e)
        {
            // Running the first search on Shown lets the window appear before the wait cursor and
            // any error box. Other exception types are not caught here.
            try { SearchDatabase(); }
            catch (DllNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
            catch (EntryPointNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure latest version of OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
        }

        /// <summary>
        /// When minimized or maximized, RestoreBounds is saved instead of Bounds, so the next open
        /// starts at the normal-state size and position.
        /// </summary>
        void DatabaseDialogFormFormClosed(object sender, FormClosedEventArgs e) => new UserFile().DatabaseDialogWindowBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;//Get window location and dimensions

        void ChangeButtonClick(object sender, EventArgs e)
        {
            // No new-folder button here, since Change opens an existing directory; NewButtonClick
            // enables it.
            DatabaseFolderBrowserDialog.ShowNewFolderButton = false;
            DatabaseFolderBrowserDialog.SelectedPath = DatabasePath;
            if (DatabaseFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The path reaches Database before the search runs. If the search then throws, the
                // new path stays in use for this session but is not saved, so the next open starts
                // from the previously saved path.
                DatabasePath = DatabaseFolderBrowserDialog.SelectedPath;
                try
                {
                    SearchDatabase();//May throw exception if incompatible database schema
                    new UserFile().DatabaseDialogDatabasePathName = DatabasePath;//May throw exception
                }
                catch (DllNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
                catch (EntryPointNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure latest version of OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
            }
        }

        void NewButtonClick(object sender, EventArgs e)
        {
            DatabaseFolderBrowserDialog.ShowNewFolderButton = true;
            DatabaseFolderBrowserDialog.SelectedPath = DatabasePath;

            if (DatabaseFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string directoryPath = DatabaseFolderBrowserDialog.SelectedPath;//Throws exception if user doesn't have read permits on the parent folder

                // An empty or whitespace result means success; any other text is an error message,
                // and the current path is left unchanged.
                string sqlExceptionMessage = Database.CreateDatabase(directoryPath);

                if (string.IsNullOrWhiteSpace(sqlExceptionMessage))
                {
                    DatabasePath = directoryPath;
                    // Here the search and the save run outside any try block, so their exceptions
                    // propagate out of the click handler.
                    SearchDatabase();
                    new UserFile().DatabaseDialogDatabasePathName = DatabasePath;
                }
                else
                    MessageBox.Show(sqlExceptionMessage + "\n\nCheck directory location", "Creating new database", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
            }
        }

        void ModifyButtonClick(object sender, EventArgs e)
        {
            // The filter form opens at the Modify button's lower-right corner in screen
            // coordinates and starts from the current filter values.
            var form = new DatabaseFilterForm
            {
                Location = ModifyButton.PointToScreen(new System.Drawing.Point(ModifyButton.Width, ModifyButton.Height)),
                NameFilterEnabled = NameFilterEnabled,
                NameFilter = NameFilter,
                TypeFilterEnabled = TypeFilterEnabled,
                TypeFilter = TypeFilter,
                NotesFilterEnabled = NotesFilterEnabled,
                NotesFilter = NotesFilter
            };
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Filters are copied back only on OK. They stay applied even if the search below
                // fails, but are saved to UserFile only if it succeeds.
                NameFilterEnabled = form.NameFilterEnabled;
                NameFilter = form.NameFilter;
                TypeFilterEnabled = form.TypeFilterEnabled;
                TypeFilter = form.TypeFilter;
                NotesFilterEnabled = form.NotesFilterEnabled;
                NotesFilter = form.NotesFilter;
                try
                {
                    SearchDatabase();//May throw exception if incompatible database schema
                    UserFile userFile = new UserFile();
                    userFile.DatabaseDialogNameFilterEnabled = NameFilterEnabled;
                    userFile.DatabaseDialogNameFilter = NameFilter;
                    userFile.DatabaseDialogTypeFilterEnabled = TypeFilterEnabled;
                    userFile.DatabaseDialogTypeFilter = TypeFilter;
                    userFile.DatabaseDialogNotesFilterEnabled = NotesFilterEnabled;
                    userFile.DatabaseDialogNotesFilter = NotesFilter;
                }
                catch (DllNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
                catch (EntryPointNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure latest version of OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
            }
            // Needed because a form shown with ShowDialog is not disposed when it closes.
            form.Dispose();
        }

        void DatabaseDataGridViewCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the column header.
            if (e.RowIndex >= 0)//Not on header
            {
                switch (e.ColumnIndex)
                {
                    case 3://Notes
                        DataGridViewToolTip.SetToolTip(DatabaseDataGridView, DatabaseDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                        break;
                    case 5://Contents
                        // Finds the contents rows for the hovered group, using the id in its first
                        // cell.
                        string[][] contentsStrings = Database.SearchContents(false, false, true, true, null, new int[] { (int)DatabaseDataGridView.Rows[e.RowIndex].Cells[0].Value }, null, null, null);
                        int[][] ids = contentsStrings.Select(s => s.Select(i => i.Parse(0)).ToArray()).ToArray();
                        var dataIds = new System.Collections.Generic.List<int>();
                        var groupIds = new System.Collections.Generic.List<int>();
                        foreach (int[] row in ids)
                        {
                            // In each parsed row, a positive field 0 is a data id and a positive
                            // field 1 a group id; values of zero or less are skipped. For example,
                            // a row "7","0" adds 7 to dataIds only.
                            if (row[0] > 0)
                                dataIds.Add(row[0]);
                            if (row[1] > 0)
                                groupIds.Add(row[1]);
                        }
                        var toolTipStrings = new System.Collections.Generic.List<string>();
                        // The referenced data sets and groups are fetched and listed one per line,
                        // tab-separated, prefixed "D: " for data and "C: " for groups. These
                        // queries run on every hover over a Contents cell.
                        string[][] data = Database.SearchData(false, true, true, false, false, dataIds.ToArray(), null, null, null, null);
                        foreach (string[] dataRow in data)
                            toolTipStrings.Add("D: " + string.Join("\t", dataRow));
                        string[][] groups = Database.SearchGroups(false, true, true, false, false, groupIds.ToArray(), null, null, null, null);
                        foreach (string[] groupRow in groups)
                            toolTipStrings.Add("C: " + string.Join("\t", groupRow));
                        // The tooltip is attached to the whole grid, not to a cell, so the leave
                        // handler must clear it.
                        DataGridViewToolTip.SetToolTip(DatabaseDataGridView, string.Join("\n", toolTipStrings));
                        break;
                }
            }
        }

        void DatabaseDataGridViewCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Clears only for the columns that set a tooltip, so moving onto another cell leaves
            // no stale text behind.
            if (e.RowIndex >= 0)//Not on header
                if (e.ColumnIndex == 3 || e.ColumnIndex == 5)//Notes, contents
                    DataGridViewToolTip.SetToolTip(DatabaseDataGridView, string.Empty);
        }

        void DeleteButtonClick(object sender, EventArgs e)
        {
            // The Cancel button is the default, so pressing Enter does not delete.
            if (MessageBox.Show("Are you sure you want to delete these data groups?\nThe data sets referenced by these groups are not deleted.", "Database group delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, 0) == DialogResult.OK)
            {
                int[] groupIds = GetSelectedGroups();
                // Contents rows naming the groups in either position are removed before
                // DeleteGroups runs, so no relation row is left naming a deleted group.
                Database.DeleteContents(null, null, null, groupIds);//Remove any inter-group relations
                Database.DeleteContents(null, groupIds, null, null);//Remove any inter-data relations
                Database.DeleteGroups(groupIds, null, null, null);//Delete selected entry
                // Only the refresh is guarded; the three delete calls above run outside the try
                // block.
                try { SearchDatabase(); }
                catch (DllNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
                catch (EntryPointNotFoundException exception) { MessageBox.Show(exception.Message + "\nMake sure latest version of OpenNMR database is installed", "Database search failure", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
            }
        }
    }
}
