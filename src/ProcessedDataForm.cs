/*
 * Fits a T2 distribution to NMR samples, fills the distribution chart, fit chart and table for one
 * chart number, and recomputes the results chart from the NMR complex charts.
 * CalculateDistributionAndFit goes through the AddOrGet methods, so repeated calls reuse and clear
 * the same three controls instead of adding new ones. Expressions are evaluated by Evaluator,
 * against GetAnyParameter for the multiplier and against each chart's GetNmrParameter for results.
 * A failed evaluation becomes NaN.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Deep
{
    public partial class ProcessedDataForm : Form
    {
        public void CalculateDistributionAndFit(int number, Tuple<double, System.Numerics.Complex>[] source, double angle, 
            int numberOfFitPoints, double minT2ms, double maxT2ms, InversionMethod inversionMethod, int smoothing, double lexusWeight,
            string multiplierName)
        {
            var samples = source.Select(t => new { seconds = t.Item1, complex = t.Item2 }).ToArray();
            // Only the real part of each sample is fitted. The T2 limits are converted from
            // milliseconds to seconds, so 50 ms becomes 0.05.
            var fit = Fitting.DistributedExponentialT2Fit(samples.Select(item => Tuple.Create(item.seconds, item.complex.Real)).ToArray(), numberOfFitPoints, minT2ms / 1000d, maxT2ms / 1000d, inversionMethod, smoothing, lexusWeight);
            var distribution = fit.Item1.Select(t => new { t2seconds = t.Item1, amplitude = t.Item2 }).ToArray();
            var chi = fit.Item2;
            var weight = fit.Item3;
            var standardError = fit.Item4;
            // total is the sum of all fitted amplitudes, and every normalised value below divides
            // by it.
            var total = distribution.Sum(item => item.amplitude);
            var distributionChart = AddOrGetNmrDistributedExponentialsModalityControl(number).DistributionChartControl;
            distributionChart.Clear();

            var interpreter = new Evaluator(GetAnyParameter);
            // The multiplier name is an expression that may reference any prefixed parameter, such
            // as nmr.<number>.<name>. If evaluation fails, NaN selects the raw-amplitude branch.
            var multiplierValue = interpreter.Evaluate(multiplierName) ? interpreter.Result : double.NaN;

            if (!double.IsNaN(multiplierValue))
            {
                distributionChart.AxisYTitle = multiplierName;
                // Amplitudes are rescaled to sum to the multiplier. For example, amplitudes 2 and
                // 6 with a multiplier of 20 become 5 and 15.
                distributionChart.AddData(distribution.Select(item => Tuple.Create(item.t2seconds * 1000, item.amplitude * multiplierValue / total)).ToArray());
            }
            else
            {
                distributionChart.AxisYTitle = "Amp";
                distributionChart.AddData(distribution.Select(item => Tuple.Create(item.t2seconds * 1000, item.amplitude)).ToArray());
            }

            // Smoothing is labelled ILT with its chi-squared value, and any other method is
            // labelled Lexus with its weight and standard error. A NaN statistic is shown as an
            // empty string.
            if (inversionMethod == InversionMethod.Smoothing)
            {
                distributionChart.AddFittingParameter("Type", "ILT");
                distributionChart.AddFittingParameter("Smoothing", smoothing.ToString(System.Globalization.CultureInfo.CurrentCulture));
                distributionChart.AddFittingParameter("Chi sq", !double.IsNaN(chi) ? chi.ToString("g4", System.Globalization.CultureInfo.CurrentCulture) : string.Empty);
            }
            else
            {
                distributionChart.AddFittingParameter("Type", "Lexus");
                distributionChart.AddFittingParameter("Method", inversionMethod.ToString());
                distributionChart.AddFittingParameter("Weight", !double.IsNaN(weight) ? weight.ToString("g4", System.Globalization.CultureInfo.CurrentCulture) : string.Empty);
                distributionChart.AddFittingParameter("Standard error", !double.IsNaN(standardError) ? standardError.ToString("g4", System.Globalization.CultureInfo.CurrentCulture) : string.Empty);
            }
            distributionChart.AddParameter("Rotation", angle.ToString("g4", System.Globalization.CultureInfo.CurrentCulture), "radians");

            var fittedChart = AddOrGetDistributedExponentialsFitModalityControl(number).FittedChartControl;
            fittedChart.Clear();
            // At each sample time, the fitted value is the sum of amplitude·exp(−t/T2) over every
            // distribution bin.
            fittedChart.AddPrimaryDataAndFitted("Real", samples.Select(item => Tuple.Create(item.seconds, item.complex.Real, distribution.Sum(b => b.amplitude * Math.Exp(-item.seconds / b.t2seconds)))).ToArray());

            fittedChart.AddSecondaryData("Imaginary", samples.Select(item => Tuple.Create(item.seconds, item.complex.Imaginary)).ToArray());

            if (samples.Length > 0)
            {
                var start = samples[0].seconds;
                var duration = samples[samples.Length - 1].seconds - start;
                // This makes 256 evenly spaced times from the first to the last sample time.
                // Dividing i by 255 puts both endpoints exactly on the line.
                fittedChart.AddFittedLine(Enumerable.Range(0, 256).Select(i => start + duration * i / 255.0).Select(d => Tuple.Create(d, distribution.Sum(b => b.amplitude * Math.Exp(-d / b.t2seconds)))).ToArray());
            }

            fittedChart.AxisXTitle = "Time (s)";

            var tableControl = AddOrGetDistributedExponentialsTableModalityControl(number).DistributionTableControl;
            tableControl.Clear();
            tableControl.MultiplierName = multiplierName;

            var cumulative = 0d;
            var cumulativeLog10T2 = 0d;

            foreach (var s in distribution)
            {
                // Rows whose log10 T2 or amplitude is NaN are left out of the table and the
                // cumulative sums.
                var log10T2 = Math.Log10(s.t2seconds * 1000d);

                if (!double.IsNaN(log10T2) && !double.IsNaN(s.amplitude))
                {
                    cumulative += s.amplitude;
                    cumulativeLog10T2 += s.amplitude * log10T2;
                    tableControl.Add(s.t2seconds * 1000d, s.amplitude, cumulative, s.amplitude / total, cumulative / total, multiplierValue * s.amplitude / total, log10T2, log10T2 * s.amplitude);
                }
            }

            tableControl.LogMean = distributionChart.LogMean;
            // This is the amplitude-weighted mean of log10 T2 in ms. For example, amplitudes 1 and
            // 3 at 10 ms and 100 ms give (1·1 + 3·2)/4 = 1.75.
            tableControl.MeanT2ms = cumulativeLog10T2 / total;
            tableControl.MaxAccumulatedAmp = total;
            tableControl.MultiplierValue = multiplierValue;
        }

        public void CalculateResults()
        {
            var resultsChart = GetAllModalityControls().
                OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl).FirstOrDefault();

            if (resultsChart != null)
            {
                var complexCharts = GetAllModalityControls().
                    OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);

                foreach (var complexControl in complexCharts)
                {
                    // Each complex chart's expressions are evaluated against that chart's own
                    // parameters, and it contributes one point keyed by its identification.
                    var interpreter = new Evaluator(complexControl.GetNmrParameter);
                    resultsChart.SetResult(complexControl.Identification,
                        interpreter.Evaluate(resultsChart.AxisXExpression) ? interpreter.Result : double.NaN,
                        interpreter.Evaluate(resultsChart.AxisYExpression) ? interpreter.Result : double.NaN,
                        string.Empty);
                }

                // The fit is recalculated only after every point has been set.
                resultsChart.CalculateFit();
            }
        }
    }
}
