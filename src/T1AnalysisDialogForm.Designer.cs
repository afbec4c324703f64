using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Deep {
	public
	partial class T1AnalysisDialogForm {
		private IContainer components = null;

		protected override
		void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private
		void InitializeComponent() {
			this.CancButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.RotationSourceGroupBox = new System.Windows.Forms.GroupBox();
			this.ZoneWidthLabel = new System.Windows.Forms.Label();
			this.ZoneWidthTextBox = new System.Windows.Forms.TextBox();
			this.ZonePositionTextBox = new System.Windows.Forms.TextBox();
			this.ZonePositionLabel = new System.Windows.Forms.Label();
			this.InversionExpressionTextBox = new System.Windows.Forms.TextBox();
			this.InversionExpressionLabel = new System.Windows.Forms.Label();
			this.ExponentialFitCheckBox = new System.Windows.Forms.CheckBox();
			this.AxisYExpressionTextBox = new System.Windows.Forms.TextBox();
			this.AxisYExpressionLabel = new System.Windows.Forms.Label();
			this.AxisXExpressionTextBox = new System.Windows.Forms.TextBox();
			this.AxisXExpressionLabel = new System.Windows.Forms.Label();
			this.FinalResultsGroupBox = new System.Windows.Forms.GroupBox();
			this.ResultsAxisXExpressionLabel = new System.Windows.Forms.Label();
			this.ResultsExponentialFitCheckBox = new System.Windows.Forms.CheckBox();
			this.ResultsAxisYExpressionTextBox = new System.Windows.Forms.TextBox();
			this.ResultsAxisYExpressionLabel = new System.Windows.Forms.Label();
			this.ResultsAxisXExpressionTextBox = new System.Windows.Forms.TextBox();
			this.IntermediateResultsGroupBox = new System.Windows.Forms.GroupBox();
			this.RotationSourceGroupBox.SuspendLayout();
			this.FinalResultsGroupBox.SuspendLayout();
			this.IntermediateResultsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// CancButton
			// 
			this.CancButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancButton.Location = new System.Drawing.Point(270, 321);
			this.CancButton.Name = "CancButton";
			this.CancButton.Size = new System.Drawing.Size(56, 35);
			this.CancButton.TabIndex = 4;
			this.CancButton.Text = "Cancel";
			this.CancButton.UseVisualStyleBackColor = true;
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkButton.Location = new System.Drawing.Point(198, 321);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(56, 35);
			this.OkButton.TabIndex = 3;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// RotationSourceGroupBox
			// 
			this.RotationSourceGroupBox.Controls.Add(this.ZoneWidthLabel);
			this.RotationSourceGroupBox.Controls.Add(this.ZoneWidthTextBox);
			this.RotationSourceGroupBox.Controls.Add(this.ZonePositionTextBox);
			this.RotationSourceGroupBox.Controls.Add(this.ZonePositionLabel);
			this.RotationSourceGroupBox.Controls.Add(this.InversionExpressionTextBox);
			this.RotationSourceGroupBox.Controls.Add(this.InversionExpressionLabel);
			this.RotationSourceGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.RotationSourceGroupBox.Location = new System.Drawing.Point(0, 0);
			this.RotationSourceGroupBox.Name = "RotationSourceGroupBox";
			this.RotationSourceGroupBox.Size = new System.Drawing.Size(338, 100);
			this.RotationSourceGroupBox.TabIndex = 0;
			this.RotationSourceGroupBox.TabStop = false;
			this.RotationSourceGroupBox.Text = "Rotation source";
			// 
			// ZoneWidthLabel
			// 
			this.ZoneWidthLabel.Location = new System.Drawing.Point(28, 63);
			this.ZoneWidthLabel.Name = "ZoneWidthLabel";
			this.ZoneWidthLabel.Size = new System.Drawing.Size(169, 23);
			this.ZoneWidthLabel.TabIndex = 4;
			this.ZoneWidthLabel.Text = "Zone width";
			this.ZoneWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ZoneWidthTextBox
			// 
			this.ZoneWidthTextBox.Location = new System.Drawing.Point(203, 68);
			this.ZoneWidthTextBox.Name = "ZoneWidthTextBox";
			this.ZoneWidthTextBox.Size = new System.Drawing.Size(124, 20);
			this.ZoneWidthTextBox.TabIndex = 5;
			this.ZoneWidthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// ZonePositionTextBox
			// 
			this.ZonePositionTextBox.Location = new System.Drawing.Point(203, 42);
			this.ZonePositionTextBox.Name = "ZonePositionTextBox";
			this.ZonePositionTextBox.Size = new System.Drawing.Size(124, 20);
			this.ZonePositionTextBox.TabIndex = 3;
			this.ZonePositionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// ZonePositionLabel
			// 
			this.ZonePositionLabel.Location = new System.Drawing.Point(28, 40);
			this.ZonePositionLabel.Name = "ZonePositionLabel";
			this.ZonePositionLabel.Size = new System.Drawing.Size(169, 23);
			this.ZonePositionLabel.TabIndex = 2;
			this.ZonePositionLabel.Text = "Zone position";
			this.ZonePositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// InversionExpressionTextBox
			// 
			this.InversionExpressionTextBox.Location = new System.Drawing.Point(203, 17);
			this.InversionExpressionTextBox.Name = "InversionExpressionTextBox";
			this.InversionExpressionTextBox.Size = new System.Drawing.Size(124, 20);
			this.InversionExpressionTextBox.TabIndex = 1;
			this.InversionExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// InversionExpressionLabel
			// 
			this.InversionExpressionLabel.Location = new System.Drawing.Point(28, 15);
			this.InversionExpressionLabel.Name = "InversionExpressionLabel";
			this.InversionExpressionLabel.Size = new System.Drawing.Size(169, 23);
			this.InversionExpressionLabel.TabIndex = 0;
			this.InversionExpressionLabel.Text = "Inversion expression";
			this.InversionExpressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ExponentialFitCheckBox
			// 
			this.ExponentialFitCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ExponentialFitCheckBox.Location = new System.Drawing.Point(212, 78);
			this.ExponentialFitCheckBox.Name = "ExponentialFitCheckBox";
			this.ExponentialFitCheckBox.Size = new System.Drawing.Size(115, 24);
			this.ExponentialFitCheckBox.TabIndex = 4;
			this.ExponentialFitCheckBox.Text = "Exponential fit";
			this.ExponentialFitCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ExponentialFitCheckBox.UseVisualStyleBackColor = true;
			this.ExponentialFitCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// AxisYExpressionTextBox
			// 
			this.AxisYExpressionTextBox.Location = new System.Drawing.Point(203, 52);
			this.AxisYExpressionTextBox.Name = "AxisYExpressionTextBox";
			this.AxisYExpressionTextBox.Size = new System.Drawing.Size(124, 20);
			this.AxisYExpressionTextBox.TabIndex = 3;
			this.AxisYExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// AxisYExpressionLabel
			// 
			this.AxisYExpressionLabel.Location = new System.Drawing.Point(28, 50);
			this.AxisYExpressionLabel.Name = "AxisYExpressionLabel";
			this.AxisYExpressionLabel.Size = new System.Drawing.Size(169, 23);
			this.AxisYExpressionLabel.TabIndex = 2;
			this.AxisYExpressionLabel.Text = "Y axis expression";
			this.AxisYExpressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// AxisXExpressionTextBox
			// 
			this.AxisXExpressionTextBox.Location = new System.Drawing.Point(203, 26);
			this.AxisXExpressionTextBox.Name = "AxisXExpressionTextBox";
			this.AxisXExpressionTextBox.Size = new System.Drawing.Size(124, 20);
			this.AxisXExpressionTextBox.TabIndex = 1;
			this.AxisXExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// AxisXExpressionLabel
			// 
			this.AxisXExpressionLabel.Location = new System.Drawing.Point(28, 24);
			this.AxisXExpressionLabel.Name = "AxisXExpressionLabel";
			this.AxisXExpressionLabel.Size = new System.Drawing.Size(169, 23);
			this.AxisXExpressionLabel.TabIndex = 0;
			this.AxisXExpressionLabel.Text = "X axis expression";
			this.AxisXExpressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FinalResultsGroupBox
			// 
			this.FinalResultsGroupBox.Controls.Add(this.ResultsAxisXExpressionLabel);
			this.FinalResultsGroupBox.Controls.Add(this.ResultsExponentialFitCheckBox);
			this.FinalResultsGroupBox.Controls.Add(this.ResultsAxisYExpressionTextBox);
			this.FinalResultsGroupBox.Controls.Add(this.ResultsAxisYExpressionLabel);
			this.FinalResultsGroupBox.Controls.Add(this.ResultsAxisXExpressionTextBox);
			this.FinalResultsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.FinalResultsGroupBox.Location = new System.Drawing.Point(0, 208);
			this.FinalResultsGroupBox.Name = "FinalResultsGroupBox";
			this.FinalResultsGroupBox.Size = new System.Drawing.Size(338, 100);
			this.FinalResultsGroupBox.TabIndex = 2;
			this.FinalResultsGroupBox.TabStop = false;
			this.FinalResultsGroupBox.Text = "Final results";
			// 
			// ResultsAxisXExpressionLabel
			// 
			this.ResultsAxisXExpressionLabel.Location = new System.Drawing.Point(28, 19);
			this.ResultsAxisXExpressionLabel.Name = "ResultsAxisXExpressionLabel";
			this.ResultsAxisXExpressionLabel.Size = new System.Drawing.Size(169, 23);
			this.ResultsAxisXExpressionLabel.TabIndex = 0;
			this.ResultsAxisXExpressionLabel.Text = "X axis expression";
			this.ResultsAxisXExpressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ResultsExponentialFitCheckBox
			// 
			this.ResultsExponentialFitCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ResultsExponentialFitCheckBox.Location = new System.Drawing.Point(212, 73);
			this.ResultsExponentialFitCheckBox.Name = "ResultsExponentialFitCheckBox";
			this.ResultsExponentialFitCheckBox.Size = new System.Drawing.Size(115, 24);
			this.ResultsExponentialFitCheckBox.TabIndex = 4;
			this.ResultsExponentialFitCheckBox.Text = "Exponential fit";
			this.ResultsExponentialFitCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ResultsExponentialFitCheckBox.UseVisualStyleBackColor = true;
			this.ResultsExponentialFitCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// ResultsAxisYExpressionTextBox
			// 
			this.ResultsAxisYExpressionTextBox.Location = new System.Drawing.Point(203, 47);
			this.ResultsAxisYExpressionTextBox.Name = "ResultsAxisYExpressionTextBox";
			this.ResultsAxisYExpressionTextBox.Size = new System.Drawing.Size(124, 20);
			this.ResultsAxisYExpressionTextBox.TabIndex = 3;
			this.ResultsAxisYExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// ResultsAxisYExpressionLabel
			// 
			this.ResultsAxisYExpressionLabel.Location = new System.Drawing.Point(28, 45);
			this.ResultsAxisYExpressionLabel.Name = "ResultsAxisYExpressionLabel";
			this.ResultsAxisYExpressionLabel.Size = new System.Drawing.Size(169, 23);
			this.ResultsAxisYExpressionLabel.TabIndex = 2;
			this.ResultsAxisYExpressionLabel.Text = "Y axis expression";
			this.ResultsAxisYExpressionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ResultsAxisXExpressionTextBox
			// 
			this.ResultsAxisXExpressionTextBox.Location = new System.Drawing.Point(203, 21);
			this.ResultsAxisXExpressionTextBox.Name = "ResultsAxisXExpressionTextBox";
			this.ResultsAxisXExpressionTextBox.Size = new System.Drawing.Size(124, 20);
			this.ResultsAxisXExpressionTextBox.TabIndex = 1;
			this.ResultsAxisXExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextOrCheckBoxKeyPress);
			// 
			// IntermediateResultsGroupBox
			// 
			this.IntermediateResultsGroupBox.Controls.Add(this.AxisYExpressionTextBox);
			this.IntermediateResultsGroupBox.Controls.Add(this.AxisYExpressionLabel);
			this.IntermediateResultsGroupBox.Controls.Add(this.ExponentialFitCheckBox);
			this.IntermediateResultsGroupBox.Controls.Add(this.AxisXExpressionTextBox);
			this.IntermediateResultsGroupBox.Controls.Add(this.AxisXExpressionLabel);
			this.IntermediateResultsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.IntermediateResultsGroupBox.Location = new System.Drawing.Point(0, 100);
			this.IntermediateResultsGroupBox.Name = "IntermediateResultsGroupBox";
			this.IntermediateResultsGroupBox.Size = new System.Drawing.Size(338, 108);
			this.IntermediateResultsGroupBox.TabIndex = 1;
			this.IntermediateResultsGroupBox.TabStop = false;
			this.IntermediateResultsGroupBox.Text = "Intermediate results";
			// 
			// T1AnalysisDialogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancButton;
			this.ClientSize = new System.Drawing.Size(338, 368);
			this.Controls.Add(this.FinalResultsGroupBox);
			this.Controls.Add(this.IntermediateResultsGroupBox);
			this.Controls.Add(this.RotationSourceGroupBox);
			this.Controls.Add(this.CancButton);
			this.Controls.Add(this.OkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "T1AnalysisDialogForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "T1 analysis";
			this.Load += new System.EventHandler(this.T1AnalysisDialogFormLoad);
			this.RotationSourceGroupBox.ResumeLayout(false);
			this.RotationSourceGroupBox.PerformLayout();
			this.FinalResultsGroupBox.ResumeLayout(false);
			this.FinalResultsGroupBox.PerformLayout();
			this.IntermediateResultsGroupBox.ResumeLayout(false);
			this.IntermediateResultsGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button CancButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.GroupBox RotationSourceGroupBox;
		private System.Windows.Forms.Label InversionExpressionLabel;
		private System.Windows.Forms.TextBox ZoneWidthTextBox;
		private System.Windows.Forms.TextBox ZonePositionTextBox;
		private System.Windows.Forms.Label ZonePositionLabel;
		private System.Windows.Forms.TextBox AxisYExpressionTextBox;
		private System.Windows.Forms.Label AxisYExpressionLabel;
		private System.Windows.Forms.TextBox AxisXExpressionTextBox;
		private System.Windows.Forms.Label AxisXExpressionLabel;
		private System.Windows.Forms.CheckBox ExponentialFitCheckBox;
		private System.Windows.Forms.GroupBox FinalResultsGroupBox;
		private System.Windows.Forms.TextBox ResultsAxisYExpressionTextBox;
		private System.Windows.Forms.Label ResultsAxisYExpressionLabel;
		private System.Windows.Forms.TextBox ResultsAxisXExpressionTextBox;
		private System.Windows.Forms.Label ResultsAxisXExpressionLabel;
		private System.Windows.Forms.CheckBox ResultsExponentialFitCheckBox;
		private System.Windows.Forms.GroupBox IntermediateResultsGroupBox;
		private System.Windows.Forms.Label ZoneWidthLabel;
		private System.Windows.Forms.TextBox InversionExpressionTextBox;
	}
}
