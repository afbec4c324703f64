using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using static System.Math;

namespace Deep
{
    /// <summary>
    /// Form to be used as a control interface to specify database filters.
    /// </summary>
    public partial class DatabaseFilterForm : Form
    {
        /// <summary>
        /// Splits the filter panel's width into three nearly equal columns. Any leftover pixels go
        /// one each to the Type and then the Notes box, so the three widths always sum to the panel
        /// width.
        /// </summary>
        private void Arrange()
        {
            // Rearranges groupboxes to have equal widths and fill panel.

            var width = this.FiltersPanel.ClientSize.Width;
            // For example, a width of 100 gives 33 with remainder 1, so the columns are 33, 34 and
            // 33.
            var columnWidth = DivRem(width, 3, out int remainder);
            var height = this.FiltersPanel.ClientSize.Height;

            // NameFilter group box
            NameFilterGroupBox.SetBounds(0, 0, columnWidth, height);

            // TypeFilter group box (next to name filter group box)
            TypeFilterGroupBox.SetBounds(NameFilterGroupBox.Right, 0,
                remainder > 0 ? columnWidth + 1 : columnWidth, height);

            // NotesFilter group box (next to type filter group box)
            NotesFilterGroupBox.SetBounds(TypeFilterGroupBox.Right, 0,
                remainder > 1 ? columnWidth + 1 : columnWidth, height);


            // Centres each check box vertically against its text box. The text box then takes the
            // rest of its panel's width to the right of the check box.
            NameFilterCheckBox.Location = new System.Drawing.Point(0, (NameFilterTextBox.Height - NameFilterCheckBox.Height) / 2);
            NameFilterTextBox.SetBounds(NameFilterCheckBox.Right, 0,
                NameFilterPanel.Width - NameFilterCheckBox.Right, NameFilterTextBox.Height);

            TypeFilterCheckBox.Location = new System.Drawing.Point(0, (TypeFilterTextBox.Height - TypeFilterCheckBox.Height) / 2);
            TypeFilterTextBox.SetBounds(TypeFilterCheckBox.Right, 0,
                TypeFilterPanel.Width - TypeFilterCheckBox.Right, TypeFilterTextBox.Height);

            NotesFilterCheckBox.Location = new System.Drawing.Point(0, (NotesFilterTextBox.Height - NotesFilterCheckBox.Height) / 2);
            NotesFilterTextBox.SetBounds(NotesFilterCheckBox.Right, 0,
                NotesFilterPanel.Width - NotesFilterCheckBox.Right, NotesFilterTextBox.Height);
        }

        #region Properties
        /// <summary>
        /// Gets or sets whether the name filter is enabled
        /// </summary>
        public bool NameFilterEnabled
        {
            // The enabled state is read from the text box, not the check box. Code that toggles
            // only one of the two would make this getter disagree with what is shown.
            get { return NameFilterTextBox.Enabled; }
            set
            {
                // The setter changes both controls so that they always agree.
                NameFilterTextBox.Enabled = value;
                NameFilterCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the current filter for measurement name
        /// </summary>
        public string NameFilter
        {
            get { return NameFilterTextBox.Text; }
            set { NameFilterTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets if the type filter should be enabled
        /// </summary>
        public bool TypeFilterEnabled
        {
            get { return TypeFilterTextBox.Enabled; }
            set
            {
                TypeFilterTextBox.Enabled = value;
                TypeFilterCheckBox.Checked= value;
            }
        }

        /// <summary>
        /// Gets or sets the current filter for type
        /// </summary>
        public string TypeFilter
        {
            get { return TypeFilterTextBox.Text; }
            set { TypeFilterTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets if the notes filter should be enabled
        /// </summary>
        public bool NotesFilterEnabled
        {
            get { return NotesFilterTextBox.Enabled; }
            set
            {
                NotesFilterTextBox.Enabled = value;
                NotesFilterCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the current filter for notes
        /// </summary>
        public string NotesFilter
        {
            get { return NotesFilterTextBox.Text; }
            set { NotesFilterTextBox.Text = value; }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public DatabaseFilterForm()
        {
            // This call is required by the Windows Forms Designer.
            this.InitializeComponent();

            // Add tool-tips.
            ToolTip.SetToolTip(NameFilterTextBox, "Multiple characters %\nSingle character     _\nEscape character   \\");
            // The tool tips list the wildcard characters that the filter text accepts.
            ToolTip.SetToolTip(TypeFilterTextBox, "Multiple characters %\nSingle character     _\nEscape character   \\");
            ToolTip.SetToolTip(NotesFilterTextBox, "Multiple characters %\nSingle character     _\nEscape character   \\");

            // Arrange components.
            Arrange();
        }

        /// <summary>
        /// Handles the form shown event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void DatabaseFilterFormShown(object sender, EventArgs e)
        {
            // Ensure this form is not off screen.
            this.Location = new System.Drawing.Point(
                Math.Min(this.Location.X, SystemInformation.VirtualScreen.Right - this.Width),
                Math.Min(this.Location.Y, SystemInformation.VirtualScreen.Bottom - this.Height));
        }

        /// <summary>
        /// Handles resizing the form.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments associated with the event.</param>
        private void DatabaseFilterFormResize(object sender, EventArgs e)
        {
            // Rearrange sizes and positions of controls.
            Arrange();
        }

        /// <summary>
        /// By the time Click fires, the check box has already toggled its Checked state. This
        /// pushes the new state to the text box through the property.
        /// </summary>
        private void NameFilterCheckBoxClick(object sender, EventArgs e)
        {
            this.NameFilterEnabled = this.NameFilterCheckBox.Checked;
        }

        private void TypeFilterCheckBoxClick(object sender, EventArgs e)
        {
            this.TypeFilterEnabled = this.TypeFilterCheckBox.Checked;
        }

        private void NotesFilterCheckBoxClick(object sender, EventArgs e)
        {
            this.NotesFilterEnabled = this.NotesFilterCheckBox.Checked;
        }
    }
}
