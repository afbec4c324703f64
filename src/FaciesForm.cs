/*
 * Plots named distributions as line series on a chart and passes user actions to the owner as
 * events. Callers add or replace series with SetDistribution, then call AdjustAxes to fit the X
 * axis to the data on a logarithmic scale. ShowAccumulated is held in a menu item's check state
 * and decides both how SetDistribution scales points and how AdjustAxes bounds Y. Clicking a data
 * point raises SeriesSelected, and clicking the legend's parameter cell opens a one-box menu that
 * edits that column's header. Export and print menu items raise events whose sender is either the
 * chart or a string table built by GetDataAsTable, so subscribers do the actual work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
    public class FaciesForm : Form
    {
        /// <summary>
        /// Raised with the clicked Series as sender, not the form.
        /// </summary>
        public event EventHandler SeriesSelected;

        /// <summary>
        /// Raised after the menu item has toggled its own check, so ShowAccumulated already holds
        /// the new value; existing series keep their old scaling until SetDistribution runs again.
        /// </summary>
        public event EventHandler ShowAccumulatedChanged;

        public event EventHandler SpecialParameterExpressionChanged;

        /// <summary>
        /// Chart events pass FaciesChart as sender; the data events below pass a string[][] from
        /// GetDataAsTable.
        /// </summary>
        public event EventHandler CopyChartToClipboardClick;

        public event EventHandler SaveChartAsJpgClick;

        public event EventHandler PrintChartClick;

        public event EventHandler CopyDataToClipboardClick;

        public event EventHandler SaveDataAsXlsClick;

        public event EventHandler SaveDataAsXmlClick;

        public event EventHandler PrintDataClick;

        /// <summary>
        /// Owns both context menus and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem ShowAccumulatedMenuItem;
        private ToolStripTextBox SpecialParameterExpressionTextBox;
        private ContextMenuStrip LegendContextMenu;
        private ToolStripMenuItem PrintChartMenuItem;
        private ToolStripMenuItem SaveChartAsJpgMenuItem;
        private ToolStripMenuItem CopyChartToClipboardMenuItem;
        private ContextMenuStrip FaciesContextMenu;
        private Chart FaciesChart;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem CopyDataToClipboardMenuItem;
        private ToolStripMenuItem SaveDataAsXlsMenuItem;
        private ToolStripMenuItem SaveDataAsXmlMenuItem;
        private ToolStripMenuItem PrintDataMenuItem;

        /// <summary>
        /// Looks up the area by the name "Facies" given in InitializeComponent; renaming it there
        /// breaks this accessor and the axis accessors built on it.
        /// </summary>
        private ChartArea FaciesChartArea
        {
            get
            { return FaciesChart.ChartAreas["Facies"]; }
        }

        private Axis FaciesAxisX
        {
            get
            { return FaciesChartArea.AxisX; }
        }

        private Axis FaciesAxisY
        {
            get
            { return FaciesChartArea.AxisY; }
        }

        private Legend FaciesLegend
        {
            get
            { return FaciesChart.Legends["Facies"]; }
        }

        /// <summary>
        /// Its cells show each series' "Parameter" custom property, and its header text holds the
        /// expression.
        /// </summary>
        private LegendCellColumn FaciesLegendParameterColumn
        {
            get
            { return FaciesLegend.CellColumns["Parameter"]; }
        }

        /// <summary>
        /// Selection is shown only by border width: 3 when selected, 1 otherwise; a null series is
        /// ignored.
        /// </summary>
        private static void SetIsSelected(Series series, bool value)
        {
            if (series != null)
                series.BorderWidth = (value) ? 3 : 1;
        }

        private static bool SeriesHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.DataPoint;
        }

        /// <summary>
        /// Both the cursor update and the click handler use this test, so the cell name checked
        /// here decides where the parameter editor can open.
        /// </summary>
        private static bool LegendHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                ((LegendCell)htr.SubObject).Name == "LegendCell3";
        }

        /// <summary>
        /// Builds a table with a title row, a row of series names, a row of column headings, and
        /// then one row for each point index. Each series fills two columns, X and Y, and shorter
        /// series are padded with empty cells. With no series the table has no point rows.
        /// </summary>
        private string[][] GetDataAsTable()
        {
            var table = new System.Collections.Generic.List<string[]>();

            table.Add(new[] { Text });

            var row = new System.Collections.Generic.List<string>();

            foreach (var series in FaciesChart.Series)
            {
                // The empty cell pads the name row so each name sits above its series' two
                // columns.
                row.Add(series.Name);
                row.Add(String.Empty);
            }

            table.Add(row.ToArray());

            row.Clear();

            foreach (var series in FaciesChart.Series)
            {
                row.Add(XAxisTitle);
                row.Add((ShowAccumulated) ? "Accumulated" : "Absolute");
            }

            table.Add(row.ToArray());

            row.Clear();

            // Max is evaluated again on each pass; the number of rows equals the longest series,
            // none without series.
            for (int i = 0; i < FaciesChart.Series.Select(s => s.Points.Count).DefaultIfEmpty().Max(); i++)
            {
                foreach (var series in FaciesChart.Series)
                {
                    // Values use the current culture. Example: series A with 3 points and B with 2
                    // give 3 point rows, and the last reads "x, y, empty, empty".
                    row.Add((i < series.Points.Count)
                        ? series.Points[i].XValue.ToString(CultureInfo.CurrentCulture) : String.Empty);
                    row.Add((i < series.Points.Count)
                        ? series.Points[i].YValues[0].ToString(CultureInfo.CurrentCulture) : String.Empty);
                }

                table.Add(row.ToArray());

                row.Clear();
            }

            return table.ToArray();
        }

        /// <summary>
        /// Backed by the menu item's check state, so the property and the menu always agree.
        /// </summary>
        public bool ShowAccumulated
        {
            get
            { return ShowAccumulatedMenuItem.Checked; }
            set
            { ShowAccumulatedMenuItem.Checked = value; }
        }

        /// <summary>
        /// Backed by the legend column's header text, so the stored expression is what the user
        /// sees.
        /// </summary>
        public string SpecialParameterExpression
        {
            get
            { return FaciesLegendParameterColumn.HeaderText; }
            set
            { FaciesLegendParameterColumn.HeaderText = value; }
        }

        public string XAxisTitle
        {
            get
            { return FaciesAxisX.Title; }
            set
            { FaciesAxisX.Title = value; }
        }

        /// <summary>
        /// The default X range of 0.1 to 1.0 holds until AdjustAxes computes one from data.
        /// </summary>
        public FaciesForm()
        {
            InitializeComponent();

            FaciesAxisX.Minimum = 0.1D;
            FaciesAxisX.Maximum = 1.0D;
        }

        /// <summary>
        /// Axes keep their last bounds until AdjustAxes runs again.
        /// </summary>
        public void Clear()
        {
            FaciesChart.Series.Clear();
        }

        /// <summary>
        /// Reuses the series with this name or creates a FastLine series for it. Each Y is divided
        /// by the sum of all Y values. Example: Y values 1 and 3 give 0.25 and 0.75, or 0.25 and
        /// 1.0 when accumulated.
        /// </summary>
        public void SetDistribution(string identification, DataPoint[] distribution)
        {
            var series = FaciesChart.Series.FindByName(identification);

            if (series != null)
            {
                series.Points.Clear();
            }
            else
            {
                series = FaciesChart.Series.Add(identification);

                series.ChartType = SeriesChartType.FastLine;
                series.ToolTip = identification;
            }

            // The sum covers every input point, including those skipped below for a non-positive
            // X.
            double sum = distribution.Sum(d => d.YValues[0]);

            // A zero total leaves the values undivided instead of dividing by zero.
            if (sum == 0.0D)
                sum = 1.0D;

            double accumulated = 0.0D;

            foreach (var data in distribution)
            {
                // Points with X at or below zero are dropped, which keeps them off the logarithmic
                // axis that AdjustAxes sets.
                if (data.XValue > 0.0D)
                {
                    if (!ShowAccumulated)
                    {
                        series.Points.AddXY(data.XValue,
                            data.YValues[0] / sum);
                    }
                    else
                    {
                        // The running total follows the input order, so the caller's order defines
                        // the accumulated curve.
                        series.Points.AddXY(data.XValue,
                            (accumulated += data.YValues[0]) / sum);
                    }
                }
            }
        }

        public void RemoveDistribution(string identification)
        {
            var series = FaciesChart.Series.FindByName(identification);

            if (series != null)
                FaciesChart.Series.Remove(series);
        }

        /// <summary>
        /// Rounds the X range outward to whole powers of ten. Points from 0.03 to 250 give Log10
        /// values of -1.52 and 2.40, which floor and ceiling turn into a Minimum of 0.01 and a
        /// Maximum of 1000. With no points, both infinities remain and the axis turns linear but
        /// keeps its previous bounds.
        /// </summary>
        public void AdjustAxes()
        {
            double xMin = Double.PositiveInfinity;
            double xMax = Double.NegativeInfinity;

            foreach (var series in FaciesChart.Series)
            {
                foreach (var data in series.Points)
                {
                    xMin = Math.Min(xMin, data.XValue);
                    xMax = Math.Max(xMax, data.XValue);
                }
            }

            if (!(Double.IsPositiveInfinity(xMin) || Double.IsNegativeInfinity(xMax)))
            {
                FaciesAxisX.Minimum = Math.Pow(10.0D,
                    Math.Floor(Math.Log10(xMin)));

                FaciesAxisX.Maximum = Math.Pow(10.0D,
                    Math.Ceiling(Math.Log10(xMax)));

                FaciesAxisX.IsLogarithmic = true;
            }
            else
            {
                FaciesAxisX.IsLogarithmic = false;
            }

            // NaN hands the Y bounds back to automatic scaling for absolute values; accumulated
            // mode fixes Y to the range 0 to 1.
            if (!ShowAccumulated)
            {
                FaciesAxisY.Minimum = Double.NaN;
                FaciesAxisY.Maximum = Double.NaN;

                FaciesChart.ResetAutoValues();
            }
            else
            {
                FaciesAxisY.Minimum = 0.0D;
                FaciesAxisY.Maximum = 1.0D;
            }
        }

        /// <summary>
        /// Sets the custom property that the legend's parameter column displays. NaN gives an empty
        /// cell; other values get four significant digits, so 3.14159 shows as 3.142. Unknown names
        /// are ignored.
        /// </summary>
        public void SetSpecialParameter(string identification, double value)
        {
            var series = FaciesChart.Series.FindByName(identification);

            if (series != null)
                series["Parameter"] = (!Double.IsNaN(value)) ?
                    value.ToString("g4", CultureInfo.CurrentCulture) : "";
        }

        /// <summary>
        /// Matches by case-insensitive prefix, so several series can be highlighted at once and
        /// every other series is reset. An empty identification selects all series.
        /// </summary>
        public void SetSelectedSeries(string identification)
        {
            foreach (var series in FaciesChart.Series)
                SetIsSelected(series, series.Name.StartsWith(
                    identification, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A left click on a data point raises SeriesSelected, and a left click on the parameter
        /// cell opens the legend editor at the cursor. A right click anywhere opens the chart menu.
        /// </summary>
        private void FaciesChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var htr = FaciesChart.HitTest(e.X, e.Y);

                if (SeriesHitTest(htr))
                {
                    if (SeriesSelected != null)
                        SeriesSelected(htr.Series, EventArgs.Empty);

                    return;
                }

                if (LegendHitTest(htr))
                {
                    LegendContextMenu.Show(FaciesChart, e.X, e.Y);

                    return;
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                FaciesContextMenu.Show(FaciesChart, e.X, e.Y);
            }
        }

        /// <summary>
        /// Shows a hand cursor over exactly the spots that a left click acts on.
        /// </summary>
        private void FaciesChartMouseMove(object sender, MouseEventArgs e)
        {
            var htr = FaciesChart.HitTest(e.X, e.Y);

            FaciesChart.Cursor =
                (SeriesHitTest(htr) || LegendHitTest(htr)) ?
                Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Reloads the stored expression each time the menu opens, so an edit that was discarded
        /// earlier does not reappear.
        /// </summary>
        private void LegendContextMenuOpened(object sender, EventArgs e)
        {
            SpecialParameterExpressionTextBox.Text = SpecialParameterExpression;
            SpecialParameterExpressionTextBox.Focus();
        }

        /// <summary>
        /// Enter closes through Close and commits the text, and so does clicking away. Escape
        /// closes with the Keyboard reason and discards the edit.
        /// </summary>
        private void LegendContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (e.CloseReason != ToolStripDropDownCloseReason.Keyboard)
            {
                SpecialParameterExpression = SpecialParameterExpressionTextBox.Text;

                if (SpecialParameterExpressionChanged != null)
                    SpecialParameterExpressionChanged(this, EventArgs.Empty);
            }
        }

        private void SpecialParameterExpressionTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // The carriage return is the Enter key.
            if (e.KeyChar == '\r')
                LegendContextMenu.Close();
        }

        private void ShowAccumulatedMenuItemClick(object sender, EventArgs e)
        {
            if (ShowAccumulatedChanged != null)
                ShowAccumulatedChanged(this, EventArgs.Empty);
        }

        private void CopyChartToClipboardMenuItemClick(object sender, EventArgs e)
        {
            if (CopyChartToClipboardClick != null)
                CopyChartToClipboardClick(FaciesChart, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the form caption into the chart's Text before the chart is handed to subscribers.
        /// </summary>
        private void SaveChartAsJpgMenuItemClick(object sender, EventArgs e)
        {
            FaciesChart.Text = Text;

            if (SaveChartAsJpgClick != null)
                SaveChartAsJpgClick(FaciesChart, EventArgs.Empty);
        }

        private void PrintChartMenuItemClick(object sender, EventArgs e)
        {
            FaciesChart.Text = Text;

            if (PrintChartClick != null)
                PrintChartClick(FaciesChart, EventArgs.Empty);
        }

        private void CopyDataToClipboardMenuItemClick(object sender, EventArgs e)
        {
            // Builds a fresh table on each click, so the export reflects the current series and
            // mode.
            if (CopyDataToClipboardClick != null)
                CopyDataToClipboardClick(GetDataAsTable(), EventArgs.Empty);
        }

        private void SaveDataAsXlsMenuItemClick(object sender, EventArgs e)
        {
            if (SaveDataAsXlsClick != null)
                SaveDataAsXlsClick(GetDataAsTable(), EventArgs.Empty);
        }

        private void SaveDataAsXmlMenuItemClick(object sender, EventArgs e)
        {
            if (SaveDataAsXmlClick != null)
                SaveDataAsXmlClick(GetDataAsTable(), EventArgs.Empty);
        }

        private void PrintDataMenuItemClick(object sender, EventArgs e)
        {
            if (PrintDataClick != null)
                PrintDataClick(GetDataAsTable(), EventArgs.Empty);
        }

        /// <summary>
        /// Disposing components releases both context menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the chart with its area and legend named "Facies", plus both menus. The names
        /// "Facies" and "Parameter" set here are the keys the lookup properties use. The parameter
        /// column's text template reads the custom property that SetSpecialParameter writes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendCellColumn legendCellColumn1 = new System.Windows.Forms.DataVisualization.Charting.LegendCellColumn();
            System.Windows.Forms.DataVisualization.Charting.LegendCellColumn legendCellColumn2 = new System.Windows.Forms.DataVisualization.Charting.LegendCellColumn();
            System.Windows.Forms.DataVisualization.Charting.LegendCellColumn legendCellColumn3 = new System.Windows.Forms.DataVisualization.Charting.LegendCellColumn();
            this.FaciesChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.FaciesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowAccumulatedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LegendContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SpecialParameterExpressionTextBox = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.FaciesChart)).BeginInit();
            this.FaciesContextMenu.SuspendLayout();
            this.LegendContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // FaciesChart
            // 
            chartArea1.AxisY.Title = "Normalised";
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "Facies";
            this.FaciesChart.ChartAreas.Add(chartArea1);
            this.FaciesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BorderColor = System.Drawing.Color.Black;
            legendCellColumn1.ColumnType = System.Windows.Forms.DataVisualization.Charting.LegendCellColumnType.SeriesSymbol;
            legendCellColumn1.Name = "Symbol";
            legendCellColumn2.HeaderText = "Name";
            legendCellColumn2.Name = "Name";
            legendCellColumn3.Name = "Parameter";
            legendCellColumn3.Text = "#CUSTOMPROPERTY(Parameter)";
            legendCellColumn3.ToolTip = "Left-click to change parameter";
            legend1.CellColumns.Add(legendCellColumn1);
            legend1.CellColumns.Add(legendCellColumn2);
            legend1.CellColumns.Add(legendCellColumn3);
            legend1.Name = "Facies";
            this.FaciesChart.Legends.Add(legend1);
            this.FaciesChart.Location = new System.Drawing.Point(0, 0);
            this.FaciesChart.Name = "FaciesChart";
            this.FaciesChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            this.FaciesChart.Size = new System.Drawing.Size(523, 469);
            this.FaciesChart.TabIndex = 0;
            this.FaciesChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FaciesChartMouseClick);
            this.FaciesChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FaciesChartMouseMove);
            // 
            // FaciesContextMenu
            // 
            this.FaciesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowAccumulatedMenuItem,
            this.ToolStripSeparator1,
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator2,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
            this.FaciesContextMenu.Name = "TableContextMenu";
            this.FaciesContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.FaciesContextMenu.Size = new System.Drawing.Size(194, 192);
            // 
            // ShowAccumulatedMenuItem
            // 
            this.ShowAccumulatedMenuItem.CheckOnClick = true;
            this.ShowAccumulatedMenuItem.Name = "ShowAccumulatedMenuItem";
            this.ShowAccumulatedMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ShowAccumulatedMenuItem.Text = "Show accumulated";
            this.ShowAccumulatedMenuItem.Click += new System.EventHandler(this.ShowAccumulatedMenuItemClick);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(190, 6);
            // 
            // CopyChartToClipboardMenuItem
            // 
            this.CopyChartToClipboardMenuItem.Name = "CopyChartToClipboardMenuItem";
            this.CopyChartToClipboardMenuItem.Size = new System.Drawing.Size(193, 22);
            this.CopyChartToClipboardMenuItem.Text = "Copy chart to clipboard";
            this.CopyChartToClipboardMenuItem.Click += new System.EventHandler(this.CopyChartToClipboardMenuItemClick);
            // 
            // SaveChartAsJpgMenuItem
            // 
            this.SaveChartAsJpgMenuItem.Name = "SaveChartAsJpgMenuItem";
            this.SaveChartAsJpgMenuItem.Size = new System.Drawing.Size(193, 22);
            this.SaveChartAsJpgMenuItem.Text = "Save chart in JPG format";
            this.SaveChartAsJpgMenuItem.Click += new System.EventHandler(this.SaveChartAsJpgMenuItemClick);
            // 
            // PrintChartMenuItem
            // 
            this.PrintChartMenuItem.Name = "PrintChartMenuItem";
            this.PrintChartMenuItem.Size = new System.Drawing.Size(193, 22);
            this.PrintChartMenuItem.Text = "Print chart";
            this.PrintChartMenuItem.Click += new System.EventHandler(this.PrintChartMenuItemClick);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(190, 6);
            // 
            // CopyDataToClipboardMenuItem
            // 
            this.CopyDataToClipboardMenuItem.Name = "CopyDataToClipboardMenuItem";
            this.CopyDataToClipboardMenuItem.Size = new System.Drawing.Size(193, 22);
            this.CopyDataToClipboardMenuItem.Text = "Copy data to clipboard";
            this.CopyDataToClipboardMenuItem.Click += new System.EventHandler(this.CopyDataToClipboardMenuItemClick);
            // 
            // SaveDataAsXlsMenuItem
            // 
            this.SaveDataAsXlsMenuItem.Name = "SaveDataAsXlsMenuItem";
            this.SaveDataAsXlsMenuItem.Size = new System.Drawing.Size(193, 22);
            this.SaveDataAsXlsMenuItem.Text = "Save data in XLS format";
            this.SaveDataAsXlsMenuItem.Click += new System.EventHandler(this.SaveDataAsXlsMenuItemClick);
            // 
            // SaveDataAsXmlMenuItem
            // 
            this.SaveDataAsXmlMenuItem.Name = "SaveDataAsXmlMenuItem";
            this.SaveDataAsXmlMenuItem.Size = new System.Drawing.Size(193, 22);
            this.SaveDataAsXmlMenuItem.Text = "Save data in XML format";
            this.SaveDataAsXmlMenuItem.Click += new System.EventHandler(this.SaveDataAsXmlMenuItemClick);
            // 
            // PrintDataMenuItem
            // 
            this.PrintDataMenuItem.Enabled = false;
            this.PrintDataMenuItem.Name = "PrintDataMenuItem";
            this.PrintDataMenuItem.Size = new System.Drawing.Size(193, 22);
            this.PrintDataMenuItem.Text = "Print data";
            this.PrintDataMenuItem.Click += new System.EventHandler(this.PrintDataMenuItemClick);
            // 
            // LegendContextMenu
            // 
            this.LegendContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpecialParameterExpressionTextBox});
            this.LegendContextMenu.Name = "LegendContextMenu";
            this.LegendContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.LegendContextMenu.ShowImageMargin = false;
            this.LegendContextMenu.Size = new System.Drawing.Size(136, 27);
            this.LegendContextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.LegendContextMenuClosed);
            this.LegendContextMenu.Opened += new System.EventHandler(this.LegendContextMenuOpened);
            // 
            // SpecialParameterExpressionTextBox
            // 
            this.SpecialParameterExpressionTextBox.Name = "SpecialParameterExpressionTextBox";
            this.SpecialParameterExpressionTextBox.Size = new System.Drawing.Size(100, 21);
            this.SpecialParameterExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SpecialParameterExpressionTextBoxKeyPress);
            // 
            // FaciesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 469);
            this.Controls.Add(this.FaciesChart);
            this.MinimizeBox = false;
            this.Name = "FaciesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.FaciesChart)).EndInit();
            this.FaciesContextMenu.ResumeLayout(false);
            this.LegendContextMenu.ResumeLayout(false);
            this.LegendContextMenu.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
