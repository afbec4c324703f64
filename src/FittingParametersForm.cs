/*
 * Edits the fitting parameters in a fixed dialog. Load copies each value from a new UserFile into
 * the controls through the form's typed properties. OkButtonClick checks the T2 range, then copies
 * the properties back into another new UserFile and sets DialogResult.OK. The properties are the
 * single path between controls and values: getters parse text or read control state, while setters
 * format text, check one radio button per group and enable only the inputs the chosen method uses.
 * KeyPress handlers filter characters and move focus on Enter, and two spinners scale the T2 text
 * boxes by ten per press.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Deep
{
	/// <summary>
	/// Fitting Parameters Form reads and writes information about the fitting procedure
	/// </summary>
	public class FittingParametersForm : Form
	{
		private System.ComponentModel.IContainer components;
		private GroupBox InversionMethodGroupBox;
		private RadioButton IltSmoothingRadioButton;
		private RadioButton LexusNoneRadioButton;
		private RadioButton LexusAsymptoteRadioButton;
		private RadioButton LexusUnregRadioButton;
		private RadioButton LexusFixedRadioButton;
		private TextBox StartWeightTextBox;
		private Label StartWeightLabel;
		private NumericUpDown SmoothingNumericUpDown;
		private NumericUpDown NumberOfFitPointsNumericUpDown;
		/// <summary>
		/// Narrow read-only spinners beside the T2 text boxes; they hold no T2 value themselves and
		/// serve only as step buttons, as set up in the constructor.
		/// </summary>
		private NumericUpDown MaximumT2msNumericUpDown;
		private NumericUpDown MinimumT2msNumericUpDown;
		private Label SmoothingLabel;
		private Label MaximumT2msLabel;
		private Label MinimumT2msLabel;
		private TextBox MaximumT2msTextBox;
		private TextBox MinimumT2msTextBox;
		private Label NumberOfFitPointsLabel;
		private Button CancButton;
		private Button OkButton;
		private GroupBox FitGroupBox;
		private GroupBox RotationMethodGroupBox;
		private Label WidthPointsLabel;
		private TextBox RotationWidthPointsTextBox;
		private RadioButton UserDefinedWidthRadioButton;
		private RadioButton AutorotateRadioButton;
		private TextBox RotationAngleRadiansTextBox;
		private Label AngleRadiansLabel;
		private RadioButton NoRotationRadioButton;
		private RadioButton UserDefinedAngleRadioButton;
		private GroupBox ScalingGroupBox;
		private Label MultiplierLabel;
		private TextBox MultiplierTextBox;
		
		/// <summary>
		/// RotationMethod
		/// </summary>
		public RotationMethod RotationMethod
		{
			// Reads the buttons in a fixed order; with none checked it falls back to AutoRotate.
			get
			{
				if(NoRotationRadioButton.Checked) return RotationMethod.None;
				if(UserDefinedAngleRadioButton.Checked) return RotationMethod.Angle;
				if(UserDefinedWidthRadioButton.Checked) return RotationMethod.Width;
				return RotationMethod.AutoRotate;
			}
			set
			{
				// Each button's Checked comes from an equality, so any of the four enum values
				// leaves exactly one checked. The angle and width inputs are enabled only for
				// their own method, so their old text stays visible but cannot be edited.
				NoRotationRadioButton.Checked = value == RotationMethod.None;
				UserDefinedAngleRadioButton.Checked = value == RotationMethod.Angle;
				UserDefinedWidthRadioButton.Checked = value == RotationMethod.Width;
				AutorotateRadioButton.Checked = value == RotationMethod.AutoRotate;
				AngleRadiansLabel.Enabled = RotationAngleRadiansTextBox.Enabled = value == RotationMethod.Angle;
				WidthPointsLabel.Enabled = RotationWidthPointsTextBox.Enabled = value == RotationMethod.Width;
			}
		}
		/// <summary>
		/// RotationAngleRadians
		/// </summary>
		public double RotationAngleRadians
		{
			// Parse is given NaN as its fallback; the setter writes an empty box for NaN, so NaN
			// round-trips as blank.
			get{return RotationAngleRadiansTextBox.Text.Parse(Double.NaN);}
			// g4 keeps four significant digits in the current culture, so 1.23456 shows and reads
			// back as 1.235, and 123456 shows as 1.235E+05.
			set{RotationAngleRadiansTextBox.Text = Double.IsNaN(value) ? String.Empty : value.ToString("g4", CultureInfo.CurrentCulture);}
		}
		/// <summary>
		/// RotationWidthPoints
		/// </summary>
		public double RotationWidthPoints
		{
			get{return RotationWidthPointsTextBox.Text.Parse(Double.NaN);}
			set{RotationWidthPointsTextBox.Text = Double.IsNaN(value) ? String.Empty : value.ToString("g4", CultureInfo.CurrentCulture);}
		}
		/// <summary>
		/// Number of fit points
		/// </summary>
		public int NumberOfFitPoints
		{
			get{return (int)NumberOfFitPointsNumericUpDown.Value;}
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
			// the value passes through MinMax with the control's own bounds first; the designer
			// sets Minimum to 1.
			set{NumberOfFitPointsNumericUpDown.Value = value.MinMax((int)NumberOfFitPointsNumericUpDown.Minimum,(int)NumberOfFitPointsNumericUpDown.Maximum);}
		}
		/// <summary>
		/// Minimum T2 (ms)
		/// </summary>
		public double MinimumT2ms
		{
			get{return MinimumT2msTextBox.Text.Parse(Double.NaN);}
			set
			{
				// NaN and non-positive values are dropped silently, leaving the previous text in
				// place.
				if(Double.IsNaN(value) || value <= 0) return;
				// Writes only if minimum stays below maximum or maximum reads as NaN; with maximum
				// 100, setting 200 leaves the box unchanged.
				if(Double.IsNaN(MaximumT2ms) || value < MaximumT2ms) MinimumT2msTextBox.Text = value.ToString("g4", CultureInfo.CurrentCulture);
			}
		}
		/// <summary>
		/// Maximum T2 (ms)
		/// </summary>
		public double MaximumT2ms
		{
			get{return MaximumT2msTextBox.Text.Parse(Double.NaN);}
			set
			{
				if(Double.IsNaN(value) || value <= 0) return;
				// Mirror of the minimum rule; because Load writes minimum first, a stored maximum
				// not above the stored minimum is not written.
				if(Double.IsNaN(MinimumT2ms) || value > MinimumT2ms) MaximumT2msTextBox.Text = value.ToString("g4", CultureInfo.CurrentCulture);
			}
		}
		/// <summary>
		/// InversionMethod
		/// </summary>
		public InversionMethod InversionMethod
		{
			// Reads the buttons in a fixed order and falls back to Smoothing when none is checked.
			get
			{
				if(IltSmoothingRadioButton.Checked) return InversionMethod.Smoothing;
				if(LexusFixedRadioButton.Checked) return InversionMethod.Fixed;
				if(LexusUnregRadioButton.Checked) return InversionMethod.Unreg;
				if(LexusAsymptoteRadioButton.Checked) return InversionMethod.Asymptote;
				if(LexusNoneRadioButton.Checked) return InversionMethod.None;
				return InversionMethod.Smoothing;
			}
			set
			{
				IltSmoothingRadioButton.Checked = value == InversionMethod.Smoothing;
				LexusFixedRadioButton.Checked = value == InversionMethod.Fixed;
				LexusUnregRadioButton.Checked = value == InversionMethod.Unreg;
				LexusAsymptoteRadioButton.Checked = value == InversionMethod.Asymptote;
				LexusNoneRadioButton.Checked = value == InversionMethod.None;
				// The smoothing spinner serves only the smoothing method; every other method, None
				// included, enables the start-weight box instead.
				SmoothingLabel.Enabled = SmoothingNumericUpDown.Enabled = value == InversionMethod.Smoothing;
				StartWeightLabel.Enabled = StartWeightTextBox.Enabled = value != InversionMethod.Smoothing;
			}
		}
		/// <summary>
		/// Smoothing
		/// </summary>
		public int Smoothing
		{
			get{return (int)SmoothingNumericUpDown.Value;}
			// Bounded the same way as NumberOfFitPoints; Minimum is 1 here too.
			set{SmoothingNumericUpDown.Value = value.MinMax((int)SmoothingNumericUpDown.Minimum,(int)SmoothingNumericUpDown.Maximum);}
		}
		/// <summary>
		/// StartWeight
		/// </summary>
		public double StartWeight
		{
			get{return StartWeightTextBox.Text.Parse(Double.NaN);}
			set{StartWeightTextBox.Text = Double.IsNaN(value) ? String.Empty : value.ToString("g4", CultureInfo.CurrentCulture);}
		}
		/// <summary>
		/// Name or value of multiplier
		/// </summary>
		public string Multiplier
		{
			// Free text, neither parsed nor checked by this form.
			get{return MultiplierTextBox.Text;}
			set{MultiplierTextBox.Text = value;}
		}
		/// <summary>
		/// FittingParametersForm
		/// </summary>
		public FittingParametersForm()
		{
			InitializeComponent();
			// A range of -1..1 resting at 0 lets each arrow press step to -1 or 1 and raise
			// ValueChanged; the handlers then rescale the text and put the value back to 0.
			MinimumT2msNumericUpDown.Maximum = 1;
			MinimumT2msNumericUpDown.Minimum = -1;
			MinimumT2msNumericUpDown.Value = 0;
			MaximumT2msNumericUpDown.Maximum = 1;
			MaximumT2msNumericUpDown.Minimum = -1;
			MaximumT2msNumericUpDown.Value = 0;
		}
		
		// Form Events
		private void FittingParametersFormLoad(object sender, EventArgs e)
		{
			// StartPosition is Manual, and Math.Min pulls the form back so its right and bottom
			// edges stay on the virtual screen; a Right of 1920 and Width of 365 limit X to 1555.
			Location = new Point(Math.Min(Location.X,SystemInformation.VirtualScreen.Right-Width),Math.Min(Location.Y,SystemInformation.VirtualScreen.Bottom-Height));
			// Each stored value goes through the typed setters, so the range and enabling rules
			// above apply to what is loaded.
			UserFile userFile = new UserFile();
			RotationMethod = userFile.FittingParametersRotationMethod;
			RotationAngleRadians = userFile.FittingParametersRotationAngle;
			RotationWidthPoints = userFile.FittingParametersRotationWidth;
			NumberOfFitPoints = userFile.FittingParametersNumberOfFitPoints;
			// Order matters: minimum is written first, and maximum is then accepted only if it
			// exceeds it.
			MinimumT2ms = userFile.FittingParametersMinimumT2ms;
			MaximumT2ms = userFile.FittingParametersMaximumT2ms;
			InversionMethod = userFile.FittingParametersInversionMethod;
			Smoothing = userFile.FittingParametersSmoothing;
			StartWeight = userFile.FittingParametersStartWeight;
			Multiplier = userFile.FittingParametersMultiplier;
		}
		
		// FittingParameters
		private void NoRotationRadioButtonClick(object sender, EventArgs e)
		{
			// AutoCheck is off on every radio button, so a click does not check it; this call
			// through the setter does, keeping the group consistent.
			RotationMethod = RotationMethod.None;
		}
		private void UserDefinedAngleRadioButtonClick(object sender, EventArgs e)
		{
			RotationMethod = RotationMethod.Angle;
		}
		private void UserDefinedWidthRadioButtonClick(object sender, EventArgs e)
		{
			RotationMethod = RotationMethod.Width;
		}
		private void AutorotateRadioButtonClick(object sender, EventArgs e)
		{
			RotationMethod = RotationMethod.AutoRotate;
		}
		private void RotationAngleRadiansTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			// Setting Handled suppresses the character. Digits, the culture's decimal separator,
			// signs, exponent letters and Backspace pass. Their order is not checked, so the
			// text can still fail to parse.
			e.Handled = !(Char.IsDigit(key)
			              || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(key) >= 0
			              || key == '-'
			              || key == '+'
			              || key == 'e' || key == 'E'
			              || key == (char)Keys.Back);
			// Enter moves focus to the next field instead of being typed.
			if(key == (char)Keys.Return) NumberOfFitPointsNumericUpDown.Focus();
		}
		/// <summary>
		/// Same filter as the angle box; Enter likewise moves on to the fit-point count.
		/// </summary>
		private void RotationWidthPointsTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			e.Handled = !(Char.IsDigit(key)
			              || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(key) >= 0
			              || key == '-'
			              || key == '+'
			              || key == 'e' || key == 'E'
			              || key == (char)Keys.Back);
			if(key == (char)Keys.Return) NumberOfFitPointsNumericUpDown.Focus();
		}
		private void NumberOfFitPointsNumericUpDownKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			// Integer field: only digits and Backspace pass, so signs and decimal separators are
			// rejected.
			e.Handled = !(Char.IsDigit(key)
			              || key == (char)Keys.Back);
			if(key == (char)Keys.Return) MinimumT2msTextBox.Focus();
		}
		private void MinimumT2msTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Up and Down in the text box drive the adjacent spinner, giving the keyboard the same
			// ×10 and ÷10 steps; Handled stops the text box from also acting on the key.
			if(e.KeyCode == Keys.Up)
			{
				MinimumT2msNumericUpDown.UpButton();
				e.Handled = true;
			}
			if(e.KeyCode == Keys.Down)
			{
				MinimumT2msNumericUpDown.DownButton();
				e.Handled = true;
			}
		}
		/// <summary>
		/// The designer also wires this to the minimum spinner's KeyPress.
		/// </summary>
		private void MinimumT2msTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			e.Handled = !(Char.IsDigit(key)
			              || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(key) >= 0
			              || key == '-'
			              || key == '+'
			              || key == 'e' || key == 'E'
			              || key == (char)Keys.Back);
			if(key == (char)Keys.Return) MaximumT2msTextBox.Focus();
		}
		private void MinimumT2msNumericUpDownValueChanged(object sender, EventArgs e)
		{
			// Down divides by ten and Up multiplies, so 5 ms becomes 0.5 or 50. The setter rejects
			// a result that reaches the maximum: with minimum 20 and maximum 100, Up leaves 20. A
			// NaN reading stays NaN and is ignored.
			if(MinimumT2msNumericUpDown.Value == -1)
			{
				MinimumT2ms /= 10;
				// Resetting to 0 raises ValueChanged again, which matches neither branch, so there
				// is no loop.
				MinimumT2msNumericUpDown.Value = 0;
			}
			else if(MinimumT2msNumericUpDown.Value == 1)
			{
				MinimumT2ms *= 10;
				MinimumT2msNumericUpDown.Value = 0;
			}
		}
		private void MaximumT2msTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Up)
			{
				MaximumT2msNumericUpDown.UpButton();
				e.Handled = true;
			}
			if(e.KeyCode == Keys.Down)
			{
				MaximumT2msNumericUpDown.DownButton();
				e.Handled = true;
			}
		}
		private void MaximumT2msTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			e.Handled = !(Char.IsDigit(key)
			              || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(key) >= 0
			              || key == '-'
			              || key == '+'
			              || key == 'e' || key == 'E'
			              || key == (char)Keys.Back);
			// Enter moves to whichever inversion input the chosen method enabled, and falls back
			// to OK when neither is enabled.
			if(key == (char)Keys.Return)
			{
				if(SmoothingNumericUpDown.Enabled)
				{
					SmoothingNumericUpDown.Focus();
				}
				else if(StartWeightTextBox.Enabled)
				{
					StartWeightTextBox.Focus();
				}
				else
				{
					OkButton.Focus();
				}
			}
		}
		private void MaximumT2msNumericUpDownValueChanged(object sender, EventArgs e)
		{
			if(MaximumT2msNumericUpDown.Value == -1)
			{
				// Dividing the maximum can fail the setter's check: with minimum 2 and maximum 10,
				// Down gives 1, which is not above 2, so the box keeps 10.
				MaximumT2ms /= 10;
				MaximumT2msNumericUpDown.Value = 0;
			}
			else if(MaximumT2msNumericUpDown.Value == 1)
			{
				MaximumT2ms *= 10;
				MaximumT2msNumericUpDown.Value = 0;
			}
		}
		/// <summary>
		/// Same pattern as the rotation group: the setter checks the button and swaps which
		/// inversion input is enabled.
		/// </summary>
		private void IltSmoothingRadioButtonClick(object sender, EventArgs e)
		{
			InversionMethod = InversionMethod.Smoothing;
		}
		private void LexusFixedRadioButtonClick(object sender, EventArgs e)
		{
			InversionMethod = InversionMethod.Fixed;
		}
		private void LexusUnregRadioButtonClick(object sender, EventArgs e)
		{
			InversionMethod = InversionMethod.Unreg;
		}
		private void LexusAsymptoteRadioButtonClick(object sender, EventArgs e)
		{
			InversionMethod = InversionMethod.Asymptote;
		}
		private void LexusNoneRadioButtonClick(object sender, EventArgs e)
		{
			InversionMethod = InversionMethod.None;
		}
		/// <summary>
		/// Enter skips to the multiplier, since the start-weight box is disabled whenever smoothing
		/// is enabled.
		/// </summary>
		private void SmoothingNumericUpDownKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			e.Handled = !(Char.IsDigit(key)
			              || key == (char)Keys.Back);
			if(key == (char)Keys.Return) MultiplierTextBox.Focus();
		}
		private void StartWeightTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			char key = e.KeyChar;
			e.Handled = !(Char.IsDigit(key)
			              || CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(key) >= 0
			              || key == '-'
			              || key == '+'
			              || key == 'e' || key == 'E'
			              || key == (char)Keys.Back);
			if(key == (char)Keys.Return) MultiplierTextBox.Focus();
		}
		private void MultiplierTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			// Any character passes; Enter only moves focus to OK and does not press it.
			if(e.KeyChar == (char)Keys.Return) OkButton.Focus();
		}
		private void OkButtonClick(object sender, EventArgs e)
		{
			// abort unless 0 < minimum < maximum; an empty box reads as NaN
			if(!(MinimumT2ms > 0 && MinimumT2ms < MaximumT2ms))
			{
				// Both boxes turn pink and the dialog stays open, with nothing written to
				// UserFile.
				MinimumT2msTextBox.BackColor = Color.Pink;
				MaximumT2msTextBox.BackColor = Color.Pink;
				MinimumT2msTextBox.Focus();
				return;
			}
			// update
			UserFile userFile = new UserFile();
			// Values are read back through the getters, so text that fails to parse stores the
			// getter's fallback. The angle and width are stored whichever rotation method is
			// chosen.
			userFile.FittingParametersRotationMethod = RotationMethod;
			userFile.FittingParametersRotationAngle = RotationAngleRadians;
			userFile.FittingParametersRotationWidth = RotationWidthPoints;
			userFile.FittingParametersNumberOfFitPoints = NumberOfFitPoints;
			userFile.FittingParametersMinimumT2ms = MinimumT2ms;
			userFile.FittingParametersMaximumT2ms = MaximumT2ms;
			userFile.FittingParametersInversionMethod = InversionMethod;
			userFile.FittingParametersSmoothing = Smoothing;
			userFile.FittingParametersStartWeight = StartWeight;
			userFile.FittingParametersMultiplier = Multiplier;
			// save result
			DialogResult = DialogResult.OK;
		}
		
		// Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// The four group boxes dock to Top and are added to Controls in reverse order. They stack
		/// Rotation, Fit, Inversion and Scaling from the top, as their Location values show.
		/// CancButton's DialogResult and the form's CancelButton let Escape or Cancel close the
		/// dialog without writing to UserFile.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton = new System.Windows.Forms.Button();
			this.CancButton = new System.Windows.Forms.Button();
			this.NumberOfFitPointsLabel = new System.Windows.Forms.Label();
			this.MinimumT2msTextBox = new System.Windows.Forms.TextBox();
			this.MaximumT2msTextBox = new System.Windows.Forms.TextBox();
			this.MinimumT2msLabel = new System.Windows.Forms.Label();
			this.MaximumT2msLabel = new System.Windows.Forms.Label();
			this.MinimumT2msNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MaximumT2msNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.NumberOfFitPointsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.SmoothingNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.SmoothingLabel = new System.Windows.Forms.Label();
			this.StartWeightLabel = new System.Windows.Forms.Label();
			this.StartWeightTextBox = new System.Windows.Forms.TextBox();
			this.LexusFixedRadioButton = new System.Windows.Forms.RadioButton();
			this.LexusUnregRadioButton = new System.Windows.Forms.RadioButton();
			this.LexusAsymptoteRadioButton = new System.Windows.Forms.RadioButton();
			this.LexusNoneRadioButton = new System.Windows.Forms.RadioButton();
			this.IltSmoothingRadioButton = new System.Windows.Forms.RadioButton();
			this.InversionMethodGroupBox = new System.Windows.Forms.GroupBox();
			this.FitGroupBox = new System.Windows.Forms.GroupBox();
			this.RotationMethodGroupBox = new System.Windows.Forms.GroupBox();
			this.RotationAngleRadiansTextBox = new System.Windows.Forms.TextBox();
			this.AngleRadiansLabel = new System.Windows.Forms.Label();
			this.NoRotationRadioButton = new System.Windows.Forms.RadioButton();
			this.UserDefinedAngleRadioButton = new System.Windows.Forms.RadioButton();
			this.UserDefinedWidthRadioButton = new System.Windows.Forms.RadioButton();
			this.AutorotateRadioButton = new System.Windows.Forms.RadioButton();
			this.WidthPointsLabel = new System.Windows.Forms.Label();
			this.RotationWidthPointsTextBox = new System.Windows.Forms.TextBox();
			this.ScalingGroupBox = new System.Windows.Forms.GroupBox();
			this.MultiplierLabel = new System.Windows.Forms.Label();
			this.MultiplierTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.MinimumT2msNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaximumT2msNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfFitPointsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SmoothingNumericUpDown)).BeginInit();
			this.InversionMethodGroupBox.SuspendLayout();
			this.FitGroupBox.SuspendLayout();
			this.RotationMethodGroupBox.SuspendLayout();
			this.ScalingGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkButton.Location = new System.Drawing.Point(224, 420);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(56, 35);
			this.OkButton.TabIndex = 4;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// CancButton
			// 
			this.CancButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancButton.Location = new System.Drawing.Point(286, 420);
			this.CancButton.Name = "CancButton";
			this.CancButton.Size = new System.Drawing.Size(56, 35);
			this.CancButton.TabIndex = 5;
			this.CancButton.Text = "Cancel";
			this.CancButton.UseVisualStyleBackColor = true;
			// 
			// NumberOfFitPointsLabel
			// 
			this.NumberOfFitPointsLabel.Location = new System.Drawing.Point(135, 16);
			this.NumberOfFitPointsLabel.Name = "NumberOfFitPointsLabel";
			this.NumberOfFitPointsLabel.Size = new System.Drawing.Size(108, 23);
			this.NumberOfFitPointsLabel.TabIndex = 0;
			this.NumberOfFitPointsLabel.Text = "Number of fit points";
			this.NumberOfFitPointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MinimumT2msTextBox
			// 
			this.MinimumT2msTextBox.Location = new System.Drawing.Point(249, 44);
			this.MinimumT2msTextBox.Name = "MinimumT2msTextBox";
			this.MinimumT2msTextBox.Size = new System.Drawing.Size(77, 20);
			this.MinimumT2msTextBox.TabIndex = 3;
			this.MinimumT2msTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MinimumT2msTextBoxKeyDown);
			this.MinimumT2msTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinimumT2msTextBoxKeyPress);
			// 
			// MaximumT2msTextBox
			// 
			this.MaximumT2msTextBox.Location = new System.Drawing.Point(249, 70);
			this.MaximumT2msTextBox.Name = "MaximumT2msTextBox";
			this.MaximumT2msTextBox.Size = new System.Drawing.Size(77, 20);
			this.MaximumT2msTextBox.TabIndex = 6;
			this.MaximumT2msTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MaximumT2msTextBoxKeyDown);
			this.MaximumT2msTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaximumT2msTextBoxKeyPress);
			// 
			// MinimumT2msLabel
			// 
			this.MinimumT2msLabel.Location = new System.Drawing.Point(135, 42);
			this.MinimumT2msLabel.Name = "MinimumT2msLabel";
			this.MinimumT2msLabel.Size = new System.Drawing.Size(108, 23);
			this.MinimumT2msLabel.TabIndex = 2;
			this.MinimumT2msLabel.Text = "Minimum T2 (ms)";
			this.MinimumT2msLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MaximumT2msLabel
			// 
			this.MaximumT2msLabel.Location = new System.Drawing.Point(135, 68);
			this.MaximumT2msLabel.Name = "MaximumT2msLabel";
			this.MaximumT2msLabel.Size = new System.Drawing.Size(108, 23);
			this.MaximumT2msLabel.TabIndex = 5;
			this.MaximumT2msLabel.Text = "Maximum T2 (ms)";
			this.MaximumT2msLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MinimumT2msNumericUpDown
			// 
			this.MinimumT2msNumericUpDown.Location = new System.Drawing.Point(324, 44);
			this.MinimumT2msNumericUpDown.Name = "MinimumT2msNumericUpDown";
			this.MinimumT2msNumericUpDown.ReadOnly = true;
			this.MinimumT2msNumericUpDown.Size = new System.Drawing.Size(18, 20);
			this.MinimumT2msNumericUpDown.TabIndex = 4;
			this.MinimumT2msNumericUpDown.TabStop = false;
			this.MinimumT2msNumericUpDown.ValueChanged += new System.EventHandler(this.MinimumT2msNumericUpDownValueChanged);
			this.MinimumT2msNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MinimumT2msTextBoxKeyPress);
			// 
			// MaximumT2msNumericUpDown
			// 
			this.MaximumT2msNumericUpDown.Location = new System.Drawing.Point(324, 70);
			this.MaximumT2msNumericUpDown.Name = "MaximumT2msNumericUpDown";
			this.MaximumT2msNumericUpDown.ReadOnly = true;
			this.MaximumT2msNumericUpDown.Size = new System.Drawing.Size(18, 20);
			this.MaximumT2msNumericUpDown.TabIndex = 7;
			this.MaximumT2msNumericUpDown.TabStop = false;
			this.MaximumT2msNumericUpDown.ValueChanged += new System.EventHandler(this.MaximumT2msNumericUpDownValueChanged);
			this.MaximumT2msNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaximumT2msTextBoxKeyPress);
			// 
			// NumberOfFitPointsNumericUpDown
			// 
			this.NumberOfFitPointsNumericUpDown.Location = new System.Drawing.Point(249, 19);
			this.NumberOfFitPointsNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.NumberOfFitPointsNumericUpDown.Name = "NumberOfFitPointsNumericUpDown";
			this.NumberOfFitPointsNumericUpDown.Size = new System.Drawing.Size(93, 20);
			this.NumberOfFitPointsNumericUpDown.TabIndex = 1;
			this.NumberOfFitPointsNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.NumberOfFitPointsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberOfFitPointsNumericUpDownKeyPress);
			// 
			// SmoothingNumericUpDown
			// 
			this.SmoothingNumericUpDown.Location = new System.Drawing.Point(246, 19);
			this.SmoothingNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.SmoothingNumericUpDown.Name = "SmoothingNumericUpDown";
			this.SmoothingNumericUpDown.Size = new System.Drawing.Size(93, 20);
			this.SmoothingNumericUpDown.TabIndex = 2;
			this.SmoothingNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.SmoothingNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SmoothingNumericUpDownKeyPress);
			// 
			// SmoothingLabel
			// 
			this.SmoothingLabel.Location = new System.Drawing.Point(135, 19);
			this.SmoothingLabel.Name = "SmoothingLabel";
			this.SmoothingLabel.Size = new System.Drawing.Size(108, 23);
			this.SmoothingLabel.TabIndex = 1;
			this.SmoothingLabel.Text = "Smoothing";
			this.SmoothingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// StartWeightLabel
			// 
			this.StartWeightLabel.Location = new System.Drawing.Point(135, 42);
			this.StartWeightLabel.Name = "StartWeightLabel";
			this.StartWeightLabel.Size = new System.Drawing.Size(108, 23);
			this.StartWeightLabel.TabIndex = 7;
			this.StartWeightLabel.Text = "Start weight";
			this.StartWeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// StartWeightTextBox
			// 
			this.StartWeightTextBox.Location = new System.Drawing.Point(246, 44);
			this.StartWeightTextBox.Name = "StartWeightTextBox";
			this.StartWeightTextBox.Size = new System.Drawing.Size(93, 20);
			this.StartWeightTextBox.TabIndex = 8;
			this.StartWeightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.StartWeightTextBoxKeyPress);
			// 
			// LexusFixedRadioButton
			// 
			this.LexusFixedRadioButton.AutoCheck = false;
			this.LexusFixedRadioButton.AutoSize = true;
			this.LexusFixedRadioButton.Location = new System.Drawing.Point(6, 42);
			this.LexusFixedRadioButton.Name = "LexusFixedRadioButton";
			this.LexusFixedRadioButton.Size = new System.Drawing.Size(78, 17);
			this.LexusFixedRadioButton.TabIndex = 3;
			this.LexusFixedRadioButton.Text = "Lexus fixed";
			this.LexusFixedRadioButton.UseVisualStyleBackColor = true;
			this.LexusFixedRadioButton.Click += new System.EventHandler(this.LexusFixedRadioButtonClick);
			// 
			// LexusUnregRadioButton
			// 
			this.LexusUnregRadioButton.AutoCheck = false;
			this.LexusUnregRadioButton.AutoSize = true;
			this.LexusUnregRadioButton.Location = new System.Drawing.Point(6, 65);
			this.LexusUnregRadioButton.Name = "LexusUnregRadioButton";
			this.LexusUnregRadioButton.Size = new System.Drawing.Size(83, 17);
			this.LexusUnregRadioButton.TabIndex = 4;
			this.LexusUnregRadioButton.Text = "Lexus unreg";
			this.LexusUnregRadioButton.UseVisualStyleBackColor = true;
			this.LexusUnregRadioButton.Click += new System.EventHandler(this.LexusUnregRadioButtonClick);
			// 
			// LexusAsymptoteRadioButton
			// 
			this.LexusAsymptoteRadioButton.AutoCheck = false;
			this.LexusAsymptoteRadioButton.AutoSize = true;
			this.LexusAsymptoteRadioButton.Location = new System.Drawing.Point(6, 88);
			this.LexusAsymptoteRadioButton.Name = "LexusAsymptoteRadioButton";
			this.LexusAsymptoteRadioButton.Size = new System.Drawing.Size(104, 17);
			this.LexusAsymptoteRadioButton.TabIndex = 5;
			this.LexusAsymptoteRadioButton.Text = "Lexus asymptote";
			this.LexusAsymptoteRadioButton.UseVisualStyleBackColor = true;
			this.LexusAsymptoteRadioButton.Click += new System.EventHandler(this.LexusAsymptoteRadioButtonClick);
			// 
			// LexusNoneRadioButton
			// 
			this.LexusNoneRadioButton.AutoCheck = false;
			this.LexusNoneRadioButton.AutoSize = true;
			this.LexusNoneRadioButton.Location = new System.Drawing.Point(6, 111);
			this.LexusNoneRadioButton.Name = "LexusNoneRadioButton";
			this.LexusNoneRadioButton.Size = new System.Drawing.Size(80, 17);
			this.LexusNoneRadioButton.TabIndex = 6;
			this.LexusNoneRadioButton.Text = "Lexus none";
			this.LexusNoneRadioButton.UseVisualStyleBackColor = true;
			this.LexusNoneRadioButton.Click += new System.EventHandler(this.LexusNoneRadioButtonClick);
			// 
			// IltSmoothingRadioButton
			// 
			this.IltSmoothingRadioButton.AutoCheck = false;
			this.IltSmoothingRadioButton.AutoSize = true;
			this.IltSmoothingRadioButton.Location = new System.Drawing.Point(6, 19);
			this.IltSmoothingRadioButton.Name = "IltSmoothingRadioButton";
			this.IltSmoothingRadioButton.Size = new System.Drawing.Size(41, 17);
			this.IltSmoothingRadioButton.TabIndex = 0;
			this.IltSmoothingRadioButton.Text = "ILT";
			this.IltSmoothingRadioButton.UseVisualStyleBackColor = true;
			this.IltSmoothingRadioButton.Click += new System.EventHandler(this.IltSmoothingRadioButtonClick);
			// 
			// InversionMethodGroupBox
			// 
			this.InversionMethodGroupBox.Controls.Add(this.StartWeightLabel);
			this.InversionMethodGroupBox.Controls.Add(this.LexusFixedRadioButton);
			this.InversionMethodGroupBox.Controls.Add(this.SmoothingNumericUpDown);
			this.InversionMethodGroupBox.Controls.Add(this.LexusUnregRadioButton);
			this.InversionMethodGroupBox.Controls.Add(this.StartWeightTextBox);
			this.InversionMethodGroupBox.Controls.Add(this.LexusAsymptoteRadioButton);
			this.InversionMethodGroupBox.Controls.Add(this.SmoothingLabel);
			this.InversionMethodGroupBox.Controls.Add(this.LexusNoneRadioButton);
			this.InversionMethodGroupBox.Controls.Add(this.IltSmoothingRadioButton);
			this.InversionMethodGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.InversionMethodGroupBox.Location = new System.Drawing.Point(0, 213);
			this.InversionMethodGroupBox.Name = "InversionMethodGroupBox";
			this.InversionMethodGroupBox.Size = new System.Drawing.Size(349, 141);
			this.InversionMethodGroupBox.TabIndex = 2;
			this.InversionMethodGroupBox.TabStop = false;
			this.InversionMethodGroupBox.Text = "Inversion method";
			// 
			// FitGroupBox
			// 
			this.FitGroupBox.Controls.Add(this.NumberOfFitPointsLabel);
			this.FitGroupBox.Controls.Add(this.MinimumT2msTextBox);
			this.FitGroupBox.Controls.Add(this.NumberOfFitPointsNumericUpDown);
			this.FitGroupBox.Controls.Add(this.MaximumT2msTextBox);
			this.FitGroupBox.Controls.Add(this.MaximumT2msNumericUpDown);
			this.FitGroupBox.Controls.Add(this.MinimumT2msLabel);
			this.FitGroupBox.Controls.Add(this.MinimumT2msNumericUpDown);
			this.FitGroupBox.Controls.Add(this.MaximumT2msLabel);
			this.FitGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.FitGroupBox.Location = new System.Drawing.Point(0, 114);
			this.FitGroupBox.Name = "FitGroupBox";
			this.FitGroupBox.Size = new System.Drawing.Size(349, 99);
			this.FitGroupBox.TabIndex = 1;
			this.FitGroupBox.TabStop = false;
			this.FitGroupBox.Text = "Fit";
			// 
			// RotationMethodGroupBox
			// 
			this.RotationMethodGroupBox.Controls.Add(this.RotationAngleRadiansTextBox);
			this.RotationMethodGroupBox.Controls.Add(this.AngleRadiansLabel);
			this.RotationMethodGroupBox.Controls.Add(this.NoRotationRadioButton);
			this.RotationMethodGroupBox.Controls.Add(this.UserDefinedAngleRadioButton);
			this.RotationMethodGroupBox.Controls.Add(this.UserDefinedWidthRadioButton);
			this.RotationMethodGroupBox.Controls.Add(this.AutorotateRadioButton);
			this.RotationMethodGroupBox.Controls.Add(this.WidthPointsLabel);
			this.RotationMethodGroupBox.Controls.Add(this.RotationWidthPointsTextBox);
			this.RotationMethodGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.RotationMethodGroupBox.Location = new System.Drawing.Point(0, 0);
			this.RotationMethodGroupBox.Name = "RotationMethodGroupBox";
			this.RotationMethodGroupBox.Size = new System.Drawing.Size(349, 114);
			this.RotationMethodGroupBox.TabIndex = 0;
			this.RotationMethodGroupBox.TabStop = false;
			this.RotationMethodGroupBox.Text = "Rotation method";
			// 
			// RotationAngleRadiansTextBox
			// 
			this.RotationAngleRadiansTextBox.Enabled = false;
			this.RotationAngleRadiansTextBox.Location = new System.Drawing.Point(246, 42);
			this.RotationAngleRadiansTextBox.Name = "RotationAngleRadiansTextBox";
			this.RotationAngleRadiansTextBox.Size = new System.Drawing.Size(93, 20);
			this.RotationAngleRadiansTextBox.TabIndex = 3;
			this.RotationAngleRadiansTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RotationAngleRadiansTextBoxKeyPress);
			// 
			// AngleRadiansLabel
			// 
			this.AngleRadiansLabel.Location = new System.Drawing.Point(135, 42);
			this.AngleRadiansLabel.Name = "AngleRadiansLabel";
			this.AngleRadiansLabel.Size = new System.Drawing.Size(108, 23);
			this.AngleRadiansLabel.TabIndex = 2;
			this.AngleRadiansLabel.Text = "Angle (radians)";
			this.AngleRadiansLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NoRotationRadioButton
			// 
			this.NoRotationRadioButton.AutoCheck = false;
			this.NoRotationRadioButton.AutoSize = true;
			this.NoRotationRadioButton.Location = new System.Drawing.Point(6, 19);
			this.NoRotationRadioButton.Name = "NoRotationRadioButton";
			this.NoRotationRadioButton.Size = new System.Drawing.Size(51, 17);
			this.NoRotationRadioButton.TabIndex = 0;
			this.NoRotationRadioButton.Text = "None";
			this.NoRotationRadioButton.UseVisualStyleBackColor = true;
			this.NoRotationRadioButton.Click += new System.EventHandler(this.NoRotationRadioButtonClick);
			// 
			// UserDefinedAngleRadioButton
			// 
			this.UserDefinedAngleRadioButton.AutoCheck = false;
			this.UserDefinedAngleRadioButton.AutoSize = true;
			this.UserDefinedAngleRadioButton.Location = new System.Drawing.Point(5, 42);
			this.UserDefinedAngleRadioButton.Name = "UserDefinedAngleRadioButton";
			this.UserDefinedAngleRadioButton.Size = new System.Drawing.Size(114, 17);
			this.UserDefinedAngleRadioButton.TabIndex = 1;
			this.UserDefinedAngleRadioButton.Text = "User defined angle";
			this.UserDefinedAngleRadioButton.UseVisualStyleBackColor = true;
			this.UserDefinedAngleRadioButton.Click += new System.EventHandler(this.UserDefinedAngleRadioButtonClick);
			// 
			// UserDefinedWidthRadioButton
			// 
			this.UserDefinedWidthRadioButton.AutoCheck = false;
			this.UserDefinedWidthRadioButton.AutoSize = true;
			this.UserDefinedWidthRadioButton.Location = new System.Drawing.Point(6, 65);
			this.UserDefinedWidthRadioButton.Name = "UserDefinedWidthRadioButton";
			this.UserDefinedWidthRadioButton.Size = new System.Drawing.Size(113, 17);
			this.UserDefinedWidthRadioButton.TabIndex = 4;
			this.UserDefinedWidthRadioButton.Text = "User defined width";
			this.UserDefinedWidthRadioButton.UseVisualStyleBackColor = true;
			this.UserDefinedWidthRadioButton.Click += new System.EventHandler(this.UserDefinedWidthRadioButtonClick);
			// 
			// AutorotateRadioButton
			// 
			this.AutorotateRadioButton.AutoCheck = false;
			this.AutorotateRadioButton.AutoSize = true;
			this.AutorotateRadioButton.Location = new System.Drawing.Point(6, 88);
			this.AutorotateRadioButton.Name = "AutorotateRadioButton";
			this.AutorotateRadioButton.Size = new System.Drawing.Size(74, 17);
			this.AutorotateRadioButton.TabIndex = 7;
			this.AutorotateRadioButton.Text = "Autorotate";
			this.AutorotateRadioButton.UseVisualStyleBackColor = true;
			this.AutorotateRadioButton.Click += new System.EventHandler(this.AutorotateRadioButtonClick);
			// 
			// WidthPointsLabel
			// 
			this.WidthPointsLabel.Location = new System.Drawing.Point(135, 65);
			this.WidthPointsLabel.Name = "WidthPointsLabel";
			this.WidthPointsLabel.Size = new System.Drawing.Size(108, 23);
			this.WidthPointsLabel.TabIndex = 5;
			this.WidthPointsLabel.Text = "Width (points)";
			this.WidthPointsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// RotationWidthPointsTextBox
			// 
			this.RotationWidthPointsTextBox.Enabled = false;
			this.RotationWidthPointsTextBox.Location = new System.Drawing.Point(246, 65);
			this.RotationWidthPointsTextBox.Name = "RotationWidthPointsTextBox";
			this.RotationWidthPointsTextBox.Size = new System.Drawing.Size(93, 20);
			this.RotationWidthPointsTextBox.TabIndex = 6;
			this.RotationWidthPointsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RotationWidthPointsTextBoxKeyPress);
			// 
			// ScalingGroupBox
			// 
			this.ScalingGroupBox.Controls.Add(this.MultiplierLabel);
			this.ScalingGroupBox.Controls.Add(this.MultiplierTextBox);
			this.ScalingGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ScalingGroupBox.Location = new System.Drawing.Point(0, 354);
			this.ScalingGroupBox.Name = "ScalingGroupBox";
			this.ScalingGroupBox.Size = new System.Drawing.Size(349, 54);
			this.ScalingGroupBox.TabIndex = 3;
			this.ScalingGroupBox.TabStop = false;
			this.ScalingGroupBox.Text = "Scaling";
			// 
			// MultiplierLabel
			// 
			this.MultiplierLabel.Location = new System.Drawing.Point(6, 17);
			this.MultiplierLabel.Name = "MultiplierLabel";
			this.MultiplierLabel.Size = new System.Drawing.Size(234, 23);
			this.MultiplierLabel.TabIndex = 10;
			this.MultiplierLabel.Text = "Name or value of multiplier";
			this.MultiplierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MultiplierTextBox
			// 
			this.MultiplierTextBox.Location = new System.Drawing.Point(246, 19);
			this.MultiplierTextBox.Name = "MultiplierTextBox";
			this.MultiplierTextBox.Size = new System.Drawing.Size(93, 20);
			this.MultiplierTextBox.TabIndex = 9;
			this.MultiplierTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MultiplierTextBoxKeyPress);
			// 
			// FittingParametersForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancButton;
			this.ClientSize = new System.Drawing.Size(349, 467);
			this.Controls.Add(this.ScalingGroupBox);
			this.Controls.Add(this.InversionMethodGroupBox);
			this.Controls.Add(this.FitGroupBox);
			this.Controls.Add(this.CancButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.RotationMethodGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FittingParametersForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Fitting Parameters";
			this.Load += new System.EventHandler(this.FittingParametersFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.MinimumT2msNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaximumT2msNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfFitPointsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SmoothingNumericUpDown)).EndInit();
			this.InversionMethodGroupBox.ResumeLayout(false);
			this.InversionMethodGroupBox.PerformLayout();
			this.FitGroupBox.ResumeLayout(false);
			this.FitGroupBox.PerformLayout();
			this.RotationMethodGroupBox.ResumeLayout(false);
			this.RotationMethodGroupBox.PerformLayout();
			this.ScalingGroupBox.ResumeLayout(false);
			this.ScalingGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
	}
}
