/*
 * Tests the fits started from the NMR chart's options menu: the distributed fit by two inversion
 * methods, the discrete exponential fit, and T1 analysis across several inversion-recovery
 * samples. It also tests the fit panel's error display and the fitting dialog's check of its T2
 * range. Driver writes signals with times in seconds, so a decay constant of 0.01 appears as 10 ms
 * on the distribution's T2 axis. Results are read from the panels the fits add, from their chart
 * data and from their legend cells.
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
    public class TestFits
    {
        static ComplexChartControl LoadOne(MainForm main, Func<double, System.Numerics.Complex> signal, out ProcessedDataForm sample)
        {
            // 400 points spaced 2 * TAU = 200 µs apart span 0.2 to 80 ms, long enough for a 50 ms
            // decay to fade.
            sample = Driver.LoadNmr(main, Driver.WriteSample(Driver.NewFolder(), "core1", signal, points: 400)).Single();
            return Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
        }

        static void ClickChartMenu(ComplexChartControl chart, string item)
        {
            Driver.ClickMenu(Driver.Field<ContextMenuStrip>(chart, "OptionsContextMenu").Items, item);
        }

        /// <summary>The x of each local maximum above a tenth of the largest value.</summary>
        static double[] Peaks(DataPoint[] points)
        {
            var y = points.Select(p => p.YValues[0]).ToArray();
            // A point counts if it rises above its left neighbour and is not below its right one,
            // so a flat top of two equal points counts once, at its first point. Example y = 0, 5,
            // 5, 1, 0.3, 0.4, 0.2: index 1 passes; index 2 fails because 5 > 5 is false; index 5
            // is a local maximum, but 0.4 is not above 5 / 10. Only the x of index 1 is returned,
            // and the first and last points are never tested.
            return Enumerable.Range(1, y.Length - 2).Where(i => y[i] > y[i - 1] && y[i] >= y[i + 1] && y[i] > y.Max() / 10).Select(i => points[i].XValue).ToArray();
        }

        static string LegendValue(Control control, string name)
        {
            // Legend rows are custom items with the name in the first cell and the value in the
            // second; items with a single cell are skipped.
            return Driver.ChartOf(control).Legends[0].CustomItems.First(i => i.Cells.Count > 1 && i.Cells[0].Text == name).Cells[1].Text;
        }

        /// <summary>
        /// The distributed fit of a two-exponential decay, by ILT and by a Lexus method,
        /// puts the distribution's peaks near its time constants, scaled to the multiplier, with
        /// the fit and table panels beside it.
        /// </summary>
        [Test]
        public void TestDistributedFitFindsBothTimeConstants()
        {
            using (var main = Driver.Start())
            {
                ProcessedDataForm sample;
                // Time constants of 0.01 s and 0.05 s are 10 ms and 50 ms, where the two peaks are
                // expected.
                var chart = LoadOne(main, t => 60 * Math.Exp(-t / 0.01) + 40 * Math.Exp(-t / 0.05), out sample);
                foreach (var method in new[] { InversionMethod.Smoothing, InversionMethod.Unreg })
                {
                    // core.porosity reads 21.3 from the core line of the .pars file, so the
                    // distribution's points must sum to that value.
                    Driver.AnswerDialog<FittingParametersForm>(f => { f.InversionMethod = method; f.Multiplier = "core.porosity"; });
                    ClickChartMenu(chart, "DistributedExponentialMenuItem");
                    var distribution = Driver.Panel<NmrDistributionModalityControl>(sample).DistributionChartControl;
                    var peaks = Peaks(distribution.GetData());
                    Assert.AreEqual(2, peaks.Length, method.ToString());
                    Assert.AreEqual(10, peaks[0], 3, method.ToString());
                    Assert.AreEqual(50, peaks[1], 15, method.ToString());
                    Assert.AreEqual(21.3, distribution.GetData().Sum(p => p.YValues[0]), 1e-6);
                    // The legend's Type names the method used: ILT for Smoothing, Lexus for Unreg.
                    Assert.AreEqual(method == InversionMethod.Smoothing ? "ILT" : "Lexus", LegendValue(distribution, "Type"));
                    Assert.IsNotNull(Driver.Panel<DistributedFitModalityControl>(sample));
                    Assert.IsNotNull(Driver.Panel<DistributionTableModalityControl>(sample));
                }
                Assert.IsNotEmpty(LegendValue(Driver.Panel<NmrDistributionModalityControl>(sample).DistributionChartControl, "Weight"));
            }
        }

        /// <summary>The fitting dialog keeps its settings unless 0 &lt; minimum T2 &lt; maximum T2.</summary>
        [Test]
        public void TestFittingDialogRefusesAnEmptyMinimumT2()
        {
            TestSettings.Clear();
            using (var form = new FittingParametersForm())
            {
                form.Show();
                // An empty minimum T2 breaks 0 < minimum T2, so OK must leave the dialog
                // unaccepted and must not store NaN in the user settings.
                Driver.Field<TextBox>(form, "MinimumT2msTextBox").Text = "";
                Driver.Field<Button>(form, "OkButton").PerformClick();
                Assert.AreNotEqual(DialogResult.OK, form.DialogResult);
                Assert.IsFalse(double.IsNaN(new UserFile().FittingParametersMinimumT2ms));
            }
        }

        /// <summary>
        /// The discrete fit of one exponential with an offset gives its time constant,
        /// amplitude and DC offset, and chi-squared under "Chi sq".
        /// </summary>
        [Test]
        public void TestDiscreteFitOfOneExponential()
        {
            using (var main = Driver.Start())
            {
                ProcessedDataForm sample;
                // The time constant is 0.005 s, so TC1 is compared in seconds, while AMP1 and DCO
                // are the signal's 100 and 3.
                var chart = LoadOne(main, t => 100 * Math.Exp(-t / 0.005) + 3, out sample);
                Driver.AnswerDialog<DiscreteFittingParametersForm>(f => { f.NumberOfExponentials = 1; f.UseDCOffset = true; });
                ClickChartMenu(chart, "DiscreteExponentialMenuItem");
                var fit = Driver.Panel<DiscreteFitModalityControl>(sample).FittedChartControl;
                Assert.AreEqual(0.005, fit.GetFitParameter("TC1"), 1e-6);
                Assert.AreEqual(100, fit.GetFitParameter("AMP1"), 1e-3);
                Assert.AreEqual(3, fit.GetFitParameter("DCO"), 1e-3);
                Assert.Less(double.Parse(LegendValue(fit, "Chi sq")), 1e-6);
            }
        }

        /// <summary>
        /// T1 analysis of inversion-recovery samples gives each its results panel and fills
        /// the Results window, whose exponential fit finds the rate 1/T1.
        /// </summary>
        [Test]
        public void TestT1AnalysisFillsTheResultsWindow()
        {
            var folder = Driver.NewFolder();
            // The recovery signals use T1 = 100 ms. For d1 = 100 the amplitude is 100 * (1 -
            // 2e^-1) ≈ 26.4, and for d1 = 1600 it is nearly 100.
            var files = new[] { 100, 200, 400, 800, 1600 }.Select(d1 => Driver.WriteRecovery(folder, d1)).ToArray();
            using (var main = Driver.Start())
            {
                var samples = Driver.LoadNmr(main, files);
                Driver.AnswerDialog<T1AnalysisDialogForm>(f =>
                {
                    f.InversionExpression = "d1";
                    f.AxisXExpression = "d1";
                    f.AxisYExpression = "real.mean";
                    f.ResultsAxisXExpression = "nmr.1.d1";
                    f.ResultsAxisYExpression = "nmr.1.real.mean";
                    f.UseExponentialFitGlobally = true;
                });
                ClickChartMenu(Driver.Panel<NmrComplexDataModalityControl>(samples[0]).ComplexChartControl, "T1AnalysisMenuItem");

                // Every sample gets its own results panel, using the dialog's x expression.
                Assert.IsTrue(samples.All(s => Driver.Panel<ResultsModalityControl>(s).ResultsChartControl.AxisXExpression == "d1"));
                var results = Driver.Field<ResultsChartControl>(Application.OpenForms.OfType<ResultsForm>().Single(), "ResultsChart");
                Assert.AreEqual(5, results.GetResults().Length);
                // The recovery follows 1 - 2e^(-d1/T1) with d1 in ms, so the fitted rate is 1 /
                // 100 ms = 0.01.
                Assert.AreEqual(0.01, results.GetParameter("TimeConstant"), 1e-4);
                Application.OpenForms.OfType<ResultsForm>().Single().Close();
            }
        }

        /// <summary>When lmfit can't fit, the fit panel shows the error and no values.</summary>
        [Test]
        public void TestDiscreteFitErrorIsShown()
        {
            // lmfit's data file goes in the settings folder.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Deep"));
            using (var fit = new FittedChartControl())
            {
                // A single data point gives lmfit nothing it can fit, so the error banner must
                // show and TC1 must stay NaN.
                fit.CalculateDiscreteFit(new[] { Tuple.Create(0.001, new System.Numerics.Complex(1, 0)) }, 0, 3, true);
                var banner = Driver.ChartOf(fit).Titles["Error"];
                Assert.IsTrue(banner.Visible);
                StringAssert.Contains("error", banner.Text);
                Assert.IsNaN(fit.GetFitParameter("TC1"));
            }
        }
    }
}
