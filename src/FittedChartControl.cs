using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
  /// <summary>
  /// Offers to view and analyze data.
  /// <para>Shows time-domain data together with a discrete exponential fit.</para>
  /// </summary>
  public class FittedChartControl : UserControl
  {
    /// <summary>
    /// NaN stands for no value: the setters add no legend row for it and CalculateFittedValue skips
    /// terms holding it. Clear does not reset these fields.
    /// </summary>
    private double discreteFitFirstAmplitude = Double.NaN;
    private double discreteFitFirstTimeConstant = Double.NaN;
    private double discreteFitSecondAmplitude = Double.NaN;
    private double discreteFitSecondTimeConstant = Double.NaN;
    private double discreteFitThirdAmplitude = Double.NaN;
    private double discreteFitThirdTimeConstant = Double.NaN;

    /// <summary>
    /// Series, area, legend and title are found by the names set in InitializeComponent; renaming
    /// one there breaks these lookups.
    /// </summary>
    private Series PrimarySeries { get { return FittedChart.Series["Primary"]; } }
    private Series SecondarySeries { get { return FittedChart.Series["Secondary"]; } }
    private Series FittedSeries { get { return FittedChart.Series["Fitted"]; } }
    private Series ResidualsSeries { get { return FittedChart.Series["Residuals"]; } }
    private Axis AxisX { get { return FittedChart.ChartAreas["Fit"].AxisX; } }
    private Legend FittedLegend { get { return FittedChart.Legends["Fit"]; } }
    private LegendItem PrimaryLegendItem { get { return FittedLegend.CustomItems[0]; } }
    private LegendItem SecondaryLegendItem { get { return FittedLegend.CustomItems[1]; } }
    private Title ErrorBanner { get { return FittedChart.Titles["Error"]; } }

    /// <summary>
    /// The series names are kept only on the first two legend items, not on the series; Clear
    /// resets them to empty.
    /// </summary>
    private string PrimarySeriesName { get { return PrimaryLegendItem.Name; } set { PrimaryLegendItem.Name = value; } }
    private string SecondarySeriesName { get { return SecondaryLegendItem.Name; } set { SecondaryLegendItem.Name = value; } }
    public FitType FitType { get; set; }
    /// <summary>
    /// Number and FitType build Identification: e.g. Discrete with Number 2 gives "NMR.2 discrete
    /// exponentials fit", and any other type gives "Results exponentials fit".
    /// </summary>
    public int Number { get; set; }
    /// <summary>The name of the fit.</summary>
    public string Identification { get { return (this.FitType == FitType.Distributed ? "NMR." + Number + " distributed" : FitType == FitType.Discrete ? "NMR." + Number + " discrete" : "Results") + " exponentials fit"; } }
    public string AxisXTitle { get { return AxisX.Title; } set { AxisX.Title = value; } }
    #region Discrete fitting
    /// <summary>
    /// Each non-NaN assignment appends another legend row, so setting a property twice without
    /// Clear shows it twice. Rows appear in assignment order.
    /// </summary>
    private double DiscreteFitFirstAmplitude { get { return discreteFitFirstAmplitude; } set { discreteFitFirstAmplitude = value; if (!Double.IsNaN(value)) AddParameter("Amp1", value.ToString("g4", CultureInfo.CurrentCulture), string.Empty); } }
    private double DiscreteFitFirstTimeConstant { get { return discreteFitFirstTimeConstant; } set { discreteFitFirstTimeConstant = value; if (!Double.IsNaN(value)) AddParameter("Tc1", value.ToString("g4", CultureInfo.CurrentCulture), "s"); } }
    private double DiscreteFitSecondAmplitude { get { return discreteFitSecondAmplitude; } set { discreteFitSecondAmplitude = value; if (!Double.IsNaN(value)) AddParameter("Amp2", value.ToString("g4", CultureInfo.CurrentCulture), string.Empty); } }
    private double DiscreteFitSecondTimeConstant { get { return discreteFitSecondTimeConstant; } set { discreteFitSecondTimeConstant = value; if (!Double.IsNaN(value)) AddParameter("Tc2", value.ToString("g4", CultureInfo.CurrentCulture), "s"); } }
    private double DiscreteFitThirdAmplitude { get { return discreteFitThirdAmplitude; } set { discreteFitThirdAmplitude = value; if (!Double.IsNaN(value)) AddParameter("Amp3", value.ToString("g4", CultureInfo.CurrentCulture), string.Empty); } }
    private double DiscreteFitThirdTimeConstant { get { return discreteFitThirdTimeConstant; } set { discreteFitThirdTimeConstant = value; if (!Double.IsNaN(value)) AddParameter("Tc3", value.ToString("g4", CultureInfo.CurrentCulture), "s"); } }
    private double discreteFitDCOffset = Double.NaN;
    private double DiscreteFitDCOffset { get { return discreteFitDCOffset; } set { discreteFitDCOffset = value; if (!Double.IsNaN(value)) AddParameter("DC offset", value.ToString("g4", CultureInfo.CurrentCulture), string.Empty); } }
    #endregion

    public event EventHandler CopyChartToClipboardClick;
    public event EventHandler SaveChartAsJpgClick;
    public event EventHandler PrintChartClick;
    public event EventHandler CopyDataToClipboardClick;
    public event EventHandler SaveDataAsXlsClick;
    public event EventHandler SaveDataAsXmlClick;
    public event EventHandler PrintDataClick;

    public FittedChartControl()
    {
      InitializeComponent();
      // The error title stays hidden until ShowError; Clear hides it again.
      ErrorBanner.Visible = false;
    }

    /// <summary>
    /// Pairs points by index, so the secondary and residual series need at least as many points as
    /// the primary. The third item is the fitted value recovered as data minus residual, e.g. 1.0 −
    /// 0.1 = 0.9.
    /// </summary>
    public Tuple<double, Complex, double>[] GetDataAndFitted()
    {
      return PrimarySeries.Points.Select((dp, i) =>
        Tuple.Create(dp.XValue, 
        new Complex(dp.YValues[0], SecondarySeries.Points[i].YValues[0]),
        dp.YValues[0] - ResidualsSeries.Points[i].YValues[0])).ToArray();
    }

    /// <summary>
    /// Only the residual y − fit is stored, not the fit itself; GetDataAndFitted and the data table
    /// recover the fit from it. Points are appended, so Clear must come first to replace earlier
    /// data.
    /// </summary>
    public void AddPrimaryDataAndFitted(string name, Tuple<double, double, double>[] data)
    {
      PrimarySeriesName = name;
      foreach (var point in data.Select(t => new { x = t.Item1, y = t.Item2, fit = t.Item3 }))
      {
        PrimarySeries.Points.AddXY(point.x, point.y);
        ResidualsSeries.Points.AddXY(point.x, point.y - point.fit);
      }
    }

    public void AddSecondaryData(string name, Tuple<double, double>[] data)
    {
      SecondarySeriesName = name;
      foreach (var point in data.Select(t => new { x = t.Item1, y = t.Item2 }))
        SecondarySeries.Points.AddXY(point.x, point.y);
    }

    public void AddFittedLine(Tuple<double, double>[] data)
    {
      foreach (var point in data.Select(t => new { x = t.Item1, y = t.Item2 }))
        FittedSeries.Points.AddXY(point.x, point.y);
    }

    /// <summary>
    /// Matching ignores case; these names differ from the legend labels, e.g. DCO against "DC
    /// offset", and an unknown name gives NaN.
    /// </summary>
    public double GetFitParameter(string name)
    {
      if (name.Equals("AMP1", StringComparison.OrdinalIgnoreCase)) return DiscreteFitFirstAmplitude;
      if (name.Equals("TC1", StringComparison.OrdinalIgnoreCase)) return DiscreteFitFirstTimeConstant;
      if (name.Equals("AMP2", StringComparison.OrdinalIgnoreCase)) return DiscreteFitSecondAmplitude;
      if (name.Equals("TC2", StringComparison.OrdinalIgnoreCase)) return DiscreteFitSecondTimeConstant;
      if (name.Equals("AMP3", StringComparison.OrdinalIgnoreCase)) return DiscreteFitThirdAmplitude;
      if (name.Equals("TC3", StringComparison.OrdinalIgnoreCase)) return DiscreteFitThirdTimeConstant;
      if (name.Equals("DCO", StringComparison.OrdinalIgnoreCase)) return DiscreteFitDCOffset;
      return Double.NaN;
    }

    public void SetChiSquare(double value)
    {
      // A NaN value still adds a Chi sq row, with an empty value cell.
      AddParameter("Chi sq", !Double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty, string.Empty);
    }

    public void ShowError(string errorText)
    {
      ErrorBanner.Text = errorText;
      ErrorBanner.Visible = true;
    }

    public void Clear()
    {
      PrimarySeriesName = string.Empty;
      SecondarySeriesName = string.Empty;
      PrimarySeries.Points.Clear();
      SecondarySeries.Points.Clear();
      FittedSeries.Points.Clear();
      ResidualsSeries.Points.Clear();
      AxisXTitle = string.Empty;
      // The first four custom items are the fixed series entries; everything after them is a
      // parameter row. Resetting the separator on the fourth undoes AddParameterSeparator.
      while (FittedLegend.CustomItems.Count > 4)
        FittedLegend.CustomItems.RemoveAt(FittedLegend.CustomItems.Count - 1);
      FittedLegend.CustomItems[FittedLegend.CustomItems.Count - 1].SeparatorType = LegendSeparatorStyle.None;
      ErrorBanner.Text = string.Empty;
      ErrorBanner.Visible = false;
    }

    private Tuple<string, string, string>[] GetParameters()
    {
      var parameters = new System.Collections.Generic.List<Tuple<string, string, string>>();
      // Index 4 skips the four fixed series entries.
      for (int i = 4; i < FittedLegend.CustomItems.Count; i++)
      {
        var item = FittedLegend.CustomItems[i];
        parameters.Add(Tuple.Create(item.Cells[0].Text, item.Cells[1].Text, item.Cells[2].Text));
      }
      return parameters.ToArray();
    }

    private string[][] GetDataAsTable()
    {
      var dataPoints = PrimarySeries.Points.ToArray();
      var secondaryPoints = SecondarySeries.Points.ToArray();
      var residualPoints = ResidualsSeries.Points.ToArray();
      var parameters = this.GetParameters().Select(t => new { name = t.Item1, value = t.Item2, unit = t.Item3 }).ToArray();

      var lines = new System.Collections.Generic.List<string[]>();
      lines.Add(new[] { Identification });
      var row = new System.Collections.Generic.List<string>();
      row.AddRange(new[] { FittedChart.ChartAreas[0].AxisX.Title, PrimarySeriesName, SecondarySeriesName, "Residual", "Fitted" });
      if (parameters.Length > 0) row.Add("Parameters");
      lines.Add(row.ToArray());
      // Rows run to the longest of the data, secondary and parameter lists; the residual count is
      // left out, and a row lacking a data point or residual leaves those cells blank. Parameter
      // cells appear only where a parameter exists, so rows differ in length. E.g. 100 points and
      // 8 parameters give 102 lines: title, header and 100 rows.
      for (int i = 0; i < new[] { dataPoints.Length, secondaryPoints.Length, parameters.Length }.Max(); ++i)
      {
        bool hasDataPoint = i < dataPoints.Length && i < residualPoints.Length;
        bool hasSecondaryPoint = i < secondaryPoints.Length;
        bool hasParameter = i < parameters.Length;
        row.Clear();
        if (hasDataPoint) row.AddRange(new[] { dataPoints[i].XValue.ToString(CultureInfo.CurrentCulture), dataPoints[i].YValues[0].ToString(CultureInfo.CurrentCulture) });
        else row.AddRange(new[] { string.Empty, string.Empty });
        if (hasSecondaryPoint) row.AddRange(new[] { secondaryPoints[i].YValues[0].ToString(CultureInfo.CurrentCulture) });
        else row.AddRange(new[] { string.Empty });
        if (hasDataPoint) row.AddRange(new[] { residualPoints[i].YValues[0].ToString(CultureInfo.CurrentCulture), (dataPoints[i].YValues[0] - residualPoints[i].YValues[0]).ToString(CultureInfo.CurrentCulture) });
        else row.AddRange(new[] { string.Empty, string.Empty });
        if (hasParameter) row.AddRange(new[] { parameters[i].name, parameters[i].value, parameters[i].unit });
        // ToArray copies the list, so clearing row on the next pass leaves earlier lines
        // unchanged.
        lines.Add(row.ToArray());
      }
      return lines.ToArray();
    }

    /// <summary>
    /// The first term is always included, so a NaN first amplitude or time constant makes the
    /// result NaN; later terms count only when both their values are known. E.g. amplitude 2, time
    /// constant 0.5, time 0.5 and DC offset 0.1 give 2·e⁻¹ + 0.1 ≈ 0.836.
    /// </summary>
    private double CalculateFittedValue(double time)
    {
      double value = DiscreteFitFirstAmplitude * Math.Exp(-time / DiscreteFitFirstTimeConstant);
      if (!Double.IsNaN(DiscreteFitSecondAmplitude) && !Double.IsNaN(DiscreteFitSecondTimeConstant))
        value += DiscreteFitSecondAmplitude * Math.Exp(-time / DiscreteFitSecondTimeConstant);
      if (!Double.IsNaN(DiscreteFitThirdAmplitude) && !Double.IsNaN(DiscreteFitThirdTimeConstant))
        value += DiscreteFitThirdAmplitude * Math.Exp(-time / DiscreteFitThirdTimeConstant);
      if (!Double.IsNaN(DiscreteFitDCOffset))
        value += DiscreteFitDCOffset;
      return value;
    }

    /// <summary>
    /// Fits only the real part of each sample; the imaginary part is plotted as the secondary
    /// series, and angle is only shown as the Rotation parameter. A non-empty reason from the fit
    /// means failure and shows the error banner instead.
    /// </summary>
    public void CalculateDiscreteFit(Tuple<double, Complex>[] source, double angle, int numberOfExponentials, bool useDCOffset)
    {
      var data = source.Select(t => new { seconds = t.Item1, complex = t.Item2 }).ToArray();
      var fittedResult = Fitting.DiscreteExponentialFit(
        data.Select(a => Tuple.Create(a.seconds, a.complex.Real)).ToArray(),
        numberOfExponentials, useDCOffset);
      var result = new { fittedData = fittedResult.Item1.Select(t => new { seconds = t.Item1, amplitude = t.Item2 }).ToArray(), chiSq = fittedResult.Item4, numberOfPoints = fittedResult.Item3, dcOffset = fittedResult.Item2, reason = fittedResult.Item5 };

      if (string.IsNullOrEmpty(result.reason))
      {
        Clear();
        // After Clear the last legend item is the fourth fixed entry, so the thick line separates
        // the series keys from the parameter rows that follow.
        AddParameterSeparator(LegendSeparatorStyle.ThickLine);
        AddParameter("Rotation", angle.ToString("g4", CultureInfo.CurrentCulture), "radians");
        AddParameter("Total points", data.Length.ToString(CultureInfo.CurrentCulture), string.Empty);
        AddParameter("Points fitted", result.numberOfPoints.ToString(CultureInfo.CurrentCulture), string.Empty);
        SetChiSquare(result.chiSq);

        // Reads three exponentials whatever numberOfExponentials is, so the fit result must hold
        // at least three entries. These must be set before the data below, since
        // CalculateFittedValue reads them.
        DiscreteFitFirstAmplitude = result.fittedData[0].amplitude;
        DiscreteFitFirstTimeConstant = result.fittedData[0].seconds;
        DiscreteFitSecondAmplitude = result.fittedData[1].amplitude;
        DiscreteFitSecondTimeConstant = result.fittedData[1].seconds;
        DiscreteFitThirdAmplitude = result.fittedData[2].amplitude;
        DiscreteFitThirdTimeConstant = result.fittedData[2].seconds;
        DiscreteFitDCOffset = result.dcOffset;

        AddPrimaryDataAndFitted("Real", 
          data.Select(a => Tuple.Create(a.seconds, a.complex.Real, CalculateFittedValue(a.seconds))).ToArray());
        AddSecondaryData("Imaginary", data.Select(a => Tuple.Create(a.seconds, a.complex.Imaginary)).ToArray());
        if (data.Length > 0)
        {
          var startTime = data[0].seconds;
          var duration = data[source.Length - 1].seconds - startTime;
          // 256 evenly spaced times from the first to the last sample, ends included; e.g. start 0
          // and duration 0.51 give a step of 0.002. With one sample the duration is 0 and every
          // point lands on the same time.
          var fineDataX = Enumerable.Range(0, 256).Select(i => startTime + duration * i / 255d);
          AddFittedLine(fineDataX.Select(d => Tuple.Create(d, CalculateFittedValue(d))).ToArray());
        }

        AxisXTitle = "Time (s)";
      }
      else
      {
        // The NaN assignments add no legend rows but leave GetFitParameter returning NaN after a
        // failed fit; only the separator and an empty Chi sq row remain.
        Clear();
        AddParameterSeparator(LegendSeparatorStyle.ThickLine);
        SetChiSquare(Double.NaN);
        DiscreteFitFirstAmplitude = Double.NaN;
        DiscreteFitFirstTimeConstant = Double.NaN;
        DiscreteFitSecondAmplitude = Double.NaN;
        DiscreteFitSecondTimeConstant = Double.NaN;
        DiscreteFitThirdAmplitude = Double.NaN;
        DiscreteFitThirdTimeConstant = Double.NaN;
        DiscreteFitDCOffset = Double.NaN;
        ShowError(result.reason);
      }
    }

    /// <summary>
    /// Chart events pass the chart as sender, while the data menu items below pass the string[][]
    /// from GetDataAsTable, so handlers must cast sender to match.
    /// </summary>
    private void CopyChartToClipboardMenuItemClick(object sender, EventArgs e)
    {
      if (CopyChartToClipboardClick != null) CopyChartToClipboardClick(FittedChart, EventArgs.Empty);
    }

    private void SaveChartAsJpgMenuItemClick(object sender, EventArgs e)
    {
      // Identification is written to the chart's Text before the handler runs, so the handler can
      // read the fit's name from the chart.
      if (SaveChartAsJpgClick != null) { FittedChart.Text = Identification; SaveChartAsJpgClick(FittedChart, EventArgs.Empty); }
    }

    private void PrintChartMenuItemClick(object sender, EventArgs e)
    {
      if (PrintChartClick != null) { FittedChart.Text = Identification; PrintChartClick(FittedChart, EventArgs.Empty); }
    }

    private void CopyDataToClipboardMenuItemClick(object sender, EventArgs e)
    {
      if (CopyDataToClipboardClick != null) CopyDataToClipboardClick(GetDataAsTable(), EventArgs.Empty);
    }

    private void SaveDataAsXlsMenuItemClick(object sender, EventArgs e)
    {
      if (SaveDataAsXlsClick != null) SaveDataAsXlsClick(GetDataAsTable(), EventArgs.Empty);
    }

    private void SaveDataAsXmlMenuItemClick(object sender, EventArgs e)
    {
      if (SaveDataAsXmlClick != null) SaveDataAsXmlClick(GetDataAsTable(), EventArgs.Empty);
    }

    private void PrintDataMenuItemClick(object sender, EventArgs e)
    {
      if (PrintDataClick != null) PrintDataClick(GetDataAsTable(), EventArgs.Empty);
    }

    #region LegendItem helper methods

    /// <summary>
    /// GetParameters reads exactly these three cells, so every parameter row needs all three.
    /// </summary>
    private void AddParameter(string name, string value, string unit)
    {
      var item = new LegendItem();
      item.Cells.Add(LegendCellType.Text, name, ContentAlignment.MiddleLeft);
      item.Cells.Add(LegendCellType.Text, value, ContentAlignment.MiddleRight);
      item.Cells.Add(LegendCellType.Text, unit, ContentAlignment.MiddleLeft);
      FittedLegend.CustomItems.Add(item);
    }
    /// <summary>
    /// Changes the separator below the current last item; the four fixed entries guarantee there is
    /// one.
    /// </summary>
    private void AddParameterSeparator(LegendSeparatorStyle style)
    {
      FittedLegend.CustomItems[FittedLegend.CustomItems.Count - 1].SeparatorType = style;
    }

    #endregion

    #region Component Designer generated code

    private IContainer components;
    private System.Windows.Forms.DataVisualization.Charting.Chart FittedChart;
    private System.Windows.Forms.ContextMenuStrip OptionsContextMenu;
    private System.Windows.Forms.ToolStripMenuItem CopyChartToClipboardMenuItem;
    private System.Windows.Forms.ToolStripMenuItem SaveChartAsJpgMenuItem;
    private System.Windows.Forms.ToolStripMenuItem PrintChartMenuItem;
    private System.Windows.Forms.ToolStripSeparator ToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem CopyDataToClipboardMenuItem;
    private System.Windows.Forms.ToolStripMenuItem SaveDataAsXlsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem SaveDataAsXmlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem PrintDataMenuItem;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The four legend custom items added here are the fixed entries Clear keeps and GetParameters
    /// skips, and their order gives PrimaryLegendItem and SecondaryLegendItem.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
      System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
      System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
      System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
      System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem4 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
      System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
      this.FittedChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.OptionsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.FittedChart)).BeginInit();
      this.OptionsContextMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // FittedChart
      // 
      chartArea1.AxisX2.Crossing = 0D;
      chartArea1.AxisX2.LabelStyle.Enabled = false;
      chartArea1.AxisY.MajorGrid.Enabled = false;
      chartArea1.AxisY2.Crossing = 0D;
      chartArea1.AxisY2.MajorGrid.Enabled = false;
      chartArea1.AxisY2.Title = "Residuals";
      chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
      chartArea1.Name = "Fit";
      this.FittedChart.ChartAreas.Add(chartArea1);
      this.FittedChart.ContextMenuStrip = this.OptionsContextMenu;
      this.FittedChart.Dock = System.Windows.Forms.DockStyle.Fill;
      legend1.BorderColor = System.Drawing.Color.Black;
      legendItem1.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
      legendItem1.MarkerColor = System.Drawing.Color.Green;
      legendItem1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
      legendItem1.Name = "Primary";
      legendItem2.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
      legendItem2.MarkerColor = System.Drawing.Color.Blue;
      legendItem2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
      legendItem2.Name = "Secondary";
      legendItem3.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
      legendItem3.MarkerColor = System.Drawing.Color.Purple;
      legendItem3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
      legendItem3.Name = "Residuals";
      legendItem4.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Marker;
      legendItem4.MarkerColor = System.Drawing.Color.Red;
      legendItem4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
      legendItem4.Name = "Fitted";
      legend1.CustomItems.Add(legendItem1);
      legend1.CustomItems.Add(legendItem2);
      legend1.CustomItems.Add(legendItem3);
      legend1.CustomItems.Add(legendItem4);
      legend1.Name = "Fit";
      this.FittedChart.Legends.Add(legend1);
      this.FittedChart.Location = new System.Drawing.Point(0, 0);
      this.FittedChart.MinimumSize = new System.Drawing.Size(20, 20);
      this.FittedChart.Name = "FittedChart";
      this.FittedChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
      series1.ChartArea = "Fit";
      series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
      series1.IsVisibleInLegend = false;
      series1.Legend = "Fit";
      series1.MarkerSize = 3;
      series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
      series1.Name = "Primary";
      series2.ChartArea = "Fit";
      series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
      series2.IsVisibleInLegend = false;
      series2.Legend = "Fit";
      series2.MarkerSize = 3;
      series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
      series2.Name = "Secondary";
      series3.ChartArea = "Fit";
      series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
      series3.IsVisibleInLegend = false;
      series3.Legend = "Fit";
      series3.MarkerSize = 3;
      series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
      series3.Name = "Residuals";
      series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
      series4.ChartArea = "Fit";
      series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
      series4.Color = System.Drawing.Color.Red;
      series4.IsVisibleInLegend = false;
      series4.Legend = "Fit";
      series4.Name = "Fitted";
      this.FittedChart.Series.Add(series1);
      this.FittedChart.Series.Add(series2);
      this.FittedChart.Series.Add(series3);
      this.FittedChart.Series.Add(series4);
      this.FittedChart.Size = new System.Drawing.Size(492, 417);
      this.FittedChart.TabIndex = 0;
      title1.BorderColor = System.Drawing.Color.Black;
      title1.DockedToChartArea = "Fit";
      title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
      title1.Name = "Error";
      this.FittedChart.Titles.Add(title1);
      // 
      // OptionsContextMenu
      // 
      this.OptionsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
      this.OptionsContextMenu.Name = "TableContextMenu";
      this.OptionsContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.OptionsContextMenu.ShowImageMargin = false;
      this.OptionsContextMenu.Size = new System.Drawing.Size(169, 164);
      // 
      // CopyChartToClipboardMenuItem
      // 
      this.CopyChartToClipboardMenuItem.Name = "CopyChartToClipboardMenuItem";
      this.CopyChartToClipboardMenuItem.Size = new System.Drawing.Size(168, 22);
      this.CopyChartToClipboardMenuItem.Text = "Copy chart to clipboard";
      this.CopyChartToClipboardMenuItem.Click += new System.EventHandler(this.CopyChartToClipboardMenuItemClick);
      // 
      // SaveChartAsJpgMenuItem
      // 
      this.SaveChartAsJpgMenuItem.Name = "SaveChartAsJpgMenuItem";
      this.SaveChartAsJpgMenuItem.Size = new System.Drawing.Size(168, 22);
      this.SaveChartAsJpgMenuItem.Text = "Save chart in JPG format";
      this.SaveChartAsJpgMenuItem.Click += new System.EventHandler(this.SaveChartAsJpgMenuItemClick);
      // 
      // PrintChartMenuItem
      // 
      this.PrintChartMenuItem.Name = "PrintChartMenuItem";
      this.PrintChartMenuItem.Size = new System.Drawing.Size(168, 22);
      this.PrintChartMenuItem.Text = "Print chart";
      this.PrintChartMenuItem.Click += new System.EventHandler(this.PrintChartMenuItemClick);
      // 
      // ToolStripSeparator
      // 
      this.ToolStripSeparator.Name = "ToolStripSeparator";
      this.ToolStripSeparator.Size = new System.Drawing.Size(165, 6);
      // 
      // CopyDataToClipboardMenuItem
      // 
      this.CopyDataToClipboardMenuItem.Name = "CopyDataToClipboardMenuItem";
      this.CopyDataToClipboardMenuItem.Size = new System.Drawing.Size(168, 22);
      this.CopyDataToClipboardMenuItem.Text = "Copy data to clipboard";
      this.CopyDataToClipboardMenuItem.Click += new System.EventHandler(this.CopyDataToClipboardMenuItemClick);
      // 
      // SaveDataAsXlsMenuItem
      // 
      this.SaveDataAsXlsMenuItem.Name = "SaveDataAsXlsMenuItem";
      this.SaveDataAsXlsMenuItem.Size = new System.Drawing.Size(168, 22);
      this.SaveDataAsXlsMenuItem.Text = "Save data in XLS format";
      this.SaveDataAsXlsMenuItem.Click += new System.EventHandler(this.SaveDataAsXlsMenuItemClick);
      // 
      // SaveDataAsXmlMenuItem
      // 
      this.SaveDataAsXmlMenuItem.Name = "SaveDataAsXmlMenuItem";
      this.SaveDataAsXmlMenuItem.Size = new System.Drawing.Size(168, 22);
      this.SaveDataAsXmlMenuItem.Text = "Save data in XML format";
      this.SaveDataAsXmlMenuItem.Click += new System.EventHandler(this.SaveDataAsXmlMenuItemClick);
      // 
      // PrintDataMenuItem
      // 
      this.PrintDataMenuItem.Enabled = false;
      this.PrintDataMenuItem.Name = "PrintDataMenuItem";
      this.PrintDataMenuItem.Size = new System.Drawing.Size(168, 22);
      this.PrintDataMenuItem.Text = "Print data";
      this.PrintDataMenuItem.Click += new System.EventHandler(this.PrintDataMenuItemClick);
      // 
      // FittedChartControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.FittedChart);
      this.Name = "FittedChartControl";
      this.Size = new System.Drawing.Size(492, 417);
      ((System.ComponentModel.ISupportInitialize)(this.FittedChart)).EndInit();
      this.OptionsContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
