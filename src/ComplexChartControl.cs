/*
 * A Windows Forms user control that plots a complex-valued signal: real, imaginary and magnitude
 * in a "Signal" chart area and phase, in degrees, in a "Phase" area. SetRawData stores (x,
 * Complex) pairs. ShowData then multiplies each sample by a unit rotation, optionally Fourier
 * transforms the samples, and refills all four series. It ends with ShowZones, which places the
 * zone strip lines and writes zone means and zero intercepts into the legend. The legend also
 * stores state: zone position, zone width, rotation text, sequence name and parameter rows are all
 * read back from its cell text. Mouse handlers toggle series, drag strip lines through shared drag
 * flags, or open a numeric text box whose menu Tag holds the setter to run on Enter. Most menu
 * actions only raise public events for subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
    using static ExtensionMethods;

    /// <summary>
    /// The chart layout built in InitializeComponent holds most of this control's state, so the
    /// accessors below and the legend cell indexes must stay in step with it.
    /// </summary>
    public class ComplexChartControl : UserControl
    {
        /// <summary>
        /// Cached zone statistics. They stay NaN until ShowZones first runs, and are assigned
        /// through the matching properties so the legend text follows them.
        /// </summary>
        double realZoneMean = double.NaN;
        double imaginaryZoneMean = double.NaN;
        double magnitudeZoneMean = double.NaN;
        double phaseZoneMean = double.NaN;
        double realZoneZeroIntercept = double.NaN;
        double imaginaryZoneZeroIntercept = double.NaN;
        double magnitudeZoneZeroIntercept = double.NaN;
        double phaseZoneZeroIntercept = double.NaN;
        /// <summary>
        /// Starts as an empty array, so ShowData and the autorotation handlers can enumerate it
        /// before any data has been supplied.
        /// </summary>
        Tuple<double, Complex>[] rawData = new Tuple<double, Complex>[0];

        /// <summary>
        /// Each accessor looks its element up on every call, by name or by position. Positions
        /// assume the order InitializeComponent uses: one strip line per axis, and custom legend
        /// items 0 to 6 as real, imaginary, magnitude, phase, rotation, zone and sequence.
        /// </summary>
        ChartArea SignalChartArea => ComplexChart.ChartAreas["Signal"];
        ChartArea PhaseChartArea => ComplexChart.ChartAreas["Phase"];
        Series RealSeries => ComplexChart.Series["Real"];
        Series ImaginarySeries => ComplexChart.Series["Imaginary"];
        Series MagnitudeSeries => ComplexChart.Series["Magnitude"];
        Series PhaseSeries => ComplexChart.Series["Phase"];
        Axis SignalAxisX => SignalChartArea.AxisX;
        Axis SignalAxisY => SignalChartArea.AxisY;
        Axis PhaseAxisX => PhaseChartArea.AxisX;
        Axis PhaseAxisY2 => PhaseChartArea.AxisY2;
        StripLine SignalZoneStripLine => SignalAxisX.StripLines[0];
        StripLine PhaseZoneStripLine => PhaseAxisX.StripLines[0];
        /// <summary>
        /// The IntervalOffset of this strip line is the storage behind PhaseRotation, so it is both
        /// drawn and read back.
        /// </summary>
        StripLine RotationStripLine => PhaseAxisY2.StripLines[0];
        Legend SignalLegend => ComplexChart.Legends["Signal"];
        /// <summary>
        /// Rows 0 to 3 share one cell layout: symbol, name, zone mean (cell 2) and zone zero
        /// intercept (cell 3).
        /// </summary>
        LegendItem RealLegendItem => SignalLegend.CustomItems[0];
        LegendItem ImaginaryLegendItem => SignalLegend.CustomItems[1];
        LegendItem MagnitudeLegendItem => SignalLegend.CustomItems[2];
        LegendItem PhaseLegendItem => SignalLegend.CustomItems[3];
        LegendItem RotationLegendItem => SignalLegend.CustomItems[4];
        LegendCell RotationLegendCell => RotationLegendItem.Cells[2];
        LegendItem ZoneLegendItem => SignalLegend.CustomItems[5];
        /// <summary>
        /// Cells 2 and 3 of the zone row hold the position and width text. ZonePosition and
        /// ZoneWidth parse that text back, so the text is the value of record.
        /// </summary>
        LegendCell ZonePositionLegendCell => ZoneLegendItem.Cells[2];
        LegendCell ZoneWidthLegendCell => ZoneLegendItem.Cells[3];
        /// <summary>
        /// Every custom legend item after this one is a parameter row added by AddParameter.
        /// GetParameters, GetNmrParameter and ClearParameters all find that boundary through this
        /// item.
        /// </summary>
        LegendItem SequenceLegendItem => SignalLegend.CustomItems[6];

        /// <summary>
        /// Each mean setter stores the value and shows it in cell 2 of its legend row with four
        /// significant digits, for example 0.123456 as "0.1235". NaN clears the cell.
        /// </summary>
        double RealZoneMean
        {
            get => realZoneMean;
            set
            {
                realZoneMean = value;
                RealLegendItem.Cells[2].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double ImaginaryZoneMean
        {
            get => imaginaryZoneMean;
            set
            {
                imaginaryZoneMean = value;
                ImaginaryLegendItem.Cells[2].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double MagnitudeZoneMean
        {
            get => magnitudeZoneMean;
            set
            {
                magnitudeZoneMean = value;
                MagnitudeLegendItem.Cells[2].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double PhaseZoneMean
        {
            get => phaseZoneMean;
            set
            {
                phaseZoneMean = value;
                PhaseLegendItem.Cells[2].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        /// <summary>
        /// Zero intercept setters work like the mean setters but write cell 3 of the row.
        /// </summary>
        double RealZoneZeroIntercept
        {
            get => realZoneZeroIntercept;
            set
            {
                realZoneZeroIntercept = value;
                RealLegendItem.Cells[3].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double ImaginaryZoneZeroIntercept
        {
            get => imaginaryZoneZeroIntercept;
            set
            {
                imaginaryZoneZeroIntercept = value;
                ImaginaryLegendItem.Cells[3].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double MagnitudeZoneZeroIntercept
        {
            get => magnitudeZoneZeroIntercept;
            set
            {
                magnitudeZoneZeroIntercept = value;
                MagnitudeLegendItem.Cells[3].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        double PhaseZoneZeroIntercept
        {
            get => phaseZoneZeroIntercept;
            set
            {
                phaseZoneZeroIntercept = value;
                PhaseLegendItem.Cells[3].Text = !double.IsNaN(value) ? value.ToString("g4", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        /// <summary>
        /// The phase X axis stores the title. The signal X axis shows it only while the phase area
        /// is hidden, so the title appears once.
        /// </summary>
        string AxisXTitle
        {
            get => PhaseAxisX.Title;
            set
            {
                PhaseAxisX.Title = value;
                SignalAxisX.Title = PhaseChartArea.Visible ? string.Empty : value;
            }
        }

        /// <summary>
        /// Reads X back from the displayed Real series, so it reflects the point-index and Fourier
        /// modes rather than the raw sample times.
        /// </summary>
        double[] DisplayedAxisX => RealSeries.Points.Select(dp => dp.XValue).ToArray();

        /// <summary>
        /// Pairs the four series by index, which relies on ShowData adding one point to each series
        /// per sample. Phase is converted back from degrees to radians, so 90 becomes about 1.5708.
        /// </summary>
        Tuple<double, double, double, double>[] DisplayedData => RealSeries.Points.Select((dp, i) => Tuple.Create(dp.YValues[0], ImaginarySeries.Points[i].YValues[0], MagnitudeSeries.Points[i].YValues[0], PhaseSeries.Points[i].YValues[0] * Math.PI / 180.0)).ToArray();

        /// <summary>
        /// Builds a jagged text table: an identification row, a sequence row, a header, then
        /// max(data points, parameters) rows. Only enabled series get columns. For example, 3
        /// points and 5 parameters give 5 body rows, and rows 3 and 4 have empty X and series cells
        /// followed by parameter cells.
        /// </summary>
        string[][] GetDataAsTable()
        {
            bool isRealVisible = RealSeries.Enabled;
            bool isImaginaryVisible = ImaginarySeries.Enabled;
            bool isMagnitudeVisible = MagnitudeSeries.Enabled;
            bool isPhaseVisible = PhaseSeries.Enabled;
            var axisX = DisplayedAxisX;
            var d = DisplayedData.Select(t => new { real = t.Item1, imaginary = t.Item2, magnitude = t.Item3, phase = t.Item4 }).ToArray();
            var parameters = GetParameters().Select(t => new { name = t.Item1, value = t.Item2, unit = t.Item3 }).ToArray();
            var result = new List<string[]>();
            result.Add(new string[] { Identification });
            result.Add(new string[] { "Sequence", SequenceName });
            var row = new List<string>();
            row.Add(AxisXTitle);
            if (isRealVisible)
                row.Add("Real");
            if (isImaginaryVisible)
                row.Add("Imaginary");
            if (isMagnitudeVisible)
                row.Add("Magnitude");
            if (isPhaseVisible)
                row.Add("Phase");
            row.Add("Rotation");
            if (parameters.Length > 0)
                row.Add("Parameters");
            result.Add(row.ToArray());
            // Runs to the longer of the two lists, so parameters are never cut off by short data
            // and data is never cut off by few parameters.
            for (int i = 0; i < Math.Max(d.Length, parameters.Length); i++)
            {
                bool isIndexValidForDisplayedAxisX = i < axisX.Length;
                bool isIndexValidForDisplayedData = i < d.Length;
                bool isIndexValidForParameters = i < parameters.Length;
                row.Clear();
                row.Add(isIndexValidForDisplayedAxisX ? axisX[i].ToString(CultureInfo.CurrentCulture) : string.Empty);
                if (isRealVisible)
                    row.Add(isIndexValidForDisplayedData ? d[i].real.ToString(CultureInfo.CurrentCulture) : string.Empty);
                if (isImaginaryVisible)
                    row.Add(isIndexValidForDisplayedData ? d[i].imaginary.ToString(CultureInfo.CurrentCulture) : string.Empty);
                if (isMagnitudeVisible)
                    row.Add(isIndexValidForDisplayedData ? d[i].magnitude.ToString(CultureInfo.CurrentCulture) : string.Empty);
                if (isPhaseVisible)
                    row.Add(isIndexValidForDisplayedData ? d[i].phase.ToString(CultureInfo.CurrentCulture) : string.Empty);
                // The rotation value fills the Rotation column only in the first body row.
                if (i == 0)
                    row.Add(PhaseRotation.ToString(CultureInfo.CurrentCulture));
                if (isIndexValidForParameters)
                {
                    // Later rows pad the Rotation column with an empty cell, so parameter name,
                    // value and unit land in the same columns as in the first row.
                    if (i > 0)
                        row.Add(string.Empty);
                    row.Add(parameters[i].name);
                    row.Add(parameters[i].value);
                    row.Add(parameters[i].unit);
                }
                result.Add(row.ToArray());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Inverts Axis.GetPosition linearly between the axis minimum and maximum. For example,
        /// with min 0, max 10 and relative positions 10 and 90, position 50 gives (40·10)/80 + 0 =
        /// 5.
        /// </summary>
        static double AxisValueFromRelativePosition(Axis axis, double position)
        {
            double minimum = axis.Minimum;
            double maximum = axis.Maximum;
            double minimumPosition = axis.GetPosition(minimum);
            double maximumPosition = axis.GetPosition(maximum);
            return ((position - minimumPosition) * (maximum - minimum)) / (maximumPosition - minimumPosition) + minimum;
        }

        /// <summary>
        /// The three Set* helpers are used for user-driven edits: they assign the public property
        /// and then raise its change event. Assigning the property directly raises nothing.
        /// </summary>
        void SetZonePosition(double value)
        {
            ZonePosition = value;
            ZonePositionChanged?.Invoke(this, EventArgs.Empty);
        }

        void SetZoneWidth(double value)
        {
            ZoneWidth = value;
            ZoneWidthChanged?.Invoke(this, EventArgs.Empty);
        }

        void SetRotation(double value)
        {
            PhaseRotation = value;
            RotationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A series row counts as hit only on its symbol or name cell, so clicks on the mean or
        /// zero intercept cells do not toggle the series.
        /// </summary>
        bool RealLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == RealLegendItem &&
                (htr.SubObject == RealLegendItem.Cells[0] || htr.SubObject == RealLegendItem.Cells[1]);
        }

        bool ImaginaryLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == ImaginaryLegendItem &&
                (htr.SubObject == ImaginaryLegendItem.Cells[0] || htr.SubObject == ImaginaryLegendItem.Cells[1]);
        }

        bool MagnitudeLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == MagnitudeLegendItem &&
                (htr.SubObject == MagnitudeLegendItem.Cells[0] || htr.SubObject == MagnitudeLegendItem.Cells[1]);
        }

        bool PhaseLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == PhaseLegendItem &&
                (htr.SubObject == PhaseLegendItem.Cells[0] || htr.SubObject == PhaseLegendItem.Cells[1]);
        }

        /// <summary>
        /// Only the value cell of the rotation row is clickable, not its label.
        /// </summary>
        bool RotationLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == RotationLegendItem &&
                htr.SubObject == RotationLegendCell;
        }

        bool ZonePositionLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == ZoneLegendItem &&
                htr.SubObject == ZonePositionLegendCell;
        }

        bool ZoneWidthLegendItemHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.LegendItem &&
                htr.Object == ZoneLegendItem &&
                htr.SubObject == ZoneWidthLegendCell;
        }

        /// <summary>
        /// The zone is drawn in both areas, so a hit on either strip line counts.
        /// </summary>
        bool ZoneStripLineHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.StripLines &&
                (htr.Object == SignalZoneStripLine || htr.Object == PhaseZoneStripLine);
        }

        bool RotationStripLineHitTest(HitTestResult htr)
        {
            return
                htr != null &&
                htr.ChartElementType == ChartElementType.StripLines &&
                htr.Object == RotationStripLine;
        }

        /// <summary>
        /// Reads the zone from the legend text and maps start and end through Interpolate on the
        /// displayed X values to get the strip offset and width. It then recomputes every zone
        /// statistic from the displayed data, so it must run after the series are filled.
        /// </summary>
        void ShowZones()
        {
            var axisX = DisplayedAxisX;
            double zonePosition = ZonePosition;
            double zoneWidth = ZoneWidth;
            double zonePositionIndex = axisX.Interpolate(zonePosition);
            PhaseZoneStripLine.IntervalOffset = SignalZoneStripLine.IntervalOffset = zonePositionIndex;
            // The width is the mapped end minus the mapped start, not a mapping of the width
            // alone, so uneven X spacing is taken into account.
            double zoneWidthInIndexes = axisX.Interpolate(zonePosition + zoneWidth) - zonePositionIndex;
            PhaseZoneStripLine.StripWidth = SignalZoneStripLine.StripWidth = zoneWidthInIndexes;
            // Statistics use displayed values, so they follow the current rotation and the Fourier
            // mode. Phase is passed in radians to the phase-specific helpers.
            var d = DisplayedData.Select(t => new { real = t.Item1, imaginary = t.Item2, magnitude = t.Item3, phase = t.Item4 }).ToArray();
            RealZoneMean = d.Select(a => a.real).ToArray().GetZoneMean(zonePosition, zoneWidth);
            ImaginaryZoneMean = d.Select(a => a.imaginary).ToArray().GetZoneMean(zonePosition, zoneWidth);
            MagnitudeZoneMean = d.Select(a => a.magnitude).ToArray().GetZoneMean(zonePosition, zoneWidth);
            PhaseZoneMean = d.Select(a => a.phase).ToArray().GetPhaseZoneMean(zonePosition, zoneWidth);
            // The zero intercept helpers receive (x, value) pairs built from the displayed X axis
            // at the same index.
            RealZoneZeroIntercept = d.Select((a, i) => Tuple.Create(axisX[i], a.real)).ToArray().GetZoneZeroIntercept(zonePosition, zoneWidth);
            ImaginaryZoneZeroIntercept = d.Select((a, i) => Tuple.Create(axisX[i], a.imaginary)).ToArray().GetZoneZeroIntercept(zonePosition, zoneWidth);
            MagnitudeZoneZeroIntercept = d.Select((a, i) => Tuple.Create(axisX[i], a.magnitude)).ToArray().GetZoneZeroIntercept(zonePosition, zoneWidth);
            PhaseZoneZeroIntercept = d.Select((a, i) => Tuple.Create(axisX[i], a.phase)).ToArray().GetPhaseZoneZeroIntercept(zonePosition, zoneWidth);
        }

        /// <summary>
        /// Rebuilds every series from rawData. Each sample is multiplied by e^(i·PhaseRotation);
        /// with rotation π/2, 1+0i becomes 0+1i, so real and imaginary trade places. The four
        /// branches differ only in the source samples (raw or transformed) and in the X value
        /// (sample X or point index).
        /// </summary>
        void ShowData()
        {
            RealSeries.Points.Clear();
            ImaginarySeries.Points.Clear();
            MagnitudeSeries.Points.Clear();
            PhaseSeries.Points.Clear();
            var rotation = Complex.FromPolarCoordinates(1, PhaseRotation);
            // This local shadows the field. It is a lazy query that each loop below enumerates.
            var rawData = GetRawData().Select(t => new { s = t.Item1, c = t.Item2 * rotation });
            if (IsFourierTransformed)
            {
                // Transformed X values are divided by 1e6, so 2,500,000 becomes 2.5, matching the
                // "Frequency (MHz)" title set below.
                var transformedData = rawData.Select(a => Tuple.Create(a.s, a.c)).ToArray().FourierTransform().Select(t => new { s = t.Item1 / 1e6, c = t.Item2 }).ToArray();
                // In point mode X is the running index 0, 1, 2 …, so the zone and axis limits are
                // then expressed in point numbers.
                if (IsShowingPointsOnAxisX)
                {
                    int i = 0;
                    foreach (var item in transformedData)
                    {
                        RealSeries.Points.AddXY(i, item.c.Real);
                        ImaginarySeries.Points.AddXY(i, item.c.Imaginary);
                        MagnitudeSeries.Points.AddXY(i, item.c.Magnitude);
                        // Complex.Phase is in radians within -π..π and is plotted in degrees, so
                        // π/2 becomes 90, matching the -180..180 phase axis.
                        PhaseSeries.Points.AddXY(i, item.c.Phase * 180.0 / Math.PI);
                        i++;
                    }
                }
                else foreach (var item in transformedData)
                    {
                        RealSeries.Points.AddXY(item.s, item.c.Real);
                        ImaginarySeries.Points.AddXY(item.s, item.c.Imaginary);
                        MagnitudeSeries.Points.AddXY(item.s, item.c.Magnitude);
                        PhaseSeries.Points.AddXY(item.s, item.c.Phase * 180.0 / Math.PI);
                    }
            }
            else if (IsShowingPointsOnAxisX)
            {
                int i = 0;
                foreach (var item in rawData)
                {
                    RealSeries.Points.AddXY(i, item.c.Real);
                    ImaginarySeries.Points.AddXY(i, item.c.Imaginary);
                    MagnitudeSeries.Points.AddXY(i, item.c.Magnitude);
                    PhaseSeries.Points.AddXY(i, item.c.Phase * 180.0 / Math.PI);
                    i++;
                }
            }
            else foreach (var item in rawData)
                {
                    RealSeries.Points.AddXY(item.s, item.c.Real);
                    ImaginarySeries.Points.AddXY(item.s, item.c.Imaginary);
                    MagnitudeSeries.Points.AddXY(item.s, item.c.Magnitude);
                    PhaseSeries.Points.AddXY(item.s, item.c.Phase * 180.0 / Math.PI);
                }
            // Point mode takes precedence over the Fourier mode when choosing the title.
            AxisXTitle = IsShowingPointsOnAxisX ? "Points" : IsFourierTransformed ? "Frequency (MHz)" : "Time (s)";
            // Called last because the zone strip lines and statistics depend on the points just
            // added.
            ShowZones();
        }

        /// <summary>
        /// These events are raised from the mouse and menu handlers, not from the public property
        /// setters.
        /// </summary>
        public event EventHandler VisibleSeriesChanged;
        public event EventHandler ZonePositionChanged;
        public event EventHandler ZoneWidthChanged;
        public event EventHandler RotationChanged;
        public event MouseEventHandler DistributedExponentialSelected;
        public event MouseEventHandler DiscreteExponentialSelected;
        public event MouseEventHandler T1AnalysisSelected;
        public event EventHandler ResultsSelected;
        public event EventHandler AutorotationZoneClick;
        public event EventHandler AutorotationClick;
        public event EventHandler FourierTransformedChanged;
        public event EventHandler ShowingPointsOnAxisXChanged;
        public event EventHandler AxisXMinimumChanged;
        public event EventHandler AxisXMaximumChanged;
        public event EventHandler AxisYMinimumChanged;
        public event EventHandler AxisYMaximumChanged;
        public event EventHandler CopyChartToClipboardClick;
        public event EventHandler SaveChartAsJpgClick;
        public event EventHandler PrintChartClick;
        public event EventHandler CopyDataToClipboardClick;
        public event EventHandler SaveDataAsXlsClick;
        public event EventHandler SaveDataAsXmlClick;
        public event EventHandler PrintDataClick;

        public int Number { get; set; }

        /// <summary>
        /// Number 0 or below gives "NMR"; Number 3 gives "NMR.3".
        /// </summary>
        public string Identification => "NMR" + (Number > 0 ? "." + Number : string.Empty);

        /// <summary>
        /// A bit mask: 1 real, 2 imaginary, 4 magnitude, 8 phase. The setter ignores a value whose
        /// low four bits are all zero, so the last visible series cannot be switched off. For
        /// example, 9 shows real and phase with both areas visible, and 8 hides the signal area.
        /// </summary>
        public int VisibleSeries
        {
            get =>
                (RealSeries.Enabled ? 1 : 0) |
                (ImaginarySeries.Enabled ? 2 : 0) |
                (MagnitudeSeries.Enabled ? 4 : 0) |
                (PhaseSeries.Enabled ? 8 : 0);
            set
            {
                if ((value & 0xf) != 0)
                {
                    // The legend marker is set to a square or to none, which marks each series as
                    // on or off in the legend.
                    RealLegendItem.MarkerStyle = (RealSeries.Enabled = (value & 1) != 0) ? MarkerStyle.Square : MarkerStyle.None;
                    ImaginaryLegendItem.MarkerStyle = (ImaginarySeries.Enabled = (value & 2) != 0) ? MarkerStyle.Square : MarkerStyle.None;
                    MagnitudeLegendItem.MarkerStyle = (MagnitudeSeries.Enabled = (value & 4) != 0) ? MarkerStyle.Square : MarkerStyle.None;
                    PhaseLegendItem.MarkerStyle = (PhaseSeries.Enabled = (value & 8) != 0) ? MarkerStyle.Square : MarkerStyle.None;
                    SignalChartArea.Visible = (value & 7) != 0;
                    PhaseChartArea.Visible = (value & 8) != 0;
                    SignalAxisX.Title = !PhaseChartArea.Visible ? PhaseAxisX.Title : string.Empty;
                    // Lets axis ranges recompute automatically for the series still shown.
                    ComplexChart.ResetAutoValues();
                }
            }
        }

        /// <summary>
        /// The checked state of the menu item is the storage. Assigning always redraws, even when
        /// the value is unchanged.
        /// </summary>
        public bool IsFourierTransformed
        {
            get => FourierTransformMenuItem.Checked;
            set
            {
                FourierTransformMenuItem.Checked = value;
                ShowData();
            }
        }

        public bool IsShowingPointsOnAxisX
        {
            get => ShowPointsOnAxisXMenuItem.Checked;
            set
            {
                ShowPointsOnAxisXMenuItem.Checked = value;
                ShowData();
            }
        }

        /// <summary>
        /// NaN is ignored and negatives become 0, so -3 stores 0. The value is kept only as
        /// four-significant-digit text, so 1.23456 reads back as 1.235.
        /// </summary>
        public double ZonePosition
        {
            get => ZonePositionLegendCell.Text.Parse(double.NaN);
            set
            {
                if (!double.IsNaN(value))
                {
                    value = Math.Max(0.0, value);
                    ZonePositionLegendCell.Text = value.ToString("g4", CultureInfo.CurrentCulture);
                    ShowZones();
                }
            }
        }

        /// <summary>
        /// Works like ZonePosition: NaN is ignored, negatives become 0, and the stored text is
        /// rounded.
        /// </summary>
        public double ZoneWidth
        {
            get => ZoneWidthLegendCell.Text.Parse(double.NaN);
            set
            {
                if (!double.IsNaN(value))
                {
                    value = Math.Max(0.0, value);
                    ZoneWidthLegendCell.Text = value.ToString("g4", CultureInfo.CurrentCulture);
                    ShowZones();
                }
            }
        }

        /// <summary>
        /// NaN is ignored, and the value passes through MinMax with -π and π as bounds. It is
        /// stored at full precision in the strip line offset but shown as g4 text. It triggers a
        /// full ShowData because the rotation is applied to every sample.
        /// </summary>
        public double PhaseRotation
        {
            get => RotationStripLine.IntervalOffset;
            set
            {
                if (!double.IsNaN(value))
                {
                    value = value.MinMax(-Math.PI, Math.PI);

                    RotationStripLine.IntervalOffset = value;
                    RotationLegendCell.Text = value.ToString("g4", CultureInfo.CurrentCulture);
                    ShowData();
                }
            }
        }

        public string SequenceName
        {
            // Cell 2 of the sequence row holds the name; that cell spans two columns.
            get => SequenceLegendItem.Cells[2].Text;
            set => SequenceLegendItem.Cells[2].Text = value;
        }

        /// <summary>
        /// The new minimum is limited by the current maximum and by the largest displayed X. For
        /// example, value 5 with maximum 3 and data up to 10 gives 3. With no data, or a NaN input,
        /// Math.Min yields NaN. Both areas get the same minimum so their X axes stay aligned.
        /// </summary>
        public double AxisXMinimum
        {
            get => SignalAxisX.Minimum;
            set
            {
                var axisX = DisplayedAxisX;
                PhaseAxisX.Minimum = SignalAxisX.Minimum = Math.Min(Math.Min(value, AxisXMaximum), axisX.Length > 0 ? axisX.Max() : double.NaN);
            }
        }

        /// <summary>
        /// Mirrors AxisXMinimum: value -1 with minimum 0 and smallest data X 0.5 gives 0.5. With no
        /// data the result is NaN.
        /// </summary>
        public double AxisXMaximum
        {
            get => SignalAxisX.Maximum;
            set
            {
                var axisX = DisplayedAxisX;
                PhaseAxisX.Maximum = SignalAxisX.Maximum = Math.Max(Math.Max(value, AxisXMinimum), axisX.Length > 0 ? axisX.Min() : double.NaN);
            }
        }

        /// <summary>
        /// Applies only to the signal area; the phase Y axis keeps its fixed degree range.
        /// </summary>
        public double AxisYMinimum
        {
            get => SignalAxisY.Minimum;
            set => SignalAxisY.Minimum = Math.Min(value, AxisYMaximum);
        }

        public double AxisYMaximum
        {
            get => SignalAxisY.Maximum;
            set => SignalAxisY.Maximum = Math.Max(value, AxisYMinimum);
        }

        /// <summary>
        /// After the layout is built, extends both phase axes to negative angles: -180 degrees and
        /// -3.142 radians. It also places the "-π" and "-π/2" labels, which InitializeComponent
        /// leaves without positions.
        /// </summary>
        public ComplexChartControl()
        {
            this.InitializeComponent();
            PhaseChartArea.AxisY.Minimum = -180.0;
            PhaseChartArea.AxisY2.Minimum = -3.142;
            PhaseChartArea.AxisY2.CustomLabels[0].FromPosition = -3.142;
            PhaseChartArea.AxisY2.CustomLabels[0].ToPosition = -3.141;
            PhaseChartArea.AxisY2.CustomLabels[1].FromPosition = -1.571;
            PhaseChartArea.AxisY2.CustomLabels[1].ToPosition = -1.570;
        }

        /// <summary>
        /// Returns the field's array reference, so a caller who changes elements will see those
        /// changes drawn on the next ShowData.
        /// </summary>
        public Tuple<double, Complex>[] GetRawData() => rawData;

        /// <summary>
        /// Replaces the data and redraws immediately, which also recomputes the zone statistics.
        /// </summary>
        public void SetRawData(Tuple<double, Complex>[] data)
        {
            rawData = data;
            ShowData();
        }

        /// <summary>
        /// Splits the name at the first dot. For ZONE, REAL, IMAGINARY, MAGNITUDE and PHASE, the
        /// part after the dot may be any prefix of the wanted field: "real.m" gives the mean and
        /// "zone.w" the width. An empty suffix matches the first option, so "zone." gives the
        /// position. Other names, or suffixes that match nothing, fall through to the parameter
        /// rows.
        /// </summary>
        public double GetNmrParameter(string name)
        {
            var nameParts = name.Split(new char[] { '.' }, 2);
            if (nameParts.Length > 1)
                if (nameParts[0].Equals("ZONE", StringComparison.OrdinalIgnoreCase))
                {
                    if ("position".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return ZonePosition;
                    if ("width".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return ZoneWidth;
                }
                else if (nameParts[0].Equals("REAL", StringComparison.OrdinalIgnoreCase))
                {
                    if ("mean".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return RealZoneMean;
                    if ("zerointercept".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return RealZoneZeroIntercept;
                }
                else if (nameParts[0].Equals("IMAGINARY", StringComparison.OrdinalIgnoreCase))
                {
                    if ("mean".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return ImaginaryZoneMean;
                    if ("zerointercept".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return ImaginaryZoneZeroIntercept;
                }
                else if (nameParts[0].Equals("MAGNITUDE", StringComparison.OrdinalIgnoreCase))
                {
                    if ("mean".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return MagnitudeZoneMean;
                    if ("zerointercept".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return MagnitudeZoneZeroIntercept;
                }
                else if (nameParts[0].Equals("PHASE", StringComparison.OrdinalIgnoreCase))
                {
                    if ("mean".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return PhaseZoneMean;
                    if ("zerointercept".StartsWith(nameParts[1], StringComparison.OrdinalIgnoreCase))
                        return PhaseZoneZeroIntercept;
                }
            // Searches only the rows after the sequence item, comparing the whole text before the
            // dot with each row's name cell, case-insensitively. No match gives NaN.
            int i = SignalLegend.CustomItems.IndexOf(SequenceLegendItem) + 1;
            while (i < SignalLegend.CustomItems.Count && !SignalLegend.CustomItems[i].Cells[0].Text.Equals(nameParts[0], StringComparison.OrdinalIgnoreCase))
                i++;
            if (i >= SignalLegend.CustomItems.Count)
                return double.NaN;
            // The value cell text and the text after the dot go to ParseSuffix; with no dot the
            // suffix is empty.
            return SignalLegend.CustomItems[i].Cells[2].Text.ParseSuffix(nameParts.Length > 1 ? nameParts[1] : string.Empty);
        }

        /// <summary>
        /// Returns (name, value, unit) from cells 0, 2 and 3 of every row after the sequence item.
        /// Cell 1 is the empty gap.
        /// </summary>
        public Tuple<string, string, string>[] GetParameters()
        {
            return SignalLegend.CustomItems.Skip(SignalLegend.CustomItems.IndexOf(SequenceLegendItem) + 1).Select(li => Tuple.Create(li.Cells[0].Text, li.Cells[2].Text, li.Cells[3].Text)).ToArray();
        }

        /// <summary>
        /// Builds the same cell layout the reading methods expect: name spanning two columns, an
        /// empty gap, value, unit. Cells.Add returns the new index, which is used to set the span.
        /// </summary>
        public void AddParameter(string name, string value, string unit)
        {
            var legendItem = new LegendItem();
            legendItem.Cells[legendItem.Cells.Add(LegendCellType.Text, name, ContentAlignment.MiddleLeft)].CellSpan = 2;
            legendItem.Cells.Add(LegendCellType.Text, string.Empty, ContentAlignment.MiddleCenter);
            legendItem.Cells.Add(LegendCellType.Text, value, ContentAlignment.MiddleRight);
            legendItem.Cells.Add(LegendCellType.Text, unit, ContentAlignment.MiddleLeft);
            SignalLegend.CustomItems.Add(legendItem);
        }

        /// <summary>
        /// Removes rows from the end until the sequence item is last, leaving the fixed rows 0 to 6
        /// in place.
        /// </summary>
        public void ClearParameters()
        {
            while (SignalLegend.CustomItems.Last() != SequenceLegendItem)
                SignalLegend.CustomItems.Remove(SignalLegend.CustomItems.Last());
        }

        /// <summary>
        /// Draws a line under whichever item is last, so it must be called right after the row that
        /// ends a group.
        /// </summary>
        public void AddParameterSeparator() => SignalLegend.CustomItems.Last().SeparatorType = LegendSeparatorStyle.Line;

        /// <summary>
        /// A left click on a series row's symbol or name toggles that series. A left click on the
        /// rotation or zone value cells opens the numeric editor. A right click on a strip line
        /// opens the editor (Shift picks zone width); anywhere else it opens the options menu. The
        /// editor's Tag holds the setter that FloatingPointTextBoxKeyPress calls on Enter.
        /// </summary>
        void ComplexChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var htr = ComplexChart.HitTest(e.X, e.Y);
                if (RealLegendItemHitTest(htr))
                {
                    // XOR flips one bit of the mask. The event is raised even when the result is 0
                    // and the setter leaves the series as they were.
                    VisibleSeries ^= 1;
                    VisibleSeriesChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (ImaginaryLegendItemHitTest(htr))
                {
                    VisibleSeries ^= 2;
                    VisibleSeriesChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (MagnitudeLegendItemHitTest(htr))
                {
                    VisibleSeries ^= 4;
                    VisibleSeriesChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (PhaseLegendItemHitTest(htr))
                {
                    VisibleSeries ^= 8;
                    VisibleSeriesChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (RotationLegendItemHitTest(htr))
                {
                    FloatingPointTextBox.Text = RotationLegendCell.Text;
                    // Storing the setter in Tag lets one text box serve rotation, zone position
                    // and zone width.
                    FloatingPointContextMenu.Tag = (Action<double>)SetRotation;
                    FloatingPointContextMenu.Show(ComplexChart, e.X, e.Y);
                }
                else if (ZonePositionLegendItemHitTest(htr))
                {
                    FloatingPointTextBox.Text = ZonePositionLegendCell.Text;
                    FloatingPointContextMenu.Tag = (Action<double>)SetZonePosition;
                    FloatingPointContextMenu.Show(ComplexChart, e.X, e.Y);
                }
                else if (ZoneWidthLegendItemHitTest(htr))
                {
                    FloatingPointTextBox.Text = ZoneWidthLegendCell.Text;
                    FloatingPointContextMenu.Tag = (Action<double>)SetZoneWidth;
                    FloatingPointContextMenu.Show(ComplexChart, e.X, e.Y);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                var htr = ComplexChart.HitTest(e.X, e.Y);
                if (ZoneStripLineHitTest(htr))
                {
                    if ((ModifierKeys & Keys.Shift) == 0)
                    {
                        FloatingPointTextBox.Text = ZonePositionLegendCell.Text;
                        FloatingPointContextMenu.Tag = (Action<double>)SetZonePosition;
                    }
                    else
                    {
                        FloatingPointTextBox.Text = ZoneWidthLegendCell.Text;
                        FloatingPointContextMenu.Tag = (Action<double>)SetZoneWidth;
                    }
                    FloatingPointContextMenu.Show(ComplexChart, e.X, e.Y);
                }
                else if (RotationStripLineHitTest(htr))
                {
                    FloatingPointTextBox.Text = RotationLegendCell.Text;
                    FloatingPointContextMenu.Tag = (Action<double>)SetRotation;
                    FloatingPointContextMenu.Show(ComplexChart, e.X, e.Y);
                }
                else OptionsContextMenu.Show(ComplexChart, e.X, e.Y);
            }
        }

        /// <summary>
        /// Drag state shared by MouseDown, MouseMove and MouseUp. At most one flag is set per
        /// press. The offset is the gap, in percent of the chart size, between the press point and
        /// the dragged edge, so the edge does not jump to the cursor.
        /// </summary>
        double mousePositionOffset = 0.0;
        bool isMovingZonePosition = false;
        bool isMovingZoneWidth = false;
        bool isMovingRotation = false;

        /// <summary>
        /// While dragging, the pixel position becomes a percent of the chart size, minus the
        /// offset. That becomes an axis value, and for the zone it is mapped back to X through
        /// Uninterpolate. For example, a 500-pixel-wide chart with e.X 250 gives 50, and 48 after
        /// an offset of 2. Width is the dragged end minus the current position.
        /// </summary>
        void ComplexChartMouseMove(object sender, MouseEventArgs e)
        {
            if (isMovingZonePosition)
                SetZonePosition(DisplayedAxisX.Uninterpolate(AxisValueFromRelativePosition(SignalChartArea.Visible ? SignalAxisX : PhaseAxisX, 100.0 * e.X / ComplexChart.Width - mousePositionOffset)));
            else if (isMovingZoneWidth)
                SetZoneWidth(DisplayedAxisX.Uninterpolate(AxisValueFromRelativePosition(SignalChartArea.Visible ? SignalAxisX : PhaseAxisX, 100.0 * e.X / ComplexChart.Width - mousePositionOffset)) - ZonePosition);
            else if (isMovingRotation)
                SetRotation(AxisValueFromRelativePosition(PhaseAxisY2, 100.0 * e.Y / ComplexChart.Height - mousePositionOffset));
            else
            {
                var htr = ComplexChart.HitTest(e.X, e.Y);
                ComplexChart.Cursor = RealLegendItemHitTest(htr) || ImaginaryLegendItemHitTest(htr) || MagnitudeLegendItemHitTest(htr) || PhaseLegendItemHitTest(htr) || RotationLegendItemHitTest(htr) || ZonePositionLegendItemHitTest(htr) || ZoneWidthLegendItemHitTest(htr) || ZoneStripLineHitTest(htr) || RotationStripLineHitTest(htr) ? Cursors.Hand : Cursors.Default;
                SignalChartArea.CursorY.IsUserSelectionEnabled = SignalChartArea.CursorX.IsUserSelectionEnabled = !ZoneStripLineHitTest(htr);
            }
        }

        /// <summary>
        /// A left press on a zone strip starts a position drag from its start, or a width drag from
        /// its end with Shift. A press on the rotation line starts a rotation drag. Only the signal
        /// strip is read, because ShowZones gives both strips the same offset and width.
        /// </summary>
        void ComplexChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var htr = ComplexChart.HitTest(e.X, e.Y);
                if (ZoneStripLineHitTest(htr))
                {
                    // Uses the same axis choice as MouseMove, so the offset and the later
                    // conversion share one scale.
                    var axis = SignalChartArea.Visible ? SignalAxisX : PhaseAxisX;
                    if ((ModifierKeys & Keys.Shift) == 0)
                    {
                        mousePositionOffset = 100.0 * e.X / ComplexChart.Width - axis.GetPosition(SignalZoneStripLine.IntervalOffset);
                        isMovingZonePosition = true;
                    }
                    else
                    {
                        mousePositionOffset = 100.0 * e.X / ComplexChart.Width - axis.GetPosition(SignalZoneStripLine.IntervalOffset + SignalZoneStripLine.StripWidth);
                        isMovingZoneWidth = true;
                    }
                }
                else if (RotationStripLineHitTest(htr))
                {
                    mousePositionOffset = 100.0 * e.Y / ComplexChart.Height - PhaseAxisY2.GetPosition(PhaseRotation);
                    isMovingRotation = true;
                }
            }
        }

        /// <summary>
        /// Ends any drag on release of any button.
        /// </summary>
        void ComplexChartMouseUp(object sender, MouseEventArgs e)
        {
            mousePositionOffset = 0.0;
            isMovingZonePosition = false;
            isMovingZoneWidth = false;
            isMovingRotation = false;
        }

        /// <summary>
        /// Gives the text box focus so typing goes straight into it.
        /// </summary>
        void FloatingPointContextMenuOpened(object sender, EventArgs e) => FloatingPointTextBox.Focus();

        /// <summary>
        /// Blocks every character except digits, the current culture's decimal separator, minus, e,
        /// E and backspace. Enter is blocked as well, but it also sends the parsed text to the
        /// setter in Tag. Unparsable text parses to NaN, which the property setters ignore.
        /// </summary>
        void FloatingPointTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled =
                !char.IsDigit(c) &&
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0 &&
                c != '-' &&
                c != 'e' &&
                c != 'E' &&
                c != '\b';
            if (c == '\r')
                if (FloatingPointContextMenu.Tag is Action<double> a)
                    a.Invoke(FloatingPointTextBox.Text.Parse(double.NaN));
        }

        /// <summary>
        /// The options menu's screen position is passed as the mouse location, so subscribers can
        /// place their window near where the menu appeared.
        /// </summary>
        void DistributedExponentialMenuItemClick(object sender, EventArgs e) => DistributedExponentialSelected?.Invoke(this, new MouseEventArgs(MouseButtons.None, 0, OptionsContextMenu.Left, OptionsContextMenu.Top, 0));

        void DiscreteExponentialMenuItemClick(object sender, EventArgs e) => DiscreteExponentialSelected?.Invoke(this, new MouseEventArgs(MouseButtons.None, 0, OptionsContextMenu.Left, OptionsContextMenu.Top, 0));

        void T1AnalysisMenuItemClick(object sender, EventArgs e) => T1AnalysisSelected?.Invoke(this, new MouseEventArgs(MouseButtons.None, 0, OptionsContextMenu.Left, OptionsContextMenu.Top, 0));

        void ResultsMenuItemClick(object sender, EventArgs e) => ResultsSelected?.Invoke(this, EventArgs.Empty);

        void ZeroRotationMenuItemClick(object sender, EventArgs e)
        {
            PhaseRotation = 0.0;
            RotationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Negates the phase zone mean of the raw, unrotated samples, so a zone mean of 0.5 rad
        /// gives a rotation of -0.5. The result does not depend on the current rotation or the
        /// Fourier mode.
        /// </summary>
        void AutorotateZoneMenuItemClick(object sender, EventArgs e)
        {
            PhaseRotation = -GetRawData().Select(t => t.Item2.Phase).ToArray().GetPhaseZoneMean(ZonePosition, ZoneWidth);
            AutorotationZoneClick?.Invoke(this, EventArgs.Empty);
        }

        void AutorotateMenuItemClick(object sender, EventArgs e)
        {
            // Uses WeightedRotation over all raw samples rather than only the zone, and applies
            // its negation.
            PhaseRotation = -GetRawData().Select(t => t.Item2).ToArray().WeightedRotation();
            AutorotationClick?.Invoke(this, EventArgs.Empty);
        }

        void FourierTransformMenuItemClick(object sender, EventArgs e)
        {
            // The property assignment redraws first; the event follows.
            IsFourierTransformed = !IsFourierTransformed;
            FourierTransformedChanged?.Invoke(this, EventArgs.Empty);
        }

        void ShowPointsOnAxisXMenuItemClick(object sender, EventArgs e)
        {
            IsShowingPointsOnAxisX = !IsShowingPointsOnAxisX;
            ShowingPointsOnAxisXChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fills the box with the current limit as g4 text each time the submenu opens.
        /// </summary>
        void AxisXMinimumMenuItemDropDownOpened(object sender, EventArgs e)
        {
            AxisXMinimumTextBox.Text = AxisXMinimum.ToString("g4", CultureInfo.CurrentCulture);
            AxisXMinimumTextBox.Focus();
        }

        void AxisXMinimumTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled =
                !char.IsDigit(c) &&
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0 &&
                c != '-' &&
                c != 'e' &&
                c != 'E' &&
                c != '\b';
            // On Enter the property setter applies its limits; the event is raised even if it
            // changed nothing.
            if (c == '\r')
            {
                AxisXMinimum = AxisXMinimumTextBox.Text.Parse(double.NaN);
                AxisXMinimumChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void AxisXMaximumMenuItemDropDownOpened(object sender, EventArgs e)
        {
            AxisXMaximumTextBox.Text = AxisXMaximum.ToString("g4", CultureInfo.CurrentCulture);
            AxisXMaximumTextBox.Focus();
        }

        void AxisXMaximumTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled =
                !char.IsDigit(c) &&
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0 &&
                c != '-' &&
                c != 'e' &&
                c != 'E' &&
                c != '\b';
            if (c == '\r')
            {
                AxisXMaximum = AxisXMaximumTextBox.Text.Parse(double.NaN);
                AxisXMaximumChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void AxisYMinimumMenuItemDropDownOpened(object sender, EventArgs e)
        {
            AxisYMinimumTextBox.Text = AxisYMinimum.ToString("g4", CultureInfo.CurrentCulture);
            AxisYMinimumTextBox.Focus();
        }

        void AxisYMinimumTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled =
                !char.IsDigit(c) &&
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0 &&
                c != '-' &&
                c != 'e' &&
                c != 'E' &&
                c != '\b';
            if (c == '\r')
            {
                AxisYMinimum = AxisYMinimumTextBox.Text.Parse(double.NaN);
                AxisYMinimumChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void AxisYMaximumMenuItemDropDownOpened(object sender, EventArgs e)
        {
            AxisYMaximumTextBox.Text = AxisYMaximum.ToString("g4", CultureInfo.CurrentCulture);
            AxisYMaximumTextBox.Focus();
        }

        void AxisYMaximumTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            e.Handled =
                !char.IsDigit(c) &&
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(c) < 0 &&
                c != '-' &&
                c != 'e' &&
                c != 'E' &&
                c != '\b';
            if (c == '\r')
            {
                AxisYMaximum = AxisYMaximumTextBox.Text.Parse(double.NaN);
                AxisYMaximumChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The chart itself is passed as sender, so subscribers can reach its imaging methods.
        /// </summary>
        void CopyChartToClipboardMenuItemClick(object sender, EventArgs e) => CopyChartToClipboardClick?.Invoke(ComplexChart, EventArgs.Empty);

        /// <summary>
        /// Sets the chart's Text to the identification before the handler runs, and only when a
        /// subscriber exists.
        /// </summary>
        void SaveChartAsJpgMenuItemClick(object sender, EventArgs e)
        {
            if (SaveChartAsJpgClick != null)
            {
                ComplexChart.Text = Identification;
                SaveChartAsJpgClick(ComplexChart, EventArgs.Empty);
            }
        }

        void PrintChartMenuItemClick(object sender, EventArgs e)
        {
            if (PrintChartClick != null)
            {
                ComplexChart.Text = Identification;
                PrintChartClick(ComplexChart, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The four data exports pass the table from GetDataAsTable as sender; EventArgs carries
        /// nothing.
        /// </summary>
        void CopyDataToClipboardMenuItemClick(object sender, EventArgs e) => CopyDataToClipboardClick?.Invoke(GetDataAsTable(), EventArgs.Empty);

        void SaveDataAsXlsMenuItemClick(object sender, EventArgs e) => SaveDataAsXlsClick?.Invoke(GetDataAsTable(), EventArgs.Empty);

        void SaveDataAsXmlMenuItemClick(object sender, EventArgs e) => SaveDataAsXmlClick?.Invoke(GetDataAsTable(), EventArgs.Empty);

        void PrintDataMenuItemClick(object sender, EventArgs e) => PrintDataClick?.Invoke(GetDataAsTable(), EventArgs.Empty);

        /// <summary>
        /// The components container owns both context menus, which were created with it, so
        /// disposing it disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the chart areas, strip lines, seven legend rows, four series and both menus,
        /// whose names and order the accessors at the top depend on. It also wires the mouse,
        /// key-press, menu-click and drop-down handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel1 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel2 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel3 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel4 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.CustomLabel customLabel5 = new System.Windows.Forms.DataVisualization.Charting.CustomLabel();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem1 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell1 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell2 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell3 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell4 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem2 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell5 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell6 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell7 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell8 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem3 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell9 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell10 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell11 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell12 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem4 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell13 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell14 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell15 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell16 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem5 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell17 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell18 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell19 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem6 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell20 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell21 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell22 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell23 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem7 = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell24 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell25 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell26 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell27 = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.ComplexChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.FloatingPointContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FloatingPointTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.OptionsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DistributedExponentialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DiscreteExponentialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.T1AnalysisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ZeroRotationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutorotateZoneMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutorotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FourierTransformMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowPointsOnAxisXMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisXMinimumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisXMinimumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.AxisXMaximumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisXMaximumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.AxisYMinimumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisYMinimumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.AxisYMaximumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisYMaximumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyChartToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveChartAsJpgMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyDataToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXlsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataAsXmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ComplexChart)).BeginInit();
            this.FloatingPointContextMenu.SuspendLayout();
            this.OptionsContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComplexChart
            // 
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.ScaleView.SmallScrollMinSize = 0D;
            stripLine1.BackColor = System.Drawing.Color.Pink;
            stripLine1.BorderColor = System.Drawing.Color.Red;
            stripLine1.ToolTip = "Left-drag or right-click to change zone position (shift for zone width)";
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX2.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.ScaleView.SmallScrollMinSize = 0D;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.CursorX.Interval = 0D;
            chartArea1.CursorY.Interval = 0D;
            chartArea1.Name = "Signal";
            chartArea2.AlignWithChartArea = "Signal";
            chartArea2.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.AxisX.IsMarksNextToAxis = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea2.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.ScaleView.SmallScrollMinSize = 0D;
            stripLine2.BackColor = System.Drawing.Color.Pink;
            stripLine2.BorderColor = System.Drawing.Color.Red;
            stripLine2.ToolTip = "Left-drag or right-click to change zone position (shift for zone width)";
            chartArea2.AxisX.StripLines.Add(stripLine2);
            chartArea2.AxisX2.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea2.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea2.AxisY.Interval = 90D;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea2.AxisY.LabelStyle.Interval = 90D;
            chartArea2.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY.Maximum = 180D;
            chartArea2.AxisY.Minimum = 0D;
            customLabel1.Text = "-π";
            customLabel2.Text = "-π/2";
            customLabel3.Text = "0";
            customLabel3.ToPosition = 0.001D;
            customLabel4.FromPosition = 1.5699999999999999D;
            customLabel4.Text = "π/2";
            customLabel4.ToPosition = 1.571D;
            customLabel5.FromPosition = 3.141D;
            customLabel5.Text = "π";
            customLabel5.ToPosition = 3.142D;
            chartArea2.AxisY2.CustomLabels.Add(customLabel1);
            chartArea2.AxisY2.CustomLabels.Add(customLabel2);
            chartArea2.AxisY2.CustomLabels.Add(customLabel3);
            chartArea2.AxisY2.CustomLabels.Add(customLabel4);
            chartArea2.AxisY2.CustomLabels.Add(customLabel5);
            chartArea2.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
            chartArea2.AxisY2.Interval = 1.571D;
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea2.AxisY2.MajorGrid.Enabled = false;
            chartArea2.AxisY2.Maximum = 3.142D;
            chartArea2.AxisY2.Minimum = 0D;
            stripLine3.BorderColor = System.Drawing.Color.Red;
            stripLine3.ToolTip = "Left-drag or right-click to change rotation";
            chartArea2.AxisY2.StripLines.Add(stripLine3);
            chartArea2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea2.Name = "Phase";
            this.ComplexChart.ChartAreas.Add(chartArea1);
            this.ComplexChart.ChartAreas.Add(chartArea2);
            this.ComplexChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BorderColor = System.Drawing.Color.Black;
            legendCell1.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
            legendCell1.Name = "Symbol";
            legendCell1.ToolTip = "Left-click to toggle real";
            legendCell2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell2.Name = "Name";
            legendCell2.Text = "#LEGENDTEXT";
            legendCell2.ToolTip = "Left-click to toggle real";
            legendCell3.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell3.Name = "Mean";
            legendCell3.ToolTip = "Mean of zone";
            legendCell4.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell4.Name = "ZeroIntercept";
            legendCell4.ToolTip = "Zero intercept of zone";
            legendItem1.Cells.Add(legendCell1);
            legendItem1.Cells.Add(legendCell2);
            legendItem1.Cells.Add(legendCell3);
            legendItem1.Cells.Add(legendCell4);
            legendItem1.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
            legendItem1.MarkerColor = System.Drawing.Color.Green;
            legendItem1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
            legendItem1.Name = "Real";
            legendCell5.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
            legendCell5.Name = "Symbol";
            legendCell5.ToolTip = "Left-click to toggle imaginary";
            legendCell6.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell6.Name = "Name";
            legendCell6.Text = "#LEGENDTEXT";
            legendCell6.ToolTip = "Left-click to toggle imaginary";
            legendCell7.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell7.Name = "Mean";
            legendCell7.ToolTip = "Mean of zone";
            legendCell8.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell8.Name = "ZeroIntercept";
            legendCell8.ToolTip = "Zero intercept of zone";
            legendItem2.Cells.Add(legendCell5);
            legendItem2.Cells.Add(legendCell6);
            legendItem2.Cells.Add(legendCell7);
            legendItem2.Cells.Add(legendCell8);
            legendItem2.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
            legendItem2.MarkerColor = System.Drawing.Color.Blue;
            legendItem2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
            legendItem2.Name = "Imag";
            legendCell9.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
            legendCell9.Name = "Symbol";
            legendCell9.ToolTip = "Left-click to toggle magnitude";
            legendCell10.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell10.Name = "Name";
            legendCell10.Text = "#LEGENDTEXT";
            legendCell10.ToolTip = "Left-click to toggle magnitude";
            legendCell11.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell11.Name = "Mean";
            legendCell11.ToolTip = "Mean of zone";
            legendCell12.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell12.Name = "ZeroIntercept";
            legendCell12.ToolTip = "Zero intercept of zone";
            legendItem3.Cells.Add(legendCell9);
            legendItem3.Cells.Add(legendCell10);
            legendItem3.Cells.Add(legendCell11);
            legendItem3.Cells.Add(legendCell12);
            legendItem3.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
            legendItem3.MarkerColor = System.Drawing.Color.Purple;
            legendItem3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
            legendItem3.Name = "Mag";
            legendCell13.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
            legendCell13.Name = "Symbol";
            legendCell13.ToolTip = "Left-click to toggle phase";
            legendCell14.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell14.Name = "Name";
            legendCell14.Text = "#LEGENDTEXT";
            legendCell14.ToolTip = "Left-click to toggle phase";
            legendCell15.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell15.Name = "Mean";
            legendCell15.ToolTip = "Mean of zone";
            legendCell16.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell16.Name = "ZeroIntercept";
            legendCell16.ToolTip = "Zero intercept of zone";
            legendItem4.Cells.Add(legendCell13);
            legendItem4.Cells.Add(legendCell14);
            legendItem4.Cells.Add(legendCell15);
            legendItem4.Cells.Add(legendCell16);
            legendItem4.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Line;
            legendItem4.MarkerColor = System.Drawing.Color.Teal;
            legendItem4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Square;
            legendItem4.Name = "Phase";
            legendItem4.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.ThickLine;
            legendCell17.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell17.CellSpan = 2;
            legendCell17.Name = "Name";
            legendCell17.Text = "Rotation";
            legendCell18.Name = "Gap";
            legendCell19.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell19.Name = "Value";
            legendCell19.ToolTip = "Left-click to change rotation";
            legendItem5.Cells.Add(legendCell17);
            legendItem5.Cells.Add(legendCell18);
            legendItem5.Cells.Add(legendCell19);
            legendItem5.Name = "Rotation";
            legendCell20.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell20.CellSpan = 2;
            legendCell20.Name = "Name";
            legendCell20.Text = "Zone";
            legendCell21.Name = "Gap";
            legendCell22.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell22.Name = "Position";
            legendCell22.ToolTip = "Left-click to change zone position";
            legendCell23.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell23.Name = "Width";
            legendCell23.ToolTip = "Left-click to change zone width";
            legendItem6.Cells.Add(legendCell20);
            legendItem6.Cells.Add(legendCell21);
            legendItem6.Cells.Add(legendCell22);
            legendItem6.Cells.Add(legendCell23);
            legendItem6.Name = "Zone";
            legendItem6.SeparatorType = System.Windows.Forms.DataVisualization.Charting.LegendSeparatorStyle.ThickLine;
            legendCell24.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            legendCell24.CellSpan = 2;
            legendCell24.Name = "Name";
            legendCell24.Text = "Sequence";
            legendCell25.Name = "Gap1";
            legendCell26.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            legendCell26.CellSpan = 2;
            legendCell26.Name = "Value";
            legendCell27.Name = "Gap2";
            legendItem7.Cells.Add(legendCell24);
            legendItem7.Cells.Add(legendCell25);
            legendItem7.Cells.Add(legendCell26);
            legendItem7.Cells.Add(legendCell27);
            legend1.CustomItems.Add(legendItem1);
            legend1.CustomItems.Add(legendItem2);
            legend1.CustomItems.Add(legendItem3);
            legend1.CustomItems.Add(legendItem4);
            legend1.CustomItems.Add(legendItem5);
            legend1.CustomItems.Add(legendItem6);
            legend1.CustomItems.Add(legendItem7);
            legend1.Name = "Signal";
            this.ComplexChart.Legends.Add(legend1);
            this.ComplexChart.Location = new System.Drawing.Point(0, 0);
            this.ComplexChart.MinimumSize = new System.Drawing.Size(20, 20);
            this.ComplexChart.Name = "ComplexChart";
            this.ComplexChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series1.ChartArea = "Signal";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.Green;
            series1.IsVisibleInLegend = false;
            series1.Legend = "Signal";
            series1.Name = "Real";
            series2.ChartArea = "Signal";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Color = System.Drawing.Color.Blue;
            series2.IsVisibleInLegend = false;
            series2.Legend = "Signal";
            series2.Name = "Imaginary";
            series3.ChartArea = "Signal";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Color = System.Drawing.Color.Purple;
            series3.IsVisibleInLegend = false;
            series3.Legend = "Signal";
            series3.Name = "Magnitude";
            series4.ChartArea = "Phase";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastPoint;
            series4.Color = System.Drawing.Color.Teal;
            series4.IsVisibleInLegend = false;
            series4.Legend = "Signal";
            series4.MarkerSize = 2;
            series4.Name = "Phase";
            this.ComplexChart.Series.Add(series1);
            this.ComplexChart.Series.Add(series2);
            this.ComplexChart.Series.Add(series3);
            this.ComplexChart.Series.Add(series4);
            this.ComplexChart.Size = new System.Drawing.Size(525, 433);
            this.ComplexChart.TabIndex = 0;
            this.ComplexChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ComplexChartMouseClick);
            this.ComplexChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComplexChartMouseDown);
            this.ComplexChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ComplexChartMouseMove);
            this.ComplexChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComplexChartMouseUp);
            // 
            // FloatingPointContextMenu
            // 
            this.FloatingPointContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FloatingPointTextBox});
            this.FloatingPointContextMenu.Name = "FloatingPointContextMenu";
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
            // OptionsContextMenu
            // 
            this.OptionsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DistributedExponentialMenuItem,
            this.DiscreteExponentialMenuItem,
            this.T1AnalysisMenuItem,
            this.ResultsMenuItem,
            this.ToolStripSeparator1,
            this.ZeroRotationMenuItem,
            this.AutorotateZoneMenuItem,
            this.AutorotateMenuItem,
            this.ToolStripSeparator2,
            this.FourierTransformMenuItem,
            this.ToolStripSeparator3,
            this.ShowPointsOnAxisXMenuItem,
            this.ToolStripSeparator4,
            this.ZoomMenuItem,
            this.ToolStripSeparator5,
            this.CopyChartToClipboardMenuItem,
            this.SaveChartAsJpgMenuItem,
            this.PrintChartMenuItem,
            this.ToolStripSeparator6,
            this.CopyDataToClipboardMenuItem,
            this.SaveDataAsXlsMenuItem,
            this.SaveDataAsXmlMenuItem,
            this.PrintDataMenuItem});
            this.OptionsContextMenu.Name = "OptionsContextMenu";
            this.OptionsContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.OptionsContextMenu.ShowCheckMargin = true;
            this.OptionsContextMenu.ShowImageMargin = false;
            this.OptionsContextMenu.Size = new System.Drawing.Size(204, 414);
            // 
            // DistributedExponentialMenuItem
            // 
            this.DistributedExponentialMenuItem.Name = "DistributedExponentialMenuItem";
            this.DistributedExponentialMenuItem.Size = new System.Drawing.Size(203, 22);
            this.DistributedExponentialMenuItem.Text = "Distributed exponential";
            this.DistributedExponentialMenuItem.Click += new System.EventHandler(this.DistributedExponentialMenuItemClick);
            // 
            // DiscreteExponentialMenuItem
            // 
            this.DiscreteExponentialMenuItem.Name = "DiscreteExponentialMenuItem";
            this.DiscreteExponentialMenuItem.Size = new System.Drawing.Size(203, 22);
            this.DiscreteExponentialMenuItem.Text = "Discrete exponential";
            this.DiscreteExponentialMenuItem.Click += new System.EventHandler(this.DiscreteExponentialMenuItemClick);
            // 
            // T1AnalysisMenuItem
            // 
            this.T1AnalysisMenuItem.Name = "T1AnalysisMenuItem";
            this.T1AnalysisMenuItem.Size = new System.Drawing.Size(203, 22);
            this.T1AnalysisMenuItem.Text = "T1 analysis";
            this.T1AnalysisMenuItem.Click += new System.EventHandler(this.T1AnalysisMenuItemClick);
            // 
            // ResultsMenuItem
            // 
            this.ResultsMenuItem.Name = "ResultsMenuItem";
            this.ResultsMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ResultsMenuItem.Text = "Results";
            this.ResultsMenuItem.Click += new System.EventHandler(this.ResultsMenuItemClick);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // ZeroRotationMenuItem
            // 
            this.ZeroRotationMenuItem.Name = "ZeroRotationMenuItem";
            this.ZeroRotationMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ZeroRotationMenuItem.Text = "Zero rotation";
            this.ZeroRotationMenuItem.Click += new System.EventHandler(this.ZeroRotationMenuItemClick);
            // 
            // AutorotateZoneMenuItem
            // 
            this.AutorotateZoneMenuItem.Name = "AutorotateZoneMenuItem";
            this.AutorotateZoneMenuItem.Size = new System.Drawing.Size(203, 22);
            this.AutorotateZoneMenuItem.Text = "Autorotate zone";
            this.AutorotateZoneMenuItem.Click += new System.EventHandler(this.AutorotateZoneMenuItemClick);
            // 
            // AutorotateMenuItem
            // 
            this.AutorotateMenuItem.Name = "AutorotateMenuItem";
            this.AutorotateMenuItem.Size = new System.Drawing.Size(203, 22);
            this.AutorotateMenuItem.Text = "Autorotate";
            this.AutorotateMenuItem.Click += new System.EventHandler(this.AutorotateMenuItemClick);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            // 
            // FourierTransformMenuItem
            // 
            this.FourierTransformMenuItem.Name = "FourierTransformMenuItem";
            this.FourierTransformMenuItem.Size = new System.Drawing.Size(203, 22);
            this.FourierTransformMenuItem.Text = "Fourier transform";
            this.FourierTransformMenuItem.Click += new System.EventHandler(this.FourierTransformMenuItemClick);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(200, 6);
            // 
            // ShowPointsOnAxisXMenuItem
            // 
            this.ShowPointsOnAxisXMenuItem.Name = "ShowPointsOnAxisXMenuItem";
            this.ShowPointsOnAxisXMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ShowPointsOnAxisXMenuItem.Text = "Show points on x-axis";
            this.ShowPointsOnAxisXMenuItem.Click += new System.EventHandler(this.ShowPointsOnAxisXMenuItemClick);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(200, 6);
            // 
            // ZoomMenuItem
            // 
            this.ZoomMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisXMinimumMenuItem,
            this.AxisXMaximumMenuItem,
            this.AxisYMinimumMenuItem,
            this.AxisYMaximumMenuItem});
            this.ZoomMenuItem.Name = "ZoomMenuItem";
            this.ZoomMenuItem.Size = new System.Drawing.Size(203, 22);
            this.ZoomMenuItem.Text = "Zoom";
            // 
            // AxisXMinimumMenuItem
            // 
            this.AxisXMinimumMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisXMinimumTextBox});
            this.AxisXMinimumMenuItem.Name = "AxisXMinimumMenuItem";
            this.AxisXMinimumMenuItem.Size = new System.Drawing.Size(162, 22);
            this.AxisXMinimumMenuItem.Text = "X-axis minimum";
            this.AxisXMinimumMenuItem.DropDownOpened += new System.EventHandler(this.AxisXMinimumMenuItemDropDownOpened);
            // 
            // AxisXMinimumTextBox
            // 
            this.AxisXMinimumTextBox.Name = "AxisXMinimumTextBox";
            this.AxisXMinimumTextBox.Size = new System.Drawing.Size(100, 23);
            this.AxisXMinimumTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AxisXMinimumTextBoxKeyPress);
            // 
            // AxisXMaximumMenuItem
            // 
            this.AxisXMaximumMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisXMaximumTextBox});
            this.AxisXMaximumMenuItem.Name = "AxisXMaximumMenuItem";
            this.AxisXMaximumMenuItem.Size = new System.Drawing.Size(162, 22);
            this.AxisXMaximumMenuItem.Text = "X-axis maximum";
            this.AxisXMaximumMenuItem.DropDownOpened += new System.EventHandler(this.AxisXMaximumMenuItemDropDownOpened);
            // 
            // AxisXMaximumTextBox
            // 
            this.AxisXMaximumTextBox.Name = "AxisXMaximumTextBox";
            this.AxisXMaximumTextBox.Size = new System.Drawing.Size(100, 23);
            this.AxisXMaximumTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AxisXMaximumTextBoxKeyPress);
            // 
            // AxisYMinimumMenuItem
            // 
            this.AxisYMinimumMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisYMinimumTextBox});
            this.AxisYMinimumMenuItem.Name = "AxisYMinimumMenuItem";
            this.AxisYMinimumMenuItem.Size = new System.Drawing.Size(162, 22);
            this.AxisYMinimumMenuItem.Text = "Y-axis minimum";
            this.AxisYMinimumMenuItem.DropDownOpened += new System.EventHandler(this.AxisYMinimumMenuItemDropDownOpened);
            // 
            // AxisYMinimumTextBox
            // 
            this.AxisYMinimumTextBox.Name = "AxisYMinimumTextBox";
            this.AxisYMinimumTextBox.Size = new System.Drawing.Size(100, 23);
            this.AxisYMinimumTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AxisYMinimumTextBoxKeyPress);
            // 
            // AxisYMaximumMenuItem
            // 
            this.AxisYMaximumMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisYMaximumTextBox});
            this.AxisYMaximumMenuItem.Name = "AxisYMaximumMenuItem";
            this.AxisYMaximumMenuItem.Size = new System.Drawing.Size(162, 22);
            this.AxisYMaximumMenuItem.Text = "Y-axis maximum";
            this.AxisYMaximumMenuItem.DropDownOpened += new System.EventHandler(this.AxisYMaximumMenuItemDropDownOpened);
            // 
            // AxisYMaximumTextBox
            // 
            this.AxisYMaximumTextBox.Name = "AxisYMaximumTextBox";
            this.AxisYMaximumTextBox.Size = new System.Drawing.Size(100, 23);
            this.AxisYMaximumTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AxisYMaximumTextBoxKeyPress);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(200, 6);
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
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(200, 6);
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
            // ComplexChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ComplexChart);
            this.Name = "ComplexChartControl";
            this.Size = new System.Drawing.Size(525, 433);
            ((System.ComponentModel.ISupportInitialize)(this.ComplexChart)).EndInit();
            this.FloatingPointContextMenu.ResumeLayout(false);
            this.FloatingPointContextMenu.PerformLayout();
            this.OptionsContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the two context menus for disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fills the whole control and hosts both chart areas and the legend.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart ComplexChart;
        private System.Windows.Forms.ContextMenuStrip FloatingPointContextMenu;
        private System.Windows.Forms.ToolStripTextBox FloatingPointTextBox;
        private System.Windows.Forms.ContextMenuStrip OptionsContextMenu;
        private System.Windows.Forms.ToolStripMenuItem DistributedExponentialMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem CopyChartToClipboardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveChartAsJpgMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintChartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DiscreteExponentialMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AutorotateMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem CopyDataToClipboardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveDataAsXlsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveDataAsXmlMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintDataMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ZoomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AxisXMaximumMenuItem;
        private System.Windows.Forms.ToolStripTextBox AxisXMaximumTextBox;
        private System.Windows.Forms.ToolStripMenuItem AxisYMinimumMenuItem;
        private System.Windows.Forms.ToolStripTextBox AxisYMinimumTextBox;
        private System.Windows.Forms.ToolStripMenuItem AxisYMaximumMenuItem;
        private System.Windows.Forms.ToolStripTextBox AxisYMaximumTextBox;
        private System.Windows.Forms.ToolStripMenuItem AxisXMinimumMenuItem;
        private System.Windows.Forms.ToolStripTextBox AxisXMinimumTextBox;
        private System.Windows.Forms.ToolStripMenuItem FourierTransformMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ShowPointsOnAxisXMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ZeroRotationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AutorotateZoneMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResultsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem T1AnalysisMenuItem;
    }
}
