/*
 * Tests the facies window in three ways: the MICP version opened from the main menu over two
 * loaded samples, the NMR version before and after a smoothing fit, and the form's normalisation
 * and axis scaling driven directly without the main window. The MICP test works the legend's
 * parameter expression, the accumulated view and the click that brings a sample forward.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestFacies
    {
        /// <summary>
        /// MICP facies shows every sample's normalised distribution; the parameter
        /// column evaluates its expression, Show accumulated sums the curves up to 1, and clicking
        /// a curve brings its sample forward.
        /// </summary>
        [Test]
        public void TestMicpFaciesShowsEverySample()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                // The MICP peaks are placed at pore sizes 1 and 10 so the two samples' curves
                // differ; both samples share the same NMR signal.
                var samples = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(1, 0.005), 1), Driver.WriteSample(folder, "core2", Driver.Decay(1, 0.005), 10));
                Driver.ClickMenu(main.MainMenuStrip.Items, "FaciesMenuItem", "MicpFaciesMenuItem");
                var facies = Application.OpenForms.OfType<FaciesForm>().Single();
                var chart = Driver.ChartOf(facies);
                CollectionAssert.AreEqual(new[] { "core1.1.MICP.1", "core2.1.MICP.1" }, chart.Series.Select(s => s.Name).ToArray());
                // Each curve is normalised so its points sum to 1.
                Assert.AreEqual(1, chart.Series[1].Points.Sum(p => p.YValues[0]), 1e-9);

                // Clicking the legend cell opens the legend menu that holds the expression box,
                // and the expression is applied when that menu closes. Threshold evaluates to 150
                // from the micp line of each sample's .pars file.
                Driver.Click(chart, Driver.FindLegendCell(chart, c => c.Name == "LegendCell3"));
                Driver.Field<ToolStripTextBox>(facies, "SpecialParameterExpressionTextBox").Text = "Threshold";
                Driver.Field<ContextMenuStrip>(facies, "LegendContextMenu").Close();
                Application.DoEvents();
                Assert.AreEqual("150", chart.Series[0]["Parameter"]);

                Driver.ClickMenu(Driver.Field<ContextMenuStrip>(facies, "FaciesContextMenu").Items, "ShowAccumulatedMenuItem");
                // In the accumulated view, each curve ends at the total of its normalised points,
                // which is 1.
                Assert.AreEqual(1, chart.Series[0].Points.Last().YValues[0], 1e-9);

                Driver.Click(chart, Driver.FindPoint(chart, chart.Series[0].Name));
                // Index 0 among the parent's controls is the front of the z-order, so the clicked
                // curve's sample has been brought forward.
                Assert.AreEqual(0, samples[0].Parent.Controls.GetChildIndex(samples[0]));
                facies.Close();
            }
        }

        /// <summary>
        /// NMR facies shows the distribution the distributed fit gave each sample; before
        /// any fit its data copy holds the headings alone.
        /// </summary>
        [Test]
        public void TestNmrFaciesShowsTheFittedDistributions()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                var samples = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(1, 0.005)), Driver.WriteSample(folder, "core2", Driver.Decay(1, 0.05)));
                Driver.ClickMenu(main.MainMenuStrip.Items, "FaciesMenuItem", "NmrFaciesMenuItem");
                var empty = Application.OpenForms.OfType<FaciesForm>().Single();
                Driver.ClickMenu(Driver.Field<ContextMenuStrip>(empty, "FaciesContextMenu").Items, "CopyDataToClipboardMenuItem");
                // With no fitted distribution, the copy splits on CRLF into just three pieces.
                Assert.AreEqual(3, Clipboard.GetText().Split(new[] { "\r\n" }, System.StringSplitOptions.None).Length);
                empty.Close();
                var chart = Driver.Panel<NmrComplexDataModalityControl>(samples[0]).ComplexChartControl;
                Driver.AnswerDialog<FittingParametersForm>(f => f.InversionMethod = InversionMethod.Smoothing);
                Driver.ClickMenu(Driver.Field<ContextMenuStrip>(chart, "OptionsContextMenu").Items, "DistributedExponentialMenuItem");
                Driver.ClickMenu(main.MainMenuStrip.Items, "FaciesMenuItem", "NmrFaciesMenuItem");
                var facies = Application.OpenForms.OfType<FaciesForm>().Single();
                var series = Driver.ChartOf(facies).Series;
                CollectionAssert.AreEqual(new[] { "core1.1", "core2.1" }, series.Select(s => s.Name).ToArray());
                var peaks = series.Select(s => s.Points.OrderBy(p => p.YValues[0]).Last().XValue).ToArray();
                // Decays of 5 ms and 50 ms should put the highest points near those T2 values; the
                // tolerance grows with the peak, 2 ms and 20 ms.
                Assert.AreEqual(5, peaks[0], 2);
                Assert.AreEqual(50, peaks[1], 20);
                facies.Close();
            }
        }

        /// <summary>
        /// Points at x of 0 or below are left off but count in the total; an all-zero
        /// distribution stays at zero; the axis is widened out to whole decades.
        /// </summary>
        [Test]
        public void TestDistributionIsNormalisedOverDecades()
        {
            using (var facies = new FaciesForm())
            {
                var chart = Driver.ChartOf(facies);
                // Trace: the total counts all three y values, 5 + 2 + 3 = 10. The point at x = 0
                // is dropped, leaving 2 / 10 = 0.2 and 3 / 10 = 0.3.
                facies.SetDistribution("a", new[] { new DataPoint(0, 5), new DataPoint(0.5, 2), new DataPoint(20, 3) });
                // A total of 0 must leave the point at 0 rather than divide by it.
                facies.SetDistribution("zero", new[] { new DataPoint(1, 0) });
                facies.AdjustAxes();
                CollectionAssert.AreEqual(new[] { 0.2, 0.3 }, chart.Series["a"].Points.Select(p => p.YValues[0]).ToArray());
                Assert.AreEqual(0, chart.Series["zero"].Points[0].YValues[0]);
                var axis = chart.ChartAreas["Facies"].AxisX;
                Assert.IsTrue(axis.IsLogarithmic);
                // The remaining x values, 0.5 and 20, widen out to the decades around them, 0.1
                // and 100.
                Assert.AreEqual(new[] { 0.1, 100 }, new[] { axis.Minimum, axis.Maximum });
            }
        }
    }
}
