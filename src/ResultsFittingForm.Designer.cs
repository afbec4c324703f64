namespace Deep
{
    using System;
    using System.Windows.Forms;

    partial class ResultsFittingForm
    {
        #region Dispose

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Controls

        private GroupBox FitGroupBox;
        private Label NumberOfFitPointsLabel;
        private TextBox MinimumT1TextBox;
        private NumericUpDown NumberOfFitPointsNumericUpDown;
        private Label MinimumT1Label;
        private Label MaximumT1Label;
        private GroupBox InversionMethodGroupBox;
        private Label StartWeightLabel;
        private RadioButton LexusFixedRadioButton;
        private RadioButton LexusUnregRadioButton;
        private TextBox StartWeightTextBox;
        private RadioButton LexusAsymptoteRadioButton;
        private RadioButton LexusNoneRadioButton;
        private Button CancButton;
        private Button OkButton;
        private System.ComponentModel.IContainer components;
        private TextBox MaximumT1TextBox;

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.FitGroupBox = new System.Windows.Forms.GroupBox();
            this.NumberOfFitPointsLabel = new System.Windows.Forms.Label();
            this.MinimumT1TextBox = new System.Windows.Forms.TextBox();
            this.NumberOfFitPointsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MaximumT1TextBox = new System.Windows.Forms.TextBox();
            this.MinimumT1Label = new System.Windows.Forms.Label();
            this.MaximumT1Label = new System.Windows.Forms.Label();
            this.InversionMethodGroupBox = new System.Windows.Forms.GroupBox();
            this.StartWeightLabel = new System.Windows.Forms.Label();
            this.LexusFixedRadioButton = new System.Windows.Forms.RadioButton();
            this.LexusUnregRadioButton = new System.Windows.Forms.RadioButton();
            this.StartWeightTextBox = new System.Windows.Forms.TextBox();
            this.LexusAsymptoteRadioButton = new System.Windows.Forms.RadioButton();
            this.LexusNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.CancButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.FitGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfFitPointsNumericUpDown)).BeginInit();
            this.InversionMethodGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FitGroupBox
            // 
            this.FitGroupBox.Controls.Add(this.NumberOfFitPointsLabel);
            this.FitGroupBox.Controls.Add(this.MinimumT1TextBox);
            this.FitGroupBox.Controls.Add(this.NumberOfFitPointsNumericUpDown);
            this.FitGroupBox.Controls.Add(this.MaximumT1TextBox);
            this.FitGroupBox.Controls.Add(this.MinimumT1Label);
            this.FitGroupBox.Controls.Add(this.MaximumT1Label);
            this.FitGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.FitGroupBox.Location = new System.Drawing.Point(0, 0);
            this.FitGroupBox.Name = "FitGroupBox";
            this.FitGroupBox.Size = new System.Drawing.Size(353, 99);
            this.FitGroupBox.TabIndex = 0;
            this.FitGroupBox.TabStop = false;
            this.FitGroupBox.Text = "Fit";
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
            // MinimumT1TextBox
            // 
            this.MinimumT1TextBox.Location = new System.Drawing.Point(249, 44);
            this.MinimumT1TextBox.Name = "MinimumT1TextBox";
            this.MinimumT1TextBox.Size = new System.Drawing.Size(93, 20);
            this.MinimumT1TextBox.TabIndex = 3;
            this.MinimumT1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpDownOrTextBoxKeyPress);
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
            this.NumberOfFitPointsNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpDownOrTextBoxKeyPress);
            // 
            // MaximumT1TextBox
            // 
            this.MaximumT1TextBox.Location = new System.Drawing.Point(249, 70);
            this.MaximumT1TextBox.Name = "MaximumT1TextBox";
            this.MaximumT1TextBox.Size = new System.Drawing.Size(93, 20);
            this.MaximumT1TextBox.TabIndex = 5;
            this.MaximumT1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpDownOrTextBoxKeyPress);
            // 
            // MinimumT1Label
            // 
            this.MinimumT1Label.Location = new System.Drawing.Point(135, 42);
            this.MinimumT1Label.Name = "MinimumT1Label";
            this.MinimumT1Label.Size = new System.Drawing.Size(108, 23);
            this.MinimumT1Label.TabIndex = 2;
            this.MinimumT1Label.Text = "Minimum T1";
            this.MinimumT1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MaximumT1Label
            // 
            this.MaximumT1Label.Location = new System.Drawing.Point(135, 68);
            this.MaximumT1Label.Name = "MaximumT1Label";
            this.MaximumT1Label.Size = new System.Drawing.Size(108, 23);
            this.MaximumT1Label.TabIndex = 4;
            this.MaximumT1Label.Text = "Maximum T1";
            this.MaximumT1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InversionMethodGroupBox
            // 
            this.InversionMethodGroupBox.Controls.Add(this.StartWeightLabel);
            this.InversionMethodGroupBox.Controls.Add(this.LexusFixedRadioButton);
            this.InversionMethodGroupBox.Controls.Add(this.LexusUnregRadioButton);
            this.InversionMethodGroupBox.Controls.Add(this.StartWeightTextBox);
            this.InversionMethodGroupBox.Controls.Add(this.LexusAsymptoteRadioButton);
            this.InversionMethodGroupBox.Controls.Add(this.LexusNoneRadioButton);
            this.InversionMethodGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.InversionMethodGroupBox.Location = new System.Drawing.Point(0, 99);
            this.InversionMethodGroupBox.Name = "InversionMethodGroupBox";
            this.InversionMethodGroupBox.Size = new System.Drawing.Size(353, 120);
            this.InversionMethodGroupBox.TabIndex = 1;
            this.InversionMethodGroupBox.TabStop = false;
            this.InversionMethodGroupBox.Text = "Inversion method";
            // 
            // StartWeightLabel
            // 
            this.StartWeightLabel.Location = new System.Drawing.Point(135, 19);
            this.StartWeightLabel.Name = "StartWeightLabel";
            this.StartWeightLabel.Size = new System.Drawing.Size(108, 23);
            this.StartWeightLabel.TabIndex = 4;
            this.StartWeightLabel.Text = "Start weight";
            this.StartWeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LexusFixedRadioButton
            // 
            this.LexusFixedRadioButton.AutoCheck = false;
            this.LexusFixedRadioButton.AutoSize = true;
            this.LexusFixedRadioButton.Location = new System.Drawing.Point(6, 19);
            this.LexusFixedRadioButton.Name = "LexusFixedRadioButton";
            this.LexusFixedRadioButton.Size = new System.Drawing.Size(78, 17);
            this.LexusFixedRadioButton.TabIndex = 0;
            this.LexusFixedRadioButton.Text = "Lexus fixed";
            this.LexusFixedRadioButton.UseVisualStyleBackColor = true;
            this.LexusFixedRadioButton.Click += new System.EventHandler(this.LexusFixedRadioButtonClick);
            // 
            // LexusUnregRadioButton
            // 
            this.LexusUnregRadioButton.AutoCheck = false;
            this.LexusUnregRadioButton.AutoSize = true;
            this.LexusUnregRadioButton.Location = new System.Drawing.Point(6, 42);
            this.LexusUnregRadioButton.Name = "LexusUnregRadioButton";
            this.LexusUnregRadioButton.Size = new System.Drawing.Size(83, 17);
            this.LexusUnregRadioButton.TabIndex = 1;
            this.LexusUnregRadioButton.Text = "Lexus unreg";
            this.LexusUnregRadioButton.UseVisualStyleBackColor = true;
            this.LexusUnregRadioButton.Click += new System.EventHandler(this.LexusUnregRadioButtonClick);
            // 
            // StartWeightTextBox
            // 
            this.StartWeightTextBox.Location = new System.Drawing.Point(249, 21);
            this.StartWeightTextBox.Name = "StartWeightTextBox";
            this.StartWeightTextBox.Size = new System.Drawing.Size(93, 20);
            this.StartWeightTextBox.TabIndex = 5;
            this.StartWeightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UpDownOrTextBoxKeyPress);
            // 
            // LexusAsymptoteRadioButton
            // 
            this.LexusAsymptoteRadioButton.AutoCheck = false;
            this.LexusAsymptoteRadioButton.AutoSize = true;
            this.LexusAsymptoteRadioButton.Location = new System.Drawing.Point(6, 65);
            this.LexusAsymptoteRadioButton.Name = "LexusAsymptoteRadioButton";
            this.LexusAsymptoteRadioButton.Size = new System.Drawing.Size(104, 17);
            this.LexusAsymptoteRadioButton.TabIndex = 2;
            this.LexusAsymptoteRadioButton.Text = "Lexus asymptote";
            this.LexusAsymptoteRadioButton.UseVisualStyleBackColor = true;
            this.LexusAsymptoteRadioButton.Click += new System.EventHandler(this.LexusAsymptoteRadioButtonClick);
            // 
            // LexusNoneRadioButton
            // 
            this.LexusNoneRadioButton.AutoCheck = false;
            this.LexusNoneRadioButton.AutoSize = true;
            this.LexusNoneRadioButton.Location = new System.Drawing.Point(6, 88);
            this.LexusNoneRadioButton.Name = "LexusNoneRadioButton";
            this.LexusNoneRadioButton.Size = new System.Drawing.Size(80, 17);
            this.LexusNoneRadioButton.TabIndex = 3;
            this.LexusNoneRadioButton.Text = "Lexus none";
            this.LexusNoneRadioButton.UseVisualStyleBackColor = true;
            this.LexusNoneRadioButton.Click += new System.EventHandler(this.LexusNoneRadioButtonClick);
            // 
            // CancButton
            // 
            this.CancButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancButton.Location = new System.Drawing.Point(283, 234);
            this.CancButton.Name = "CancButton";
            this.CancButton.Size = new System.Drawing.Size(56, 35);
            this.CancButton.TabIndex = 3;
            this.CancButton.Text = "Cancel";
            this.CancButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(221, 234);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(56, 35);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // ResultsFittingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancButton;
            this.ClientSize = new System.Drawing.Size(353, 281);
            this.Controls.Add(this.CancButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.InversionMethodGroupBox);
            this.Controls.Add(this.FitGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultsFittingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Fitting parameters";
            this.Load += new System.EventHandler(this.ResultsFittingFormLoad);
            this.FitGroupBox.ResumeLayout(false);
            this.FitGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfFitPointsNumericUpDown)).EndInit();
            this.InversionMethodGroupBox.ResumeLayout(false);
            this.InversionMethodGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
