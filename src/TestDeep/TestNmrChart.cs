/*
 * Drives ComplexChartControl through its legend, pop-up text boxes, a strip-line drag, the options
 * menu and the zoom box on two loaded samples. The tests check which changes reach the second
 * sample under the synchronisation menu settings. A stand-alone control is used to check the
 * clamps on its properties. VisibleSeries acts as a bit mask: 3 marks series 0 and 1, and the
 * tests set and clear single bits through legend clicks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestNmrChart
    {
        static ComplexChartControl[] LoadTwo(MainForm main)
        {
            var folder = Driver.NewFolder();
            // Both decays share phase 0.3 but differ in amplitude and time constant, so values
            // copied from one chart to the other can be told apart. The charts come back in load
            // order.
            var samples = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(100, 0.005, 0.3)), Driver.WriteSample(folder, "core2", Driver.Decay(50, 0.002, 0.3)));
            return samples.Select(s => Driver.Panel<NmrComplexDataModalityControl>(s).ComplexChartControl).ToArray();
        }

        /// <summary>
        /// Finds the pixel of one cell of a custom legend item by hit-testing, then clicks there as
        /// a user would.
        /// </summary>
        static void ClickLegendCell(ComplexChartControl control, int item, int cell)
        {
            var chart = Driver.ChartOf(control);
            var legendCell = chart.Legends["Signal"].CustomItems[item].Cells[cell];
            Driver.Click(chart, Driver.FindLegendCell(chart, c => c == legendCell));
        }

        /// <summary>
        /// The legend click, the zone's pop-up box and strip, Autorotate, Fourier transform
        /// and the zoom box act on the chart and, synchronised, on the other sample's chart.
        /// </summary>
        [Test]
        public void TestChartActionsReachEverySample()
        {
            using (var main = Driver.Start())
            {
                var charts = LoadTwo(main);
                Assert.AreEqual(3, charts[1].VisibleSeries);
                ClickLegendCell(charts[0], 2, 1);
                // Legend item 2 adds bit 4, so both masks go from 3 to 7.
                Assert.AreEqual(new[] { 7, 7 }, charts.Select(c => c.VisibleSeries).ToArray());

                ClickLegendCell(charts[0], 5, 2);
                Driver.Enter(Driver.Field<ToolStripTextBox>(charts[0], "FloatingPointTextBox"), "20");
                Assert.AreEqual(new[] { 20d, 20d }, charts.Select(c => c.ZonePosition).ToArray());
                // The expected mean is the second sample's decay at t = 21 × 0.0002 s, projected
                // onto the real axis by cos 0.3.
                Assert.AreEqual(50 * Math.Exp(-21 * 0.0002 / 0.002) * Math.Cos(0.3), charts[1].GetNmrParameter("REAL.mean"), 1e-9);

                var chart = Driver.ChartOf(charts[0]);
                var strip = chart.ChartAreas["Signal"].AxisX.StripLines[0];
                var at = Driver.Find(chart, h => h.Object == strip);
                // Dragging the zone strip 40 pixels to the right moves the zone from 20 to beyond
                // 25 on both charts.
                Driver.Drag(chart, at, new System.Drawing.Point(at.X + 40, at.Y));
                Assert.Greater(charts[0].ZonePosition, 25);
                Assert.AreEqual(charts[0].ZonePosition, charts[1].ZonePosition);

                var menu = Driver.Field<ContextMenuStrip>(charts[0], "OptionsContextMenu");
                Driver.ClickMenu(menu.Items, "AutorotateMenuItem");
                // Autorotate undoes the 0.3 phase of the data, leaving a rotation of -0.3.
                Assert.AreEqual(-0.3, charts[1].PhaseRotation, 1e-3);
                Driver.ClickMenu(menu.Items, "FourierTransformMenuItem");
                Assert.IsTrue(charts[1].IsFourierTransformed);
                Driver.ClickMenu(menu.Items, "FourierTransformMenuItem");
                Driver.Enter(Driver.Field<ToolStripTextBox>(charts[0], "AxisXMaximumTextBox"), "0.01");
                Assert.AreEqual(new[] { 0.01, 0.01 }, charts.Select(c => c.AxisXMaximum).ToArray());
            }
        }

        /// <summary>
        /// With both synchronisations off, or only within groups, a change stays in its own
        /// sample.
        /// </summary>
        [Test]
        public void TestUnsynchronisedChangeStaysInItsSample()
        {
            using (var main = Driver.Start())
            {
                var charts = LoadTwo(main);
                // After this toggle, the change stays in its own sample even though within-group
                // synchronisation is still on.
                Driver.ClickMenu(main.MainMenuStrip.Items, "OptionsMenuItem", "SynchroniseAcrossGroupsMenuItem");
                ClickLegendCell(charts[0], 2, 1);
                Assert.AreEqual(new[] { 7, 3 }, charts.Select(c => c.VisibleSeries).ToArray());
                Driver.ClickMenu(main.MainMenuStrip.Items, "OptionsMenuItem", "SynchroniseWithinGroupsMenuItem");
                // Legend item 0, cell 0 clears bit 1, so 7 becomes 6 while the other chart keeps
                // 3.
                ClickLegendCell(charts[0], 0, 0);
                Assert.AreEqual(new[] { 6, 3 }, charts.Select(c => c.VisibleSeries).ToArray());
            }
        }

        /// <summary>
        /// The last visible series can't be hidden; a zone below 0 becomes 0 and NaN leaves it; the
        /// zone's phase line gives its zero intercept; the rotation is held to -π..π.
        /// </summary>
        [Test]
        public void TestChartLimits()
        {
            using (var chart = new ComplexChartControl())
            {
                // Ten real points with amplitudes 9 down to 0 give a zero phase everywhere.
                chart.SetRawData(Enumerable.Range(1, 10).Select(i => Tuple.Create(i * 0.001, new System.Numerics.Complex(10 - i, 0))).ToArray());
                chart.VisibleSeries = 1;
                // The XOR would clear the only visible bit, and the control refuses it.
                chart.VisibleSeries ^= 1;
                Assert.AreEqual(1, chart.VisibleSeries);

                chart.ZonePosition = 3;
                // NaN is ignored and keeps the zone at 3, while -2 below is clamped to 0.
                chart.ZonePosition = double.NaN;
                Assert.AreEqual(3, chart.ZonePosition);
                chart.ZonePosition = -2;
                Assert.AreEqual(0, chart.ZonePosition);
                chart.ZoneWidth = 4;
                // Every point has zero imaginary part, so the phase line across the zone is flat
                // at 0.
                Assert.AreEqual(0, chart.GetNmrParameter("PHASE.zerointercept"), 1e-12);

                chart.PhaseRotation = 5;
                // The rotation 5 is above π and is clamped to π.
                Assert.AreEqual(Math.PI, chart.PhaseRotation);
            }
        }
    }
}
