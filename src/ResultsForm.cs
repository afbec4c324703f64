/*
 * Wraps one ResultsChartControl that fills the window, and exposes its axis expressions, fit
 * option and result methods as members of the form. Each chart event is raised again from the form
 * with the chart's sender and arguments, so owners subscribe to the form rather than to the chart.
 * On load the form restores its bounds and axis expressions from a new UserFile. On close it
 * writes them back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Deep {
    public class ResultsForm : Form {
        private IContainer components;
        private ResultsChartControl ResultsChart;
        public event EventHandler DataPointSelected;
        public event EventHandler AxisChanged;
        public event EventHandler CopyChartToClipboardClick;
        public event EventHandler SaveChartAsJpgClick;
        public event EventHandler PrintChartClick;
        public event EventHandler CopyDataToClipboardClick;
        public event EventHandler SaveDataAsXlsClick;
        public event EventHandler SaveDataAsXmlClick;
        public event EventHandler PrintDataClick;
        /// <summary>
        /// These properties pass straight through to the chart and the form keeps no copy, so reads
        /// reflect the chart's current value.
        /// </summary>
        public string AxisXExpression {
            get { return ResultsChart.AxisXExpression; }
            set { ResultsChart.AxisXExpression = value; }
        }
        public string AxisYExpression {
            get { return ResultsChart.AxisYExpression; }
            set { ResultsChart.AxisYExpression = value; }
        }
        public bool UseExponentialFit {
            get { return ResultsChart.UseExponentialFit; }
            set { ResultsChart.UseExponentialFit = value; }
        }
        public ResultsForm() {
            InitializeComponent();
        }
        public void SetResult(string identification, double valueX, double valueY, string otherValue) {
            ResultsChart.SetResult(identification, valueX, valueY, otherValue);
        }
        public void RemoveResult(string identification) {
            ResultsChart.RemoveResult(identification);
        }
        public void ClearResults() {
            ResultsChart.ClearResults();
        }
        public void CalculateFit() {
            ResultsChart.CalculateFit();
        }
        public void SetSelectedDataPoint(string identification) {
            ResultsChart.SetSelectedDataPoint(identification);
        }
        void ResultsFormLoad(object sender, EventArgs e) {
            // Bounds takes effect here because InitializeComponent sets StartPosition to Manual;
            // otherwise Windows would choose the position.
            UserFile userFile = new UserFile();
            Bounds = userFile.ResultsWindowBounds;
            AxisXExpression = userFile.ResultsXAxisExpression;
            AxisYExpression = userFile.ResultsYAxisExpression;
        }
        void ResultsFormFormClosed(object sender, FormClosedEventArgs e) {
            UserFile userFile = new UserFile();
            // While minimized or maximized, Bounds is not the normal window rectangle, so
            // RestoreBounds is saved instead; a window closed maximized then reopens at its last
            // normal size.
            userFile.ResultsWindowBounds = (WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);
            userFile.ResultsXAxisExpression = AxisXExpression;
            userFile.ResultsYAxisExpression = AxisYExpression;
        }
        /// <summary>
        /// Each handler below forwards one chart event unchanged, and does nothing when no
        /// subscriber is attached to the form.
        /// </summary>
        void ResultsChartDataPointSelected(object sender, EventArgs e) {
            if (DataPointSelected != null) {
                DataPointSelected(sender, e);
            }
        }
        void ResultsChartAxisChanged(object sender, EventArgs e) {
            if (AxisChanged != null) {
                AxisChanged(sender, e);
            }
        }
        void ResultsChartCopyChartToClipboardClick(object sender, EventArgs e) {
            if (CopyChartToClipboardClick != null) {
                CopyChartToClipboardClick(sender, e);
            }
        }
        void ResultsChartSaveChartAsJpgClick(object sender, EventArgs e) {
            if (SaveChartAsJpgClick != null) {
                SaveChartAsJpgClick(sender, e);
            }
        }
        void ResultsChartPrintChartClick(object sender, EventArgs e) {
            if (PrintChartClick != null) {
                PrintChartClick(sender, e);
            }
        }
        void ResultsChartCopyDataToClipboardClick(object sender, EventArgs e) {
            if (CopyDataToClipboardClick != null) {
                CopyDataToClipboardClick(sender, e);
            }
        }
        void ResultsChartSaveDataAsXlsClick(object sender, EventArgs e) {
            if (SaveDataAsXlsClick != null) {
                SaveDataAsXlsClick(sender, e);
            }
        }
        void ResultsChartSaveDataAsXmlClick(object sender, EventArgs e) {
            if (SaveDataAsXmlClick != null) {
                SaveDataAsXmlClick(sender, e);
            }
        }
        void ResultsChartPrintDataClick(object sender, EventArgs e) {
            if (PrintDataClick != null) {
                PrintDataClick(sender, e);
            }
        }
        /// <summary>
        /// Disposes the designer container when present, then lets Form dispose its child controls,
        /// which include the chart.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both axis expressions start blank and are replaced by the saved ones in Load; the
        /// distributed-exponentials fit option is hidden, and ShowInTaskbar is off so this window
        /// gets no taskbar button of its own.
        /// </summary>
        void InitializeComponent() {
            ResultsChart = new ResultsChartControl();
            SuspendLayout();
            ResultsChart.AxisXExpression = "";
            ResultsChart.AxisYExpression = "";
            ResultsChart.BorderStyle = BorderStyle.FixedSingle;
            ResultsChart.Dock = DockStyle.Fill;
            ResultsChart.IsDistributedExponentialsFitOptionHidden = true;
            ResultsChart.Location = new Point(0, 0);
            ResultsChart.Name = "ResultsChart";
            ResultsChart.Number = 0;
            ResultsChart.Size = new Size(680, 522);
            ResultsChart.TabIndex = 4;
            ResultsChart.UseExponentialFit = false;
            ResultsChart.UseLogarithmicAxes = false;
            ResultsChart.DataPointSelected += new EventHandler(ResultsChartDataPointSelected);
            ResultsChart.AxisChanged += new EventHandler(ResultsChartAxisChanged);
            ResultsChart.CopyChartToClipboardClick += new EventHandler(ResultsChartCopyChartToClipboardClick);
            ResultsChart.SaveChartAsJpgClick += new EventHandler(ResultsChartSaveChartAsJpgClick);
            ResultsChart.PrintChartClick += new EventHandler(ResultsChartPrintChartClick);
            ResultsChart.CopyDataToClipboardClick += new EventHandler(ResultsChartCopyDataToClipboardClick);
            ResultsChart.SaveDataAsXlsClick += new EventHandler(ResultsChartSaveDataAsXlsClick);
            ResultsChart.SaveDataAsXmlClick += new EventHandler(ResultsChartSaveDataAsXmlClick);
            ResultsChart.PrintDataClick += new EventHandler(ResultsChartPrintDataClick);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(680, 522);
            Controls.Add(ResultsChart);
            MinimizeBox = false;
            Name = "ResultsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Results";
            FormClosed += new FormClosedEventHandler(ResultsFormFormClosed);
            Load += new EventHandler(ResultsFormLoad);
            ResumeLayout(false);
        }
    }
}
