// Stand-in for System.Windows.Forms.DataVisualization.Charting.Chart (Mono's throws
// NotImplementedException): a plain chart control. One layout, worked out from the data model,
// serves the drawing, HitTest and the axes' pixel mappings, so all three agree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>Raised by every change to any chart's data model; a chart repaints when it moves on.</summary>
        internal static int Version;

        static int quiet;

        /// <summary>Marks a change of the data model, except while a layout is worked out.</summary>
        internal static void Touch()
        {
            if (quiet == 0) Version++;
        }

        /// <summary>
        /// Series with no color of their own take these colors in turn, and the chart's Palette
        /// property is never read here; the library instead colors such series from the chosen
        /// palette, which is BrightPastel by default.
        /// </summary>
        static readonly Color[] Colors = { Color.Green, Color.Blue, Color.Purple, Color.DarkOrange, Color.Crimson, Color.Teal, Color.Olive, Color.SaddleBrown, Color.DeepPink, Color.DarkCyan, Color.Goldenrod, Color.SlateGray };
        const int Gap = 4;

        int paintedVersion = -1;
        ChartLayout layout;
        int layoutVersion = -1;
        Size layoutSize;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection();
            Legends = new LegendCollection();
            Titles = new TitleCollection();
            Printing = new PrintingManager(this);
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public LegendCollection Legends { get; private set; }
        public TitleCollection Titles { get; private set; }
        public ChartColorPalette Palette { get; set; }
        public PrintingManager Printing { get; private set; }

        public void BeginInit() { }

        public void EndInit() { Touch(); }

        /// <summary>The automatic axis ranges follow the data whenever they are read; this repaints.</summary>
        public void ResetAutoValues() { Touch(); }

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            // Every format other than Bmp is saved as JPEG here, whereas the library writes the
            // format asked for, such as PNG or GIF.
            using (var bitmap = DrawToBitmap(1)) bitmap.Save(imageStream, format == ChartImageFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Jpeg);
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var bitmap = DrawToBitmap(1)) bitmap.Save(imageFileName, format == ChartImageFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Jpeg);
        }

        /// <summary>The chart drawn on a bitmap scale times its size.</summary>
        internal Bitmap DrawToBitmap(int scale)
        {
            var bitmap = new Bitmap(Math.Max(1, Width * scale), Math.Max(1, Height * scale));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.ScaleTransform(scale, scale);
                Draw(graphics);
            }
            return bitmap;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.Idle += RepaintIfChanged;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.Idle -= RepaintIfChanged;
            base.OnHandleDestroyed(e);
        }

        void RepaintIfChanged(object sender, EventArgs e)
        {
            if (paintedVersion != Version) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            paintedVersion = Version;
            Draw(e.Graphics);
            if (selectionArea != null)
                using (var brush = new SolidBrush(Color.FromArgb(64, Color.SteelBlue))) e.Graphics.FillRectangle(brush, SelectionRectangle());
        }

        // ---------------------------------------------------------------------------------------
        // Zoom: a left drag over the plot of an area whose CursorX (or CursorY) allows user
        // selection selects a range, and zooms that area's X (or Y) axis to it on release. The
        // reset button of a zoomed axis brings back its whole range.

        ChartArea selectionArea;
        bool isSelectingX, isSelectingY;
        Point selectionStart, selectionEnd;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                foreach (var pair in GetLayout().Plots)
                {
                    var reset = ZoomResetButtons(pair.Key, pair.Value).FirstOrDefault(b => b.Item2.Contains(e.Location));
                    if (reset != null) reset.Item1.ScaleView.ZoomReset();
                    else if (pair.Value.Contains(e.Location) && (pair.Key.CursorX.IsUserSelectionEnabled || pair.Key.CursorY.IsUserSelectionEnabled))
                    {
                        selectionArea = pair.Key;
                        isSelectingX = selectionArea.CursorX.IsUserSelectionEnabled;
                        isSelectingY = selectionArea.CursorY.IsUserSelectionEnabled;
                        selectionStart = selectionEnd = e.Location;
                    }
                    else continue;
                    break;
                }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (selectionArea != null)
            {
                selectionEnd = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (selectionArea != null && e.Button == MouseButtons.Left)
            {
                // A click that moves less than a few pixels selects nothing.
                var selection = SelectionRectangle();
                if (isSelectingX && selection.Width >= 3) Zoom(selectionArea.AxisX, selection.Left, selection.Right);
                if (isSelectingY && selection.Height >= 3) Zoom(selectionArea.AxisY, selection.Bottom, selection.Top);
                selectionArea = null;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        static void Zoom(Axis axis, float start, float end)
        {
            double from = axis.PixelPositionToValue(start), to = axis.PixelPositionToValue(end);
            if (axis.IsLogarithmic) axis.ScaleView.Zoom(Math.Pow(10, from), Math.Pow(10, to));
            else axis.ScaleView.Zoom(from, to);
        }

        /// <summary>The range selected within the plot; an axis not being selected spans the plot.</summary>
        RectangleF SelectionRectangle()
        {
            var plot = GetPlotRectangle(selectionArea);
            float left = plot.Left, right = plot.Right, top = plot.Top, bottom = plot.Bottom;
            if (isSelectingX)
            {
                left = Math.Max(plot.Left, Math.Min(selectionStart.X, selectionEnd.X));
                right = Math.Min(plot.Right, Math.Max(selectionStart.X, selectionEnd.X));
            }
            if (isSelectingY)
            {
                top = Math.Max(plot.Top, Math.Min(selectionStart.Y, selectionEnd.Y));
                bottom = Math.Min(plot.Bottom, Math.Max(selectionStart.Y, selectionEnd.Y));
            }
            return RectangleF.FromLTRB(left, top, Math.Max(left, right), Math.Max(top, bottom));
        }

        /// <summary>The reset button of each zoomed axis, at the bottom left of the plot, Y above X.</summary>
        IEnumerable<Tuple<Axis, Rectangle>> ZoomResetButtons(ChartArea area, RectangleF plot)
        {
            int size = Font.Height;
            if (area.AxisX.ScaleView.IsZoomed) yield return Tuple.Create(area.AxisX, new Rectangle((int)plot.Left, (int)plot.Bottom - size, size, size));
            if (area.AxisY.ScaleView.IsZoomed) yield return Tuple.Create(area.AxisY, new Rectangle((int)plot.Left, (int)plot.Bottom - 2 * size, size, size));
        }

        // ---------------------------------------------------------------------------------------
        // Layout

        class Cell
        {
            public LegendCell LegendCell;
            public string Text;
            public Rectangle Bounds;
        }

        class Row
        {
            public LegendItem Item;
            public bool IsHeader;
            public List<Cell> Cells = new List<Cell>();
            public Rectangle Bounds;
        }

        class LegendBox
        {
            public Legend Legend;
            public Rectangle Bounds;
            public List<Row> Rows = new List<Row>();
        }

        class ChartLayout
        {
            public Dictionary<ChartArea, RectangleF> Areas = new Dictionary<ChartArea, RectangleF>();
            public Dictionary<ChartArea, RectangleF> Plots = new Dictionary<ChartArea, RectangleF>();
            public List<LegendBox> Legends = new List<LegendBox>();
            public List<Tuple<Title, Rectangle>> Titles = new List<Tuple<Title, Rectangle>>();
        }

        static int TextWidth(string text, Font font)
        {
            return string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(text, font).Width;
        }

        internal RectangleF GetPlotRectangle(ChartArea area)
        {
            RectangleF plot;
            return GetLayout().Plots.TryGetValue(area, out plot) ? plot : new RectangleF(0, 0, Math.Max(1, Width), Math.Max(1, Height));
        }

        ChartLayout GetLayout()
        {
            if (layout == null || layoutVersion != Version || layoutSize != Size)
            {
                // The legend items made for the series are not changes to the model.
                quiet++;
                try { layout = ComputeLayout(); }
                finally { quiet--; }
                layoutVersion = Version;
                layoutSize = Size;
            }
            return layout;
        }

        ChartLayout ComputeLayout()
        {
            var result = new ChartLayout();
            int lineHeight = Font.Height;
            var free = new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height));

            foreach (var title in Titles.Where(t => t.Visible && t.Text.Length > 0))
            {
                int height = lineHeight + 2 * Gap;
                // Only Bottom docking is honoured here: a title docked Left or Right is stacked at
                // the top, whereas the library places it beside the chart.
                if (title.Docking == Docking.Bottom)
                {
                    result.Titles.Add(Tuple.Create(title, new Rectangle(free.Left, free.Bottom - height, free.Width, height)));
                    free.Height -= height;
                }
                else
                {
                    result.Titles.Add(Tuple.Create(title, new Rectangle(free.Left, free.Top, free.Width, height)));
                    free.Y += height;
                    free.Height -= height;
                }
            }

            foreach (var legend in Legends)
            {
                var box = LayoutLegend(legend, free);
                if (box == null) continue;
                result.Legends.Add(box);
                free.Width = Math.Max(1, box.Bounds.Left - Gap - free.Left);
            }

            var areas = ChartAreas.Where(a => a.Visible).ToArray();
            for (int i = 0; i < areas.Length; i++)
            {
                int top = free.Top + free.Height * i / areas.Length;
                int bottom = free.Top + free.Height * (i + 1) / areas.Length;
                var bounds = new RectangleF(free.Left, top, free.Width, bottom - top);
                result.Areas[areas[i]] = bounds;
                result.Plots[areas[i]] = PlotWithin(areas[i], bounds);
            }
            foreach (var area in areas)
            {
                var other = ChartAreas.FindByName(area.AlignWithChartArea);
                if (other != null && other != area && result.Plots.ContainsKey(other))
                {
                    var plot = result.Plots[area];
                    var aligned = result.Plots[other];
                    result.Plots[area] = new RectangleF(aligned.Left, plot.Top, aligned.Width, plot.Height);
                }
            }
            return result;
        }

        /// <summary>The plot inside an area, leaving room for the labels and titles of its axes.</summary>
        RectangleF PlotWithin(ChartArea area, RectangleF bounds)
        {
            int lineHeight = Font.Height;
            float left = Gap + LabelsWidth(area.AxisY) + (area.AxisY.Title.Length > 0 ? lineHeight + Gap : 0);
            float right = area.AxisY2.IsShown ? Gap + LabelsWidth(area.AxisY2) + (area.AxisY2.Title.Length > 0 ? lineHeight + Gap : 0) : 2 * Gap + TextWidth("0000", Font) / 2;
            float bottom = Gap + (area.AxisX.LabelStyle.Enabled ? area.AxisX.LabelStyle.Font.Height + Gap : 0) + (area.AxisX.Title.Length > 0 ? lineHeight + Gap : 0);
            float top = 2 * Gap + (area.AxisX2.IsShown && area.AxisX2.LabelStyle.Enabled ? area.AxisX2.LabelStyle.Font.Height + Gap : 0);
            return new RectangleF(bounds.Left + left, bounds.Top + top, Math.Max(1, bounds.Width - left - right), Math.Max(1, bounds.Height - top - bottom));
        }

        static int LabelsWidth(Axis axis)
        {
            if (!axis.LabelStyle.Enabled) return 0;
            var texts = axis.CustomLabels.Count > 0 ? axis.CustomLabels.Select(l => l.Text) : axis.GetTicks().Select(Axis.FormatTick);
            return texts.Select(t => TextWidth(t, axis.LabelStyle.Font)).DefaultIfEmpty(0).Max() + Gap;
        }

        /// <summary>The items made for the series of this legend, then its custom items.</summary>
        IEnumerable<LegendItem> GetLegendItems(Legend legend)
        {
            bool isFirst = Legends.Count > 0 && Legends[0] == legend;
            foreach (var series in Series.Where(s => s.IsVisibleInLegend && (s.Legend == legend.Name || (isFirst && Legends.FindByName(s.Legend) == null))))
            {
                var item = new LegendItem { Name = series.LegendText.Length > 0 ? series.LegendText : series.Name, Series = series };
                int i = 1;
                foreach (var column in legend.CellColumns)
                    item.Cells.Add(new LegendCell { Name = "LegendCell" + i++, CellType = column.ColumnType == LegendCellColumnType.SeriesSymbol ? LegendCellType.SeriesSymbol : LegendCellType.Text, Text = column.Text, ToolTip = column.ToolTip });
                yield return item;
            }
            foreach (var item in legend.CustomItems)
                yield return item;
        }

        static string CellText(LegendItem item, LegendCell cell)
        {
            const string CustomProperty = "#CUSTOMPROPERTY(";
            var text = cell.Text;
            if (text == "#LEGENDTEXT") return item.Name;
            if (text.StartsWith(CustomProperty, StringComparison.Ordinal) && text.EndsWith(")", StringComparison.Ordinal))
                return item.Series != null ? item.Series[text.Substring(CustomProperty.Length, text.Length - CustomProperty.Length - 1)] : string.Empty;
            return text;
        }

        LegendBox LayoutLegend(Legend legend, Rectangle free)
        {
            var box = new LegendBox { Legend = legend };
            if (legend.CellColumns.Any(c => c.HeaderText.Length > 0))
            {
                var header = new Row { IsHeader = true };
                foreach (var column in legend.CellColumns)
                    header.Cells.Add(new Cell { LegendCell = new LegendCell { Name = column.Name, Alignment = ContentAlignment.MiddleCenter }, Text = column.HeaderText });
                box.Rows.Add(header);
            }
            foreach (var item in GetLegendItems(legend))
            {
                var row = new Row { Item = item };
                // An item without cells shows its symbol and its name.
                var cells = item.Cells.Count > 0 ? item.Cells.ToArray() : new[] { new LegendCell { CellType = LegendCellType.SeriesSymbol }, new LegendCell { Text = "#LEGENDTEXT", Alignment = ContentAlignment.MiddleLeft } };
                foreach (var cell in cells)
                    row.Cells.Add(new Cell { LegendCell = cell, Text = cell.CellType == LegendCellType.Text ? CellText(item, cell) : string.Empty });
                box.Rows.Add(row);
            }
            if (box.Rows.Count == 0) return null;

            // Column widths: cells spanning one column first, then the spanning cells widen the
            // last column they cover when they need more room.
            int columns = box.Rows.Max(r => r.Cells.Sum(c => c.LegendCell.CellSpan));
            var widths = new int[columns];
            Func<Cell, int> widthOf = c => c.LegendCell.CellType == LegendCellType.SeriesSymbol ? 24 : TextWidth(c.Text, Font) + Gap;
            foreach (var row in box.Rows)
            {
                int column = 0;
                foreach (var cell in row.Cells)
                {
                    if (cell.LegendCell.CellSpan == 1) widths[column] = Math.Max(widths[column], widthOf(cell));
                    column += cell.LegendCell.CellSpan;
                }
            }
            foreach (var row in box.Rows)
            {
                int column = 0;
                foreach (var cell in row.Cells)
                {
                    int span = cell.LegendCell.CellSpan;
                    int covered = widths.Skip(column).Take(span).Sum();
                    if (widthOf(cell) > covered) widths[column + span - 1] += widthOf(cell) - covered;
                    column += span;
                }
            }

            int rowHeight = Font.Height + 2;
            int width = Math.Min(widths.Sum() + 2 * Gap, Math.Max(40, free.Width * 3 / 5));
            int height = box.Rows.Sum(r => rowHeight + Separator(r)) + 2 * Gap;
            box.Bounds = new Rectangle(free.Right - width - Gap, free.Top + Gap, width, Math.Min(height, Math.Max(1, free.Height - 2 * Gap)));

            int y = box.Bounds.Top + Gap;
            foreach (var row in box.Rows)
            {
                row.Bounds = new Rectangle(box.Bounds.Left, y, width, rowHeight);
                int x = box.Bounds.Left + Gap, column = 0;
                foreach (var cell in row.Cells)
                {
                    int cellWidth = widths.Skip(column).Take(cell.LegendCell.CellSpan).Sum();
                    cell.Bounds = new Rectangle(x, y, cellWidth, rowHeight);
                    x += cellWidth;
                    column += cell.LegendCell.CellSpan;
                }
                y += rowHeight + Separator(row);
            }
            return box;
        }

        static int Separator(Row row)
        {
            return row.Item == null || row.Item.SeparatorType == LegendSeparatorStyle.None ? 0 : row.Item.SeparatorType == LegendSeparatorStyle.Line ? 3 : 5;
        }

        // ---------------------------------------------------------------------------------------
        // Hit testing

        public HitTestResult HitTest(int x, int y)
        {
            var current = GetLayout();
            var point = new Point(x, y);

            foreach (var box in current.Legends.Where(b => b.Bounds.Contains(point)))
            {
                var row = box.Rows.FirstOrDefault(r => r.Bounds.Top <= y && y < r.Bounds.Bottom);
                if (row == null) return new HitTestResult { ChartElementType = ChartElementType.LegendArea, Object = box.Legend };
                if (row.IsHeader) return new HitTestResult { ChartElementType = ChartElementType.LegendHeader, Object = box.Legend };
                var cell = row.Cells.FirstOrDefault(c => c.Bounds.Left <= x && x < c.Bounds.Right) ?? row.Cells.Last();
                return new HitTestResult { ChartElementType = ChartElementType.LegendItem, Object = row.Item, SubObject = cell.LegendCell, Series = row.Item.Series };
            }

            foreach (var pair in current.Areas.Where(a => a.Value.Contains(point)))
            {
                var area = pair.Key;
                var plot = current.Plots[area];
                var inPlot = RectangleF.Inflate(plot, 3, 3).Contains(point);
                if (inPlot)
                {
                    foreach (var axis in new[] { area.AxisY2, area.AxisY, area.AxisX })
                        foreach (var strip in axis.StripLines.Reverse())
                        {
                            var band = StripBounds(axis, strip, plot);
                            if (band.HasValue && RectangleF.Inflate(band.Value, axis.IsX ? 3 : 0, axis.IsX ? 0 : 3).Contains(point))
                                return new HitTestResult { ChartElementType = ChartElementType.StripLines, Object = strip, Axis = axis };
                        }
                    foreach (var series in area.GetSeries().Reverse())
                    {
                        var hit = HitPoint(area, series, plot, point);
                        if (hit != null) return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Object = hit, Series = series };
                    }
                }
                var axisHit = HitAxis(area, plot, point);
                if (axisHit != null) return axisHit;
            }
            // No title, plot background or area background is ever reported: where the library
            // would give Title, PlottingArea or ChartArea, this stub gives Nothing.
            return new HitTestResult { ChartElementType = ChartElementType.Nothing };
        }

        DataPoint HitPoint(ChartArea area, Series series, RectangleF plot, Point point)
        {
            var points = series.Points.ToArray();
            var places = points.Select(p => Place(area, series, p)).ToArray();
            double reach = Math.Max(4, MarkerSize(series) / 2.0 + 2);
            for (int i = points.Length - 1; i >= 0; i--)
            {
                if (!places[i].HasValue) continue;
                var place = places[i].Value;
                if (series.ChartType == SeriesChartType.Column)
                {
                    if (ColumnBounds(area, series, points[i], plot).Contains(point)) return points[i];
                }
                else if (Math.Abs(place.X - point.X) <= reach && Math.Abs(place.Y - point.Y) <= reach) return points[i];
                else if (series.ChartType == SeriesChartType.FastLine && i > 0 && places[i - 1].HasValue && SegmentDistance(places[i - 1].Value, place, point) <= 3)
                    return Distance(places[i - 1].Value, point) < Distance(place, point) ? points[i - 1] : points[i];
            }
            return null;
        }

        static double Distance(PointF a, Point b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        static double SegmentDistance(PointF a, PointF b, Point p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, length = dx * dx + dy * dy;
            double t = length > 0 ? Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length)) : 0;
            return Distance(new PointF((float)(a.X + t * dx), (float)(a.Y + t * dy)), p);
        }

        HitTestResult HitAxis(ChartArea area, RectangleF plot, Point point)
        {
            int labelHeight = area.AxisX.LabelStyle.Font.Height + Gap;
            Func<Axis, ChartElementType, HitTestResult> result = (axis, type) => new HitTestResult { ChartElementType = type, Object = axis, Axis = axis };
            if (point.X >= plot.Left - 3 && point.X <= plot.Right + 3 && point.Y >= plot.Bottom - 2)
                return result(area.AxisX, point.Y <= plot.Bottom + 2 ? ChartElementType.Axis : point.Y <= plot.Bottom + labelHeight ? ChartElementType.AxisLabels : ChartElementType.AxisTitle);
            if (point.Y >= plot.Top - 3 && point.Y <= plot.Bottom + 3 && point.X <= plot.Left + 2)
                return result(area.AxisY, point.X >= plot.Left - 2 ? ChartElementType.Axis : point.X >= plot.Left - LabelsWidth(area.AxisY) - Gap ? ChartElementType.AxisLabels : ChartElementType.AxisTitle);
            if (area.AxisY2.IsShown && point.Y >= plot.Top - 3 && point.Y <= plot.Bottom + 3 && point.X >= plot.Right - 2)
                return result(area.AxisY2, point.X <= plot.Right + 2 ? ChartElementType.Axis : point.X <= plot.Right + LabelsWidth(area.AxisY2) + Gap ? ChartElementType.AxisLabels : ChartElementType.AxisTitle);
            return null;
        }

        // ---------------------------------------------------------------------------------------
        // Geometry shared by drawing and hit testing

        static Axis AxisYOf(ChartArea area, Series series)
        {
            return series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
        }

        static bool IsPlottable(Axis axis, double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && (!axis.IsLogarithmic || value > 0);
        }

        /// <summary>The pixel of a point, or null when its axes can't show it.</summary>
        static PointF? Place(ChartArea area, Series series, DataPoint point)
        {
            var axisY = AxisYOf(area, series);
            double y = point.YValues.Length > 0 ? point.YValues[0] : double.NaN;
            if (!IsPlottable(area.AxisX, point.XValue) || !IsPlottable(axisY, y)) return null;
            return new PointF((float)area.AxisX.ValueToPixelPosition(point.XValue), (float)axisY.ValueToPixelPosition(y));
        }

        static RectangleF ColumnBounds(ChartArea area, Series series, DataPoint point, RectangleF plot)
        {
            var place = Place(area, series, point);
            if (!place.HasValue) return RectangleF.Empty;
            var axisY = AxisYOf(area, series);
            var range = axisY.GetViewRange();
            double baseValue = axisY.IsLogarithmic ? range.Item1 : Math.Max(range.Item1, Math.Min(range.Item2, 0));
            float baseY = (float)axisY.ValueToPixelPosition(baseValue);
            // Columns are 0.6 of one X unit wide here, whereas the library's default PointWidth is
            // 0.8 of the interval between points.
            float width = Math.Max(2, (float)(0.6 * Math.Abs(area.AxisX.ValueToPixelPosition(1) - area.AxisX.ValueToPixelPosition(0))));
            return new RectangleF(place.Value.X - width / 2, Math.Min(baseY, place.Value.Y), width, Math.Abs(baseY - place.Value.Y));
        }

        /// <summary>The band or line of a strip, or null when its offset can't be shown.</summary>
        static RectangleF? StripBounds(Axis axis, StripLine strip, RectangleF plot)
        {
            // Each strip is placed only once, at IntervalOffset, whatever its Interval; the
            // library repeats a strip every Interval when that value is not zero.
            double start = strip.IntervalOffset, end = strip.IntervalOffset + strip.StripWidth;
            if (double.IsNaN(start) || double.IsInfinity(start) || double.IsNaN(end) || double.IsInfinity(end)) return null;
            double a = axis.FractionToPixel(axis.Fraction(start, true)), b = axis.FractionToPixel(axis.Fraction(end, true));
            if (axis.IsX)
            {
                float left = (float)Math.Max(plot.Left, Math.Min(a, b)), right = (float)Math.Min(plot.Right, Math.Max(a, b));
                return right < left ? (RectangleF?)null : new RectangleF(left, plot.Top, right - left, plot.Height);
            }
            float top = (float)Math.Max(plot.Top, Math.Min(a, b)), bottom = (float)Math.Min(plot.Bottom, Math.Max(a, b));
            return bottom < top ? (RectangleF?)null : new RectangleF(plot.Left, top, plot.Width, bottom - top);
        }

        Color ColorOf(Series series)
        {
            if (!series.Color.IsEmpty) return series.Color;
            int index = Series.Where(s => s.Color.IsEmpty).ToList().IndexOf(series);
            return Colors[Math.Max(0, index) % Colors.Length];
        }

        static int MarkerSize(Series series)
        {
            return Math.Max(2, series.MarkerSize);
        }

        // ---------------------------------------------------------------------------------------
        // Drawing

        internal void Draw(Graphics graphics)
        {
            var current = GetLayout();
            graphics.Clear(BackColor);
            // Everything is drawn without antialiasing here, whereas the library's AntiAliasing
            // setting defaults to All.
            graphics.SmoothingMode = SmoothingMode.None;
            foreach (var pair in current.Areas)
                DrawArea(graphics, pair.Key, pair.Value, current.Plots[pair.Key]);
            foreach (var box in current.Legends)
                DrawLegend(graphics, box);
            foreach (var title in current.Titles)
            {
                TextRenderer.DrawText(graphics, title.Item1.Text, Font, title.Item2, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
                if (!title.Item1.BorderColor.IsEmpty)
                    using (var pen = new Pen(title.Item1.BorderColor)) graphics.DrawRectangle(pen, Rectangle.Inflate(title.Item2, -1, -1));
            }
        }

        static DashStyle DashOf(ChartDashStyle style)
        {
            return style == ChartDashStyle.Dash ? DashStyle.Dash : style == ChartDashStyle.Dot ? DashStyle.Dot : DashStyle.Solid;
        }

        void DrawArea(Graphics graphics, ChartArea area, RectangleF bounds, RectangleF plot)
        {
            var axes = new[] { area.AxisX, area.AxisY, area.AxisY2, area.AxisX2 };
            var state = graphics.Save();
            graphics.SetClip(plot);

            foreach (var axis in new[] { area.AxisX, area.AxisY }.Where(a => a.MajorGrid.Enabled))
                using (var pen = new Pen(Color.LightGray) { DashStyle = DashOf(axis.MajorGrid.LineDashStyle) })
                    foreach (var tick in axis.GetTicks())
                    {
                        float at = (float)axis.ValueToPixelPosition(tick);
                        if (axis.IsX) graphics.DrawLine(pen, at, plot.Top, at, plot.Bottom);
                        else graphics.DrawLine(pen, plot.Left, at, plot.Right, at);
                    }

            foreach (var axis in axes)
                foreach (var strip in axis.StripLines)
                {
                    var band = StripBounds(axis, strip, plot);
                    if (!band.HasValue) continue;
                    var r = band.Value;
                    if (!strip.BackColor.IsEmpty && strip.StripWidth != 0)
                        using (var brush = new SolidBrush(strip.BackColor)) graphics.FillRectangle(brush, r);
                    using (var pen = new Pen(strip.BorderColor.IsEmpty ? Color.Gray : strip.BorderColor))
                    {
                        if (axis.IsX) { graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom); graphics.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom); }
                        else { graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top); graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom); }
                    }
                    if (strip.Text.Length > 0)
                        TextRenderer.DrawText(graphics, strip.Text, Font, new Point((int)r.Left + 2, (int)r.Top + 2), Color.Black);
                }

            foreach (var series in area.GetSeries())
                DrawSeries(graphics, area, series, plot);
            graphics.Restore(state);

            using (var pen = new Pen(Color.Black) { DashStyle = DashOf(area.BorderDashStyle) })
                if (area.BorderDashStyle != ChartDashStyle.NotSet) graphics.DrawRectangle(pen, plot.Left, plot.Top, plot.Width, plot.Height);
            foreach (var axis in axes.Where(a => a.IsShown))
                DrawAxis(graphics, axis, bounds, plot);
            foreach (var button in ZoomResetButtons(area, plot))
            {
                var r = button.Item2;
                graphics.FillRectangle(SystemBrushes.Control, r);
                graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width - 1, r.Height - 1);
                graphics.DrawLine(Pens.Black, r.Left + 3, r.Top + r.Height / 2, r.Right - 4, r.Top + r.Height / 2);
            }
        }

        void DrawSeries(Graphics graphics, ChartArea area, Series series, RectangleF plot)
        {
            var color = ColorOf(series);
            var points = series.Points.ToArray();
            if (series.ChartType == SeriesChartType.FastLine)
            {
                using (var pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                {
                    var run = new List<PointF>();
                    foreach (var point in points.Select(p => Place(area, series, p)).Concat(new PointF?[] { null }))
                    {
                        if (point.HasValue) { run.Add(point.Value); continue; }
                        if (run.Count > 1) graphics.DrawLines(pen, run.ToArray());
                        run.Clear();
                    }
                }
            }
            else if (series.ChartType == SeriesChartType.FastPoint)
            {
                var style = series.MarkerStyle == MarkerStyle.None ? MarkerStyle.Square : series.MarkerStyle;
                var fill = series.MarkerColor.IsEmpty ? color : series.MarkerColor;
                foreach (var place in points.Select(p => Place(area, series, p)).Where(p => p.HasValue))
                    DrawMarker(graphics, place.Value, MarkerSize(series), style, fill, series.MarkerBorderColor);
            }
            else
            {
                // Every chart type other than FastLine and FastPoint is drawn as vertical columns
                // here, so Line, Point, Bar or Pie series look unlike the library's, and value
                // labels appear only in this branch.
                for (int i = 0; i < points.Length; i++)
                {
                    var bar = ColumnBounds(area, series, points[i], plot);
                    if (bar.IsEmpty) continue;
                    // A series Palette other than None only switches to this fixed color list, one
                    // color per point, whereas the library colors each point from the named
                    // palette.
                    using (var brush = new SolidBrush(series.Palette != ChartColorPalette.None ? Colors[i % Colors.Length] : color)) graphics.FillRectangle(brush, bar);
                    // The label stays inside the plot, over the bar's top where there is no room above it.
                    if (series.IsValueShownAsLabel)
                        TextRenderer.DrawText(graphics, Axis.FormatTick(points[i].YValues[0]), Font, new Point((int)bar.Left, (int)Math.Max(plot.Top, bar.Top - Font.Height)), Color.Black);
                }
            }
        }

        static void DrawMarker(Graphics graphics, PointF at, int size, MarkerStyle style, Color fill, Color border)
        {
            var r = new RectangleF(at.X - size / 2f, at.Y - size / 2f, size, size);
            if (fill.A > 0)
                using (var brush = new SolidBrush(fill))
                    if (style == MarkerStyle.Circle) graphics.FillEllipse(brush, r); else graphics.FillRectangle(brush, r);
            if (!border.IsEmpty)
                using (var pen = new Pen(border))
                    if (style == MarkerStyle.Circle) graphics.DrawEllipse(pen, r); else graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
        }

        void DrawAxis(Graphics graphics, Axis axis, RectangleF bounds, RectangleF plot)
        {
            bool isOpposite = axis.IsSecondary;
            using (var pen = new Pen(Color.Black) { DashStyle = DashOf(axis.LineDashStyle) })
            {
                if (axis.IsX) graphics.DrawLine(pen, plot.Left, isOpposite ? plot.Top : plot.Bottom, plot.Right, isOpposite ? plot.Top : plot.Bottom);
                else graphics.DrawLine(pen, isOpposite ? plot.Right : plot.Left, plot.Top, isOpposite ? plot.Right : plot.Left, plot.Bottom);
            }
            var font = axis.LabelStyle.Font;
            if (axis.LabelStyle.Enabled)
            {
                IEnumerable<Tuple<double, string>> labels;
                var labelled = axis.IsX ? axis.GetSeries().SelectMany(s => s.Points).Where(p => p.AxisLabel.Length > 0).ToArray() : new DataPoint[0];
                if (axis.CustomLabels.Count > 0) labels = axis.CustomLabels.Select(l => Tuple.Create((l.FromPosition + l.ToPosition) / 2, l.Text));
                else if (labelled.Length > 0) labels = labelled.Select(p => Tuple.Create(p.XValue, p.AxisLabel));
                else labels = axis.GetTicks().Select(t => Tuple.Create(t, Axis.FormatTick(t)));
                foreach (var label in labels)
                {
                    if (!IsPlottable(axis, label.Item1)) continue;
                    float at = (float)axis.ValueToPixelPosition(label.Item1);
                    if (axis.IsX ? at < plot.Left - 1 || at > plot.Right + 1 : at < plot.Top - 1 || at > plot.Bottom + 1) continue;
                    var size = TextRenderer.MeasureText(label.Item2, font);
                    var place = axis.IsX
                        ? new Point((int)(at - size.Width / 2), (int)(isOpposite ? plot.Top - size.Height - 2 : plot.Bottom + 2))
                        : new Point((int)(isOpposite ? plot.Right + 3 : plot.Left - size.Width - 3), (int)(at - size.Height / 2));
                    TextRenderer.DrawText(graphics, label.Item2, font, place, Color.Black);
                }
            }
            if (axis.Title.Length > 0)
            {
                var size = TextRenderer.MeasureText(axis.Title, Font);
                if (axis.IsX)
                {
                    float y = isOpposite ? bounds.Top : plot.Bottom + font.Height + 2 * Gap;
                    TextRenderer.DrawText(graphics, axis.Title, Font, new Point((int)(plot.Left + (plot.Width - size.Width) / 2), (int)y), Color.Black);
                }
                else
                {
                    var state = graphics.Save();
                    float x = isOpposite ? bounds.Right - Gap : bounds.Left + Gap;
                    graphics.TranslateTransform(x, plot.Top + (plot.Height + (isOpposite ? -size.Width : size.Width)) / 2);
                    graphics.RotateTransform(isOpposite ? 90 : -90);
                    using (var brush = new SolidBrush(Color.Black)) graphics.DrawString(axis.Title, Font, brush, 0, 0);
                    graphics.Restore(state);
                }
            }
        }

        void DrawLegend(Graphics graphics, LegendBox box)
        {
            using (var brush = new SolidBrush(BackColor)) graphics.FillRectangle(brush, box.Bounds);
            var state = graphics.Save();
            graphics.SetClip(box.Bounds);
            foreach (var row in box.Rows)
            {
                foreach (var cell in row.Cells)
                {
                    if (!row.IsHeader && cell.LegendCell.CellType == LegendCellType.SeriesSymbol) DrawSymbol(graphics, row.Item, cell.Bounds);
                    else TextRenderer.DrawText(graphics, cell.Text, Font, cell.Bounds, ForeColor, Alignment(cell.LegendCell.Alignment) | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                int separator = Separator(row);
                if (separator > 0)
                    using (var pen = new Pen(Color.Black, separator - 2))
                        graphics.DrawLine(pen, box.Bounds.Left + Gap, row.Bounds.Bottom + separator / 2, box.Bounds.Right - Gap, row.Bounds.Bottom + separator / 2);
            }
            graphics.Restore(state);
            if (!box.Legend.BorderColor.IsEmpty)
                using (var pen = new Pen(box.Legend.BorderColor)) graphics.DrawRectangle(pen, box.Bounds);
        }

        static TextFormatFlags Alignment(ContentAlignment alignment)
        {
            if (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.BottomLeft) return TextFormatFlags.Left;
            if (alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.TopRight || alignment == ContentAlignment.BottomRight) return TextFormatFlags.Right;
            return TextFormatFlags.HorizontalCenter;
        }

        void DrawSymbol(Graphics graphics, LegendItem item, Rectangle bounds)
        {
            var middle = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
            if (item.Series != null)
            {
                var series = item.Series;
                var color = ColorOf(series);
                if (series.ChartType == SeriesChartType.FastLine)
                    using (var pen = new Pen(color, Math.Max(1, series.BorderWidth))) graphics.DrawLine(pen, bounds.Left + 3, middle.Y, bounds.Right - 3, middle.Y);
                else DrawMarker(graphics, middle, 7, series.ChartType == SeriesChartType.FastPoint ? (series.MarkerStyle == MarkerStyle.None ? MarkerStyle.Square : series.MarkerStyle) : MarkerStyle.Square, series.MarkerColor.IsEmpty ? color : series.MarkerColor, series.MarkerBorderColor);
                return;
            }
            var fill = item.MarkerColor.IsEmpty ? Color.Gray : item.MarkerColor;
            if (item.ImageStyle == LegendImageStyle.Line)
            {
                using (var pen = new Pen(fill)) graphics.DrawLine(pen, bounds.Left + 3, middle.Y, bounds.Right - 3, middle.Y);
                if (item.MarkerStyle != MarkerStyle.None) DrawMarker(graphics, middle, 7, item.MarkerStyle, fill, item.MarkerBorderColor);
            }
            else if (item.ImageStyle == LegendImageStyle.Marker) DrawMarker(graphics, middle, 7, item.MarkerStyle == MarkerStyle.None ? MarkerStyle.Square : item.MarkerStyle, item.MarkerColor, item.MarkerBorderColor);
            else using (var brush = new SolidBrush(fill)) graphics.FillRectangle(brush, bounds.Left + 3, bounds.Top + 3, bounds.Width - 6, bounds.Height - 6);
        }
    }
}
