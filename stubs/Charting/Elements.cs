// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's throws
// NotImplementedException): the data model of the chart, with only the members Deep calls.
// Every change bumps Chart.Version, which makes the charts repaint.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisEnabled { Auto, True, False }

    public enum AxisType { Primary, Secondary }

    public enum ChartColorPalette { None, Bright }

    /// <summary>
    /// This stub keeps four dash styles, but the library also has DashDot and DashDotDot between
    /// Dash and Dot, so Dot and Solid have other numbers there and a style cast from an integer
    /// need not match.
    /// </summary>
    public enum ChartDashStyle { NotSet, Dash, Dot, Solid }

    public enum ChartElementType { Nothing, Axis, AxisLabels, AxisTitle, DataPoint, LegendArea, LegendHeader, LegendItem, LegendTitle, StripLines, TickMarks }

    public enum ChartImageFormat { Bmp, Jpeg }

    /// <summary>
    /// The library also docks Right and Left, with Right between Top and Bottom, so Bottom has a
    /// different number there than in this stub.
    /// </summary>
    public enum Docking { Top, Bottom }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum LegendCellColumnType { Text, SeriesSymbol }

    public enum LegendCellType { Text, SeriesSymbol }

    public enum LegendImageStyle { Rectangle, Line, Marker }

    public enum LegendSeparatorStyle { None, Line, ThickLine }

    public enum MarkerStyle { None, Square, Circle }

    /// <summary>
    /// The stub keeps three chart types, while the library has many more (Point, Line, Spline and
    /// others) and lists Point first, so these names carry other numbers there.
    /// </summary>
    public enum SeriesChartType { Column, FastLine, FastPoint }

    /// <summary>Any part of a chart; setting one of its properties repaints the charts.</summary>
    public abstract class ChartElement
    {
        protected static T Changed<T>(T value)
        {
            Chart.Touch();
            return value;
        }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        string name = string.Empty;

        public string Name { get { return name; } set { name = Changed(value ?? string.Empty); } }
    }

    /// <summary>A list whose changes repaint the charts.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Chart.Touch(); }

        protected override void SetItem(int index, T item) { base.SetItem(index, item); Chart.Touch(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); Chart.Touch(); }

        protected override void ClearItems() { base.ClearItems(); Chart.Touch(); }
    }

    /// <summary>Elements found by name as well as by position.</summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get
            {
                var element = FindByName(name);
                if (element == null) throw new ArgumentException("No chart element named '" + name + "'.", "name");
                return element;
            }
        }

        public T FindByName(string name)
        {
            return this.FirstOrDefault(e => e.Name == name);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        readonly Chart chart;

        internal ChartAreaCollection(Chart chart) { this.chart = chart; }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        public Series Add(string name)
        {
            var series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend> { }

    public class TitleCollection : ChartNamedElementCollection<Title> { }

    public class LegendCellColumnCollection : ChartNamedElementCollection<LegendCellColumn> { }

    public class LegendCellCollection : ChartNamedElementCollection<LegendCell>
    {
        /// <summary>Adds a cell and returns its index.</summary>
        public int Add(LegendCellType cellType, string text, ContentAlignment alignment)
        {
            Add(new LegendCell { CellType = cellType, Text = text, Alignment = alignment });
            return Count - 1;
        }
    }

    public class LegendItemsCollection : ChartElementCollection<LegendItem> { }

    public class StripLinesCollection : ChartElementCollection<StripLine> { }

    public class CustomLabelsCollection : ChartElementCollection<CustomLabel> { }

    public class ChartArea : ChartNamedElement
    {
        bool visible = true;
        string alignWithChartArea = string.Empty;

        internal Chart Chart { get; set; }

        public ChartArea()
        {
            AxisX = new Axis(this, true, false);
            AxisY = new Axis(this, false, false);
            AxisX2 = new Axis(this, true, true);
            AxisY2 = new Axis(this, false, true);
            CursorX = new Cursor();
            CursorY = new Cursor();
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisX2 { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
        public bool Visible { get { return visible; } set { visible = Changed(value); } }
        public string AlignWithChartArea { get { return alignWithChartArea; } set { alignWithChartArea = Changed(value ?? string.Empty); } }
        public ChartDashStyle BorderDashStyle { get; set; }

        /// <summary>The enabled series drawn in this area; a series naming no area belongs to the first.</summary>
        internal IEnumerable<Series> GetSeries()
        {
            if (Chart == null) return Enumerable.Empty<Series>();
            bool isFirst = Chart.ChartAreas.Count > 0 && Chart.ChartAreas[0] == this;
            return Chart.Series.Where(s => s.Enabled && (s.ChartArea == Name || (isFirst && Chart.ChartAreas.FindByName(s.ChartArea) == null)));
        }
    }

    public class Cursor : ChartElement
    {
        public double Interval { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    /// <summary>
    /// The part of an axis in view. A range selected on the chart zooms it; Axis.Minimum and
    /// Maximum keep the whole range.
    /// </summary>
    public class AxisScaleView : ChartElement
    {
        public double SmallScrollMinSize { get; set; }

        internal bool IsZoomed { get; private set; }
        internal double ViewMinimum { get; private set; }
        internal double ViewMaximum { get; private set; }

        /// <summary>
        /// Zoom and ZoomReset are internal in this stub, whereas the library's AxisScaleView offers
        /// them as public methods a program can call.
        /// </summary>
        internal void Zoom(double viewStart, double viewEnd)
        {
            ViewMinimum = Math.Min(viewStart, viewEnd);
            ViewMaximum = Math.Max(viewStart, viewEnd);
            IsZoomed = Changed(true);
        }

        internal void ZoomReset() { IsZoomed = Changed(false); }
    }

    public class Grid : ChartElement
    {
        bool enabled = true;

        public bool Enabled { get { return enabled; } set { enabled = Changed(value); } }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class LabelStyle : ChartElement
    {
        bool enabled = true;
        Font font = new Font(FontFamily.GenericSansSerif, 8F);

        public bool Enabled { get { return enabled; } set { enabled = Changed(value); } }
        public Font Font { get { return font; } set { font = Changed(value); } }
        public double Interval { get; set; }
    }

    public class CustomLabel : ChartElement
    {
        double fromPosition;
        double toPosition;
        string text = string.Empty;

        public double FromPosition { get { return fromPosition; } set { fromPosition = Changed(value); } }
        public double ToPosition { get { return toPosition; } set { toPosition = Changed(value); } }
        public string Text { get { return text; } set { text = Changed(value ?? string.Empty); } }
    }

    /// <summary>
    /// One axis of an area. Minimum and Maximum read back the range in use: the one set, or else
    /// the one that fits the area's enabled series; setting NaN returns to the automatic range.
    /// </summary>
    public class Axis : ChartElement
    {
        readonly ChartArea area;
        double minimum = double.NaN;
        double maximum = double.NaN;
        string title = string.Empty;
        AxisEnabled enabled;
        bool isLogarithmic;
        double interval;
        Tuple<double, double> range;
        int rangeVersion = -1;

        internal Axis(ChartArea area, bool isX, bool isSecondary)
        {
            this.area = area;
            IsX = isX;
            IsSecondary = isSecondary;
            IsStartedFromZero = true;
            IsMarksNextToAxis = true;
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
            ScaleView = new AxisScaleView();
            StripLines = new StripLinesCollection();
            CustomLabels = new CustomLabelsCollection();
        }

        internal bool IsX { get; private set; }
        internal bool IsSecondary { get; private set; }
        internal ChartArea Area { get { return area; } }

        // A range set by the program replaces the zoomed view.
        public double Minimum { get { return GetRange().Item1; } set { minimum = value; ScaleView.ZoomReset(); } }
        public double Maximum { get { return GetRange().Item2; } set { maximum = value; ScaleView.ZoomReset(); } }
        public string Title { get { return title; } set { title = Changed(value ?? string.Empty); } }
        public AxisEnabled Enabled { get { return enabled; } set { enabled = Changed(value); } }
        public double Interval { get { return interval; } set { interval = Changed(value); } }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsLogarithmic { get { return isLogarithmic; } set { isLogarithmic = Changed(value); } }
        public bool IsMarksNextToAxis { get; set; }
        public bool IsStartedFromZero { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public double Crossing { get; set; }
        public string ToolTip { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public StripLinesCollection StripLines { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }

        /// <summary>The series whose values this axis shows.</summary>
        internal IEnumerable<Series> GetSeries()
        {
            return IsX
                ? (IsSecondary ? Enumerable.Empty<Series>() : area.GetSeries())
                : area.GetSeries().Where(s => (s.YAxisType == AxisType.Secondary) == IsSecondary);
        }

        /// <summary>Drawn when enabled, or for a secondary axis when a series uses it.</summary>
        internal bool IsShown
        {
            get { return Enabled == AxisEnabled.True || (Enabled == AxisEnabled.Auto && (!IsSecondary || GetSeries().Any())); }
        }

        /// <summary>The range in use, never NaN; on a log axis both ends are positive.</summary>
        internal Tuple<double, double> GetRange()
        {
            if (rangeVersion != Chart.Version) range = ComputeRange();
            rangeVersion = Chart.Version;
            return range;
        }

        /// <summary>The range shown: the zoomed view, or else the range in use.</summary>
        internal Tuple<double, double> GetViewRange()
        {
            return ScaleView.IsZoomed ? Tuple.Create(ScaleView.ViewMinimum, ScaleView.ViewMaximum) : GetRange();
        }

        Tuple<double, double> ComputeRange()
        {
            var values = GetSeries().SelectMany(s => s.Points.Select(p => IsX ? p.XValue : (p.YValues.Length > 0 ? p.YValues[0] : double.NaN)))
                                    .Where(v => !double.IsNaN(v) && !double.IsInfinity(v) && (!IsLogarithmic || v > 0)).ToArray();
            double low = minimum, high = maximum;
            if (IsLogarithmic)
            {
                if (double.IsNaN(low)) low = values.Length > 0 ? Math.Pow(10, Math.Floor(Math.Log10(values.Min()))) : 1;
                if (double.IsNaN(high)) high = values.Length > 0 ? Math.Pow(10, Math.Ceiling(Math.Log10(values.Max()))) : 10 * low;
                if (high <= low) high = low * 10;
                return Tuple.Create(low, high);
            }
            if (double.IsNaN(low) || double.IsNaN(high))
            {
                double dataLow = values.Length > 0 ? values.Min() : 0;
                double dataHigh = values.Length > 0 ? values.Max() : 1;
                // Columns stand one step clear of the ends.
                if (IsX && GetSeries().Any(s => s.ChartType == SeriesChartType.Column))
                {
                    dataLow -= 1;
                    dataHigh += 1;
                }
                if (IsStartedFromZero)
                {
                    dataLow = Math.Min(dataLow, 0);
                    dataHigh = Math.Max(dataHigh, 0);
                }
                if (dataHigh <= dataLow)
                {
                    dataLow -= 1;
                    dataHigh += 1;
                }
                double step = NiceStep((dataHigh - dataLow) / 5);
                if (double.IsNaN(low)) low = Math.Floor(dataLow / step) * step;
                if (double.IsNaN(high)) high = Math.Ceiling(dataHigh / step) * step;
            }
            if (high <= low) high = low + 1;
            return Tuple.Create(low, high);
        }

        /// <summary>1, 2 or 5 times a power of ten, at least the given span.</summary>
        internal static double NiceStep(double span)
        {
            if (!(span > 0) || double.IsInfinity(span)) return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(span)));
            double fraction = span / power;
            return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * power;
        }

        /// <summary>Where the value lies along the axis, from 0 at the minimum to 1 at the maximum.</summary>
        internal double Fraction(double value, bool isLogValue)
        {
            var range = GetViewRange();
            if (IsLogarithmic)
            {
                double low = Math.Log10(range.Item1), high = Math.Log10(range.Item2);
                return ((isLogValue ? value : Math.Log10(value)) - low) / (high - low);
            }
            return (value - range.Item1) / (range.Item2 - range.Item1);
        }

        /// <summary>The pixel of a value, as the chart draws it; on a log axis the value is a real one.</summary>
        public double ValueToPixelPosition(double value)
        {
            return FractionToPixel(Fraction(value, false));
        }

        /// <summary>The value at a pixel; on a log axis it comes back as its log10.</summary>
        public double PixelPositionToValue(double position)
        {
            var plot = PlotRectangle;
            double fraction = IsX ? (position - plot.Left) / plot.Width : (plot.Bottom - position) / plot.Height;
            var range = GetViewRange();
            if (IsLogarithmic)
            {
                double low = Math.Log10(range.Item1), high = Math.Log10(range.Item2);
                return low + fraction * (high - low);
            }
            return range.Item1 + fraction * (range.Item2 - range.Item1);
        }

        /// <summary>The position of a value in percent of the whole chart, left to right or top to bottom.</summary>
        public double GetPosition(double value)
        {
            double size = area.Chart == null ? 1 : IsX ? area.Chart.Width : area.Chart.Height;
            return 100.0 * ValueToPixelPosition(value) / size;
        }

        RectangleF PlotRectangle
        {
            get { return area.Chart != null ? area.Chart.GetPlotRectangle(area) : new RectangleF(0, 0, 1, 1); }
        }

        internal double FractionToPixel(double fraction)
        {
            var plot = PlotRectangle;
            return IsX ? plot.Left + fraction * plot.Width : plot.Bottom - fraction * plot.Height;
        }

        /// <summary>The values at which labels and grid lines go.</summary>
        internal double[] GetTicks()
        {
            var range = GetViewRange();
            var ticks = new List<double>();
            if (IsLogarithmic)
            {
                for (double e = Math.Ceiling(Math.Log10(range.Item1) - 1e-9); e <= Math.Log10(range.Item2) + 1e-9 && ticks.Count < 50; e++)
                    ticks.Add(Math.Pow(10, e));
                return ticks.ToArray();
            }
            double step = LabelStyle.Interval > 0 ? LabelStyle.Interval : Interval > 0 ? Interval : NiceStep((range.Item2 - range.Item1) / 5);
            for (double v = Math.Ceiling(range.Item1 / step - 1e-9) * step; v <= range.Item2 + step * 1e-9 && ticks.Count < 200; v += step)
                ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
            return ticks.ToArray();
        }

        internal static string FormatTick(double value)
        {
            return value.ToString("G4", CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// A band at IntervalOffset, StripWidth wide, or a line in BorderColor when the width is 0. On a
    /// log axis the offset is a log10.
    /// </summary>
    public class StripLine : ChartElement
    {
        double intervalOffset;
        double stripWidth;
        string text = string.Empty;

        public double IntervalOffset { get { return intervalOffset; } set { intervalOffset = Changed(value); } }
        public double StripWidth { get { return stripWidth; } set { stripWidth = Changed(value); } }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public string Text { get { return text; } set { text = Changed(value ?? string.Empty); } }
        public string ToolTip { get; set; }
    }

    /// <summary>The look shared by a series and its points.</summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        string axisLabel = string.Empty;
        Color color;
        int borderWidth = 1;
        Color markerColor;
        Color markerBorderColor;
        int markerSize = 5;
        MarkerStyle markerStyle;
        bool isVisibleInLegend = true;
        string legendText = string.Empty;

        public string AxisLabel { get { return axisLabel; } set { axisLabel = Changed(value ?? string.Empty); } }
        public Color Color { get { return color; } set { color = Changed(value); } }
        public int BorderWidth { get { return borderWidth; } set { borderWidth = Changed(value); } }
        public Color MarkerColor { get { return markerColor; } set { markerColor = Changed(value); } }
        public Color MarkerBorderColor { get { return markerBorderColor; } set { markerBorderColor = Changed(value); } }
        public int MarkerSize { get { return markerSize; } set { markerSize = Changed(value); } }
        public MarkerStyle MarkerStyle { get { return markerStyle; } set { markerStyle = Changed(value); } }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get { return isVisibleInLegend; } set { isVisibleInLegend = Changed(value); } }
        public string LegendText { get { return legendText; } set { legendText = Changed(value ?? string.Empty); } }
        public string ToolTip { get; set; }

        public string this[string name]
        {
            get { string value; return customProperties.TryGetValue(name, out value) ? value : string.Empty; }
            set { customProperties[name] = Changed(value); }
        }
    }

    public class DataPoint : DataPointCustomProperties
    {
        double xValue;

        public DataPoint() { YValues = new double[1]; }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get { return xValue; } set { xValue = Changed(value); } }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>A text x becomes the point's AxisLabel, and the point is placed by its position.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint();
            var label = xValue as string;
            if (label != null)
            {
                point.AxisLabel = label;
                point.XValue = Count + 1;
            }
            else point.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            point.YValues = yValue.Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray();
            Add(point);
            return Count - 1;
        }
    }

    public class Series : DataPointCustomProperties
    {
        bool enabled = true;
        string chartArea = string.Empty;
        string legend = string.Empty;
        SeriesChartType chartType;
        ChartColorPalette palette;
        AxisType yAxisType;

        public Series() { Points = new DataPointCollection(); }

        public Series(string name) : this() { Name = name; }

        public DataPointCollection Points { get; private set; }
        public bool Enabled { get { return enabled; } set { enabled = Changed(value); } }
        public string ChartArea { get { return chartArea; } set { chartArea = Changed(value ?? string.Empty); } }
        public string Legend { get { return legend; } set { legend = Changed(value ?? string.Empty); } }
        public SeriesChartType ChartType { get { return chartType; } set { chartType = Changed(value); } }
        public ChartColorPalette Palette { get { return palette; } set { palette = Changed(value); } }
        public AxisType YAxisType { get { return yAxisType; } set { yAxisType = Changed(value); } }
    }

    public class Title : ChartNamedElement
    {
        string text = string.Empty;
        bool visible = true;
        Docking docking;

        public string Text { get { return text; } set { text = Changed(value ?? string.Empty); } }
        public bool Visible { get { return visible; } set { visible = Changed(value); } }
        public Docking Docking { get { return docking; } set { docking = Changed(value); } }
        public string DockedToChartArea { get; set; }
        public Color BorderColor { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
            CustomItems = new LegendItemsCollection();
            CellColumns = new LegendCellColumnCollection();
        }

        /// <summary>Shown after the items made for the series.</summary>
        public LegendItemsCollection CustomItems { get; private set; }
        public LegendCellColumnCollection CellColumns { get; private set; }
        public Color BorderColor { get; set; }
    }

    public class LegendItem : ChartNamedElement
    {
        LegendImageStyle imageStyle;
        Color markerColor;
        Color markerBorderColor;
        MarkerStyle markerStyle;
        LegendSeparatorStyle separatorType;

        public LegendItem() { Cells = new LegendCellCollection(); }

        public LegendCellCollection Cells { get; private set; }
        public LegendImageStyle ImageStyle { get { return imageStyle; } set { imageStyle = Changed(value); } }
        public Color MarkerColor { get { return markerColor; } set { markerColor = Changed(value); } }
        public Color MarkerBorderColor { get { return markerBorderColor; } set { markerBorderColor = Changed(value); } }
        public MarkerStyle MarkerStyle { get { return markerStyle; } set { markerStyle = Changed(value); } }
        public LegendSeparatorStyle SeparatorType { get { return separatorType; } set { separatorType = Changed(value); } }
        public string ToolTip { get; set; }

        /// <summary>The series an item made for a series stands for.</summary>
        internal Series Series { get; set; }
    }

    /// <summary>
    /// One cell of a legend row. "#LEGENDTEXT" shows the item's name and "#CUSTOMPROPERTY(x)" the
    /// series' custom property x; any other text is shown as it is.
    /// </summary>
    public class LegendCell : ChartNamedElement
    {
        string text = string.Empty;
        int cellSpan = 1;
        LegendCellType cellType;
        ContentAlignment alignment = ContentAlignment.MiddleCenter;

        public string Text { get { return text; } set { text = Changed(value ?? string.Empty); } }
        public ContentAlignment Alignment { get { return alignment; } set { alignment = Changed(value); } }
        public int CellSpan { get { return cellSpan; } set { cellSpan = Changed(Math.Max(1, value)); } }
        public LegendCellType CellType { get { return cellType; } set { cellType = Changed(value); } }
        public string ToolTip { get; set; }
    }

    /// <summary>A column from which a cell is made for each series' legend item.</summary>
    public class LegendCellColumn : ChartNamedElement
    {
        string headerText = string.Empty;
        string text = "#LEGENDTEXT";
        LegendCellColumnType columnType;

        public string HeaderText { get { return headerText; } set { headerText = Changed(value ?? string.Empty); } }
        public string Text { get { return text; } set { text = Changed(value ?? string.Empty); } }
        public LegendCellColumnType ColumnType { get { return columnType; } set { columnType = Changed(value); } }
        public string ToolTip { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public object Object { get; internal set; }
        public object SubObject { get; internal set; }
        public Series Series { get; internal set; }
        public Axis Axis { get; internal set; }
    }

    public class PrintingManager
    {
        readonly Chart chart;

        internal PrintingManager(Chart chart) { this.chart = chart; }

        /// <summary>
        /// Draws the chart scaled into the rectangle, from a bitmap three times its size: Mono's
        /// printer graphics place text without converting its page unit.
        /// </summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            using (var bitmap = chart.DrawToBitmap(3)) graphics.DrawImage(bitmap, position);
        }
    }
}
