/*
 * A WinForms user control that plots one point per named result on a chart, draws a fitted
 * straight line or single exponential through the points that are not excluded, and shows the fit
 * parameters in the legend. Callers add points with SetResult, then call CalculateFit.
 * CalculateFit redraws the "Line" series, rewrites legend items 1 to 3, and applies the log-axis
 * setting. Mouse clicks open context menus for excluding a point, editing an axis title, copying a
 * calibration formula, and chart-wide options. Export, print, axis and fit actions are raised as
 * events for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
    public class ResultsChartControl : UserControl
    {
        /// <summary>
        /// Owns the four context menus, so disposing the control disposes them too.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Holds one series per result, named by its identification, plus the designer-made "Line"
        /// series for the fitted curve.
        /// </summary>
        private Chart ResultsChart;
        private ContextMenuStrip DataPointContextMenu;
        private ToolStripMenuItem ExcludedMenuItem;
        private ContextMenuStrip AxisContextMenu;
        /// <summary>
        /// Edits the title of the axis stored in AxisContextMenu.Tag; its item list is loaded from
        /// and saved back to UserFile.ResultsAxisTitles.
        /// </summary>
        private ToolStripComboBox AxisExpressionsComboBox;
        private ToolStripMenuItem AddToListMenuItem;
        private ToolStripMenuItem DeleteFromListMenuItem;
        private ContextMenuStrip LegendContextMenu;
        private ToolStripTextBox CalibrationTextBox;
        private ToolStripMenuItem CopyCalibrationToClipboardMenuItem;
        private ContextMenuStrip ChartContextMenu;
        private ToolStripMenuItem UseLogAxesMenuItem;
        private ToolStripMenuItem ExponentialFitMenuItem;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem CopyChartToClipboardMenuItem;
        private ToolStripMenuItem SaveChartAsJpgMenuItem;
        private ToolStripMenuItem PrintChartMenuItem;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem CopyDataToClipboardMenuItem;
        private ToolStripMenuItem SaveDataAsXlsMenuItem;
        private ToolStripMenuItem SaveDataAsXmlMenuItem;
        private ToolStripMenuItem PrintDataMenuItem;
        private ToolStripMenuItem DistributedExponentialsFitMenuItem;
        private ToolStripSeparator ToolStripSeparator3;

        public ResultsChartControl()
        {
            InitializeComponent();
        }

        #region Properties

        #region Result Chart

        /// <summary>
        /// The designer names the chart area and the legend "Results", and these lookups depend on
        /// those names.
        /// </summary>
        private ChartArea ResultsChartArea
        {
            get { return ResultsChart.ChartAreas["Results"]; }
        }

        private Axis AxisX
        {
            get { return ResultsChartArea.AxisX; }
        }

        private Axis AxisY
        {
            get { return ResultsChartArea.AxisY; }
        }

        private Series LineSeries
        {
            get { return ResultsChart.Series["Line"]; }
        }

        private Legend ResultsLegend
        {
            get { return ResultsChart.Legends["Results"]; }
        }

        /// <summary>
        /// Exclusion is stored only in the marker colour: a transparent fill marks an excluded
        /// point, so any other code that changes MarkerColor also changes this flag.
        /// </summary>
        private static bool GetIsExcluded(Series series)
        {
            return series != null && series.MarkerColor == Color.Transparent;
        }

        private static void SetIsExcluded(Series series, bool value)
        {
            if (series != null)
            {
                // Color.Empty lets the chart palette choose the colour again when a point is
                // re-included.
                series.MarkerColor = value ? Color.Transparent : Color.Empty;
                series.MarkerBorderColor = value ? Color.Black : Color.Empty;
            }
        }

        private static void SetIsSelected(Series series, bool value)
        {
            if (series != null)
            {
                // A selected point is drawn with a marker of size 9; every other point uses size
                // 5.
                series.MarkerSize = value ? 9 : 5;
            }
        }
        #endregion

        #region Hit test

        private bool DataPointHitTest(HitTestResult htr)
        {
            // Points on the fitted line also report DataPoint, so they are filtered out here; only
            // result series count as clickable points.
            return htr != null && htr.ChartElementType == ChartElementType.DataPoint && htr.Series != LineSeries;
        }

        private static bool AxisHitTest(HitTestResult htr)
        {
            return htr != null && (htr.ChartElementType == ChartElementType.Axis || htr.ChartElementType == ChartElementType.AxisLabels || htr.ChartElementType == ChartElementType.AxisTitle || htr.ChartElementType == ChartElementType.TickMarks);
        }

        private static bool LegendHitTest(HitTestResult htr)
        {
            return htr != null && (
                htr.ChartElementType == ChartElementType.LegendArea ||
                htr.ChartElementType == ChartElementType.LegendHeader ||
                htr.ChartElementType == ChartElementType.LegendItem ||
                htr.ChartElementType == ChartElementType.LegendTitle
                );
        }
        #endregion

        public event EventHandler DataPointSelected;

        public event EventHandler DataPointExcludedChanged;

        public event MouseEventHandler DistributedExponentialsFitSelected;

        public event EventHandler AxisChanged;

        public event EventHandler FitChanged;

        public event EventHandler CopyChartToClipboardClick;

        public event EventHandler SaveChartAsJpgClick;

        public event EventHandler PrintChartClick;

        public event EventHandler CopyDataToClipboardClick;

        public event EventHandler SaveDataAsXlsClick;

        public event EventHandler SaveDataAsXmlClick;

        public event EventHandler PrintDataClick;

        /// <summary>
        /// This maps to Enabled, so the menu item stays visible but greyed out when the property is
        /// true.
        /// </summary>
        public bool IsDistributedExponentialsFitOptionHidden
        {
            get { return !DistributedExponentialsFitMenuItem.Enabled; }
            set { DistributedExponentialsFitMenuItem.Enabled = !value; }
        }

        public int Number { get; set; }

        public string Identification
        {
            // For example, Number 3 gives "Results.3", while Number 0 or a negative number gives
            // "Results".
            get { return "Results" + (Number > 0 ? "." + Number : string.Empty); }
        }

        /// <summary>
        /// The axis title is the expression itself, so setting this property changes the visible
        /// title directly.
        /// </summary>
        public string AxisXExpression
        {
            get { return AxisX.Title; }
            set { AxisX.Title = value; }
        }

        public string AxisYExpression
        {
            get { return AxisY.Title; }
            set { AxisY.Title = value; }
        }

        public bool UseLogarithmicAxes
        {
            get { return UseLogAxesMenuItem.Checked; }
            set { UseLogAxesMenuItem.Checked = value; }
        }

        public bool UseExponentialFit
        {
            get { return ExponentialFitMenuItem.Checked; }
            set { ExponentialFitMenuItem.Checked = value; }
        }

        public string SelectedDataPointName { get; private set; }

        /// <summary>
        /// The name matches if it is a case-insensitive prefix of a parameter name, so "time"
        /// returns the time constant. The checks run in order, so an empty name returns the first
        /// parameter of the current fit. The value is parsed back from the legend text, which
        /// AddParameter wrote with four significant digits.
        /// </summary>
        public double GetParameter(string name)
        {
            if (UseExponentialFit)
            {
                if ("Offset".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[1].Cells[1].Text.Parse(double.NaN);
                }
                if ("HalfAmplitude".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[2].Cells[1].Text.Parse(double.NaN);
                }
                if ("TimeConstant".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[3].Cells[1].Text.Parse(double.NaN);
                }
            }
            else
            {
                if ("Slope".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[1].Cells[1].Text.Parse(double.NaN);
                }
                if ("Intercept".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[2].Cells[1].Text.Parse(double.NaN);
                }
                if ("Correlation".StartsWith(name, StringComparison.OrdinalIgnoreCase))
                {
                    return ResultsLegend.CustomItems[3].Cells[1].Text.Parse(double.NaN);
                }
            }
            // A name that matches none of the current fit's parameters yields NaN, including a
            // linear-fit name asked for while the exponential fit is active.
            return double.NaN;
        }

        /// <summary>
        /// Each tuple holds (excluded, name, x, y) taken from a series' single point. Series with
        /// no point are left out; SetResult creates those for NaN values, for values that cannot go
        /// on log axes, or for values that overflow.
        /// </summary>
        public Tuple<bool, string, double, double>[] GetResults()
        {
            var results = new List<Tuple<bool, string, double, double>>();
            foreach (Series series in ResultsChart.Series)
            {
                if (series != LineSeries && series.Points.Count > 0)
                {
                    results.Add(Tuple.Create(GetIsExcluded(series), series.Name, series.Points[0].XValue, series.Points[0].YValues[0]));
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// Row 0 holds the identification, row 1 the column headers, then one row per result.
        /// Excluded results are included, and numbers use the current culture.
        /// </summary>
        private string[][] GetDataAsTable()
        {
            var table = new List<string[]>();
            table.Add(new string[] { Identification });
            table.Add(new string[] { "Name", AxisXExpression, AxisYExpression });
            foreach (var row in GetResults().Select(t => new { name = t.Item2, x = t.Item3, y = t.Item4 }))
            {
                table.Add(new string[] { row.name, row.x.ToString(CultureInfo.CurrentCulture), row.y.ToString(CultureInfo.CurrentCulture) });
            }
            return table.ToArray();
        }
        #endregion

        #region Chart setup

        /// <summary>
        /// A result keeps the same series across calls; its old point is cleared first, so each
        /// series holds at most one point.
        /// </summary>
        public void SetResult(string identification, double valueX, double valueY, string otherValue)
        {
            Series series = ResultsChart.Series.FindByName(identification);
            if (series != null)
            {
                series.Points.Clear();
            }
            else
            {
                series = new Series(identification);

                series.ChartType = SeriesChartType.FastPoint;
                series.MarkerStyle = MarkerStyle.Circle;
                ResultsChart.Series.Add(series);
            }
            if (!double.IsNaN(valueX) && !double.IsNaN(valueY))
            {
                // Logarithmic axes cannot show zero or negative values, so such points are left
                // off the chart while the series and its tooltip remain.
                if (!UseLogarithmicAxes || (valueX > 0 && valueY > 0))
                {
                    try
                    {
                        // The chart stores the values as decimals. Infinities and magnitudes
                        // beyond the decimal range throw OverflowException, and the point is then
                        // skipped.
                        series.Points.AddXY((decimal)valueX, (decimal)valueY);
                    }
                    catch (OverflowException)
                    {
                    }
                }
            }
            // #VALX and #VALY are chart keywords filled in with the point's values; G4 shows four
            // significant digits.
            series.ToolTip = identification + "\nX=#VALX{G4}\nY=#VALY{G4}\n" + otherValue;
        }

        public void RemoveResult(string identification)
        {
            Series series = ResultsChart.Series.FindByName(identification);
            if (series != null)
            {
                ResultsChart.Series.Remove(series);
            }
        }

        public void ClearResults()
        {
            // The fitted line's series stays, emptied; the results' series go.
            foreach (var series in ResultsChart.Series.Where(s => s != LineSeries).ToArray())
                ResultsChart.Series.Remove(series);
            // The line series is emptied but kept, since the Line property and the hit tests look
            // it up by name.
            LineSeries.Points.Clear();
            AxisX.Title = AxisY.Title = string.Empty;
            ClearParameters();
        }

        /// <summary>
        /// Appends a two-cell legend row: the name on the left and the value on the right. NaN is
        /// shown as empty text. The row's tooltip shows the model of the current fit.
        /// </summary>
        private void AddParameter(string name, double value)
        {
            var item = new LegendItem();
            
            item.Cells.Add(LegendCellType.Text, name, ContentAlignment.MiddleLeft);
            item.Cells.Add(LegendCellType.Text, !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty, ContentAlignment.MiddleRight);
            item.ToolTip = UseExponentialFit ? "y = -2 * m0 * e ^ (-x / t) +c" : "y = m * x + c";
            ResultsLegend.CustomItems.Add(item);
        }

        private void ClearParameters()
        {
            // The loop stops above index 0 to keep the designer's "Excluded" legend item.
            // Parameters therefore always sit at indices 1 to 3, which GetParameter and
            // LegendContextMenuOpened read.
            for (int i = ResultsLegend.CustomItems.Count - 1; i > 0; i--)
            {
                ResultsLegend.CustomItems.RemoveAt(i);
            }
        }

        /// <summary>
        /// This is a least-squares line fit. The "variance" values are sums of squared deviations,
        /// not divided by count; the ratios below do not need that division. Worked example: for
        /// (1,2), (2,4), (3,6), varianceX = 14 - 36/3 = 2, varianceY = 56 - 144/3 = 8 and
        /// covariance = 28 - 72/3 = 4. That gives slope 2, intercept (12 - 2*6)/3 = 0 and r^2 =
        /// 16/2/8 = 1.
        /// </summary>
        private static void LinearFit(Tuple<double, double>[] data, ref double slope, ref double intercept, ref double correlation)
        {
            var points = data.Select(t => new { x = t.Item1, y = t.Item2 }).ToArray();

            int count = 0;
            double sumX = 0;
            double sumY = 0;
            double sumXX = 0;
            double sumYY = 0;
            double sumXY = 0;
            foreach (var point in points)
            {
                count++;
                sumX += point.x;
                sumY += point.y;
                sumXX += point.x * point.x;
                sumYY += point.y * point.y;
                sumXY += point.x * point.y;
            }

            // With no points, count is 0 and all three outputs become NaN. With one point, or all
            // x values equal, varianceX is 0 and the slope is not finite.
            double varianceX = sumXX - sumX * sumX / count;
            double varianceY = sumYY - sumY * sumY / count;
            double covariance = sumXY - sumX * sumY / count;
            slope = covariance / varianceX;
            intercept = (sumY - slope * sumX) / count;
            correlation = covariance * covariance / varianceX / varianceY;
        }

        public void SetFittedLine(Tuple<double, double>[] line)
        {
            var points = line.Select(p => new { x = p.Item1, y = p.Item2 }).ToArray();

            LineSeries.Points.Clear();
            // The points are sorted by x because a FastLine joins points in the order they were
            // added.
            foreach (var point in points.OrderBy(p => p.x))
            {
                // These are the same log-axis and overflow filters as in SetResult, so the curve
                // is only drawn where the points can also be drawn.
                if (!UseLogarithmicAxes || (point.x > 0 && point.y > 0))
                {
                    try
                    {
                        LineSeries.Points.AddXY((decimal)point.x, (decimal)point.y);
                    }
                    catch (OverflowException)
                    {
                    }
                }
            }
        }

        public void CalculateFit()
        {
            // The fit uses only the points that are not excluded, but the curve is evaluated at
            // every point's x, excluded ones included.
            var items = GetResults().Select(t => new { excluded = t.Item1, x = t.Item3, y = t.Item4 }).ToArray();
            if (UseExponentialFit)
            {
                Tuple<bool, double, double, double, string> fit = Fitting.SingleExponentialFit(items.Where(a => !a.excluded).Select(a => Tuple.Create(a.x, a.y)).ToArray());
                var f = new { isOk = fit.Item1, offset = fit.Item2, M0 = fit.Item3, inverseT1 = fit.Item4, reason = fit.Item5 };
                // The model is y = -2 * M0 * e^(-x * inverseT1) + offset. For example, M0 = 1,
                // inverseT1 = 0.5 and offset = 3 give y = 1 at x = 0 and y tends towards 3 as x
                // grows.
                if (f.isOk) SetFittedLine(items.Select(a => Tuple.Create(a.x, -2 * f.M0 * Math.Exp(-a.x * f.inverseT1) + f.offset)).ToArray());
                else
                {
                    // When the fit fails, the line is emptied and the reason is shown. The
                    // parameters returned with the failed result are still written to the legend
                    // below.
                    SetFittedLine(new Tuple<double, double>[] { });
                    MessageBox.Show(
                        f.reason,
                        "Exponential fit",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                // The parameters must be added in this order, because GetParameter and the
                // calibration text read them by legend index 1, 2, 3.
                ClearParameters();
                AddParameter("Offset (c)", f.offset);
                AddParameter("Half amplitude (m0)", f.M0);
                AddParameter("Time constant (1/t)", f.inverseT1);
            }
            else
            {
                // These start as NaN and are overwritten by LinearFit.
                double slope = double.NaN;
                double intercept = double.NaN;
                double correlation = double.NaN;

                LinearFit(items.Where(a => !a.excluded).Select(a => Tuple.Create(a.x, a.y)).ToArray(), ref slope, ref intercept, ref correlation);
                SetFittedLine(items.Select(a => Tuple.Create(a.x, a.x * slope + intercept)).ToArray());
                ClearParameters();
                AddParameter("Slope (m)", slope);
                AddParameter("Intercept (c)", intercept);
                AddParameter("Correlation (r^2)", correlation);
            }
            // When no series has any point, one point at (1,1) is added to the line. Both values
            // are positive, so it is also valid on logarithmic axes.
            if (!ResultsChart.Series.Any(s => s.Points.Any()))
            {
                LineSeries.Points.AddXY(1d, 1d);
            }
            // The log setting reaches the axes only here, after the data has been filtered.
            // Toggling UseLogarithmicAxes has no visible effect until CalculateFit runs.
            AxisX.IsLogarithmic = AxisY.IsLogarithmic = UseLogarithmicAxes;
        }
        #endregion

        #region Data point selection

        /// <summary>
        /// The name is compared case-insensitively against every result series, so at most matching
        /// series are enlarged and all others return to normal size.
        /// </summary>
        public void SetSelectedDataPoint(string identification)
        {
            foreach (Series series in ResultsChart.Series)
            {
                if (series != LineSeries)
                {
                    SetIsSelected(series, identification.Equals(series.Name, StringComparison.OrdinalIgnoreCase));
                }
            }
        }
        #endregion

        #region Data point context menu

        public bool GetIsExcludedDataPoint(string identification)
        {
            Series series = ResultsChart.Series.FindByName(identification);
            return series != null && GetIsExcluded(series);
        }

        public void SetIsExcludedDataPoint(string identification, bool isExcluded)
        {
            Series series = ResultsChart.Series.FindByName(identification);
            if (series != null) SetIsExcluded(series, isExcluded);
        }
        #endregion

        #region Event handlers

        private void ResultsChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Left-click raises DataPointSelected for a point, or opens the axis or legend
                // menu. Right-click opens the point menu on a point and the chart menu anywhere
                // else.
                HitTestResult htr = ResultsChart.HitTest(e.X, e.Y);
                if (DataPointHitTest(htr))
                {
                    if (DataPointSelected != null)
                    {
                        // The sender is the clicked Series, not this control, so handlers read the
                        // result name from it.
                        DataPointSelected(htr.Series, EventArgs.Empty);
                    }
                }
                else
                {
                    if (AxisHitTest(htr))
                    {
                        // The clicked Axis is kept in Tag so the menu's handlers know which axis
                        // title to edit.
                        AxisContextMenu.Tag = htr.Axis;
                        AxisContextMenu.Show(ResultsChart, e.X, e.Y);
                    }
                    else if (LegendHitTest(htr))
                    {
                        LegendContextMenu.Show(ResultsChart, e.X, e.Y);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                HitTestResult htr = ResultsChart.HitTest(e.X, e.Y);
                if (DataPointHitTest(htr))
                {
                    // The menu's handlers read the series back from Tag, so it must be set before
                    // the menu is shown.
                    DataPointContextMenu.Tag = htr.Series;
                    DataPointContextMenu.Show(ResultsChart, e.X, e.Y);
                }
                else
                {
                    ChartContextMenu.Show(ResultsChart, e.X, e.Y);
                }
            }
        }

        private void ResultsChartMouseMove(object sender, MouseEventArgs e)
        {
            HitTestResult htr = ResultsChart.HitTest(e.X, e.Y);
            // The hand cursor appears exactly over the elements that ResultsChartMouseClick reacts
            // to.
            ResultsChart.Cursor = DataPointHitTest(htr) || AxisHitTest(htr) || LegendHitTest(htr) ? Cursors.Hand : Cursors.Default;
        }

        private void DataPointContextMenuOpened(object sender, EventArgs e)
        {
            ExcludedMenuItem.Checked = GetIsExcluded((Series)DataPointContextMenu.Tag);
        }

        /// <summary>
        /// The fit is recalculated before SelectedDataPointName is set and the event is raised, so
        /// handlers already see the new fit parameters.
        /// </summary>
        private void ExcludedMenuItemClick(object sender, EventArgs e)
        {
            Series series = (Series)DataPointContextMenu.Tag;
            SetIsExcluded(series, !GetIsExcluded(series));
            CalculateFit();
            SelectedDataPointName = series.Name;
            if (DataPointExcludedChanged != null)
            {
                DataPointExcludedChanged(this, EventArgs.Empty);
            }
        }

        private void AxisContextMenuOpened(object sender, EventArgs e)
        {
            AxisExpressionsComboBox.Items.Clear();
            // A fresh UserFile supplies the stored list of axis titles each time the menu opens.
            AxisExpressionsComboBox.Items.AddRange(new UserFile().ResultsAxisTitles);
            AxisExpressionsComboBox.Text = ((Axis)AxisContextMenu.Tag).Title;
            AxisExpressionsComboBox.Focus();
        }

        private void AxisContextMenuClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Clicking Add or Delete would normally close the menu; cancelling that keeps it open
            // so the combo box can still be edited.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        private void AxisContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The edited list, including any additions and deletions, is written back on every
            // close.
            new UserFile().ResultsAxisTitles = AxisExpressionsComboBox.Items.OfType<string>().ToArray();
        }

        private void AxisExpressionsComboBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the typed text to the axis in Tag at once. The menu stays open.
            if (e.KeyChar == '\r')
            {
                ((Axis)AxisContextMenu.Tag).Title = AxisExpressionsComboBox.Text;
                if (AxisChanged != null)
                {
                    AxisChanged(this, EventArgs.Empty);
                }
            }
        }

        private void AddToListMenuItemClick(object sender, EventArgs e)
        {
            string expression = AxisExpressionsComboBox.Text;
            // Empty text and titles already in the list (matched exactly) are not added.
            if (!string.IsNullOrEmpty(expression) && !AxisExpressionsComboBox.Items.Contains(expression))
            {
                AxisExpressionsComboBox.Items.Add(expression);
            }
        }

        private void DeleteFromListMenuItemClick(object sender, EventArgs e)
        {
            // Text that is not in the list leaves the list unchanged.
            AxisExpressionsComboBox.Items.Remove(AxisExpressionsComboBox.Text);
        }

        /// <summary>
        /// This reads legend items 1 to 3, so CalculateFit must have run first. For example, a
        /// slope of 2 and an intercept of 0.5 give "x * 2 + 0.5".
        /// </summary>
        private void LegendContextMenuOpened(object sender, EventArgs e)
        {
            if (UseExponentialFit)
            {
                CalibrationTextBox.Text =
                    "-2 * " + ResultsLegend.CustomItems[2].Cells[1].Text +
                    " * e ^ (-x * " + ResultsLegend.CustomItems[3].Cells[1].Text +
                    ") + " + ResultsLegend.CustomItems[1].Cells[1].Text;
            }
            else
            {
                CalibrationTextBox.Text =
                    "x * " + ResultsLegend.CustomItems[1].Cells[1].Text +
                    " + " + ResultsLegend.CustomItems[2].Cells[1].Text;
            }
            CalibrationTextBox.Focus();
        }

        private void CopyCalibrationToClipboardMenuItemClick(object sender, EventArgs e)
        {
            Clipboard.SetText(CalibrationTextBox.Text);
        }

        private void DistributedExponentialsFitMenuItemClick(object sender, EventArgs e)
        {
            if (DistributedExponentialsFitSelected != null)
            {
                // The context menu's Left and Top are passed as the mouse position, so the handler
                // can place its own window near the menu.
                DistributedExponentialsFitSelected(this, new MouseEventArgs(MouseButtons.None, 0, ChartContextMenu.Left, ChartContextMenu.Top, 0));
            }
        }

        private void UseLogAxesMenuItemClick(object sender, EventArgs e)
        {
            // Only the menu check mark and the event change here. The host must call SetResult and
            // CalculateFit again for the axes and filtered points to follow.
            UseLogarithmicAxes = !UseLogarithmicAxes;
            if (AxisChanged != null)
            {
                AxisChanged(this, EventArgs.Empty);
            }
        }

        private void ExponentialFitMenuItemClick(object sender, EventArgs e)
        {
            // The toggle comes first so that CalculateFit and the FitChanged handlers see the new
            // model.
            UseExponentialFit = !UseExponentialFit;
            CalculateFit();
            if (FitChanged != null)
            {
                FitChanged(this, EventArgs.Empty);
            }
        }

        private void CopyChartToClipboardMenuItemClick(object sender, EventArgs e)
        {
            if (CopyChartToClipboardClick != null)
            {
                // The chart is passed as the sender so the handler can render it.
                CopyChartToClipboardClick(ResultsChart, EventArgs.Empty);
            }
        }

        private void SaveChartAsJpgMenuItemClick(object sender, EventArgs e)
        {
            if (SaveChartAsJpgClick != null)
            {
                // The chart's Text carries the identification to the handler, for example as a
                // file or page name.
                ResultsChart.Text = Identification;
                SaveChartAsJpgClick(ResultsChart, EventArgs.Empty);
            }
        }

        private void PrintChartMenuItemClick(object sender, EventArgs e)
        {
            if (PrintChartClick != null)
            {
                ResultsChart.Text = Identification;
                PrintChartClick(ResultsChart, EventArgs.Empty);
            }
        }

        private void CopyDataToClipboardMenuItemClick(object sender, EventArgs e)
        {
            if (CopyDataToClipboardClick != null)
            {
                // The sender is the string table from GetDataAsTable, not this control.
                CopyDataToClipboardClick(GetDataAsTable(), EventArgs.Empty);
            }
        }

        private void SaveDataAsXlsMenuItemClick(object sender, EventArgs e)
        {
            if (SaveDataAsXlsClick != null)
            {
                SaveDataAsXlsClick(GetDataAsTable(), EventArgs.Empty);
            }
        }

        private void SaveDataAsXmlMenuItemClick(object sender, EventArgs e)
        {
            if (SaveDataAsXmlClick != null)
            {
                SaveDataAsXmlClick(GetDataAsTable(), EventArgs.Empty);
            }
        }

        private void PrintDataMenuItemClick(object sender, EventArgs e)
        {
            if (PrintDataClick != null)
            {
                PrintDataClick(GetDataAsTable(), EventArgs.Empty);
            }
        }
        #endregion

        #region Generated code

        /// <summary>
        /// The components container owns the context menus, so they are disposed here with it.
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
        /// Designer-built layout. The chart area and legend are named "Results" and the curve
        /// series "Line", names the properties above depend on. Legend item 0, "Excluded", is the
        /// one ClearParameters keeps. The Line series starts with two points at (1,1). The Print
        /// data item starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, 1D);
            this.ResultsChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.DataPointContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExcludedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AxisExpressionsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.AddToListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteFromListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LegendContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CalibrationTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.CopyCalibrationToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DistributedExponentialsFitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.UseLogAxesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExponentialFitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ResultsChart)).BeginInit();
            this.DataPointContextMenu.SuspendLayout();
            this.AxisContextMenu.SuspendLayout();
            this.LegendContextMenu.SuspendLayout();
            this.ChartContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ResultsChart
            // 
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.ToolTip = "Left-click to change x-axis";
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.ToolTip = "Left-click to change y-axis";
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.Name = "Results";
            this.ResultsChart.ChartAreas.Add(chartArea1);
            this.ResultsChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BorderColor = System.Drawing.Color.Black;
            legendItem1.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
            legendItem1.MarkerBorderColor = System.Drawing.Color.Black;
            legendItem1.MarkerColor = System.Drawing.Color.Transparent;
            legendItem1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            legendItem1.Name = "Excluded";
            legendItem1.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.ThickLine;
            legendItem1.ToolTip = "Not used in fit or correlation";
            legend1.CustomItems.Add(legendItem1);
            legend1.Name = "Results";
            this.ResultsChart.Legends.Add(legend1);
            this.ResultsChart.Location = new System.Drawing.Point(0, 0);
            this.ResultsChart.MinimumSize = new System.Drawing.Size(20, 20);
            this.ResultsChart.Name = "ResultsChart";
            this.ResultsChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series1.ChartArea = "Results";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.Blue;
            series1.IsVisibleInLegend = false;
            series1.Legend = "Results";
            series1.Name = "Line";
            dataPoint1.IsVisibleInLegend = false;
            dataPoint1.LegendText = "";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            this.ResultsChart.Series.Add(series1);
            this.ResultsChart.Size = new System.Drawing.Size(564, 467);
            this.ResultsChart.TabIndex = 4;
            this.ResultsChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ResultsChartMouseClick);
            this.ResultsChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ResultsChartMouseMove);
            // 
            // DataPointContextMenu
            // 
            this.DataPointContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExcludedMenuItem});
            this.DataPointContextMenu.Name = "ContextMenu";
            this.DataPointContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.DataPointContextMenu.Size = new System.Drawing.Size(118, 26);
            this.DataPointContextMenu.Opened += new System.EventHandler(this.DataPointContextMenuOpened);
            // 
            // ExcludedMenuItem
            // 
            this.ExcludedMenuItem.Name = "ExcludedMenuItem";
            this.ExcludedMenuItem.Size = new System.Drawing.Size(117, 22);
            this.ExcludedMenuItem.Text = "Excluded";
            this.ExcludedMenuItem.Click += new System.EventHandler(this.ExcludedMenuItemClick);
            // 
            // AxisContextMenu
            // 
            this.AxisContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisExpressionsComboBox,
            this.AddToListMenuItem,
            this.DeleteFromListMenuItem});
            this.AxisContextMenu.Name = "AxisTitleContextMenu";
            this.AxisContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.AxisContextMenu.ShowImageMargin = false;
            this.AxisContextMenu.Size = new System.Drawing.Size(236, 73);
            this.AxisContextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.AxisContextMenuClosed);
            this.AxisContextMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.AxisContextMenuClosing);
            this.AxisContextMenu.Opened += new System.EventHandler(this.AxisContextMenuOpened);
            // 
            // AxisExpressionsComboBox
            // 
            this.AxisExpressionsComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AxisExpressionsComboBox.Name = "AxisExpressionsComboBox";
            this.AxisExpressionsComboBox.Size = new System.Drawing.Size(200, 21);
            this.AxisExpressionsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AxisExpressionsComboBoxKeyPress);
            // 
            // AddToListMenuItem
            // 
            this.AddToListMenuItem.Name = "AddToListMenuItem";
            this.AddToListMenuItem.Size = new System.Drawing.Size(235, 22);
            this.AddToListMenuItem.Text = "Add to list";
            this.AddToListMenuItem.Click += new System.EventHandler(this.AddToListMenuItemClick);
            // 
            // DeleteFromListMenuItem
            // 
            this.DeleteFromListMenuItem.Name = "DeleteFromListMenuItem";
            this.DeleteFromListMenuItem.Size = new System.Drawing.Size(235, 22);
            this.DeleteFromListMenuItem.Text = "Delete from list";
            this.DeleteFromListMenuItem.Click += new System.EventHandler(this.DeleteFromListMenuItemClick);
            // 
            // LegendContextMenu
            // 
            this.LegendContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CalibrationTextBox,
            this.CopyCalibrationToClipboardMenuItem});
            this.LegendContextMenu.Name = "LegendContextMenu";
            this.LegendContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.LegendContextMenu.ShowImageMargin = false;
            this.LegendContextMenu.Size = new System.Drawing.Size(236, 49);
            this.LegendContextMenu.Opened += new System.EventHandler(this.LegendContextMenuOpened);
            // 
            // CalibrationTextBox
            // 
            this.CalibrationTextBox.Name = "CalibrationTextBox";
            this.CalibrationTextBox.Size = new System.Drawing.Size(200, 21);
            // 
            // CopyCalibrationToClipboardMenuItem
            // 
            this.CopyCalibrationToClipboardMenuItem.Name = "CopyCalibrationToClipboardMenuItem";
            this.CopyCalibrationToClipboardMenuItem.Size = new System.Drawing.Size(235, 22);
            this.CopyCalibrationToClipboardMenuItem.Text = "Copy to clipboard";
            this.CopyCalibrationToClipboardMenuItem.Click += new System.EventHandler(this.CopyCalibrationToClipboardMenuItemClick);
            // 
            // ChartContextMenu
            // 
            this.ChartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DistributedExponentialsFitMenuItem,
            this.ToolStripSeparator1,
            this.UseLogAxesMenuItem,
            this.ExponentialFitMenuItem,
            this.ToolStripSeparator2,
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator3,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
            this.ChartContextMenu.Name = "PrintContextMenu";
            this.ChartContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ChartContextMenu.Size = new System.Drawing.Size(204, 264);
            // 
            // DistributedExponentialsFitMenuItem
            // 
            this.DistributedExponentialsFitMenuItem.Name = "DistributedExponentialsFitMenuItem";
            this.DistributedExponentialsFitMenuItem.Size = new System.Drawing.Size(203, 22);
            this.DistributedExponentialsFitMenuItem.Text = "Distributed exponentials fit";
            this.DistributedExponentialsFitMenuItem.Click += new System.EventHandler(this.DistributedExponentialsFitMenuItemClick);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // UseLogAxesMenuItem
            // 
            this.UseLogAxesMenuItem.Name = "UseLogAxesMenuItem";
            this.UseLogAxesMenuItem.Size = new System.Drawing.Size(203, 22);
            this.UseLogAxesMenuItem.Text = "Use log axes";
            this.UseLogAxesMenuItem.Click += new System.EventHandler(this.UseLogAxesMenuItemClick);
            // 
            // ExponentialFitMenuItem
            // 
            this.ExponentialFitMenuItem.Name = "ExponentialFitMenuItem";
            this.ExponentialFitMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ExponentialFitMenuItem.Text = "Exponential fit";
            this.ExponentialFitMenuItem.Click += new System.EventHandler(this.ExponentialFitMenuItemClick);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            // 
            // CopyChartToClipboardMenuItem
            // 
            this.CopyChartToClipboardMenuItem.Name = "CopyChartToClipboardMenuItem";
            this.CopyChartToClipboardMenuItem.Size = new System.Drawing.Size(203, 22);
            this.CopyChartToClipboardMenuItem.Text = "Copy chart to clipboard";
            this.CopyChartToClipboardMenuItem.Click += new System.EventHandler(this.CopyChartToClipboardMenuItemClick);
            // 
            // SaveChartAsJpgMenuItem
            // 
            this.SaveChartAsJpgMenuItem.Name = "SaveChartAsJpgMenuItem";
            this.SaveChartAsJpgMenuItem.Size = new System.Drawing.Size(203, 22);
            this.SaveChartAsJpgMenuItem.Text = "Save chart in JPG format";
            this.SaveChartAsJpgMenuItem.Click += new System.EventHandler(this.SaveChartAsJpgMenuItemClick);
            // 
            // PrintChartMenuItem
            // 
            this.PrintChartMenuItem.Name = "PrintChartMenuItem";
            this.PrintChartMenuItem.Size = new System.Drawing.Size(203, 22);
            this.PrintChartMenuItem.Text = "Print chart";
            this.PrintChartMenuItem.Click += new System.EventHandler(this.PrintChartMenuItemClick);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(200, 6);
            // 
            // CopyDataToClipboardMenuItem
            // 
            this.CopyDataToClipboardMenuItem.Name = "CopyDataToClipboardMenuItem";
            this.CopyDataToClipboardMenuItem.Size = new System.Drawing.Size(203, 22);
            this.CopyDataToClipboardMenuItem.Text = "Copy data to clipboard";
            this.CopyDataToClipboardMenuItem.Click += new System.EventHandler(this.CopyDataToClipboardMenuItemClick);
            // 
            // SaveDataAsXlsMenuItem
            // 
            this.SaveDataAsXlsMenuItem.Name = "SaveDataAsXlsMenuItem";
            this.SaveDataAsXlsMenuItem.Size = new System.Drawing.Size(203, 22);
            this.SaveDataAsXlsMenuItem.Text = "Save data in XLS format";
            this.SaveDataAsXlsMenuItem.Click += new System.EventHandler(this.SaveDataAsXlsMenuItemClick);
            // 
            // SaveDataAsXmlMenuItem
            // 
            this.SaveDataAsXmlMenuItem.Name = "SaveDataAsXmlMenuItem";
            this.SaveDataAsXmlMenuItem.Size = new System.Drawing.Size(203, 22);
            this.SaveDataAsXmlMenuItem.Text = "Save data in XML format";
            this.SaveDataAsXmlMenuItem.Click += new System.EventHandler(this.SaveDataAsXmlMenuItemClick);
            // 
            // PrintDataMenuItem
            // 
            this.PrintDataMenuItem.Enabled = false;
            this.PrintDataMenuItem.Name = "PrintDataMenuItem";
            this.PrintDataMenuItem.Size = new System.Drawing.Size(203, 22);
            this.PrintDataMenuItem.Text = "Print data";
            this.PrintDataMenuItem.Click += new System.EventHandler(this.PrintDataMenuItemClick);
            // 
            // ResultsChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ResultsChart);
            this.Name = "ResultsChartControl";
            this.Size = new System.Drawing.Size(564, 467);
            ((System.ComponentModel.ISupportInitialize)(this.ResultsChart)).EndInit();
            this.DataPointContextMenu.ResumeLayout(false);
            this.AxisContextMenu.ResumeLayout(false);
            this.LegendContextMenu.ResumeLayout(false);
            this.LegendContextMenu.PerformLayout();
            this.ChartContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
