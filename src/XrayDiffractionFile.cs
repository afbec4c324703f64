/*
 * Reads a comma-separated text file into a list of (name, value, unit) triples, which GetData
 * hands out as a new array; a missing file leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Deep {
   public class XrayDiffractionFile {

      private List<Tuple<string, double, string>> data = new List<Tuple<string, double, string>>();

      public Tuple<string, double, string>[] GetData() {
         return (data.ToArray());
      }

      public XrayDiffractionFile(string path) {
         if (File.Exists(path)) {
            using (var file = new StreamReader(path, Encoding.Default)) {
               string line;
               while ((line = file.ReadLine()) != null) {
                  string[] words = line.Split(new[] { ',' });
                  // Only lines with exactly five fields whose second field is "d" are kept; all
                  // others are skipped silently.
                  if ((words.Length == 5) &&                                     // element
                      (words[1] == "d")) {                                       // fraction
                     double value;
                     // Field 4 is parsed with invariant culture, so "0.5" reads the same under any
                     // locale, and unparsable text becomes NaN.
                     data.Add(Tuple.Create(words[0], double.TryParse(words[4],   // element
                        System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out value) ? value : Double.NaN,                         // fraction
                           words[3] /* unit */));
                  }
               }
            }
         }
      }
   }
}
