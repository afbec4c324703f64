/*
 * Exercises ResultsChartControl in three settings. It is tested inside a sample's results panel
 * fed from a database group, in the Results window that gathers one point per sample, and as a
 * bare control for fit arithmetic. SetAxis and Menu reach the control's private pop-up boxes and
 * context menus by field name, as a user's clicks would.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestResults
    {
        /// <summary>Sets an axis expression through the axis' pop-up box.</summary>
        static void SetAxis(ResultsChartControl results, Axis axis, string expression)
        {
            var chart = Driver.ChartOf(results);
            // Clicking the axis labels opens the expression box for that axis.
            Driver.Click(chart, Driver.Find(chart, h => h.Axis == axis && h.ChartElementType == ChartElementType.AxisLabels));
            // Entering the text applies it as the axis expression.
            Driver.Enter(Driver.Field<ToolStripComboBox>(results, "AxisExpressionsComboBox"), expression);
        }

        static ToolStripItemCollection Menu(ResultsChartControl results, string name)
        {
            return Driver.Field<ContextMenuStrip>(results, name).Items;
        }

        /// <summary>
        /// A sample's results panel plots its NMR sets by the axis expressions, fits an
        /// exponential, leaves an excluded point out, copies the calibration, and its distributed
        /// fit gives a T1 distribution peaking at T1 with its fit panel, whose curve spans every
        /// result.
        /// </summary>
        [Test]
        public void TestResultsPanelFitsTheSampleSets()
        {
            using (var main = Driver.Start())
            {
                // One group of the database holds a set for each inversion time.
                var database = Path.Combine(Driver.NewFolder(), "db");
                Database.CreateDatabase(database);
                Database.DatabasePath = database;
                // Five inversion times d1 in ms are used, with 1600 listed first, so the results
                // are not in d1 order.
                var sets = new[] { 1600, 100, 200, 400, 800 }.Select(d1 =>
                {
                    // Each set holds 50 points 200 apart, and its y is the real part of the
                    // recovery for that d1 at i × 0.0002. The d1 parameter is the x expression
                    // used below.
                    int set = Database.SaveDataToDatabase(Enumerable.Range(1, 50).Select(i => Tuple.Create(i * 200.0, Driver.Recovery(d1)(i * 0.0002).Real, 0.0)).ToArray(), "IR", "");
                    Database.AddParameters(set, new[] { "d1" }, new[] { (double)d1 }, new[] { "ms" });
                    return set;
                }).ToArray();
                // All five sets go into one group, so loading index 0 gives one sample that holds
                // every set.
                Database.AddContents(Database.AddGroup(new[] { "recovery" }, new[] { "" }, new[] { "" }, new[] { 0.0 }), sets, new int[sets.Length]);
                var sample = Driver.LoadDb(main, database, 0).Single();
                var chart = Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
                Driver.ClickMenu(Driver.Field<ContextMenuStrip>(chart, "OptionsContextMenu").Items, "ResultsMenuItem");
                var results = Driver.Panel<ResultsModalityControl>(sample).ResultsChartControl;
                var area = Driver.ChartOf(results).ChartAreas[0];
                SetAxis(results, area.AxisX, "d1");
                SetAxis(results, area.AxisY, "real.mean");
                // There is one result per set, with x set to d1 and y set to the real mean.
                Assert.AreEqual(5, results.GetResults().Length);

                Driver.ClickMenu(Menu(results, "ChartContextMenu"), "ExponentialFitMenuItem");
                Assert.AreEqual(0.01, results.GetParameter("TimeConstant"), 1e-4);

                var resultsChart = Driver.ChartOf(results);
                Driver.Click(resultsChart, Driver.FindPoint(resultsChart, "NMR.2"), MouseButtons.Right);
                Driver.ClickMenu(Menu(results, "DataPointContextMenu"), "ExcludedMenuItem");
                Assert.IsTrue(results.GetIsExcludedDataPoint("NMR.2"));
                // The other four points still lie on the same recovery, so excluding NMR.2 leaves
                // the time constant unchanged.
                Assert.AreEqual(0.01, results.GetParameter("TimeConstant"), 1e-4);

                Driver.Click(resultsChart, Driver.Find(resultsChart, h => h.ChartElementType == ChartElementType.LegendItem));
                Driver.ClickMenu(Menu(results, "LegendContextMenu"), "CopyCalibrationToClipboardMenuItem");
                // The copied calibration gives the drawn curve.
                var calibration = new Evaluator(name => name == "x" ? 100 : name == "e" ? Math.E : double.NaN);
                Assert.IsTrue(calibration.Evaluate(Clipboard.GetText()), calibration.ReasonForFailure);
                // The formula at x = 100 must match the drawn line's point at x = 100 to within
                // 0.5.
                Assert.AreEqual(resultsChart.Series["Line"].Points.Single(p => p.XValue == 100).YValues[0], calibration.Result, 0.5);

                // The settings are queued before the menu item opens the fitting form, asking for
                // an unregularised inversion over T1 from 1 to 10000.
                Driver.AnswerDialog<ResultsFittingForm>(f => { f.InversionMethod = InversionMethod.Unreg; f.MinimumT1 = 1; f.MaximumT1 = 10000; });
                Driver.ClickMenu(Menu(results, "ChartContextMenu"), "DistributedExponentialsFitMenuItem");
                var distribution = Driver.Panel<ResultsDistributionModalityControl>(sample).DistributionChartControl.GetData();
                // The tallest distribution point must lie within 25 of 100.
                Assert.AreEqual(100, distribution.OrderBy(p => p.YValues[0]).Last().XValue, 25);
                var fit = Driver.ChartOf(Driver.Panel<ResultsFitModalityControl>(sample)).Series;
                Assert.AreEqual(5, fit["Primary"].Points.Count);
                // The fitted curve runs from the smallest d1 (100) to the largest (1600).
                Assert.AreEqual(new[] { 100d, 1600 }, new[] { fit["Fitted"].Points.First().XValue, fit["Fitted"].Points.Last().XValue });
            }
        }

        /// <summary>
        /// The Results window shows one point per sample from its axis expressions, and
        /// clicking a point brings that sample forward.
        /// </summary>
        [Test]
        public void TestResultsWindowHasAPointPerSample()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                // Three files are written, with d1 of 200, 400 and 800, and each becomes its own
                // sample.
                var samples = Driver.LoadNmr(main, new[] { 200, 400, 800 }.Select(d1 => Driver.WriteRecovery(folder, d1)).ToArray());
                Driver.ClickMenu(main.MainMenuStrip.Items, "ResultsMenuItem");
                var window = Application.OpenForms.OfType<ResultsForm>().Single();
                var results = Driver.Field<ResultsChartControl>(window, "ResultsChart");
                var area = Driver.ChartOf(results).ChartAreas[0];
                // The nmr.1 prefix addresses each sample's first NMR set, giving one point per
                // sample.
                SetAxis(results, area.AxisX, "nmr.1.d1");
                SetAxis(results, area.AxisY, "nmr.1.real.mean");
                // Item3 holds each result's x, in sample order.
                CollectionAssert.AreEqual(new[] { 200d, 400, 800 }, results.GetResults().Select(r => r.Item3).ToArray());

                var chart = Driver.ChartOf(results);
                Driver.Click(chart, Driver.FindPoint(chart, samples[0].Identification));
                // Child index 0 is the front of the parent's z-order, so the clicked sample has
                // been brought forward.
                Assert.AreEqual(0, samples[0].Parent.Controls.GetChildIndex(samples[0]));
                window.Close();
            }
        }

        /// <summary>
        /// The linear fit leaves out excluded points, under log axes points at or below 0 are
        /// not plotted, and after the results are cleared the fit draws its line again.
        /// </summary>
        [Test]
        public void TestFitLeavesOutExcludedAndUnplottablePoints()
        {
            using (var results = new ResultsChartControl())
            {
                results.SetResult("a", 1, 2, "");
                results.SetResult("b", 2, 4, "");
                // Points a to c lie exactly on y = 2x. The excluded point d at (4, 100) would pull
                // the line off if it were counted.
                results.SetResult("c", 3, 6, "");
                results.SetResult("d", 4, 100, "");
                results.SetIsExcludedDataPoint("d", true);
                results.CalculateFit();
                // The fit gives slope 2, intercept 0 and correlation 1.
                Assert.AreEqual(new[] { 2d, 0, 1 }, new[] { results.GetParameter("Slope"), results.GetParameter("Intercept"), results.GetParameter("Correlation") });

                results.UseLogarithmicAxes = true;
                results.SetResult("e", -1, 5, "");
                // An x of -1 cannot be placed on a log axis, so point e is not kept.
                Assert.IsFalse(results.GetResults().Any(r => r.Item2 == "e"));

                results.ClearResults();
                results.SetResult("f", 1, 3, "");
                results.SetResult("g", 2, 5, "");
                results.CalculateFit();
                // After clearing, the two new points alone give the line its two drawn points.
                Assert.AreEqual(2, Driver.ChartOf(results).Series["Line"].Points.Count);
            }
        }
    }
}
