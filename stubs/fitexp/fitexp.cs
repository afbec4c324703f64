// Stand-in for fitexp.exe, which Fitting.SingleExponentialFit runs as
//     fitexp.exe "<file>" /e 1 /d /a marq
// The file holds lines "x y". It fits y = D + A exp(-k x) by Levenberg and Marquardt's method and
// prints the three numbers "D A k"; on failure a line holding "error".
using System;
using System.Globalization;
using System.IO;
using System.Linq;

static class FitExp
{
    static int Main(string[] args)
    {
        try
        {
            var points = File.ReadAllLines(args[0]).Select(l => l.Split(new char[0], StringSplitOptions.RemoveEmptyEntries))
                             .Where(w => w.Length >= 2).Select(w => new[] { double.Parse(w[0], CultureInfo.CurrentCulture), double.Parse(w[1], CultureInfo.CurrentCulture) })
                             .OrderBy(point => point[0]).ToArray();
            if (points.Length < 3) throw new ArgumentException("too few points for the fit");
            var x = points.Select(point => point[0]).ToArray();
            var y = points.Select(point => point[1]).ToArray();

            // Start from the last value as the offset, the first step from it as the amplitude
            // and the rate that brings the amplitude down to a third over the range.
            var p0 = new[] { y.Last(), y[0] - y.Last(), 1.1 / Math.Max(1e-300, (x.Last() - x[0]) / 3) };
            var fit = Fit(x, y, p0);
            if (fit.Any(v => double.IsNaN(v) || double.IsInfinity(v))) throw new ArithmeticException("no fit");
            Console.WriteLine(string.Join(" ", fit.Select(v => v.ToString("R", CultureInfo.CurrentCulture))));
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
            return 1;
        }
    }

    static double Misfit(double[] x, double[] y, double[] p)
    {
        return x.Select((v, i) => y[i] - p[0] - p[1] * Math.Exp(-p[2] * v)).Sum(r => r * r);
    }

    static double[] Fit(double[] x, double[] y, double[] p)
    {
        double lambda = 1e-3, misfit = Misfit(x, y, p);
        for (int iteration = 0; iteration < 1000; iteration++)
        {
            // Normal equations of the linearised model, with Marquardt's damping of the diagonal.
            var a = new double[3, 3];
            var b = new double[3];
            for (int i = 0; i < x.Length; i++)
            {
                double e = Math.Exp(-p[2] * x[i]);
                var j = new[] { 1, e, -p[1] * x[i] * e };
                double r = y[i] - p[0] - p[1] * e;
                for (int k = 0; k < 3; k++)
                {
                    b[k] += j[k] * r;
                    for (int l = 0; l < 3; l++) a[k, l] += j[k] * j[l];
                }
            }
            for (int k = 0; k < 3; k++) a[k, k] *= 1 + lambda;
            var step = Solve(a, b);
            var next = p.Select((v, k) => v + step[k]).ToArray();
            double nextMisfit = Misfit(x, y, next);
            if (nextMisfit < misfit)
            {
                bool converged = misfit - nextMisfit <= 1e-15 * misfit;
                p = next;
                misfit = nextMisfit;
                lambda /= 10;
                if (converged) break;
            }
            else if ((lambda *= 10) > 1e15) break;
        }
        return p;
    }

    /// <summary>Solves the 3 by 3 system by Cramer's rule.</summary>
    static double[] Solve(double[,] a, double[] b)
    {
        Func<double[,], double> det = m =>
            m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
        double d = det(a);
        return Enumerable.Range(0, 3).Select(c =>
        {
            var m = (double[,])a.Clone();
            for (int r = 0; r < 3; r++) m[r, c] = b[r];
            return det(m) / d;
        }).ToArray();
    }
}
