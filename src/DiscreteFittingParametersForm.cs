/*
 * A dialog that collects settings for a discrete fit: a rotation method with an optional angle or
 * width, the number of exponentials (1 to 3), and a DC offset flag. Each property reads and writes
 * control state directly, so callers set them before showing the form and read them after it
 * closes. The rotation radio buttons have AutoCheck off, so their Click handlers go through the
 * RotationMethod setter, which keeps the buttons and the two input boxes in step. OK and Cancel
 * close the dialog through their DialogResult values.
 */
namespace Deep {
    using System;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Globalization;



    public class DiscreteFittingParametersForm : Form {
        private System.ComponentModel.IContainer components;
        private GroupBox ParametersGroupBox;
        private Button OkButton;
        private Button CancButton;
        private RadioButton ThreeExponentialsRadioButton;
        private RadioButton TwoExponentialsRadioButton;
        private RadioButton OneExponentialRadioButton;
        private CheckBox DCOffsetCheckBox;
        private GroupBox RotationMethodGroupBox;
        private TextBox RotationAngleRadiansTextBox;
        private Label AngleRadiansLabel;
        private RadioButton NoRotationRadioButton;
        private RadioButton UserDefinedAngleRadioButton;
        private RadioButton UserDefinedWidthRadioButton;
        private RadioButton AutorotateRadioButton;
        private Label WidthPointsLabel;
        private TextBox RotationWidthPointsTextBox;

        public RotationMethod RotationMethod {
            get {
                // The buttons are tested in order, and AutoRotate is returned when None, Angle and
                // Width are all unchecked.
                return NoRotationRadioButton.Checked ? RotationMethod.None : UserDefinedAngleRadioButton.Checked ? RotationMethod.Angle : UserDefinedWidthRadioButton.Checked ? RotationMethod.Width : RotationMethod.AutoRotate;
            }
            set {
                NoRotationRadioButton.Checked = value == RotationMethod.None;
                UserDefinedAngleRadioButton.Checked = value == RotationMethod.Angle;
                UserDefinedWidthRadioButton.Checked = value == RotationMethod.Width;
                AutorotateRadioButton.Checked = value == RotationMethod.AutoRotate;
                // Only the box for the chosen method is enabled; a disabled box keeps its text, so
                // RotationAngleRadians still returns its value after switching to Width.
                AngleRadiansLabel.Enabled = RotationAngleRadiansTextBox.Enabled = value == RotationMethod.Angle;
                WidthPointsLabel.Enabled = RotationWidthPointsTextBox.Enabled = value == RotationMethod.Width;
            }
        }
        public double RotationAngleRadians {
            // NaN is passed to Parse as the fallback value.
            get { return RotationAngleRadiansTextBox.Text.Parse(double.NaN);}
            // NaN is shown as an empty box. The "g4" format keeps four significant digits, so
            // 3.14159 is shown as 3.142 and reads back rounded.
            set { RotationAngleRadiansTextBox.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;}
        }
        public double RotationWidthPoints {
            get { return RotationWidthPointsTextBox.Text.Parse(double.NaN); }
            set { RotationWidthPointsTextBox.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty; }
        }

        public int NumberOfExponentials {
            get{
                // One exponential is returned when no button is checked.
                return OneExponentialRadioButton.Checked ? 1 : TwoExponentialsRadioButton.Checked ? 2 : ThreeExponentialsRadioButton.Checked ? 3 : 1;
            }
            set {
                switch (value) {
                    case 1: OneExponentialRadioButton.Checked = true; break;
                    case 2: TwoExponentialsRadioButton.Checked = true; break;
                    case 3: ThreeExponentialsRadioButton.Checked = true; break;
                    // Values outside 1 to 3, such as 0 or 5, select one exponential.
                    default: OneExponentialRadioButton.Checked = true; break;
                }
            }
        }

        public bool UseDCOffset {
            get { return DCOffsetCheckBox.Checked; }
            set { DCOffsetCheckBox.Checked = value; }
        }

        public DiscreteFittingParametersForm() {InitializeComponent();}

        /// <summary>
        /// Moves the form left or up so its right and bottom edges stay inside the virtual screen:
        /// with the right edge at 1920, a width of 348 and X at 1800, X becomes 1572.
        /// </summary>
        private void DiscreteFittingParametersFormLoad(object sender, EventArgs e) {Location = new Point(Math.Min(Location.X, SystemInformation.VirtualScreen.Right - this.Width), Math.Min(Location.Y, SystemInformation.VirtualScreen.Bottom - this.Height));}
        private void NoRotationRadioButtonClick(object sender, EventArgs e) { RotationMethod = RotationMethod.None; }
        private void UserDefinedAngleRadioButtonClick(object sender, EventArgs e) { RotationMethod = RotationMethod.Angle; }
        private void UserDefinedWidthRadioButtonClick(object sender, EventArgs e) { RotationMethod = RotationMethod.Width; }
        private void AutorotateRadioButtonClick(object sender, EventArgs e) { RotationMethod = RotationMethod.AutoRotate; }
        private void RotationAngleRadiansTextBoxKeyPress(object sender, KeyPressEventArgs e) {
            var c = e.KeyChar;
            // Swallows every key except digits, the culture's decimal separator, signs, exponent
            // letters and Backspace. Return is also swallowed here and then moves focus to OK.
            e.Handled = !char.IsDigit(c)
                && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0
                && c != '-' && c != '+' && c != 'e' && c != 'E' && c != (char)Keys.Back;
            if (c == (char)Keys.Return) OkButton.Focus();
        }
        private void RotationWidthPointsTextBoxKeyPress(object sender, KeyPressEventArgs e) {
            var c = e.KeyChar;
            // Same key filter and Return handling as the angle box.
            e.Handled = !char.IsDigit(c)
                && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0
                && c != '-' && c != '+' && c != 'e' && c != 'E' && c != (char)Keys.Back;
            if (c == (char)Keys.Return) OkButton.Focus();
        }

        protected override void Dispose(bool disposing){if(disposing && (components != null)) components.Dispose(); base.Dispose(disposing);}

        /// <summary>
        /// The rotation buttons get AutoCheck false here, which is why their Click events are wired
        /// to handlers that check them.
        /// </summary>
        private void InitializeComponent() {
            this.DCOffsetCheckBox = new System.Windows.Forms.CheckBox();
            this.OneExponentialRadioButton = new System.Windows.Forms.RadioButton();
            this.TwoExponentialsRadioButton = new System.Windows.Forms.RadioButton();
            this.ThreeExponentialsRadioButton = new System.Windows.Forms.RadioButton();
            this.CancButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.ParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.RotationMethodGroupBox = new System.Windows.Forms.GroupBox();
            this.RotationAngleRadiansTextBox = new System.Windows.Forms.TextBox();
            this.AngleRadiansLabel = new System.Windows.Forms.Label();
            this.NoRotationRadioButton = new System.Windows.Forms.RadioButton();
            this.UserDefinedAngleRadioButton = new System.Windows.Forms.RadioButton();
            this.UserDefinedWidthRadioButton = new System.Windows.Forms.RadioButton();
            this.AutorotateRadioButton = new System.Windows.Forms.RadioButton();
            this.WidthPointsLabel = new System.Windows.Forms.Label();
            this.RotationWidthPointsTextBox = new System.Windows.Forms.TextBox();
            this.ParametersGroupBox.SuspendLayout();
            this.RotationMethodGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DCOffsetCheckBox
            // 
            this.DCOffsetCheckBox.AutoSize = true;
            this.DCOffsetCheckBox.Location = new System.Drawing.Point(6, 88);
            this.DCOffsetCheckBox.Name = "DCOffsetCheckBox";
            this.DCOffsetCheckBox.Size = new System.Drawing.Size(70, 17);
            this.DCOffsetCheckBox.TabIndex = 3;
            this.DCOffsetCheckBox.Text = "DC offset";
            this.DCOffsetCheckBox.UseVisualStyleBackColor = true;
            // 
            // OneExponentialRadioButton
            // 
            this.OneExponentialRadioButton.AutoSize = true;
            this.OneExponentialRadioButton.Location = new System.Drawing.Point(6, 19);
            this.OneExponentialRadioButton.Name = "OneExponentialRadioButton";
            this.OneExponentialRadioButton.Size = new System.Drawing.Size(102, 17);
            this.OneExponentialRadioButton.TabIndex = 0;
            this.OneExponentialRadioButton.TabStop = true;
            this.OneExponentialRadioButton.Text = "One exponential";
            this.OneExponentialRadioButton.UseVisualStyleBackColor = true;
            // 
            // TwoExponentialsRadioButton
            // 
            this.TwoExponentialsRadioButton.AutoSize = true;
            this.TwoExponentialsRadioButton.Location = new System.Drawing.Point(6, 42);
            this.TwoExponentialsRadioButton.Name = "TwoExponentialsRadioButton";
            this.TwoExponentialsRadioButton.Size = new System.Drawing.Size(108, 17);
            this.TwoExponentialsRadioButton.TabIndex = 1;
            this.TwoExponentialsRadioButton.TabStop = true;
            this.TwoExponentialsRadioButton.Text = "Two exponentials";
            this.TwoExponentialsRadioButton.UseVisualStyleBackColor = true;
            // 
            // ThreeExponentialsRadioButton
            // 
            this.ThreeExponentialsRadioButton.AutoSize = true;
            this.ThreeExponentialsRadioButton.Location = new System.Drawing.Point(6, 65);
            this.ThreeExponentialsRadioButton.Name = "ThreeExponentialsRadioButton";
            this.ThreeExponentialsRadioButton.Size = new System.Drawing.Size(115, 17);
            this.ThreeExponentialsRadioButton.TabIndex = 2;
            this.ThreeExponentialsRadioButton.TabStop = true;
            this.ThreeExponentialsRadioButton.Text = "Three exponentials";
            this.ThreeExponentialsRadioButton.UseVisualStyleBackColor = true;
            // 
            // CancButton
            // 
            this.CancButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(280, 243);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(56, 35);
            this.CancButton.TabIndex = 2;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(208, 243);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(56, 35);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // ParametersGroupBox
            // 
            this.ParametersGroupBox.Controls.Add(this.OneExponentialRadioButton);
            this.ParametersGroupBox.Controls.Add(this.DCOffsetCheckBox);
            this.ParametersGroupBox.Controls.Add(this.ThreeExponentialsRadioButton);
            this.ParametersGroupBox.Controls.Add(this.TwoExponentialsRadioButton);
            this.ParametersGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ParametersGroupBox.Location = new System.Drawing.Point(0, 114);
            this.ParametersGroupBox.Name = "ParametersGroupBox";
            this.ParametersGroupBox.Size = new System.Drawing.Size(348, 116);
            this.ParametersGroupBox.TabIndex = 0;
            this.ParametersGroupBox.TabStop = false;
            this.ParametersGroupBox.Text = "Options";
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
            this.RotationMethodGroupBox.Size = new System.Drawing.Size(348, 114);
            this.RotationMethodGroupBox.TabIndex = 3;
            this.RotationMethodGroupBox.TabStop = false;
            this.RotationMethodGroupBox.Text = "Rotation method";
            // 
            // RotationAngleRadiansTextBox
            // 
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
            this.RotationWidthPointsTextBox.Location = new System.Drawing.Point(246, 65);
            this.RotationWidthPointsTextBox.Name = "RotationWidthPointsTextBox";
            this.RotationWidthPointsTextBox.Size = new System.Drawing.Size(93, 20);
            this.RotationWidthPointsTextBox.TabIndex = 6;
            this.RotationWidthPointsTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RotationWidthPointsTextBoxKeyPress);
            // 
            // DiscreteFittingParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancButton;
            this.ClientSize = new System.Drawing.Size(348, 290);
            this.Controls.Add(this.ParametersGroupBox);
            this.Controls.Add(this.RotationMethodGroupBox);
            this.Controls.Add(this.CancButton);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscreteFittingParametersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Discrete fitting";
            this.Load += new System.EventHandler(this.DiscreteFittingParametersFormLoad);
            this.ParametersGroupBox.ResumeLayout(false);
            this.ParametersGroupBox.PerformLayout();
            this.RotationMethodGroupBox.ResumeLayout(false);
            this.RotationMethodGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
