/*
 * Builds a set of X/Y points and a list of parameter triples for one data path. The constructor
 * reads records through ExcelReader until a record of type 10, merging numeric records that share
 * a key into one DataPoint. It then reads a sibling ".pars" text file for rows tagged "micp". The
 * two sources are optional and read independently, and the getters return array copies of the
 * collected state.
 */
namespace Deep
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.IO;

    public class MicpFile
    {
        /// <summary>
        /// Points are keyed by each numeric record's first item; the X and Y for one key may arrive
        /// in separate records, in either order.
        /// </summary>
        private Dictionary<Int32, DataPoint> data = new Dictionary<Int32, DataPoint>();

        /// <summary>
        /// Holds fields 0, 4 and 3, in that order, of each matching ".pars" line.
        /// </summary>
        private List<Tuple<String, String, String>> parameters = new List<Tuple<String, String, String>>();

        public MicpFile(String path)
        {
            var eod = false;

            if (File.Exists(path))
            {
                using (var excel = new ExcelReader(path))
                {
                    var rt = excel.ReadRecordType();

                    // Only a stream whose first record has type 9 is parsed; any other first
                    // record leaves the point set empty.
                    if (rt.Item1 == 9)
                    {
                        excel.SkipRecord(rt.Item2);

                        do
                        {
                            rt = excel.ReadRecordType();

                            switch (rt.Item1)
                            {
                                // Types 2 and 3 share one scheme, with the value read as Int16 or
                                // Double: second item 0 sets X, 1 sets Y, and any other value is
                                // read and dropped. Example: key 5 with X=2.0, then Y=3.5, gives
                                // point (2.0, 3.5).
                                case 2:
                                    var int16 = excel.ReadRecordInt16();

                                    if (int16.Item2 == 0)
                                    {
                                        if (data.ContainsKey(int16.Item1))
                                        {
                                            data[int16.Item1].XValue = int16.Item3;
                                        }
                                        else
                                        {
                                            // A point created from one coordinate keeps 0 for the
                                            // other until a later record with the same key fills
                                            // it, and a repeated record overwrites the earlier
                                            // value.
                                            data[int16.Item1] = new DataPoint(int16.Item3, 0D);
                                        }
                                    }
                                    else if (int16.Item2 == 1)
                                    {
                                        if (data.ContainsKey(int16.Item1))
                                        {
                                            data[int16.Item1].YValues[0] = int16.Item3;
                                        }
                                        else
                                        {
                                            data[int16.Item1] = new DataPoint(0D, int16.Item3);
                                        }
                                    }
                                    break;
                                case 3:
                                    var dbl = excel.ReadRecordDouble();

                                    if (dbl.Item2 == 0)
                                    {
                                        if (data.ContainsKey(dbl.Item1))
                                        {
                                            data[dbl.Item1].XValue = dbl.Item3;
                                        }
                                        else
                                        {
                                            data[dbl.Item1] = new DataPoint(dbl.Item3, 0D);
                                        }
                                    }
                                    else if (dbl.Item2 == 1)
                                    {
                                        if (data.ContainsKey(dbl.Item1))
                                        {
                                            data[dbl.Item1].YValues[0] = dbl.Item3;
                                        }
                                        else
                                        {
                                            data[dbl.Item1] = new DataPoint(0D, dbl.Item3);
                                        }
                                    }
                                    break;
                                case 4:
                                    // String records are still read so the stream stays aligned,
                                    // but their text is discarded.
                                    excel.ReadRecordString(); break;
                                case 10:
                                    eod = true; break;
                                default:
                                    excel.SkipRecord(rt.Item2); break;
                            }

                        } while (!eod);
                    }

                    excel.Close();
                }
            }

            {
                // The ".pars" file with the same base name is read whether or not the data file
                // existed.
                var pars = Path.ChangeExtension(path, ".pars");

                if (File.Exists(pars))
                {
                    using (var sr = new StreamReader(pars, Encoding.Default))
                    {
                        String line;

                        while ((line = sr.ReadLine()) != null)
                        {
                            var values = line.Split(new Char[] { ',' });

                            // A line is kept only if it has exactly five comma-separated fields
                            // and its second field is "micp" in any case. Quoting is not handled,
                            // so a comma inside a value changes the count and drops the line.
                            if(values.Length == 5 && values[1].Equals("micp", StringComparison.OrdinalIgnoreCase))
                            {
                                parameters.Add(Tuple.Create(values[0], values[4], values[3]));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs come out in the dictionary's enumeration order, and this code does not sort them
        /// by key.
        /// </summary>
        public Tuple<Double, Double>[] GetData()
        {
            return data.Values.Select(dp => Tuple.Create(dp.XValue, dp.YValues[0])).ToArray();
        }

        public Tuple<String, String, String>[] GetParameters()
        {
            return parameters.ToArray();
        }
    }
}
