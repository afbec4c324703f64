/*
 * Dialog for editing the results fitting parameters kept in UserFile. On load it keeps the window
 * on the virtual screen and fills the controls from a new UserFile instance. On OK it checks the
 * T1 range and the start weight, writes every value to a new UserFile instance, and only then sets
 * DialogResult.OK. The properties convert between control contents and values: text boxes are
 * parsed with NaN as the fallback, and a NaN value is shown as empty text, so the OK checks can
 * treat NaN as invalid input.
 */
namespace Deep
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class ResultsFittingForm : Form
    {
        #region Properties

        public Int32 NumberOfFitPoints
        {
            get { return (Int32)this.NumberOfFitPointsNumericUpDown.Value; }
            // The value passes through MinMax with the control's own Minimum (1) and Maximum,
            // because NumericUpDown.Value throws ArgumentOutOfRangeException when given a value
            // outside that range.
            set { this.NumberOfFitPointsNumericUpDown.Value = value.MinMax((Int32)this.NumberOfFitPointsNumericUpDown.Minimum, (Int32)this.NumberOfFitPointsNumericUpDown.Maximum); }
        }

        public Double MinimumT1
        {
            get { return this.MinimumT1TextBox.Text.Parse(Double.NaN); }
            // The "g4" format keeps four significant digits, so 1234.56 is shown as "1235" and is
            // read back as 1235.
            set { this.MinimumT1TextBox.Text = !Double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : String.Empty; }
        }

        public Double MaximumT1
        {
            get { return this.MaximumT1TextBox.Text.Parse(Double.NaN); }
            set { this.MaximumT1TextBox.Text = !Double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : String.Empty; }
        }

        public InversionMethod InversionMethod
        {
            get
            {
                // If no button is checked, the first three tests fail and the result is None.
                return this.LexusFixedRadioButton.Checked
                    ? InversionMethod.Fixed
                    : this.LexusUnregRadioButton.Checked
                        ? InversionMethod.Unreg
                        : this.LexusAsymptoteRadioButton.Checked
                            ? InversionMethod.Asymptote
                            : InversionMethod.None;
            }

            // The radio buttons have AutoCheck turned off, so this setter alone decides which one
            // is checked, and it checks exactly one for any of the five listed values.
            set
            {
                this.LexusFixedRadioButton.Checked = value == InversionMethod.Fixed;
                this.LexusUnregRadioButton.Checked = value == InversionMethod.Unreg;
                this.LexusAsymptoteRadioButton.Checked = value == InversionMethod.Asymptote;
                // Smoothing has no button of its own and shows as None, so a stored Smoothing
                // value is read back and saved as None.
                this.LexusNoneRadioButton.Checked = value == InversionMethod.None
                    || value == InversionMethod.Smoothing;
            }
        }

        public Double StartWeight
        {
            get { return this.StartWeightTextBox.Text.Parse(Double.NaN); }
            set { this.StartWeightTextBox.Text = !Double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : String.Empty; }
        }

        #endregion

        #region Events

        public ResultsFittingForm()
        {
            this.InitializeComponent();
        }

        private void ResultsFittingFormLoad(Object sender, EventArgs e)
        {
            // Only the right and bottom edges are limited. The form is moved left or up so that it
            // ends inside the virtual screen, and the left and top are not checked.
            this.Location = new Point(
                Math.Min(this.Location.X, SystemInformation.VirtualScreen.Right - this.Width),
                Math.Min(this.Location.Y, SystemInformation.VirtualScreen.Bottom - this.Height));

            var userFile = new UserFile();

            this.NumberOfFitPoints = userFile.ResultsFittingParametersNumberOfFitPoints;
            this.MinimumT1 = userFile.ResultsFittingParametersMinimumT1;
            this.MaximumT1 = userFile.ResultsFittingParametersMaximumT1;
            this.InversionMethod = userFile.ResultsFittingParametersInversionMethod;
            this.StartWeight = userFile.ResultsFittingParametersStartWeight;
        }

        private void UpDownOrTextBoxKeyPress(Object sender, KeyPressEventArgs e)
        {
            var textBox = sender as TextBox;
            // Typing clears the pink error colour that OkButtonClick sets. The NumericUpDown is
            // not a TextBox, so it is skipped.
            if (textBox != null) textBox.BackColor = SystemColors.Window;
            // The Enter key moves focus to the next tab stop, wrapping around at the end.
            if (e.KeyChar == '\r') this.SelectNextControl((Control)sender, true, true, true, true);
        }

        private void LexusFixedRadioButtonClick(Object sender, EventArgs e)
        {
            this.InversionMethod = InversionMethod.Fixed;
        }

        private void LexusUnregRadioButtonClick(Object sender, EventArgs e)
        {
            this.InversionMethod = InversionMethod.Unreg;
        }

        private void LexusAsymptoteRadioButtonClick(Object sender, EventArgs e)
        {
            this.InversionMethod = InversionMethod.Asymptote;
        }

        private void LexusNoneRadioButtonClick(Object sender, EventArgs e)
        {
            this.InversionMethod = InversionMethod.None;
        }

        private void OkButtonClick(Object sender, EventArgs e)
        {
            // Each check marks and focuses the first bad field and returns without setting
            // DialogResult, so the dialog stays open.
            if (Double.IsNaN(this.MinimumT1))
            {
                this.MinimumT1TextBox.BackColor = Color.Pink;
                this.MinimumT1TextBox.Focus();
                return;
            }

            if (Double.IsNaN(this.MaximumT1))
            {
                this.MaximumT1TextBox.BackColor = Color.Pink;
                this.MaximumT1TextBox.Focus();
                return;
            }

            // Equal bounds are rejected as well, so 5 and 5 marks both fields.
            if (this.MinimumT1 >= this.MaximumT1)
            {
                this.MinimumT1TextBox.BackColor = Color.Pink;
                this.MaximumT1TextBox.BackColor = Color.Pink;
                this.MinimumT1TextBox.Focus();
                return;
            }

            if (Double.IsNaN(this.StartWeight))
            {
                this.StartWeightTextBox.BackColor = Color.Pink;
                this.StartWeightTextBox.Focus();
                return;
            }

            var userFile = new UserFile();

            userFile.ResultsFittingParametersNumberOfFitPoints = this.NumberOfFitPoints;
            userFile.ResultsFittingParametersMinimumT1 = this.MinimumT1;
            userFile.ResultsFittingParametersMaximumT1 = this.MaximumT1;
            userFile.ResultsFittingParametersInversionMethod = this.InversionMethod;
            userFile.ResultsFittingParametersStartWeight = this.StartWeight;

            // Setting DialogResult closes a modal dialog. The Cancel button returns Cancel without
            // saving anything.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
