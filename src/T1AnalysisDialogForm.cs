/*
 * Edits the T1 analysis settings. On load the dialog keeps itself on screen and fills every
 * control from a new UserFile. On OK it checks the two numeric zone fields and, only if both
 * parse, writes every value back to a new UserFile and closes with DialogResult.OK. The public
 * properties wrap the controls directly, so callers and the load and save steps share the same
 * state.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Deep {
	public
	partial class T1AnalysisDialogForm : Form {
		public
		string InversionExpression {
			get {
				return InversionExpressionTextBox.Text;
			}
			set {
				InversionExpressionTextBox.Text = value;
			}
		}

		/// <summary>
		/// Passes NaN as the fallback for text that does not parse, and OkButtonClick relies on NaN
		/// to reject the field. The setter shows NaN as an empty box and any other value with four
		/// significant digits in the current culture, so 12.3456 appears as 12.35 and is read back
		/// as that rounded value.
		/// </summary>
		public
		double ZonePositionPoints {
			get {
				return ZonePositionTextBox.Text.Parse(double.NaN);
			}
			set {
				ZonePositionTextBox.Text = double.IsNaN(value) ? string.Empty : value.ToString("g4", CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Follows the same NaN and g4 rules as ZonePositionPoints, and OkButtonClick checks it
		/// second.
		/// </summary>
		public
		double ZoneWidthPoints {
			get {
				return ZoneWidthTextBox.Text.Parse(double.NaN);
			}
			set {
				ZoneWidthTextBox.Text = double.IsNaN(value) ? string.Empty : value.ToString("g4", CultureInfo.CurrentCulture);
			}
		}

		public
		string AxisXExpression {
			get {
				return AxisXExpressionTextBox.Text;
			}
			set {
				AxisXExpressionTextBox.Text = value;
			}
		}

		public
		string AxisYExpression {
			get {
				return AxisYExpressionTextBox.Text;
			}
			set {
				AxisYExpressionTextBox.Text = value;
			}
		}

		public
		bool UseExponentialFitLocally {
			get {
				return ExponentialFitCheckBox.Checked;
			}
			set {
				ExponentialFitCheckBox.Checked = value;
			}
		}

		public
		string ResultsAxisXExpression {
			get {
				return ResultsAxisXExpressionTextBox.Text;
			}
			set {
				ResultsAxisXExpressionTextBox.Text = value;
			}
		}

		public
		string ResultsAxisYExpression {
			get {
				return ResultsAxisYExpressionTextBox.Text;
			}
			set {
				ResultsAxisYExpressionTextBox.Text = value;
			}
		}

		public
		bool UseExponentialFitGlobally {
			get {
				return ResultsExponentialFitCheckBox.Checked;
			}
			set {
				ResultsExponentialFitCheckBox.Checked = value;
			}
		}

		public
		T1AnalysisDialogForm() {
			InitializeComponent();
		}

		private
		void T1AnalysisDialogFormLoad(object sender, EventArgs e) {
			// Pulls the dialog back so its right and bottom edges stay within the virtual screen's
			// right and bottom edges when a stored location would push it off screen.
			Location = new Point(
				Math.Min(Location.X, SystemInformation.VirtualScreen.Right  - Width),
				Math.Min(Location.Y, SystemInformation.VirtualScreen.Bottom - Height)
			);

			// Reads settings through the properties, so the numeric fields get their NaN and
			// formatting rules, in the same order OkButtonClick writes them.
			var file = new UserFile();

			InversionExpression        = file.T1AnalysisInversionExpression;
			ZonePositionPoints         = file.T1AnalysisZonePosition;
			ZoneWidthPoints            = file.T1AnalysisZoneWidth;
			AxisXExpression            = file.T1AnalysisAxisXExpression;
			AxisYExpression            = file.T1AnalysisAxisYExpression;
			UseExponentialFitLocally   = file.T1AnalysisExponentialFit;
			ResultsAxisXExpression     = file.T1AnalysisResultsAxisXExpression;
			ResultsAxisYExpression     = file.T1AnalysisResultsAxisYExpression;
			UseExponentialFitGlobally  = file.T1AnalysisResultsExponentialFit;
		}

		/// <summary>
		/// Every text box and check box shares this handler. A key press in a text box restores the
		/// normal window color, clearing the pink mark set by OkButtonClick. Enter moves focus to
		/// the next tab stop, wrapping past the last one.
		/// </summary>
		private
		void TextOrCheckBoxKeyPress(object sender, KeyPressEventArgs e) {
			var control = sender as TextBox;
			if(control != null) {
				control.BackColor = SystemColors.Window;
			}

			if(e.KeyChar == '\r') {
				// ReSharper disable once RedundantArgumentDefaultValue
				SelectNextControl((Control) sender, forward: true, tabStopOnly: true, nested: true, wrap: true);
			}
		}

		private
		void OkButtonClick(object sender, EventArgs e) {
			// Each failed check returns before DialogResult is set, so the dialog stays open with
			// focus on the bad field. Position is checked before width, so only the first bad
			// field is marked.
			if(double.IsNaN(ZonePositionPoints)) {
				ZonePositionTextBox.BackColor = Color.Pink;
				ZonePositionTextBox.Focus();
				return;
			}
			if(double.IsNaN(ZoneWidthPoints)) {
				ZoneWidthTextBox.BackColor = Color.Pink;
				ZoneWidthTextBox.Focus();
				return;
			}

			var file = new UserFile();

			file.T1AnalysisInversionExpression = InversionExpression;
			file.T1AnalysisZonePosition        = ZonePositionPoints;
			file.T1AnalysisZoneWidth           = ZoneWidthPoints;
			file.T1AnalysisAxisXExpression     = AxisXExpression;
			file.T1AnalysisAxisYExpression     = AxisYExpression;
			file.T1AnalysisExponentialFit      = UseExponentialFitLocally;
			file.T1AnalysisResultsAxisXExpression = ResultsAxisXExpression;
			file.T1AnalysisResultsAxisYExpression = ResultsAxisYExpression;
			file.T1AnalysisResultsExponentialFit = UseExponentialFitGlobally;

			// DialogResult must be assigned last, because this triggers 
			// the form to close (if it is modal).
			DialogResult = DialogResult.OK;
		}
	}
}
