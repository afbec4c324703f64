/*
 * A WinForms control that plots an amplitude distribution on a logarithmic x axis and its running
 * normalised sum on a secondary 0 to 1 axis, with a legend of derived statistics. AddData sorts
 * and accumulates the input, fills both series and sets skew, log mean, BVI and the cursor x
 * values. Cutoff and the two percent cursors read the cumulative series to get their results.
 * Legend rows are addressed by position: fitting rows are inserted after the three fixed rows and
 * other rows are appended, so the two counters shift every indexed accessor. Mouse handlers drag
 * strip lines or open a one-box menu whose Tag holds the setter to call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
	public class DistributionChartControl : UserControl
	{
		/// <summary>
		/// These names must match the Name values given to the series, chart area and legend in
		/// InitializeComponent, because every accessor looks them up by name.
		/// </summary>
		private const string DistributionSeriesName = "Distribution";
		private const string IntegralSeriesName = "Integral";
		private const string DistributionChartAreaName = "Distribution";
		private const string DistributionLegendName = "Distribution";
		/// <summary>
		/// Column positions of the three cells that every legend row holds.
		/// </summary>
		private const int NameCell = 0;
		private const int ValueCell = 1;
		private const int UnitCell = 2;

		/// <summary>
		/// Raised only from SetCutoff, SetLowCursorY and SetHighCursorY after a drag or an Enter in
		/// the entry box. Assigning the properties from code raises nothing.
		/// </summary>
		public event EventHandler CutoffChanged;
		public event EventHandler LowVolumeSaturationChanged;
		public event EventHandler HighVolumeSaturationChanged;
		/// <summary>
		/// The export events pass their payload as the sender: the chart itself for chart events,
		/// and the string[][] from GetDataAsTable for data events.
		/// </summary>
		public event EventHandler CopyChartToClipboardClick;
		public event EventHandler SaveChartAsJpgClick;
		public event EventHandler PrintChartClick;
		public event EventHandler CopyDataToClipboardClick;
		public event EventHandler SaveDataAsXlsClick;
		public event EventHandler SaveDataAsXmlClick;
		public event EventHandler PrintDataClick;

		private DistributionType distributionType;

		public DistributionType DistributionType
		{
			get { return distributionType; }
			set { distributionType = value; }
		}

		private int number;

		public int Number
		{
			get { return number; }
			set { number = value; }
		}

		/// <summary>
		/// Used as the first row of the exported table, and copied into the chart's Text before a
		/// save or print event.
		/// </summary>
		public string Identification
		{
			get
			{
				switch (DistributionType)
				{
					case DistributionType.Nmr:
						return "NMR." + Number + " distributed exponentials";
					case DistributionType.Micp:
						return "MICP." + Number;
					default:
						return "Results distributed exponentials";
				}
			}
		}

		public string AxisXTitle
		{
			get { return DistributionAxisX.Title; }
			set { DistributionAxisX.Title = value; }
		}

		public string AxisYTitle
		{
			get { return DistributionAxisY.Title; }
			set { DistributionAxisY.Title = value; }
		}

		private double cutoff;

		/// <summary>
		/// NaN and non-positive values are ignored without notice. The strip line sits on a
		/// logarithmic axis, so its offset is log10 of the value, for example 33 gives about 1.52.
		/// BVI and FFI are then recomputed.
		/// </summary>
		public double Cutoff
		{
			get { return cutoff; }
			set
			{
				if (!double.IsNaN(value) && value > 0)
				{
					cutoff = value;
					CursorXLegendItem.Cells[ValueCell].Text = value.ToString("g4", CultureInfo.CurrentCulture);
					CursorXStripLine.IntervalOffset = Math.Log10(value);
					CalculateBulkVolumeIrreducible();
				}
			}
		}

		private double bvi;

		/// <summary>
		/// Setting this also sets FFI to 1 minus the value, so a NaN shows as empty in both cells.
		/// </summary>
		public double BulkVolumeIrreducible
		{
			get { return bvi; }
			private set
			{
				bvi = value;
				BVILegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
				FreeFluidIndex = 1.0 - value;
			}
		}

		private double ffi;

		public double FreeFluidIndex
		{
			get { return ffi; }
			private set
			{
				ffi = value;
				FFILegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
			}
		}

		private double skew;

		public double Skew
		{
			get { return skew; }
			private set
			{
				skew = value;
				SkewLegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
			}
		}

		private double logMean;

		public double LogMean
		{
			get { return logMean; }
			private set
			{
				logMean = value;
				LogMeanLegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
			}
		}

		/// <summary>
		/// The low cursor row keeps the x value in its name cell and the percent in its value cell.
		/// </summary>
		private double lowCursorX;

		public double LowCursorX
		{
			get { return lowCursorX; }
			private set
			{
				lowCursorX = value;
				LowCursorLegendItem.Cells[NameCell].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
				LowCursorXStripLine.IntervalOffset = Math.Log10(value);
			}
		}

		private double highCursorX;

		public double HighCursorX
		{
			get { return highCursorX; }
			private set
			{
				highCursorX = value;
				HighCursorLegendItem.Cells[NameCell].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
				HighCursorXStripLine.IntervalOffset = Math.Log10(value);
			}
		}

		private double lowCursorY;

		/// <summary>
		/// Takes a percent from 0 to 100. AxisY2 runs from 0 to 1, so both the strip line and the
		/// lookup use value/100. For example, 25 gives offset 0.25 and then the x of the last
		/// integral point at or below 0.25.
		/// </summary>
		public double LowCursorY
		{
			get { return lowCursorY; }
			set
			{
				if (!double.IsNaN(value) && value >= 0 && value <= 100)
				{
					lowCursorY = value;
					LowCursorLegendItem.Cells[ValueCell].Text = value.ToString("g4", CultureInfo.CurrentCulture);
					LowCursorYStripLine.IntervalOffset = value / 100;
					LowCursorX = CalculateCursorXFromCursorY(value / 100);
				}
			}
		}

		private double highCursorY;

		public double HighCursorY
		{
			get { return highCursorY; }
			set
			{
				if (!double.IsNaN(value) && value >= 0 && value <= 100)
				{
					highCursorY = value;
					HighCursorLegendItem.Cells[ValueCell].Text = value.ToString("g4", CultureInfo.CurrentCulture);
					HighCursorYStripLine.IntervalOffset = value / 100;
					HighCursorX = CalculateCursorXFromCursorY(value / 100);
				}
			}
		}

		public DistributionChartControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Holds only the points that passed the filter in AddData, sorted by x.
		/// </summary>
		public DataPoint[] GetData()
		{
			return DistributionSeries.Points.ToArray();
		}

		/// <summary>
		/// Points are appended to whatever the series already holds; only Clear empties them. Skew,
		/// log mean, BVI and the cursor x values are all recomputed from the accumulated sums.
		/// </summary>
		public void AddData(Tuple<double, double>[] data)
		{
			// Sorting by x lets the integral run left to right, and lets First and Last give the
			// minimum and maximum.
			var points = data.OrderBy(a => a.Item1).ToArray();
			// Each integral point is the running amplitude sum divided by this total. For
			// amplitudes 1 then 3, the integral gives 0.25 and then 1.
			var total = points.Sum(a => double.IsNaN(a.Item2) ? 0 : a.Item2);
			var volume = 0.0;
			var sumLog = 0.0;
			var sumLogSquared = 0.0;
			var sumLogCubed = 0.0;

			foreach (var point in points)
			{
				var x = point.Item1;
				var y = point.Item2;

				// log10 needs a positive x. Rejected points are neither plotted nor counted in the
				// moment sums.
				if (!double.IsNaN(x) && x > 0 && !double.IsNaN(y))
				{
					var log = Math.Log10(x);
					volume += y;
					sumLog += y * log;
					sumLogSquared += y * log * log;
					sumLogCubed += y * log * log * log;
					DistributionSeries.Points.AddXY(x, y);
					IntegralSeries.Points.AddXY(x, volume / total);
				}
			}

			// The axis is logarithmic only while at least one point is plotted; Clear switches it
			// back.
			DistributionAxisX.IsLogarithmic = DistributionSeries.Points.Count > 0;
			// This counts every input tuple, including those the filter skipped.
			NumberOfPoints = points.Length;

			if (DistributionSeries.Points.Count > 0)
			{
				var minimumPoint = MinimumPoint = DistributionSeries.Points.First().XValue;
				var maximumPoint = MaximumPoint = DistributionSeries.Points.Last().XValue;
				// The axis is widened out to whole decades of the plotted points. For min 0.3 and
				// max 2500 the range becomes 0.1 to 10000.
				DistributionAxisX.Minimum = Math.Pow(10, Math.Floor(Math.Log10(minimumPoint)));
				DistributionAxisX.Maximum = Math.Pow(10, Math.Ceiling(Math.Log10(maximumPoint)));
			}
			else
			{
				DistributionAxisX.Minimum = MinimumPoint = double.NaN;
				DistributionAxisX.Maximum = MaximumPoint = double.NaN;
			}

			// Sample-weighted spread of log10(x) over the amplitudes, with volume as the sample
			// count. If volume is 1 or less the divisor is zero or negative, and sigma becomes
			// NaN or infinite.
			var sigma = Math.Sqrt((sumLogSquared - sumLog * sumLog / volume) / (volume - 1));
			// Adjusted sample skewness of log10(x): third central moment times n/((n-1)(n-2)),
			// divided by sigma cubed. It goes NaN or infinite when volume is 1 or 2 or sigma is
			// zero, and the legend then shows an empty cell.
			Skew = volume / (volume - 1) / (volume - 2) * (sumLogCubed - 3 * sumLog * sumLogSquared / volume + 2 * sumLog * sumLog * sumLog / volume / volume) / sigma / sigma / sigma;
			// Geometric mean of x weighted by amplitude over the kept points. With amplitudes 1
			// and 3 at x = 1 and 100, this gives 10^((0+3*2)/4) ≈ 31.6.
			LogMean = Math.Pow(10, sumLog / volume);
			// The current cutoff and percents are applied again to the new integral, so the legend
			// matches the new data.
			CalculateBulkVolumeIrreducible();
			LowCursorX = CalculateCursorXFromCursorY(LowCursorY / 100);
			HighCursorX = CalculateCursorXFromCursorY(HighCursorY / 100);
		}

		/// <summary>
		/// The first loop takes rows 0 to n+4, where n is the number of fitting rows: Number,
		/// Minimum, Maximum, the fitting rows, Skew and Log mean. The second loop takes the
		/// appended rows. The cutoff, BVI, FFI and cursor rows are left out. With two fitting rows
		/// and one other row, this returns eight tuples.
		/// </summary>
		public Tuple<string, string, string>[] GetParameters()
		{
			var parameters = new List<Tuple<string, string, string>>();

			for (var i = 0; i < numberOfFittingParameters + 5; i++)
			{
				var customItem = DistributionLegend.CustomItems[i];
				parameters.Add(Tuple.Create(customItem.Cells[NameCell].Text, customItem.Cells[ValueCell].Text, customItem.Cells[UnitCell].Text));
			}

			for (var i = DistributionLegend.CustomItems.Count - numberOfOtherParameters; i < DistributionLegend.CustomItems.Count; i++)
			{
				var customItem = DistributionLegend.CustomItems[i];
				parameters.Add(Tuple.Create(customItem.Cells[NameCell].Text, customItem.Cells[ValueCell].Text, customItem.Cells[UnitCell].Text));
			}

			return parameters.ToArray();
		}

		/// <summary>
		/// Fixed names are matched to properties case-insensitively. Any other name is searched
		/// only among the appended rows, and their value text is parsed. The method returns NaN
		/// when no row matches.
		/// </summary>
		public double GetParameter(string name)
		{
			var splitName = name.Split(new[] { '.' }, 2);

			// Split with a limit of 2 turns ".A.B" into "" and "A.B". An empty or blank prefix
			// sends the rest to the form three parents up.
			if (splitName.Length == 2 && string.IsNullOrWhiteSpace(splitName[0]))
			{
				return ((ProcessedDataForm)Parent.Parent.Parent).GetAnyParameter(splitName[1]);
			}

			if (name.Equals("BVI", StringComparison.OrdinalIgnoreCase))
			{
				return BulkVolumeIrreducible;
			}

			if (name.Equals("FFI", StringComparison.OrdinalIgnoreCase))
			{
				return FreeFluidIndex;
			}

			if (name.Equals("LMT2", StringComparison.OrdinalIgnoreCase))
			{
				return LogMean;
			}

			if (name.Equals("SKEW", StringComparison.OrdinalIgnoreCase))
			{
				return Skew;
			}

			if (name.Equals("VSL", StringComparison.OrdinalIgnoreCase))
			{
				return LowCursorX;
			}

			if (name.Equals("VSH", StringComparison.OrdinalIgnoreCase))
			{
				return HighCursorX;
			}

			// The search starts at the first appended row, so it cannot match fitting rows or
			// fixed rows.
			var i = DistributionLegend.CustomItems.Count - numberOfOtherParameters;

			while (i < DistributionLegend.CustomItems.Count && !DistributionLegend.CustomItems[i].Cells[NameCell].Text.Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				i++;
			}

			return i < DistributionLegend.CustomItems.Count ? DistributionLegend.CustomItems[i].Cells[ValueCell].Text.Parse(double.NaN) : double.NaN;
		}

		/// <summary>
		/// On the first call, the separator under the current last row becomes thick, setting the
		/// appended block apart. Appending at the end leaves every n-based index unchanged.
		/// </summary>
		public void AddParameter(string name, string value, string unit)
		{
			if (numberOfOtherParameters == 0)
			{
				DistributionLegend.CustomItems[DistributionLegend.CustomItems.Count - 1].SeparatorType = LegendSeparatorStyle.ThickLine;
			}

			var customItem = new LegendItem();
			customItem.Cells.Add(LegendCellType.Text, name, ContentAlignment.MiddleLeft);
			customItem.Cells.Add(LegendCellType.Text, value, ContentAlignment.MiddleRight);
			customItem.Cells.Add(LegendCellType.Text, unit, ContentAlignment.MiddleLeft);
			DistributionLegend.CustomItems.Add(customItem);
			numberOfOtherParameters++;
		}

		/// <summary>
		/// Only the series, the log flag and the added rows are reset. The statistic cells and the
		/// cursor and cutoff values keep their last contents.
		/// </summary>
		public void Clear()
		{
			DistributionSeries.Points.Clear();
			IntegralSeries.Points.Clear();
			DistributionAxisX.IsLogarithmic = false;

			while (numberOfFittingParameters > 0)
			{
				numberOfFittingParameters--;
				// After the decrement, n+3 is the index of the last fitting row. With two rows,
				// this removes index 4 and then index 3.
				DistributionLegend.CustomItems.RemoveAt(numberOfFittingParameters + 3);
			}

			while (numberOfOtherParameters > 0)
			{
				DistributionLegend.CustomItems.RemoveAt(DistributionLegend.CustomItems.Count - 1);
				numberOfOtherParameters--;
			}
		}

		/// <summary>
		/// The post-increment inserts at n+3, just before Skew, and then raises n. Every accessor
		/// built on numberOfFittingParameters then points one row further down.
		/// </summary>
		public void AddFittingParameter(string name, string value)
		{
			var customItem = new LegendItem();
			customItem.Cells.Add(LegendCellType.Text, name, ContentAlignment.MiddleLeft);
			customItem.Cells.Add(LegendCellType.Text, value, ContentAlignment.MiddleRight);
			customItem.Cells.Add(LegendCellType.Text, string.Empty, ContentAlignment.MiddleLeft);
			DistributionLegend.CustomItems.Insert(numberOfFittingParameters++ + 3, customItem);
		}

		/// <summary>
		/// A drag flag is set by MouseDown, read by MouseMove and cleared by MouseUp. MouseDown
		/// sets at most one of them.
		/// </summary>
		private bool isMovingCursorX;
		private bool isMovingLowCursorY;
		private bool isMovingHighCursorY;
		private int numberOfFittingParameters;
		private int numberOfOtherParameters;

		/// <summary>
		/// These accessors look up their element on each access, so they follow the legend rows as
		/// rows are inserted or removed.
		/// </summary>
		private Series DistributionSeries => DistributionChart.Series[DistributionSeriesName];
		private Series IntegralSeries => DistributionChart.Series[IntegralSeriesName];
		private ChartArea DistributionChartArea => DistributionChart.ChartAreas[DistributionChartAreaName];
		private Axis DistributionAxisX => DistributionChartArea.AxisX;
		private Axis DistributionAxisY => DistributionChartArea.AxisY;
		private Axis IntegralAxisY => DistributionChartArea.AxisY2;
		/// <summary>
		/// The indexes follow the order in InitializeComponent. On the x axis, 0 is the cutoff, 1
		/// the low cursor and 2 the high cursor. On AxisY2, 0 is low and 1 is high.
		/// </summary>
		private StripLine CursorXStripLine => DistributionAxisX.StripLines[0];
		private StripLine LowCursorXStripLine => DistributionAxisX.StripLines[1];
		private StripLine HighCursorXStripLine => DistributionAxisX.StripLines[2];
		private StripLine LowCursorYStripLine => IntegralAxisY.StripLines[0];
		private StripLine HighCursorYStripLine => IntegralAxisY.StripLines[1];
		private Legend DistributionLegend => DistributionChart.Legends[DistributionLegendName];
		private LegendCell NumberOfPointsLegendCell => DistributionLegend.CustomItems[0].Cells[ValueCell];
		private LegendCell MinimumPointLegendCell => DistributionLegend.CustomItems[1].Cells[ValueCell];
		private LegendCell MaximumPointLegendCell => DistributionLegend.CustomItems[2].Cells[ValueCell];
		/// <summary>
		/// Row n+8 is the "Volume saturation" heading and has no accessor.
		/// </summary>
		private LegendCell SkewLegendCell => DistributionLegend.CustomItems[numberOfFittingParameters + 3].Cells[ValueCell];
		private LegendCell LogMeanLegendCell => DistributionLegend.CustomItems[numberOfFittingParameters + 4].Cells[ValueCell];
		private LegendItem CursorXLegendItem => DistributionLegend.CustomItems[numberOfFittingParameters + 5];
		private LegendCell BVILegendCell => DistributionLegend.CustomItems[numberOfFittingParameters + 6].Cells[ValueCell];
		private LegendCell FFILegendCell => DistributionLegend.CustomItems[numberOfFittingParameters + 7].Cells[ValueCell];
		private LegendItem LowCursorLegendItem => DistributionLegend.CustomItems[numberOfFittingParameters + 9];
		private LegendItem HighCursorLegendItem => DistributionLegend.CustomItems[numberOfFittingParameters + 10];

		/// <summary>
		/// These are write-only and exist only to format the fixed legend cells.
		/// </summary>
		private int NumberOfPoints
		{
			set { NumberOfPointsLegendCell.Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		private double MinimumPoint
		{
			set { MinimumPointLegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty; }
		}

		private double MaximumPoint
		{
			set { MaximumPointLegendCell.Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty; }
		}

		/// <summary>
		/// Strip lines are matched by reference to the chart's own objects.
		/// </summary>
		private bool CursorXStripLineHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.StripLines && htr.Object == CursorXStripLine;
		}

		private bool LowCursorYStripLineHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.StripLines && htr.Object == LowCursorYStripLine;
		}

		private bool HighCursorYStripLineHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.StripLines && htr.Object == HighCursorYStripLine;
		}

		/// <summary>
		/// The hit must land on the value cell, so clicking a row's name opens nothing.
		/// </summary>
		private bool CursorXLegendItemHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.LegendItem && htr.Object == CursorXLegendItem && htr.SubObject == CursorXLegendItem.Cells[ValueCell];
		}

		private bool LowCursorYLegendItemHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.LegendItem && htr.Object == LowCursorLegendItem && htr.SubObject == LowCursorLegendItem.Cells[ValueCell];
		}

		private bool HighCursorYLegendItemHitTest(HitTestResult htr)
		{
			return htr != null && htr.ChartElementType == ChartElementType.LegendItem && htr.Object == HighCursorLegendItem && htr.SubObject == HighCursorLegendItem.Cells[ValueCell];
		}

		/// <summary>
		/// CutoffChanged is raised whether or not the setter accepted the value.
		/// </summary>
		private void SetCutoff(double value)
		{
			Cutoff = value;

			if (CutoffChanged != null)
			{
				CutoffChanged(this, EventArgs.Empty);
			}
		}

		private void SetLowCursorY(double percent)
		{
			LowCursorY = percent;

			if (LowVolumeSaturationChanged != null)
			{
				LowVolumeSaturationChanged(this, EventArgs.Empty);
			}
		}

		private void SetHighCursorY(double percent)
		{
			HighCursorY = percent;

			if (HighVolumeSaturationChanged != null)
			{
				HighVolumeSaturationChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Row 0 is Identification and row 1 holds the headers. Then come max(points, parameters)
		/// rows: seven point columns, blank once the points run out, then a name/value/unit triple
		/// while parameters remain. The ratios use the sum of plotted amplitudes. For amplitudes 1
		/// and 3, Normalised gives 0.25 and 0.75, and Accumulated gives 1 and 4.
		/// </summary>
		private string[][] GetDataAsTable()
		{
			var series = DistributionSeries.Points.ToArray();
			var parameters = GetParameters();
			var lines = new List<string[]>();
			lines.Add(new[] { Identification });
			var strings = new List<string>();
			strings.Add(DistributionAxisX.Title);
			strings.Add("Log(" + DistributionAxisX.Title + ")");
			strings.Add("Amp");
			strings.Add("Normalised");
			strings.Add("Accumulated");
			strings.Add("Normalised Accumulated");
			strings.Add("Log(" + DistributionAxisX.Title + ")*Amp");
			strings.Add("Parameters");
			lines.Add(strings.ToArray());
			var total = series.Sum(dp => dp.YValues[0]);
			var volume = 0.0;

			for (var i = 0; i < Math.Max(series.Length, parameters.Length); i++)
			{
				var hasPoint = i < series.Length;
				var hasParameter = i < parameters.Length;
				strings.Clear();

				if (hasPoint)
				{
					var pointX = series[i].XValue;
					var pointY = series[i].YValues[0];
					var log = Math.Log10(pointX);
					volume += pointY;
					strings.Add(pointX.ToString(CultureInfo.CurrentCulture));
					strings.Add(log.ToString(CultureInfo.CurrentCulture));
					strings.Add(pointY.ToString(CultureInfo.CurrentCulture));
					strings.Add((pointY / total).ToString(CultureInfo.CurrentCulture));
					strings.Add(volume.ToString(CultureInfo.CurrentCulture));
					strings.Add((volume / total).ToString(CultureInfo.CurrentCulture));
					strings.Add((log * pointY).ToString(CultureInfo.CurrentCulture));
				}
				else
				{
					strings.Add(string.Empty);
					strings.Add(string.Empty);
					strings.Add(string.Empty);
					strings.Add(string.Empty);
					strings.Add(string.Empty);
					strings.Add(string.Empty);
					strings.Add(string.Empty);
				}

				if (hasParameter)
				{
					strings.Add(parameters[i].Item1);
					strings.Add(parameters[i].Item2);
					strings.Add(parameters[i].Item3);
				}

				lines.Add(strings.ToArray());
			}

			return lines.ToArray();
		}

		/// <summary>
		/// The integral rises with x, so the last point at or below the cutoff gives the fraction
		/// up to it. For x = 1, 10, 100 with integral 0.2, 0.5, 1 and a cutoff of 33, BVI is 0.5
		/// and FFI is 0.5. When the cutoff lies below the first point, BVI is 0.
		/// </summary>
		private void CalculateBulkVolumeIrreducible()
		{
			var point = IntegralSeries.Points.LastOrDefault(dp => dp.XValue <= Cutoff);
			BulkVolumeIrreducible = point != null ? point.YValues[0] : 0;
		}

		/// <summary>
		/// Returns the x of the last point whose fraction is at most yValue, or 0 when there is
		/// none. With the integral above, 0.3 gives x = 1.
		/// </summary>
		private double CalculateCursorXFromCursorY(double yValue)
		{
			var point = IntegralSeries.Points.LastOrDefault(dp => dp.YValues[0] <= yValue);
			return point == null ? 0 : point.XValue;
		}

		/// <summary>
		/// The FloatingPointContextMenu Tag holds the setter matching the clicked item.
		/// FloatingPointTextBoxKeyPress calls it on Enter. A right-click that misses all three
		/// strip lines opens the export menu instead.
		/// </summary>
		private void DistributionChartMouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var htr = DistributionChart.HitTest(e.X, e.Y);

				if (CursorXLegendItemHitTest(htr))
				{
					FloatingPointTextBox.Text = CursorXLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetCutoff);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
				else if (LowCursorYLegendItemHitTest(htr))
				{
					FloatingPointTextBox.Text = LowCursorLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetLowCursorY);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
				else if (HighCursorYLegendItemHitTest(htr))
				{
					FloatingPointTextBox.Text = HighCursorLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetHighCursorY);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				var htr = DistributionChart.HitTest(e.X, e.Y);

				if (CursorXStripLineHitTest(htr))
				{
					FloatingPointTextBox.Text = CursorXLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetCutoff);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
				else if (LowCursorYStripLineHitTest(htr))
				{
					FloatingPointTextBox.Text = LowCursorLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetLowCursorY);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
				else if (HighCursorYStripLineHitTest(htr))
				{
					FloatingPointTextBox.Text = HighCursorLegendItem.Cells[ValueCell].Text;
					FloatingPointContextMenu.Tag = new Action<double>(SetHighCursorY);
					FloatingPointContextMenu.Show(DistributionChart, e.X, e.Y);
				}
				else
				{
					OptionsContextMenu.Show(DistributionChart, e.X, e.Y);
				}
			}
		}

		/// <summary>
		/// PixelPositionToValue on a logarithmic axis returns the exponent, hence Math.Pow(10, …).
		/// On the y axis, Maximum has the smaller pixel, so it forms the lower bound, and the 0 to
		/// 1 value times 100 gives a percent. With no drag active, the pointer becomes a hand over
		/// any editable element.
		/// </summary>
		private void DistributionChartMouseMove(object sender, MouseEventArgs e)
		{
			if (isMovingCursorX)
			{
				var axisX = DistributionAxisX;
				SetCutoff(Math.Pow(10, axisX.PixelPositionToValue(((double)e.X).MinMax(axisX.ValueToPixelPosition(axisX.Minimum), axisX.ValueToPixelPosition(axisX.Maximum)))));
			}
			else if (isMovingLowCursorY)
			{
				var axisY = IntegralAxisY;
				SetLowCursorY(axisY.PixelPositionToValue(((double)e.Y).MinMax(axisY.ValueToPixelPosition(axisY.Maximum), axisY.ValueToPixelPosition(axisY.Minimum))) * 100);
			}
			else if (isMovingHighCursorY)
			{
				var axisY = IntegralAxisY;
				SetHighCursorY(axisY.PixelPositionToValue(((double)e.Y).MinMax(axisY.ValueToPixelPosition(axisY.Maximum), axisY.ValueToPixelPosition(axisY.Minimum))) * 100);
			}
			else
			{
				var htr = DistributionChart.HitTest(e.X, e.Y);
				DistributionChart.Cursor = CursorXLegendItemHitTest(htr) || LowCursorYLegendItemHitTest(htr) || HighCursorYLegendItemHitTest(htr) || CursorXStripLineHitTest(htr) || LowCursorYStripLineHitTest(htr) || HighCursorYStripLineHitTest(htr) ? Cursors.Hand : Cursors.Default;
			}
		}

		/// <summary>
		/// Only a left press on one of the three strip lines starts a drag.
		/// </summary>
		private void DistributionChartMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				var htr = DistributionChart.HitTest(e.X, e.Y);

				if (CursorXStripLineHitTest(htr))
				{
					isMovingCursorX = true;
				}
				else if (LowCursorYStripLineHitTest(htr))
				{
					isMovingLowCursorY = true;
				}
				else if (HighCursorYStripLineHitTest(htr))
				{
					isMovingHighCursorY = true;
				}
			}
		}

		private void DistributionChartMouseUp(object sender, MouseEventArgs e)
		{
			isMovingCursorX = false;
			isMovingLowCursorY = false;
			isMovingHighCursorY = false;
		}

		private void FloatingPointContextMenuOpened(object sender, EventArgs e)
		{
			FloatingPointTextBox.Focus();
		}

		/// <summary>
		/// Only digits, the culture's decimal separator, e, E, minus and backspace reach the box.
		/// Enter is blocked as text but calls the setter stored in the menu's Tag with the parsed
		/// text.
		/// </summary>
		private void FloatingPointTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			var ch = e.KeyChar;
			e.Handled = !char.IsDigit(ch) && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(ch) < 0 && ch != 'e' && ch != 'E' && ch != '-' && ch != '\b';

			if (ch == '\r')
			{
				((Action<double>)FloatingPointContextMenu.Tag)(FloatingPointTextBox.Text.Parse(double.NaN));
			}
		}

		private void CopyChartToClipboardMenuItemClick(object sender, EventArgs e)
		{
			if (CopyChartToClipboardClick != null)
			{
				CopyChartToClipboardClick(DistributionChart, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Identification is copied into the chart's Text before the handler receives the chart.
		/// </summary>
		private void SaveChartAsJpgMenuItemClick(object sender, EventArgs e)
		{
			if (SaveChartAsJpgClick != null)
			{
				DistributionChart.Text = Identification;
				SaveChartAsJpgClick(DistributionChart, EventArgs.Empty);
			}
		}

		private void PrintChartMenuItemClick(object sender, EventArgs e)
		{
			if (PrintChartClick != null)
			{
				DistributionChart.Text = Identification;
				PrintChartClick(DistributionChart, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Each data export builds a new table from the current series and legend.
		/// </summary>
		private void CopyDataToClipboardMenuItemClick(object sender, EventArgs e)
		{
			if (CopyDataToClipboardClick != null)
			{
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

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem PrintChartMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveChartAsJpgMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyChartToClipboardMenuItem;
		private System.Windows.Forms.ContextMenuStrip OptionsContextMenu;
		private System.Windows.Forms.ToolStripTextBox FloatingPointTextBox;
		private System.Windows.Forms.ContextMenuStrip FloatingPointContextMenu;
		private System.Windows.Forms.DataVisualization.Charting.Chart DistributionChart;
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem CopyDataToClipboardMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveDataAsXlsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveDataAsXmlMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PrintDataMenuItem;

		/// <summary>
		/// The order in which legend rows are added fixes the indexes the accessors depend on: 0
		/// Number, 1 Minimum, 2 Maximum, 3 Skew, 4 Log mean, 5 Cut off, 6 BVI, 7 FFI, 8 Volume
		/// saturation heading, 9 low cursor, 10 high cursor. AxisY2 is fixed at 0 to 1 for the
		/// integral series.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine5 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell1 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell2 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell3 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell4 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell5 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell6 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell7 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell8 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell9 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem4 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell10 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell11 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell12 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem5 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell13 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell14 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell15 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem6 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell16 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell17 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell18 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem7 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell19 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell20 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell21 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem8 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell22 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell23 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell24 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem9 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell25 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell26 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell27 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem10 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell28 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell29 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell30 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem11 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell31 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell32 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell33 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			this.DistributionChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.OptionsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FloatingPointContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.FloatingPointTextBox = new System.Windows.Forms.ToolStripTextBox();
			((System.ComponentModel.ISupportInitialize)(this.DistributionChart)).BeginInit();
			this.OptionsContextMenu.SuspendLayout();
			this.FloatingPointContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// DistributionChart
			// 
			chartArea1.AxisX.MajorGrid.Enabled = false;
			stripLine1.BorderColor = System.Drawing.Color.Red;
			stripLine1.ToolTip = "Left-drag or right-click to change cut-off";
			stripLine2.BorderColor = System.Drawing.Color.Maroon;
			stripLine3.BorderColor = System.Drawing.Color.Purple;
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.StripLines.Add(stripLine2);
			chartArea1.AxisX.StripLines.Add(stripLine3);
			chartArea1.AxisY.MajorGrid.Enabled = false;
			chartArea1.AxisY2.MajorGrid.Enabled = false;
			chartArea1.AxisY2.Maximum = 1D;
			chartArea1.AxisY2.Minimum = 0D;
			stripLine4.BorderColor = System.Drawing.Color.Maroon;
			stripLine4.Text = "Low";
			stripLine4.ToolTip = "Left-drag or right-click to change low volume saturation";
			stripLine5.BorderColor = System.Drawing.Color.Purple;
			stripLine5.Text = "High";
			stripLine5.ToolTip = "Left-drag or right-click to change high volume saturation";
			chartArea1.AxisY2.StripLines.Add(stripLine4);
			chartArea1.AxisY2.StripLines.Add(stripLine5);
			chartArea1.AxisY2.Title = "Normalised";
			chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
			chartArea1.Name = "Distribution";
			this.DistributionChart.ChartAreas.Add(chartArea1);
			this.DistributionChart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.BorderColor = System.Drawing.Color.Black;
			legendCell1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell1.Name = "NameCell";
			legendCell1.Text = "Number";
			legendCell2.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell2.Name = "ValueCell";
			legendCell3.Name = "Cell3";
			legendItem1.Cells.Add(legendCell1);
			legendItem1.Cells.Add(legendCell2);
			legendItem1.Cells.Add(legendCell3);
			legendItem1.Name = "NumberLegendItem";
			legendCell4.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell4.Name = "NameCell";
			legendCell4.Text = "Minimum";
			legendCell5.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell5.Name = "ValueCell";
			legendCell6.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell6.Name = "UnitCell";
			legendItem2.Cells.Add(legendCell4);
			legendItem2.Cells.Add(legendCell5);
			legendItem2.Cells.Add(legendCell6);
			legendItem2.Name = "MinimumLegendItem";
			legendCell7.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell7.Name = "NameCell";
			legendCell7.Text = "Maximum";
			legendCell8.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell8.Name = "ValueCell";
			legendCell9.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell9.Name = "UnitCell";
			legendItem3.Cells.Add(legendCell7);
			legendItem3.Cells.Add(legendCell8);
			legendItem3.Cells.Add(legendCell9);
			legendItem3.Name = "MaximumLegendItem";
			legendCell10.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell10.Name = "NameCell";
			legendCell10.Text = "Skew";
			legendCell11.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell11.Name = "ValueCell";
			legendCell12.Name = "Cell3";
			legendItem4.Cells.Add(legendCell10);
			legendItem4.Cells.Add(legendCell11);
			legendItem4.Cells.Add(legendCell12);
			legendItem4.Name = "SkewLegendItem";
			legendCell13.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell13.Name = "NameCell";
			legendCell13.Text = "Log mean";
			legendCell14.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell14.Name = "ValueCell";
			legendCell15.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell15.Name = "UnitCell";
			legendItem5.Cells.Add(legendCell13);
			legendItem5.Cells.Add(legendCell14);
			legendItem5.Cells.Add(legendCell15);
			legendItem5.Name = "LogMeanLegendItem";
			legendItem5.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.ThickLine;
			legendCell16.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell16.Name = "NameCell";
			legendCell16.Text = "Cut off";
			legendCell17.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell17.Name = "ValueCell";
			legendCell17.ToolTip = "Left-click to change cut-off";
			legendCell18.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell18.Name = "UnitCell";
			legendItem6.Cells.Add(legendCell16);
			legendItem6.Cells.Add(legendCell17);
			legendItem6.Cells.Add(legendCell18);
			legendItem6.Name = "CutoffLegendItem";
			legendCell19.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell19.Name = "NameCell";
			legendCell19.Text = "BVI";
			legendCell20.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell20.Name = "ValueCell";
			legendCell21.Name = "Cell3";
			legendItem7.Cells.Add(legendCell19);
			legendItem7.Cells.Add(legendCell20);
			legendItem7.Cells.Add(legendCell21);
			legendItem7.Name = "BviLegendItem";
			legendCell22.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell22.Name = "NameCell";
			legendCell22.Text = "FFI";
			legendCell23.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell23.Name = "ValueCell";
			legendCell24.Name = "Cell3";
			legendItem8.Cells.Add(legendCell22);
			legendItem8.Cells.Add(legendCell23);
			legendItem8.Cells.Add(legendCell24);
			legendItem8.Name = "FfiLegendItem";
			legendItem8.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.ThickLine;
			legendCell25.CellSpan = 3;
			legendCell25.Name = "Cell1";
			legendCell25.Text = "Volume saturation";
			legendCell26.Name = "Cell2";
			legendCell27.Name = "Cell3";
			legendItem9.Cells.Add(legendCell25);
			legendItem9.Cells.Add(legendCell26);
			legendItem9.Cells.Add(legendCell27);
			legendItem9.Name = "VolumeSaturationLegendItem";
			legendCell28.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell28.Name = "T2msCell";
			legendCell29.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell29.Name = "PercentCell";
			legendCell29.ToolTip = "Left-click to change low volume saturation";
			legendCell30.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell30.Name = "UnitCell";
			legendCell30.Text = "%";
			legendItem10.Cells.Add(legendCell28);
			legendItem10.Cells.Add(legendCell29);
			legendItem10.Cells.Add(legendCell30);
			legendItem10.Name = "LowVolumeSaturationLegendItem";
			legendCell31.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell31.Name = "T2msCell";
			legendCell32.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			legendCell32.Name = "PercentCell";
			legendCell32.ToolTip = "Left-click to change high volume saturation";
			legendCell33.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			legendCell33.Name = "UnitCell";
			legendCell33.Text = "%";
			legendItem11.Cells.Add(legendCell31);
			legendItem11.Cells.Add(legendCell32);
			legendItem11.Cells.Add(legendCell33);
			legendItem11.Name = "HighVolumeSaturationLegendItem";
			legend1.CustomItems.Add(legendItem1);
			legend1.CustomItems.Add(legendItem2);
			legend1.CustomItems.Add(legendItem3);
			legend1.CustomItems.Add(legendItem4);
			legend1.CustomItems.Add(legendItem5);
			legend1.CustomItems.Add(legendItem6);
			legend1.CustomItems.Add(legendItem7);
			legend1.CustomItems.Add(legendItem8);
			legend1.CustomItems.Add(legendItem9);
			legend1.CustomItems.Add(legendItem10);
			legend1.CustomItems.Add(legendItem11);
			legend1.Name = "Distribution";
			this.DistributionChart.Legends.Add(legend1);
			this.DistributionChart.Location = new System.Drawing.Point(0, 0);
			this.DistributionChart.MinimumSize = new System.Drawing.Size(20, 20);
			this.DistributionChart.Name = "DistributionChart";
			this.DistributionChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
			series1.ChartArea = "Distribution";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
			series1.IsVisibleInLegend = false;
			series1.Legend = "Distribution";
			series1.Name = "Distribution";
			series2.ChartArea = "Distribution";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
			series2.IsVisibleInLegend = false;
			series2.Legend = "Distribution";
			series2.Name = "Integral";
			series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			this.DistributionChart.Series.Add(series1);
			this.DistributionChart.Series.Add(series2);
			this.DistributionChart.Size = new System.Drawing.Size(659, 502);
			this.DistributionChart.TabIndex = 0;
			this.DistributionChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DistributionChartMouseClick);
			this.DistributionChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DistributionChartMouseDown);
			this.DistributionChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DistributionChartMouseMove);
			this.DistributionChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DistributionChartMouseUp);
			// 
			// OptionsContextMenu
			// 
			this.OptionsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator1,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
			this.OptionsContextMenu.Name = "TableContextMenu";
			this.OptionsContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.OptionsContextMenu.ShowImageMargin = false;
			this.OptionsContextMenu.Size = new System.Drawing.Size(179, 164);
			// 
			// CopyChartToClipboardMenuItem
			// 
			this.CopyChartToClipboardMenuItem.Name = "CopyChartToClipboardMenuItem";
			this.CopyChartToClipboardMenuItem.Size = new System.Drawing.Size(178, 22);
			this.CopyChartToClipboardMenuItem.Text = "Copy chart to clipboard";
			this.CopyChartToClipboardMenuItem.Click += new System.EventHandler(this.CopyChartToClipboardMenuItemClick);
			// 
			// SaveChartAsJpgMenuItem
			// 
			this.SaveChartAsJpgMenuItem.Name = "SaveChartAsJpgMenuItem";
			this.SaveChartAsJpgMenuItem.Size = new System.Drawing.Size(178, 22);
			this.SaveChartAsJpgMenuItem.Text = "Save chart in JPG format";
			this.SaveChartAsJpgMenuItem.Click += new System.EventHandler(this.SaveChartAsJpgMenuItemClick);
			// 
			// PrintChartMenuItem
			// 
			this.PrintChartMenuItem.Name = "PrintChartMenuItem";
			this.PrintChartMenuItem.Size = new System.Drawing.Size(178, 22);
			this.PrintChartMenuItem.Text = "Print chart";
			this.PrintChartMenuItem.Click += new System.EventHandler(this.PrintChartMenuItemClick);
			// 
			// ToolStripSeparator1
			// 
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(175, 6);
			// 
			// CopyDataToClipboardMenuItem
			// 
			this.CopyDataToClipboardMenuItem.Name = "CopyDataToClipboardMenuItem";
			this.CopyDataToClipboardMenuItem.Size = new System.Drawing.Size(178, 22);
			this.CopyDataToClipboardMenuItem.Text = "Copy data to clipboard";
			this.CopyDataToClipboardMenuItem.Click += new System.EventHandler(this.CopyDataToClipboardMenuItemClick);
			// 
			// SaveDataAsXlsMenuItem
			// 
			this.SaveDataAsXlsMenuItem.Name = "SaveDataAsXlsMenuItem";
			this.SaveDataAsXlsMenuItem.Size = new System.Drawing.Size(178, 22);
			this.SaveDataAsXlsMenuItem.Text = "Save data in XLS format";
			this.SaveDataAsXlsMenuItem.Click += new System.EventHandler(this.SaveDataAsXlsMenuItemClick);
			// 
			// SaveDataAsXmlMenuItem
			// 
			this.SaveDataAsXmlMenuItem.Name = "SaveDataAsXmlMenuItem";
			this.SaveDataAsXmlMenuItem.Size = new System.Drawing.Size(178, 22);
			this.SaveDataAsXmlMenuItem.Text = "Save data in XML format";
			this.SaveDataAsXmlMenuItem.Click += new System.EventHandler(this.SaveDataAsXmlMenuItemClick);
			// 
			// PrintDataMenuItem
			// 
			this.PrintDataMenuItem.Enabled = false;
			this.PrintDataMenuItem.Name = "PrintDataMenuItem";
			this.PrintDataMenuItem.Size = new System.Drawing.Size(178, 22);
			this.PrintDataMenuItem.Text = "Print data";
			this.PrintDataMenuItem.Click += new System.EventHandler(this.PrintDataMenuItemClick);
			// 
			// FloatingPointContextMenu
			// 
			this.FloatingPointContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FloatingPointTextBox});
			this.FloatingPointContextMenu.Name = "CutOffContextMenu";
			this.FloatingPointContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.FloatingPointContextMenu.ShowImageMargin = false;
			this.FloatingPointContextMenu.Size = new System.Drawing.Size(136, 29);
			this.FloatingPointContextMenu.Opened += new System.EventHandler(this.FloatingPointContextMenuOpened);
			// 
			// FloatingPointTextBox
			// 
			this.FloatingPointTextBox.Name = "FloatingPointTextBox";
			this.FloatingPointTextBox.Size = new System.Drawing.Size(100, 23);
			this.FloatingPointTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FloatingPointTextBoxKeyPress);
			// 
			// DistributionChartControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.DistributionChart);
			this.Name = "DistributionChartControl";
			this.Size = new System.Drawing.Size(659, 502);
			((System.ComponentModel.ISupportInitialize)(this.DistributionChart)).EndInit();
			this.OptionsContextMenu.ResumeLayout(false);
			this.FloatingPointContextMenu.ResumeLayout(false);
			this.FloatingPointContextMenu.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
