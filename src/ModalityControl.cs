/*
 * Frames one hosted chart or table control beneath a header strip that shows its identification
 * and three radio buttons for minimised, normal and maximised visibility. Subclasses set Priority
 * and assign Control in their constructors, and the Control setter docks the child into the inner
 * panel. TypeNumber and ShowIdentification both dispatch on the child's concrete type to read its
 * Number and Identification. ShowIdentification must therefore run after Control is set to label
 * the header. User clicks on the buttons raise VisibilityChanged, and VisibilityType maps the
 * checked button to and from the enum.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Deep
{
    /// <summary>
    /// Control to visualize quantity of a modality
    /// </summary>
    public class ModalityControl : UserControl
    {
        /// <summary>
        /// Raised with this control as sender whenever the user clicks any of the three visibility
        /// buttons, including the one already checked. Listeners read VisibilityType to learn the
        /// new state.
        /// </summary>
        public event EventHandler VisibilityChanged;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel Panel;
        private System.Windows.Forms.RadioButton MaximiseRadioButton;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.RadioButton MinimiseRadioButton;
        private System.Windows.Forms.RadioButton NormalRadioButton;
        private System.Windows.Forms.Label TypeLabel;
        private System.Windows.Forms.ToolTip ToolTip;

        /// <summary>
        /// The higher the priority, the later the modality control should be in a list of modality controls.
        /// </summary>
        public int Priority { get; protected set; }
        /// <summary>
        /// Derived from the radio buttons rather than stored. Minimise is tested before Maximise,
        /// and Normal is returned when neither is checked. Setting checks the matching button, and
        /// any other value checks Normal. Because VisibilityChanged is raised only from Click,
        /// assigning this property in code does not raise it.
        /// </summary>
        public VisibilityType VisibilityType
        {
            get
            {
                if (MinimiseRadioButton.Checked) return VisibilityType.Minimised;
                if (MaximiseRadioButton.Checked) return VisibilityType.Maximised;
                return VisibilityType.Normal;
            }
            set 
            {
                switch (value)
                {
                    case VisibilityType.Maximised:
                        this.MaximiseRadioButton.Checked = true;
                        break;
                    case VisibilityType.Minimised:
                        this.MinimiseRadioButton.Checked = true;
                        break;
                    case VisibilityType.Normal:
                    default:
                        this.NormalRadioButton.Checked = true;
                        break;

                }
                
            }
        }
        /// <summary>
        /// Tests the hosted control against nine types in turn and returns the Number of the first
        /// match. An unlisted type, or an empty panel where Control is null, gives 0. A new hosted
        /// type needs a line here and in ShowIdentification.
        /// </summary>
        public int TypeNumber
        {
            get
            {
                var control = Control;
                if (control is ComplexChartControl) return (control as ComplexChartControl).Number;
                if (control is EnvironmentAndHistoryControl) return (control as EnvironmentAndHistoryControl).Number;
                if (control is DistributionChartControl) return (control as DistributionChartControl).Number;
                if (control is FittedChartControl) return (control as FittedChartControl).Number;
                if (control is DistributionTableControl) return (control as DistributionTableControl).Number;
                if (control is ResultsChartControl) return (control as ResultsChartControl).Number;
                if (control is XrayDiffractionChartControl) return (control as XrayDiffractionChartControl).Number;
                if (control is ImagesControl) return (control as ImagesControl).Number;
                if (control is OtherParametersControl) return (control as OtherParametersControl).Number;
                return 0;
            }
        }
        /// <summary>
        /// The hosted control is the inner panel's first child, so the control assigned in the
        /// constructor is the one read back; an empty panel reads as null. Writing docks the value
        /// to fill the panel and adds it, and a null value throws before anything is added.
        /// </summary>
        public UserControl Control 
        { 
            get { return (Panel.Controls.Count>0) ? (UserControl)Panel.Controls[0] : null; }
            set
            {
                value.Dock = DockStyle.Fill;
                Panel.Controls.Add(value);
            }
        }

        public ModalityControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the header text from the hosted control's Identification and reuses it for the
        /// three button tooltips. Call it after Control is set: before that, or for an unlisted
        /// type, the label becomes empty and the tooltips read "Minimise ", "" and "Maximise ".
        /// </summary>
        public void ShowIdentification()
        {
            var identification = String.Empty;
            var control = Control;

            if (control is ComplexChartControl) identification = (control as ComplexChartControl).Identification;
            if (control is EnvironmentAndHistoryControl) identification = (control as EnvironmentAndHistoryControl).Identification;
            if (control is DistributionChartControl) identification = (control as DistributionChartControl).Identification;
            if (control is FittedChartControl) identification = (control as FittedChartControl).Identification;
            if (control is DistributionTableControl) identification = (control as DistributionTableControl).Identification;
            if (control is ResultsChartControl) identification = (control as ResultsChartControl).Identification;
            if( control is XrayDiffractionChartControl ) identification = (control as XrayDiffractionChartControl).Identification;
            if( control is ImagesControl ) identification = (control as ImagesControl).Identification;
            if (control is OtherParametersControl) identification = (control as OtherParametersControl).Identification;
            // This overwrites the label text and the minimise-button tooltip that
            // InitializeComponent assigns.
            TypeLabel.Text = identification;

            ToolTip.SetToolTip(this.MinimiseRadioButton, "Minimise " + identification);
            ToolTip.SetToolTip(this.NormalRadioButton, identification);
            ToolTip.SetToolTip(this.MaximiseRadioButton, "Maximise " + identification);
            
        }


        /// <summary>
        /// Shared Click handler for all three radio buttons. The radio group has already moved the
        /// check when Click fires, so VisibilityType already reflects the new choice.
        /// </summary>
        private void VisibilityRadioButtonClick(object sender, EventArgs e)
        {
            if (VisibilityChanged != null) VisibilityChanged(this, e);
        }

        /// <summary>
        /// Disposes the components container, which owns the ToolTip, before the base control
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking follows reverse add order: TopPanel, added last, docks first to a 16-pixel top
        /// strip, and Panel fills the rest. Inside TopPanel the right-docked buttons stack Maximise
        /// at x 344, Normal at 330 and Minimise at 316 across 358 pixels, which leaves the label
        /// 316 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Panel = new System.Windows.Forms.Panel();
            this.MaximiseRadioButton = new System.Windows.Forms.RadioButton();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.MinimiseRadioButton = new System.Windows.Forms.RadioButton();
            this.NormalRadioButton = new System.Windows.Forms.RadioButton();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 16);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(358, 396);
            this.Panel.TabIndex = 1;
            // 
            // MaximiseRadioButton
            // 
            this.MaximiseRadioButton.AutoSize = true;
            this.MaximiseRadioButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.MaximiseRadioButton.Location = new System.Drawing.Point(344, 0);
            this.MaximiseRadioButton.Name = "MaximiseRadioButton";
            this.MaximiseRadioButton.Size = new System.Drawing.Size(14, 16);
            this.MaximiseRadioButton.TabIndex = 3;
            this.MaximiseRadioButton.UseVisualStyleBackColor = true;
            this.MaximiseRadioButton.Click += new System.EventHandler(this.VisibilityRadioButtonClick);
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.TypeLabel);
            this.TopPanel.Controls.Add(this.MinimiseRadioButton);
            this.TopPanel.Controls.Add(this.NormalRadioButton);
            this.TopPanel.Controls.Add(this.MaximiseRadioButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(358, 16);
            this.TopPanel.TabIndex = 0;
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoEllipsis = true;
            this.TypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TypeLabel.Location = new System.Drawing.Point(0, 0);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(316, 16);
            this.TypeLabel.TabIndex = 0;
            this.TypeLabel.Text = "Type";
            // 
            // MinimiseRadioButton
            // 
            this.MinimiseRadioButton.AutoSize = true;
            this.MinimiseRadioButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.MinimiseRadioButton.Location = new System.Drawing.Point(316, 0);
            this.MinimiseRadioButton.Name = "MinimiseRadioButton";
            this.MinimiseRadioButton.Size = new System.Drawing.Size(14, 16);
            this.MinimiseRadioButton.TabIndex = 1;
            this.ToolTip.SetToolTip(this.MinimiseRadioButton, "Hello");
            this.MinimiseRadioButton.UseVisualStyleBackColor = true;
            this.MinimiseRadioButton.Click += new System.EventHandler(this.VisibilityRadioButtonClick);
            // 
            // NormalRadioButton
            // 
            this.NormalRadioButton.AutoSize = true;
            this.NormalRadioButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.NormalRadioButton.Location = new System.Drawing.Point(330, 0);
            this.NormalRadioButton.Name = "NormalRadioButton";
            this.NormalRadioButton.Size = new System.Drawing.Size(14, 16);
            this.NormalRadioButton.TabIndex = 2;
            this.NormalRadioButton.UseVisualStyleBackColor = true;
            this.NormalRadioButton.Click += new System.EventHandler(this.VisibilityRadioButtonClick);
            // 
            // ModalityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.Panel);
            this.Controls.Add(this.TopPanel);
            this.Name = "ModalityControl";
            this.Size = new System.Drawing.Size(358, 412);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
