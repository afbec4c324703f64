/*
 * NUnit tests pin down the helpers in ExtensionMethods by calling them with fixed inputs and
 * comparing against hand-worked values. The zone tests share one pattern: data indexed from 0 (or
 * given as x,y pairs), a start and a width, with the zone running from start to start+width and
 * cut to the data's range. A mean of 0 and an intercept of NaN mark a zone that yields too little
 * data. The last two tests cover a line fit over phases that cross the ±π wrap, and check the fast
 * Fourier transform against the discrete one and against its own inverse.
 */
using System;
using NUnit.Framework;
using Deep;

namespace TestDeep
{
    [TestFixture]
    public static class TestExtensionMethods
    {
        [Test]
        public static void TestMinMaxInt()
        {
            // Each call puts the middle value 2 in a different argument slot, so MinMax has to
            // return the median of the three rather than any fixed argument.
            Assert.AreEqual(2, ExtensionMethods.MinMax(2, 1, 3));
            Assert.AreEqual(2, ExtensionMethods.MinMax(1, 2, 3));
            Assert.AreEqual(2, ExtensionMethods.MinMax(3, 1, 2));
        }

        [Test]
        public static void TestMinMaxDouble()
        {
            Assert.AreEqual(2d, ExtensionMethods.MinMax(2d, 1d, 3d));
            Assert.AreEqual(2d, ExtensionMethods.MinMax(1d, 2d, 3d));
            Assert.AreEqual(2d, ExtensionMethods.MinMax(3d, 1d, 2d));
        }

        [Test]
        public static void TestParseInt()
        {
            // A string that parses gives its number; one that doesn't gives back the second
            // argument, 456, and no exception escapes.
            Assert.AreEqual(123, ExtensionMethods.Parse("123", 456));
            Assert.AreEqual(456, ExtensionMethods.Parse("ABC", 456));
        }

        [Test]
        public static void TestParseDouble()
        {
            Assert.AreEqual(12.3, ExtensionMethods.Parse("12.3", 45.6));
            Assert.AreEqual(45.6, ExtensionMethods.Parse("AB.C", 45.6));
        }

        [Test]
        public static void TestGetZoneMean()
        {
            // Three arrays cover empty, one sample and five samples; c's values 1,4,3,5,2 sit at
            // indices 0..4 and the expected results read them as a curve joined by straight lines
            // between neighbouring indices.
            var a = new double[0];
            var b = new double[] { 3 };
            var c = new double[] { 1, 4, 3, 5, 2 };

            // Empty input gives 0 for every start and width tried.
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, -1, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, 0, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, 1, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, -1, 1));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, 0, 1));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(a, 1, 1));

            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(b, -1, 0));
            // With one sample, a zone that reaches index 0 gives its value, 3, while one ending
            // short of it (−1.1+1 = −0.1) or starting past it (1.1) gives 0.
            Assert.AreEqual(3d, ExtensionMethods.GetZoneMean(b, 0, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(b, 1, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(b, -1.1, 1));
            Assert.AreEqual(3d, ExtensionMethods.GetZoneMean(b, -1, 1));
            Assert.AreEqual(3d, ExtensionMethods.GetZoneMean(b, -0.5, 1));
            Assert.AreEqual(3d, ExtensionMethods.GetZoneMean(b, 0, 1));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(b, 1.1, 1));

            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, -1, 0));
            // Width 0 reads a single point on the curve: 0.1 lies between 1 and 4, so 1+0.1×3 =
            // 1.3, and 0.9 gives 3.7; start 5 lies past index 4 and gives 0.
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, 0, 0));
            Assert.AreEqual(1.3, ExtensionMethods.GetZoneMean(c, 0.1, 0));
            Assert.AreEqual(3.7, ExtensionMethods.GetZoneMean(c, 0.9, 0));
            Assert.AreEqual(4d, ExtensionMethods.GetZoneMean(c, 1, 0));
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 0));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, 5, 0));

            // The zone is [start, start+width], cut to 0..4 and averaged along the line: at 0.1 it
            // runs from 1.3 to 2.8, mean 2.05; at −0.1 the part below 0 is dropped, leaving
            // [0,0.4], mean (1+2.2)/2 = 1.6.
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, -1, 0.5));
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, -0.5, 0.5));
            Assert.AreEqual(1.6, ExtensionMethods.GetZoneMean(c, -0.1, 0.5));
            Assert.AreEqual(1.75, ExtensionMethods.GetZoneMean(c, 0, 0.5));
            Assert.AreEqual(2.05, ExtensionMethods.GetZoneMean(c, 0.1, 0.5));
            Assert.AreEqual(3.25, ExtensionMethods.GetZoneMean(c, 0.5, 0.5));
            // The zone [0.8,1.3] spans the peak at index 1: [0.8,1] has mean 3.7 over 0.2 and
            // [1,1.3] mean 3.85 over 0.3, so (0.74+1.155)/0.5 = 3.79.
            Assert.AreEqual(3.79, ExtensionMethods.GetZoneMean(c, 0.8, 0.5));
            Assert.AreEqual(2.75, ExtensionMethods.GetZoneMean(c, 3.5, 0.5));
            // This result and those at 0.1 and 0.9 with width 1 come from fractional positions and
            // are compared within 1e-15 rather than exactly; here [3.9,4] runs from 2.3 to 2, mean
            // 2.15.
            Assert.AreEqual(2.15, ExtensionMethods.GetZoneMean(c, 3.9, 0.5), 0.000000000000001);
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 0.5));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, 4.5, 0.5));

            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, -2, 1));
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, -1, 1));
            Assert.AreEqual(1.75, ExtensionMethods.GetZoneMean(c, -0.5, 1));
            Assert.AreEqual(2.5, ExtensionMethods.GetZoneMean(c, 0, 1));
            Assert.AreEqual(2.78, ExtensionMethods.GetZoneMean(c, 0.1, 1), 0.000000000000001);
            Assert.AreEqual(3.5, ExtensionMethods.GetZoneMean(c, 0.5, 1));
            Assert.AreEqual(3.58, ExtensionMethods.GetZoneMean(c, 0.9, 1), 0.000000000000001);
            Assert.AreEqual(3.5, ExtensionMethods.GetZoneMean(c, 1, 1));
            Assert.AreEqual(3.5, ExtensionMethods.GetZoneMean(c, 3, 1));
            Assert.AreEqual(2.75, ExtensionMethods.GetZoneMean(c, 3.5, 1));
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 1));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, 5, 1));

            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, -3, 2));
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, -2, 2));
            Assert.AreEqual(2.5, ExtensionMethods.GetZoneMean(c, -1, 2));
            Assert.AreEqual(3d, ExtensionMethods.GetZoneMean(c, 0, 2));
            Assert.AreEqual(3.75, ExtensionMethods.GetZoneMean(c, 1, 2));
            Assert.AreEqual(3.875, ExtensionMethods.GetZoneMean(c, 1.5, 2));
            Assert.AreEqual(3.75, ExtensionMethods.GetZoneMean(c, 2, 2));
            Assert.AreEqual(3.5, ExtensionMethods.GetZoneMean(c, 3, 2));
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 2));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, 5, 2));

            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, -5, 4));
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, -4, 4));
            // The whole curve 0..4 has segment means 2.5, 3.5, 4 and 3.5, averaging 3.375; width 5
            // from 0 gives the same because the zone is cut at index 4.
            Assert.AreEqual(3.375, ExtensionMethods.GetZoneMean(c, 0, 4));
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 4));
            Assert.AreEqual(0d, ExtensionMethods.GetZoneMean(c, 5, 4));

            // The zone [−5,0] keeps only index 0, so the mean is its value, 1.
            Assert.AreEqual(1d, ExtensionMethods.GetZoneMean(c, -5, 5));
            Assert.AreEqual(3.375, ExtensionMethods.GetZoneMean(c, 0, 5));
            Assert.AreEqual(2d, ExtensionMethods.GetZoneMean(c, 4, 5));
        }

        [Test]
        public static void TestGetZoneSlope()
        {
            // Pairs are (x, y); c holds the same y values as the mean test at x = 0..4.
            var a = new Tuple<double, double>[0];
            var b = new Tuple<double, double>[] { Tuple.Create(0.0, 3.0) };
            var c = new Tuple<double, double>[] { Tuple.Create(0.0, 1.0), Tuple.Create(1.0, 4.0), Tuple.Create(2.0, 3.0), Tuple.Create(3.0, 5.0), Tuple.Create(4.0, 2.0) };

            // NUnit's equality counts two NaNs as equal, so these asserts hold when the method
            // returns NaN.
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(a, 0, 0));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, -1, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, -1, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, -1, 2));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, 0, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, 0, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(b, 1, 0));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -1, 0));
            // Width 0 never yields a line, so every case is NaN.
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0.5, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 1, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 0));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 5, 0));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -1, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -0.5, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -0.1, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0.1, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0.5, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0.8, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 3.5, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 3.9, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 0.5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4.5, 0.5));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -2, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -1, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -0.5, 1));
            // A zone holding two points gives the line through them: [1,2] holds (1,4),(2,3),
            // slope −1, intercept 5; [3,4] holds (3,5),(4,2), slope −3, intercept 14; [0.5,1.5]
            // holds only x = 1 and gives NaN.
            Assert.AreEqual(c[0].Item2, ExtensionMethods.GetZoneZeroIntercept(c, 0, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 0.5, 1));
            Assert.AreEqual(5d, ExtensionMethods.GetZoneZeroIntercept(c, 1, 1));
            Assert.AreEqual(-1d, ExtensionMethods.GetZoneZeroIntercept(c, 2, 1));
            Assert.AreEqual(14d, ExtensionMethods.GetZoneZeroIntercept(c, 3, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 1));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 5, 1));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -3, 2));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -2, 2));
            Assert.AreEqual(c[0].Item2, ExtensionMethods.GetZoneZeroIntercept(c, -1, 2));
            // Three points call for a least-squares line: x 0,1,2 and y 1,4,3 have means 1 and
            // 8/3, Sxy = 2 and Sxx = 2, so slope 1 and intercept 8/3−1 = 5/3.
            Assert.AreEqual(1.66666666666666666, ExtensionMethods.GetZoneZeroIntercept(c, 0, 2));
            Assert.AreEqual(3d, ExtensionMethods.GetZoneZeroIntercept(c, 1, 2));
            Assert.AreEqual(4.833333333333333, ExtensionMethods.GetZoneZeroIntercept(c, 2, 2));
            Assert.AreEqual(14d, ExtensionMethods.GetZoneZeroIntercept(c, 3, 2));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 2));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 5, 2));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -5, 4));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -4, 4));
            // All five points: means 2 and 3, Sxy = 3, Sxx = 10, slope 0.3, intercept 3−0.6 = 2.4;
            // width 5 matches because the zone is cut at x = 4.
            Assert.AreEqual(2.4, ExtensionMethods.GetZoneZeroIntercept(c, 0, 4));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 4));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 5, 4));

            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, -5, 5));
            Assert.AreEqual(2.4, ExtensionMethods.GetZoneZeroIntercept(c, 0, 5));
            Assert.AreEqual(Double.NaN, ExtensionMethods.GetZoneZeroIntercept(c, 4, 5));
        }

        /// <summary>
        /// The phase line is fitted across the ±π wrap: phases rising by 0.1 a step from 3.0
        /// give an intercept of 3.0.
        /// </summary>
        [Test]
        public static void TestGetPhaseZoneZeroInterceptAcrossTheWrap()
        {
            // Complex.Phase reports angles in (−π, π], so from i = 2 (angle 3.2 > π) the stored
            // values drop by 2π; the expected 3.0 is the intercept of 3.0+0.1x only if those drops
            // are undone, and the zone 0..19 covers all 20 samples.
            var data = new Tuple<double, double>[20];
            for (var i = 0; i < data.Length; i++)
                data[i] = Tuple.Create((double)i, new System.Numerics.Complex(Math.Cos(3.0 + 0.1 * i), Math.Sin(3.0 + 0.1 * i)).Phase);
            Assert.AreEqual(3.0, ExtensionMethods.GetPhaseZoneZeroIntercept(data, 0, 19), 1e-9);
        }

        /// <summary>
        /// The fast transform gives what the discrete one gives, and its inverse gives back what
        /// the forward one was given.
        /// </summary>
        [Test]
        public static void TestFastFourierTransformBothWays()
        {
            // Sixteen samples mix a ramp with two sinusoids, so no bin of the spectrum is
            // trivially zero.
            var data = new System.Numerics.Complex[16];
            for (var i = 0; i < data.Length; i++)
                data[i] = new System.Numerics.Complex(Math.Sin(i * 0.7) + i, Math.Cos(i * 1.3));
            // Copies are passed so that, if a transform writes into its argument, data and forward
            // still hold their own values for the comparisons below; true asks for the forward
            // transform and false for the inverse.
            var forward = ExtensionMethods.FastFourierTransform((System.Numerics.Complex[])data.Clone(), true);
            var discrete = ExtensionMethods.DiscreteFourierTransform(data, true);
            var back = ExtensionMethods.FastFourierTransform((System.Numerics.Complex[])forward.Clone(), false);
            for (var i = 0; i < data.Length; i++)
            {
                // Complex values are compared by the magnitude of their difference, within 1e-9.
                Assert.AreEqual(0, (forward[i] - discrete[i]).Magnitude, 1e-9);
                Assert.AreEqual(0, (back[i] - data[i]).Magnitude, 1e-9);
            }
        }
    }
}
