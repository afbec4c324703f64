using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;

namespace Deep
{
    /// <summary>
    /// Container for DEEP measurement
    /// </summary>
    public class DataFile
    {
        /// <summary>
        ///  Dictionary of Index, Real/Imag
        /// </summary>
        private Dictionary<int, Complex> data = new Dictionary<int, Complex>();

        /// <summary>
        ///  Dictionary of Key, Index, Value
        /// </summary>
        private Dictionary<int, KeyValuePair<string, string> > parameters
            = new Dictionary<int, KeyValuePair<string, string> >();

        /// <summary>
        ///  Dictionary of Key, Index, Value
        /// </summary>
        private Dictionary<int, KeyValuePair<string, string>> environment
            = new Dictionary<int, KeyValuePair<string, string>>();

        /// <summary>
        ///  List of analysis processes
        /// </summary>
        private List<string> history = new List<string>();

        /// <summary>
        /// Initialize the container
        /// </summary>
        /// <param name="path">File path</param>
        public DataFile(string path)
        {
            // Set only by the end record. A file that lacks one keeps the loop reading.
            bool eof = false;

            // Reads a stream of tagged records. A tag's first item is the record type and its
            // second is the record length.
            using (var reader = new ExcelReader(path))
            {
                // Set up the tuple
                Tuple<ushort, ushort> tuple;

                // Read the first BOF record
                tuple = reader.ReadRecordType();
                // Records are read only when the first one has type 0x0009. Otherwise every
                // collection stays empty, and the later getters return empty results.
                if (tuple.Item1 == 0x0009)
                {
                    // Skip through remainder of BOF Record
                    reader.SkipRecord(tuple.Item2);

                    // While NOT EOF Record
                    do
                    {
                        // Get next data tag
                        tuple = reader.ReadRecordType();

                        // Create needed tuples
                        Tuple<ushort, ushort, short> int16tuple;
                        Tuple<ushort, ushort, double> double64tuple;
                        Tuple<ushort, ushort, string> stringtuple;

                        // Process based on type
                        switch (tuple.Item1)
                        {
                            // Number int
                            case 0x0002:

                                // Get int data
                                int16tuple = reader.ReadRecordInt16();

                                // Save based on index
                                switch (int16tuple.Item2)
                                {
                                    // Real constant
                                    case 0:

                                        // Add or modify value
                                        if (data.ContainsKey(int16tuple.Item1))
                                            data[int16tuple.Item1] = data[int16tuple.Item1] + (Complex)int16tuple.Item3;
                                        else
                                            data[int16tuple.Item1] = new Complex(int16tuple.Item3, 0.0);
                                        // The real and imaginary parts of a point can come in
                                        // separate records, in either order. Each record adds its
                                        // part to the stored value. A repeated record for the same
                                        // index and part therefore adds up rather than replacing.
                                        break;

                                    // Imaginary constant
                                    case 1:

                                        // Add or modify value
                                        if (data.ContainsKey(int16tuple.Item1))
                                            data[int16tuple.Item1] = data[int16tuple.Item1] + (Complex.ImaginaryOne * int16tuple.Item3);
                                        else
                                            data[int16tuple.Item1] = new Complex(0.0, int16tuple.Item3);
                                        break;
                                }
                                break;

                            // Number double
                            case 0x0003:

                                // Get double data
                                double64tuple = reader.ReadRecordDouble();

                                // Save based on index
                                switch (double64tuple.Item2)
                                {
                                    // Real constant
                                    case 0:

                                        // Add or modify value
                                        if (data.ContainsKey(double64tuple.Item1))
                                            data[double64tuple.Item1] = data[double64tuple.Item1] + double64tuple.Item3;
                                        else
                                            data[double64tuple.Item1] = new Complex(double64tuple.Item3, 0.0);
                                        // Same accumulation as the integer case, so integer and
                                        // double records for one index also add together.
                                        break;

                                    // Imaginary constant
                                    case 1:

                                        // Add or modify value
                                        if (data.ContainsKey(double64tuple.Item1))
                                            data[double64tuple.Item1] = data[double64tuple.Item1] + (Complex.ImaginaryOne * double64tuple.Item3);
                                        else
                                            data[double64tuple.Item1] = new Complex(0.0, double64tuple.Item3);
                                        break;
                                }
                                break;

                            // String
                            case 0x0004:

                                // Get string data
                                stringtuple = reader.ReadRecordString();

                                // Process based on index / type
                                switch (stringtuple.Item2)
                                {
                                    // Parameter Label
                                    case 3:

                                        // Add or modify key
                                        if (parameters.ContainsKey(stringtuple.Item1))
                                            parameters[stringtuple.Item1] = new KeyValuePair<string, string>(stringtuple.Item3, parameters[stringtuple.Item1].Value);
                                        else
                                            parameters[stringtuple.Item1] = new KeyValuePair<string, string>(stringtuple.Item3, string.Empty);

                                        // A label and its value share an index and are merged into
                                        // one pair, whichever arrives first. A missing half stays
                                        // an empty string.
                                        break;
                                    // Parameter Value
                                    case 4:

                                        // Add or modify key
                                        if (parameters.ContainsKey(stringtuple.Item1))
                                            parameters[stringtuple.Item1] = new KeyValuePair<string, string>(parameters[stringtuple.Item1].Key, stringtuple.Item3);
                                        else
                                            parameters[stringtuple.Item1] = new KeyValuePair<string, string>(string.Empty, stringtuple.Item3);

                                        break;

                                    // Environment Label
                                    case 6:

                                        // Add or modify key
                                        if (environment.ContainsKey(stringtuple.Item1))
                                            environment[stringtuple.Item1] = new KeyValuePair<string, string>(stringtuple.Item3, environment[stringtuple.Item1].Value);
                                        else
                                            environment[stringtuple.Item1] = new KeyValuePair<string, string>(stringtuple.Item3, string.Empty);

                                        // Environment labels and values pair up by index in the
                                        // same way as parameters.
                                        break;
                                    // Environment Value
                                    case 7:

                                        // Add or modify key
                                        if (environment.ContainsKey(stringtuple.Item1))
                                            environment[stringtuple.Item1] = new KeyValuePair<string, string>(environment[stringtuple.Item1].Key, stringtuple.Item3);
                                        else
                                            environment[stringtuple.Item1] = new KeyValuePair<string, string>(string.Empty, stringtuple.Item3);

                                        break;
                                    // History
                                    case 9:

                                        // Add
                                        history.Add(stringtuple.Item3);
                                        // History entries are kept in file order, and duplicates
                                        // are kept.
                                        break;
                                }
                                break;

                            // EOF
                            case 0x000A:

                                // Set done
                                eof = true;

                                break;

                            // Unknown record types are skipped by their length, so the reader
                            // stays aligned with the next record.
                            default:

                                // Skip
                                reader.SkipRecord(tuple.Item2);
                                break;
                        }

                    } while (!eof);
                }

                // Close down
                reader.Close();
            }
        }

        /// <summary>
        /// Generates array of time point, Real/Imag
        /// </summary>
        /// <returns>The data array</returns>
        public Tuple<double, Complex> [] GetData()
        {
            // The step TAU, in microseconds
            double tau;
            // Parameters is rebuilt on every access, so it is read once here.
            Dictionary<string, string> pa = Parameters;

            // A missing or unparsable TAU falls back to a step of 1.0. The file writes it with a
            // '.' decimal point, whatever the current culture.
            if (!pa.ContainsKey("TAU") || !double.TryParse(pa["TAU"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tau))
                tau = 1.0;

            // Even harmonics double the point spacing
            double harmpointscaling = 1.0;
            // Matching is case-insensitive, but a history entry must equal "EVEN" as a whole. An
            // entry that merely contains the word does not count.
            var historyList = GetHistory().Select(s => s.ToUpperInvariant()).ToList();
            if (historyList.Contains("EVEN"))
                harmpointscaling = 2.0;

            // Time, real/imaginary
            var localdata = new Tuple<double, Complex>[data.Count];

            // Convert data, in index order; a skipped index leaves no gap in the array
            var n = 0;
            foreach (var kvp in data.OrderBy((kvp) => kvp.Key))
            {
                // Time in seconds is (index + 1) * tau * 2 * scaling / 1e6. For example, index 0 with
                // tau 1000 and an EVEN entry gives 1 * 1000 * 2 * 2 / 1e6 = 0.004.
                localdata[n++] = new Tuple<double, Complex>( (kvp.Key+1) * tau * 2.0 * harmpointscaling / 1e6, kvp.Value);
            }

            // Return the result
            return localdata;
        }

        /// <summary>
        /// Return all parameters
        /// </summary>
        /// <returns>The parameters</returns>
        public Dictionary<string, string> Parameters
        {
            // Builds a new dictionary on each call, so changes made to the result never reach the
            // stored parameters.
            get
            {
                // Keys compare case-insensitively, so a label stored as "tau" is still found as
                // "TAU".
                Dictionary<string, string> local =
                    new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                // If two indices carry the same label, only one value survives: the one enumerated
                // last.
                foreach (var kvp in parameters)
                    local[kvp.Value.Key] = kvp.Value.Value;

                return local;
            }
        }

        /// <summary>
        /// Return all environment variables
        /// </summary>
        /// <returns>The environment</returns>
        public Dictionary<string, string> Environment
        {
            // Unlike Parameters, this dictionary is case-sensitive, so labels that differ only in
            // case stay separate.
            get
            {
                Dictionary<string, string> local =
                    new Dictionary<string, string>();

                foreach (var kvp in environment)
                    local[kvp.Value.Key] = kvp.Value.Value;

                return local;
            }
        }

        /// <summary>
        /// Return all history events
        /// </summary>
        /// <returns></returns>
        public string[] GetHistory()
        {
            // Returns a copy, so callers cannot change the stored history.
            return history.ToArray();
        }
    }
}
