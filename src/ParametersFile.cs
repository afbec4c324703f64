/*
 * Collects rows of a comma-separated parameters file as four-string tuples, excluding the "micp"
 * rows that MicpFile reads; a missing file gives an empty array.
 */
namespace Deep
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.IO;

    public class ParametersFile
    {
        private List<Tuple<String, String, String, String>> data = new List<Tuple<String, String, String, String>>();

        public ParametersFile(String path)
        {
            if(File.Exists(path))
            {
                using(var sr = new StreamReader(path, Encoding.Default))
                {
                    String line;

                    while((line = sr.ReadLine()) != null)
                    {
                        var values = line.Split(new Char[]{','});

                        // A line needs exactly five fields, and a second field of "d" (exact case)
                        // or "micp" (any case) excludes it. The kept tuple is reordered as field
                        // 1, field 0, field 4, field 3.
                        if(values.Length == 5 && !values[1].Equals("d") && !values[1].Equals("micp", StringComparison.OrdinalIgnoreCase))
                        {
                            data.Add(Tuple.Create(values[1], values[0], values[4], values[3]));
                        }
                    }
                }
            }
        }

        public Tuple<String, String, String, String>[] GetParameters()
        {
            return data.ToArray();
        }
    }
}
