using Microsoft.VisualBasic.FileIO;
using System;
using System.Linq;
using System.Numerics;

namespace Deep
{
    /// <summary>
    /// Extension helpers for bounding, parsing, CSV, interpolation, zone averages, fits and Fourier
    /// transforms.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Return the lesser of max and the greater of min and value
        /// </summary>
        /// <param name="value">source</param>
        /// <param name="min">lower bound</param>
        /// <param name="max">upper bound</param>
        /// <returns>bounded value</returns>
        public static int MinMax(this int value, int min, int max)
        {
            // If min is greater than max, max wins: MinMax(5, 10, 0) returns 0.
            return Math.Min(Math.Max(min, value), max);
        }
        public static double MinMax(this double value, double min, double max)
        {
            return Math.Min(Math.Max(min, value), max);
        }

        /// <summary>
        /// Parse a string to an integer value
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="def">Default value if conversion fails</param>
        /// <returns>Converted value</returns>
        public static int Parse(this string value, int def)
        {
            int result;
            // Null, empty or non-numeric text returns def; parsing uses the current culture.
            return int.TryParse(value, out result) ? result : def;
        }

        /// <summary>
        /// Parse a string to a double value
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="def">Default value if conversion fails</param>
        /// <returns>Converted value</returns>
        public static double Parse(this string value, double def)
        {
            double result;
            return double.TryParse(value, out result) ? result : def;
        }

        /// <summary>
        /// Parse a string to a double value checking a suffix
        /// </summary>
        /// <param name="value">Source</param>
        /// <param name="suffix">Value suffix</param>
        /// <returns>Converted value</returns>
        public static double ParseSuffix(this string value, string suffix)
        {
            // With no suffix the value is read as a plain number, and text that does not parse
            // gives NaN.
            if (string.IsNullOrWhiteSpace(suffix))
                return Parse(value, double.NaN);

            DateTime result;
            if (DateTime.TryParse(value, out result))
            {
                // The suffix only has to be a prefix of the unit name, and the units are tested in
                // this order. So "M" matches MONTHS before MINUTES is reached, and "MI" is needed
                // for minutes.
                if ("YEARS".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Year;
                if ("MONTHS".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Month;
                if ("DAYS".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Day;
                if ("HOURS".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Hour;
                if ("MINUTES".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Minute;
                if ("SECONDS".StartsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return result.Second;
                // A date that parses with an unrecognised suffix gives NaN, the same as text that
                // is not a date.
                return double.NaN;
            }
            return double.NaN;
        }

        /// <summary>
        /// Translates a string into a comma seperated array of values
        /// </summary>
        /// <param name="source">Source string</param>
        /// <returns>CSV string array</returns>
        public static string[] CommaText(this string source)
        {
            // TextFieldParser handles quoted fields, commas inside quotes and doubled quote
            // characters.
            using (TextFieldParser parser = new TextFieldParser(new System.IO.StringReader(source)))
            {
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;
                parser.SetDelimiters(",");
                // Only the first line is read. Empty input gives an empty array, and malformed
                // quoting also gives an empty array instead of an exception.
                try { return parser.ReadFields() ?? new string[0]; } catch (MalformedLineException) { return new string[0]; }
            }
        }

        /// <summary>
        /// Translates an array of strings into a single string using a comma separated format
        /// </summary>
        /// <param name="source">Source strings</param>
        /// <returns>Comma separated string</returns>
        public static string CommaText(this string[] source)
        {
            // Every field is quoted and its inner quotes are doubled, so CommaText(string) reads
            // the output back as the same fields.
            return string.Join(",", from s in source select "\"" + s.Replace("\"","\"\"") + "\"");
        }

        /// <summary>
        /// Interpolate on a sorted table to get a value for a given position
        /// </summary>
        /// <param name="data">Sorted array of values to interpolate from</param>
        /// <param name="position">Index into the array (may be a non-integer)</param>
        /// <returns>Interpolated value</returns>
        public static double Interpolate(this double[] data, double position)
        {
            // A NaN position is passed straight through, before the empty-table check.
            if (double.IsNaN(position)) return double.NaN;
            var before = (int)Math.Floor(position);
            var after = (int)Math.Ceiling(position);
            // Positive example: position 2.25 gives data[2]*0.75 + data[3]*0.25. At a whole-number
            // position before equals after and the fraction is 0.
            var fraction = position % 1;
            // An empty table returns 0, not NaN.
            if (data.Length == 0) return 0;
            // Positions outside the table clamp to the end values; there is no extrapolation.
            if (before < 0) return data[0];
            if (after > data.Length - 1) return data[data.Length - 1];
            return data[before] * (1 - fraction) + data[after] * fraction;
        }

        /// <summary>
        /// Uninterpolate, use a reverse lookup to find values in a sorted table
        /// </summary>
        /// <param name="data">Sorted table</param>
        /// <param name="value">Value to lookup in the table</param>
        /// <returns>Index info the table</returns>
        public static double Uninterpolate(this double[] data, double value)
        {
            var index = 0;
            while (index < data.Length && data[index] < value) index++; // Seek first value above value
            // A value at or below the first entry maps to index 0.
            if (index == 0) return 0;
            // A value above the last entry maps to the last index; there is no extrapolation.
            if (index == data.Length) return index - 1;
            // Here data[index] >= value > data[index-1], so the denominator is never zero.
            // Example: data {0,10,20}, value 15 gives index 2 and (1*5 + 2*5)/10 = 1.5.
            return ((index - 1) * (data[index] - value) + index * (value - data[index - 1])) / (data[index] - data[index - 1]);
        }

        /// <summary>
        /// If both weights are zero the result is NaN.
        /// </summary>
        private static double WeightedAverage(double value1, double weight1, double value2, double weight2)
        {
            return (value1 * weight1 + value2 * weight2) / (weight1 + weight2);
        }

        /// <summary>
        /// Create a weighted average over a table
        /// </summary>
        /// <param name="data">Source values</param>
        /// <param name="zonePosition">Zone index</param>
        /// <param name="zoneWidth">Width in samples of zone</param>
        /// <returns>Average zone value</returns>
        public static double GetZoneMean(this double[] data, double zonePosition, double zoneWidth)
        {
            // The zone covers [zonePosition, zonePosition + zoneWidth] in sample-index units. Each
            // interval [i-1, i] it overlaps adds its linear-interpolated mean over the overlap,
            // weighted by the overlap width.
            var zoneBefore = zonePosition;
            var zoneAfter = zoneBefore + zoneWidth;
            // A NaN zone gives 0, and so does a zone that overlaps no interval.
            if (double.IsNaN(zoneBefore) || double.IsNaN(zoneAfter)) return 0;
            double average = 0, totalWeight = 0;
            if (data.Length > 1)
            {
                for (var i = 1; i < data.Length; i++)
                {
                    var before = i - 1;
                    var n = i;
                    // This skips intervals lying wholly outside the zone.
                    if (n < zoneBefore || before > zoneAfter) continue;
                    double width;
                    double value;
                    if (n <= zoneAfter)
                    {
                        if (before < zoneBefore)
                        {
                            // The zone starts inside this interval, so the weights give the value
                            // at the midpoint of the overlap. Example: interval [2,3] with zone
                            // start 2.5 gives width 0.5 and weights 0.25 on data[2] and 0.75 on
                            // data[3].
                            width = n - zoneBefore;
                            var gapBefore = zoneBefore - before;
                            value = WeightedAverage(data[i - 1], width / 2, data[i], gapBefore + width / 2);
                        }
                        else
                        {
                            width = n - before;
                            // The interval lies fully inside the zone, so its mean is the plain
                            // average of its two ends, with width 1.
                            value = WeightedAverage(data[i - 1], 1, data[i], 1);
                        }
                    }
                    else
                    {
                        if (before < zoneBefore)
                        {
                            // The whole zone lies inside this one interval. The weights again give
                            // the interpolated value at the zone midpoint.
                            width = zoneAfter - zoneBefore;
                            var gapBefore = zoneBefore - before;
                            var gapAfter = n - zoneAfter;
                            value = WeightedAverage(data[i - 1], gapAfter + width / 2, data[i], gapBefore + width / 2);
                        }
                        else
                        {
                            width = zoneAfter - before;
                            var gapAfter = n - zoneAfter;
                            value = WeightedAverage(data[i - 1], gapAfter + width / 2, data[i], width / 2);
                        }
                    }
                    // The first contributing interval is taken as is, which avoids weighting a
                    // running average of zero weight.
                    average = totalWeight == 0 ? value : WeightedAverage(average, totalWeight, value, width);
                    totalWeight += width;
                }
            }
            else if (data.Length == 1 && 0 >= zoneBefore && 0 <= zoneAfter)
                average = data[0];
            return average;
        }

        /// <summary>
        /// Phases are combined as vectors whose lengths are the weights, so the average wraps
        /// correctly at ±π. For example, 3.1 and -3.1 average near π, not 0. The result is in (-π,
        /// π].
        /// </summary>
        private static double WeightedAveragePhase(double phase1, double weight1, double phase2, double weight2)
        {
            var v1 = Complex.FromPolarCoordinates(weight1, phase1);
            var v2 = Complex.FromPolarCoordinates(weight2, phase2);
            return (v1 + v2).Phase;
        }

        /// <summary>
        /// Create a weighted average phase value over a table
        /// </summary>
        /// <param name="data">Source values</param>
        /// <param name="zonePosition">Zone index</param>
        /// <param name="zoneWidth">Width in samples of zone</param>
        /// <returns>Average zone value</returns>
        public static double GetPhaseZoneMean(this double[] data, double zonePosition, double zoneWidth)
        {
            var zoneBefore = zonePosition;
            var zoneAfter = zoneBefore + zoneWidth;
            // This has the same structure as GetZoneMean, but every average is taken on the circle
            // through WeightedAveragePhase.
            if (double.IsNaN(zoneBefore) || double.IsNaN(zoneAfter)) return 0;
            double average = 0, totalWeight = 0;
            if (data.Length > 1)
            {
                for (var i = 1; i < data.Length; i++)
                {
                    var before = i - 1;
                    var n = i;
                    if (n < zoneBefore || before > zoneAfter) continue;
                    double width;
                    double value;
                    if (n <= zoneAfter)
                    {
                        if (before < zoneBefore)
                        {
                            width = n - zoneBefore;
                            var gapBefore = zoneBefore - before;
                            value = WeightedAveragePhase(data[i - 1], width / 2, data[i], gapBefore + width / 2);
                        }
                        else
                        {
                            width = n - before;
                            value = WeightedAveragePhase(data[i - 1], 1, data[i], 1);
                        }
                    }
                    else
                    {
                        if (before < zoneBefore)
                        {
                            width = zoneAfter - zoneBefore;
                            var gapBefore = zoneBefore - before;
                            var gapAfter = n - zoneAfter;
                            value = WeightedAveragePhase(data[i - 1], gapAfter + width / 2, data[i], gapBefore + width / 2);
                        }
                        else
                        {
                            width = zoneAfter - before;
                            var gapAfter = n - zoneAfter;
                            value = WeightedAveragePhase(data[i - 1], gapAfter + width / 2, data[i], width / 2);
                        }
                    }
                    average = totalWeight == 0 ? value : WeightedAveragePhase(average, totalWeight, value, width);
                    totalWeight += width;
                }
            }
            else if (data.Length == 1 && 0 >= zoneBefore && 0 <= zoneAfter)
                average = data[0];
            return average;
        }

        /// <summary>
        /// Perform linear fit zero intercept
        /// </summary>
        /// <param name="data">Source value pair data</param>
        /// <param name="zonePosition">Zone index</param>
        /// <param name="zoneWidth">Width in samples of zone</param>
        /// <returns>Zero intercept</returns>
        public static double GetZoneZeroIntercept(this Tuple<double, double>[] data, double zonePosition, double zoneWidth)
        {
            // Only samples whose array index falls inside the zone, ends included, take part. The
            // result is the least-squares line's y value at x = 0.
            var zoneAfter = zonePosition + zoneWidth;
            var num = 0;
            double xsum = 0, ysum = 0, xxsum = 0, yysum = 0, xysum = 0;
            for (var i = 0; i < data.Length; i++)
            {
                if (i < zonePosition || i > zoneAfter) continue;
                num++;
                xsum += data[i].Item1;
                ysum += data[i].Item2;
                xxsum += data[i].Item1 * data[i].Item1;
                yysum += data[i].Item2 * data[i].Item2;
                xysum += data[i].Item1 * data[i].Item2;
            }
            var xvar = xxsum - (xsum * xsum / num);
            var xyvar = xysum - (xsum * ysum / num);
            // With fewer than two samples there is no slope, and NaN is returned below.
            var slope = num > 1 ? xyvar / xvar : 0;
            var intercept = (ysum - slope * xsum) / num;
            return num > 1 ? intercept : double.NaN;
        }

        /// <summary>
        /// Perform phase linear fit zero intercept
        /// </summary>
        /// <param name="data">Source value pair data</param>
        /// <param name="zonePosition">Zone index</param>
        /// <param name="zoneWidth">Width in samples of zone</param>
        /// <returns>Zero intercept</returns>
        public static double GetPhaseZoneZeroIntercept(this Tuple<double, double>[] data, double zonePosition, double zoneWidth)
        {
            var zoneAfter = zonePosition + zoneWidth;
            var num = 0;
            double xsum = 0, ysum = 0, xxsum = 0, yysum = 0, xysum = 0, y = 0;
            for (var i = 0; i < data.Length; i++)
            {
                if (i < zonePosition || i > zoneAfter) continue;
                num++;
                xsum += data[i].Item1;
                // Unlike the linear version, each phase is first unwrapped against the one before
                // it, so that every sum sees one continuous line across ±π.
                y = num == 1 ? data[i].Item2 : y + (Complex.FromPolarCoordinates(1, data[i].Item2) / Complex.FromPolarCoordinates(1, y)).Phase;
                ysum += y;
                xxsum += data[i].Item1 * data[i].Item1;
                yysum += y * y;
                xysum += data[i].Item1 * y;
            }
            var xvar = xxsum - (xsum * xsum / num);
            var xyvar = xysum - (xsum * ysum / num);
            var slope = num > 1 ? xyvar / xvar : 0;
            var intercept = (ysum - slope * xsum) / num;
            // The intercept is wrapped back into (-π, π].
            return num > 1 ? Complex.FromPolarCoordinates(1,intercept).Phase : double.NaN;
        }

        /// <summary>
        /// Find the weight average phase of the Complex array
        /// </summary>
        /// <param name="complex">Source complex array</param>
        /// <returns>Rotation in radians</returns>
        public static double WeightedRotation(this Complex[] complex)
        {
            // Zero starting weight makes the first element's phase be taken directly.
            // Zero-magnitude elements do not shift the result, and an empty array gives 0.
            double rotation = 0, totalWeight = 0;
            foreach (var z in complex)
            {
                rotation = WeightedAveragePhase(rotation, totalWeight, z.Phase, z.Magnitude);
                totalWeight += z.Magnitude;
            }
            return rotation;
        }

        /// <summary>
        /// Apply a phase rotation to a complex array
        /// </summary>
        /// <param name="complex">Source complex array</param>
        /// <param name="rotation">Phase rotation in radians</param>
        /// <returns>Corrected complex array with phase rotation</returns>
        public static Complex[] Rotate(this Complex[] complex, double rotation)
        {
            // A unit-magnitude rotator changes only the phases, never the magnitudes.
            var complexRotation = Complex.FromPolarCoordinates(1, rotation);
            return (from z in complex select z * complexRotation).ToArray();
        }

        /// <summary>
        /// Perform a fast fourier transform.
        /// Warning: The data may be resized to a length that is a power of two.
        /// </summary>
        /// <param name="complex">Source values</param>
        /// <param name="doForwardTransform">Is this the forward fast fourier transform</param>
        /// <returns>Results of transform</returns>
        public static Complex[] FastFourierTransform(this Complex[] complex, bool doForwardTransform)
        {
            var originalLength = complex.Length;
            // The length is padded with zeros up to the next power of two; for example, 5 becomes
            // 8.
            var log2 = originalLength > 0 ? (int)Math.Ceiling(Math.Log(originalLength, 2)) : 0;
            var n = originalLength > 0 ? (int)Math.Pow(2, log2) : 0;
            // Array.Resize copies only when the length changes, so an input that is already a
            // power of two is transformed in place.
            Array.Resize(ref complex, n);
            var j = 0;
            // Bit-reversal permutation: each element is swapped with the one at its bit-reversed
            // index before the butterfly stages.
            for (int i = 0; i < (n - 1); i++)
            {
                if (i < j)
                {
                    var temp = complex[i];
                    complex[i] = complex[j];
                    complex[j] = temp;
                }
                var k = n / 2;
                while (k <= j)
                {
                    j -= k;
                    k /= 2;
                }
                j += k;
            }
            // The twiddle step starts as a half turn (-1, at angle -π). Each later stage halves the
            // angle, -π/2, -π/4 and on, so the forward transform turns as the discrete one does.
            var step = Complex.FromPolarCoordinates(1, -Math.PI);
            j = 1;
            for (int l = 0; l < log2; l++)
            {
                var l1 = j;
                j *= 2;
                var wp = Complex.One;

                for (var m1 = 0; m1 < l1; m1++)
                {
                    var i = m1;
                    while (i < n)
                    {
                        var u = i + l1;
                        var z = complex[u] * wp;
                        complex[u] = complex[i] - z;
                        complex[i] += z;
                        i += j;
                    }
                    // The inverse turns the other way, by the conjugate step.
                    wp *= doForwardTransform ? step : Complex.Conjugate(step);
                }
                step = Complex.FromPolarCoordinates(1, step.Phase / 2);
            }
            // The 1/n scaling is applied on the forward transform, not on the inverse.
            if (doForwardTransform)
            {
                for (int i = 0; i < n; i++)
                {
                    complex[i] /= n;
                }
            }
            return complex;
        }

        /// <summary>
        /// Perform a discrete fourier transform, providing the forward transform data has a weighted phase of zero.
        /// </summary>
        /// <param name="complex">Source values</param>
        /// <param name="doForwardTransform">Is this the forward discrete fourier transform</param>
        /// <returns>Results of transform</returns>
        public static Complex[] DiscreteFourierTransform(this Complex[] complex, bool doForwardTransform)
        {
            var n = complex.Length;
            var ret = new Complex[complex.Length];
            for (var k = 0; k < n; k++)
            {
                // This uses the same sign and scaling conventions as FastFourierTransform, but
                // with no padding; it runs in O(n²).
                var phase = (doForwardTransform ? -1 : 1) * 2 * Math.PI * k / n;
                for (var j = 0; j < n; j++)
                {
                    ret[k] += complex[j] * Complex.FromPolarCoordinates(1, j * phase);
                }
            }
            if (doForwardTransform)
            {
                for (var k = 0; k < n; k++)
                {
                    ret[k] /= n;
                }
            }
            return ret;
        }

        /// <summary>
        /// Perform a discrete fourier transform my manipulating the results of the fast fourier transform
        /// for the purpose of backward compatibility
        /// </summary>
        /// <param name="data">Source values</param>
        /// <returns>Frequency spectrum</returns>
        public static Tuple<double, Complex>[] FourierTransform(this Tuple<double, Complex>[] data)
        {
            var complex = (from t in data select t.Item2).ToArray().FastFourierTransform(true);
            // This gives samples per unit of Item1 span. For example, 100 samples spanning 0 to
            // 0.99 give about 101.01.
            var sampleResolution = data.Length > 1 ? data.Length / (data.Last().Item1 - data.First().Item1) : 0;
            // The padded FFT length is used here, not the original sample count.
            var frequencyResolution_Hz = sampleResolution / complex.Length;
            var halfLength = complex.Length / 2;
            // The upper half is mapped to negative frequencies, so the output runs from most
            // negative to positive. For n = 8, indices 4 to 7 become bins -4 to -1.
            var left = complex.Skip(halfLength).Select((z, i) => Tuple.Create(frequencyResolution_Hz * (i - halfLength), z));
            var right = complex.Take(halfLength).Select((z, i) => Tuple.Create(frequencyResolution_Hz * i, z));
            return left.Concat(right).ToArray();
        }
    }
}
