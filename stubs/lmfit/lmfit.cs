// Stand-in for lmfit.exe, which Fitting.DiscreteExponentialFit runs as
//     lmfit.exe "<file>" /e N [/d]
// The file holds lines "t y". It fits y = sum_k a_k exp(-t / tau_k) (+ dc with /d), N = 1 to 3, by
// least squares and prints "tau1 a1 [tau2 a2 [tau3 a3]] [dc] chisq #iterations", chisq being the
// sum of squared residuals; on failure a line holding "error".
// The time constants are searched (as logarithms, by Nelder and Mead's simplex); for each set of
// them the amplitudes and offset are the linear least-squares solution.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

static class LmFit
{
    static double[] t, y;
    static bool useOffset;

    static int Main(string[] args)
    {
        try
        {
            int exponentials = int.Parse(args[Array.IndexOf(args, "/e") + 1], CultureInfo.InvariantCulture);
            useOffset = args.Contains("/d");
            var points = File.ReadAllLines(args[0]).Select(l => l.Split(new char[0], StringSplitOptions.RemoveEmptyEntries))
                             .Where(w => w.Length >= 2).Select(w => new[] { double.Parse(w[0], CultureInfo.CurrentCulture), double.Parse(w[1], CultureInfo.CurrentCulture) }).ToArray();
            t = points.Select(p => p[0]).ToArray();
            y = points.Select(p => p[1]).ToArray();
            if (exponentials < 1 || exponentials > 3 || t.Length <= 2 * exponentials + (useOffset ? 1 : 0) || t.Max() <= 0)
                throw new ArgumentException("too few points for the fit");

            // Time constants start spread over the times, geometrically.
            double first = Math.Log(t.Where(v => v > 0).Min()), last = Math.Log(t.Max());
            var start = Enumerable.Range(0, exponentials).Select(k => first + (last - first) * (k + 1) / (exponentials + 1)).ToArray();
            int iterations;
            var best = Simplex(Misfit, start, out iterations);
            best = Simplex(Misfit, best, out int more);
            iterations += more;

            double misfit;
            var taus = best.Select(Math.Exp).ToArray();
            var linear = Amplitudes(taus, out misfit);
            if (double.IsNaN(misfit) || double.IsInfinity(misfit)) throw new ArithmeticException("no fit");
            var order = Enumerable.Range(0, exponentials).OrderBy(k => taus[k]);
            var words = order.SelectMany(k => new[] { taus[k], linear[k] }).Concat(useOffset ? new[] { linear[exponentials] } : new double[0]).Concat(new[] { misfit })
                             .Select(v => v.ToString("R", CultureInfo.CurrentCulture)).Concat(new[] { "#" + iterations });
            Console.WriteLine(string.Join(" ", words));
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
            return 1;
        }
    }

    static double Misfit(double[] logTaus)
    {
        double misfit;
        Amplitudes(logTaus.Select(Math.Exp).ToArray(), out misfit);
        return misfit;
    }

    /// <summary>The least-squares amplitudes (and offset last) for the time constants.</summary>
    static double[] Amplitudes(double[] taus, out double misfit)
    {
        int m = taus.Length + (useOffset ? 1 : 0);
        Func<int, int, double> basis = (k, i) => k < taus.Length ? Math.Exp(-t[i] / taus[k]) : 1;
        var a = new double[m, m + 1];
        for (int k = 0; k < m; k++)
            for (int i = 0; i < t.Length; i++)
            {
                for (int l = 0; l < m; l++) a[k, l] += basis(k, i) * basis(l, i);
                a[k, m] += basis(k, i) * y[i];
            }
        // Gaussian elimination with partial pivoting.
        for (int k = 0; k < m; k++)
        {
            int pivot = Enumerable.Range(k, m - k).OrderByDescending(r => Math.Abs(a[r, k])).First();
            for (int l = 0; l <= m; l++) { var swap = a[k, l]; a[k, l] = a[pivot, l]; a[pivot, l] = swap; }
            for (int r = k + 1; r < m; r++)
            {
                double factor = a[r, k] / a[k, k];
                for (int l = k; l <= m; l++) a[r, l] -= factor * a[k, l];
            }
        }
        var x = new double[m];
        for (int k = m - 1; k >= 0; k--)
        {
            double sum = a[k, m];
            for (int l = k + 1; l < m; l++) sum -= a[k, l] * x[l];
            x[k] = sum / a[k, k];
        }
        misfit = 0;
        for (int i = 0; i < t.Length; i++)
        {
            double fitted = 0;
            for (int k = 0; k < m; k++) fitted += x[k] * basis(k, i);
            misfit += (y[i] - fitted) * (y[i] - fitted);
        }
        if (double.IsNaN(misfit)) misfit = double.PositiveInfinity;
        return x;
    }

    /// <summary>Nelder and Mead's downhill simplex from the start point.</summary>
    static double[] Simplex(Func<double[], double> f, double[] start, out int iterations)
    {
        int n = start.Length;
        var points = Enumerable.Range(0, n + 1).Select(i => start.Select((v, k) => v + (k == i - 1 ? 0.5 : 0)).ToArray()).ToArray();
        var values = points.Select(f).ToArray();
        for (iterations = 0; iterations < 5000; iterations++)
        {
            var order = Enumerable.Range(0, n + 1).OrderBy(i => values[i]).ToArray();
            points = order.Select(i => points[i]).ToArray();
            values = order.Select(i => values[i]).ToArray();
            if (points.All(p => p.Zip(points[0], (a, b) => Math.Abs(a - b)).Max() < 1e-10)) break;
            var centre = Enumerable.Range(0, n).Select(k => points.Take(n).Average(p => p[k])).ToArray();
            Func<double, double[]> along = s => centre.Select((c, k) => c + s * (points[n][k] - c)).ToArray();
            var reflected = along(-1);
            double value = f(reflected);
            if (value < values[0])
            {
                var expanded = along(-2);
                double expandedValue = f(expanded);
                if (expandedValue < value) { reflected = expanded; value = expandedValue; }
                points[n] = reflected; values[n] = value;
            }
            else if (value < values[n - 1]) { points[n] = reflected; values[n] = value; }
            else
            {
                var contracted = along(0.5);
                double contractedValue = f(contracted);
                if (contractedValue < values[n]) { points[n] = contracted; values[n] = contractedValue; }
                else
                    for (int i = 1; i <= n; i++)
                    {
                        points[i] = points[i].Select((v, k) => points[0][k] + 0.5 * (v - points[0][k])).ToArray();
                        values[i] = f(points[i]);
                    }
            }
        }
        return points[Enumerable.Range(0, n + 1).OrderBy(i => values[i]).First()];
    }
}
