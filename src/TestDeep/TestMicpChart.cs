using System;
using System.Linq;
using System.Windows.Forms;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestMicpChart
    {
        /// <summary>
        /// The cut-off set in the pop-up box and the low saturation dragged on the chart
        /// reach both samples, and BVI, FFI and the saturation's pore size follow.
        /// </summary>
        [Test]
        public void TestCutoffAndSaturationReachEverySample()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                var samples = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(1, 0.005), 1), Driver.WriteSample(folder, "core2", Driver.Decay(1, 0.005), 10));
                var micp = samples.Select(s => Driver.Panel<MicpDistributionModalityControl>(s).DistributionChartControl).ToArray();
                var chart = Driver.ChartOf(micp[0]);
                var cutoff = chart.Legends["Distribution"].CustomItems[5].Cells[1];
                Driver.Click(chart, Driver.FindLegendCell(chart, c => c == cutoff));
                Driver.Enter(Driver.Field<ToolStripTextBox>(micp[0], "FloatingPointTextBox"), "3");
                Assert.AreEqual(new[] { 3d, 3d }, micp.Select(m => m.Cutoff).ToArray());
                Assert.Greater(micp[0].BulkVolumeIrreducible, 0.5);
                Assert.Less(micp[1].BulkVolumeIrreducible, 0.5);
                Assert.AreEqual(1, micp[1].BulkVolumeIrreducible + micp[1].FreeFluidIndex, 1e-12);

                var strip = chart.ChartAreas["Distribution"].AxisY2.StripLines[0];
                var at = Driver.Find(chart, h => h.Object == strip);
                Driver.Drag(chart, at, new System.Drawing.Point(at.X, at.Y - 30));
                Assert.Greater(micp[0].LowCursorY, 20);
                Assert.AreEqual(micp[0].LowCursorY, micp[1].LowCursorY);
                var integral = micp[1].GetData().Select(p => p.YValues[0]).ToArray();
                int last = Enumerable.Range(0, integral.Length).Last(i => integral.Take(i + 1).Sum() / integral.Sum() <= micp[1].LowCursorY / 100);
                Assert.AreEqual(micp[1].GetData()[last].XValue, micp[1].GetParameter("VSL"), 1e-12);
            }
        }

        /// <summary>
        /// A cut-off of 0 or below and a saturation outside 0..100 are ignored; BVI is the
        /// integral at the last point up to the cut-off; a point at x = 0 counts in the total
        /// but not on the axis, and a NaN amplitude in neither.
        /// </summary>
        [Test]
        public void TestCutoffAndSaturationLimits()
        {
            using (var micp = new DistributionChartControl())
            {
                micp.AddData(new[] { Tuple.Create(1.0, 1.0), Tuple.Create(2.0, 1.0), Tuple.Create(3.0, 2.0) });
                micp.Cutoff = 2.5;
                micp.Cutoff = -1;
                Assert.AreEqual(2.5, micp.Cutoff);
                Assert.AreEqual(0.5, micp.BulkVolumeIrreducible);
                micp.LowCursorY = 50;
                micp.LowCursorY = 150;
                Assert.AreEqual(50, micp.LowCursorY);
                Assert.AreEqual(2, micp.GetParameter("VSL"));

                micp.Clear();
                micp.AddData(new[] { Tuple.Create(0.0, 1.0), Tuple.Create(1.0, 1.0), Tuple.Create(2.0, double.NaN), Tuple.Create(10.0, 2.0) });
                Assert.AreEqual(0.25, micp.BulkVolumeIrreducible);
                Assert.AreEqual(1, Driver.ChartOf(micp).ChartAreas["Distribution"].AxisX.Minimum);
            }
        }
    }
}
