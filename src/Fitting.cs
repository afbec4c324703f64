/*
 * Fits relaxation data in three ways: as a distribution of exponential time constants on a
 * logarithmic axis, as one to three discrete exponentials, and as a single exponential.
 * Distribution fits use either the ILT1D or the Lexus native library. Lexus settings are copied
 * from a UserFile into static properties, then written into the library by name before each run.
 * The discrete and single fits write the data to a text file under the user profile, run a helper
 * program through RunProcess, and parse the whitespace-separated numbers it prints. Those two fits
 * report failures as a message inside the returned tuple.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Globalization;

namespace Deep
{
	/// <summary>
	/// Stateless apart from the Lexus parameter properties, which hold whichever T1 or T2 set was
	/// loaded last.
	/// </summary>
	public static class Fitting
	{
		[DllImport("ILT1D.dll")]
		static extern int GenerateLogAxis(double[] axis, int size, double minv, double maxv);

		/// <summary>
		/// Spaces the points evenly in ln(t), so each step multiplies t by the same factor. For
		/// example, 3 points from 1 to 100 give exp(0), exp(2.303) and exp(4.605), which are 1, 10
		/// and 100. With one point n is zero and the only value is exp(0.0/0), which is NaN. A min
		/// or max of zero or less makes the logarithms non-finite.
		/// </summary>
		static double[] GetLogAxis(int numberOfPoints, double min, double max)
		{
			// Parse.
			double logMin = Math.Log(min);
			double logMax = Math.Log(max);
			double length = logMax - logMin;
			int n = numberOfPoints - 1;

			// Return.
			return Enumerable.Range(0, numberOfPoints).Select(i => Math.Exp(logMin + length * i / n)).ToArray();
		}

		/// <summary>
		/// The spectrum array is filled in place and chisq is written through the reference. Both
		/// must be allocated by the caller with the sizes passed.
		/// </summary>
		[DllImport("ILT1D.dll")]
		static extern int ILT1D(double[] data, double[] timedata, int timesize, double[] spectrum, double[] saxis, int spectrumsize, double smoothing, ref double chisq);

		/// <summary>
		/// Maps a spectrum of amplitudes on saxis to data values on taxis, writing into data, which
		/// must hold tsize elements.
		/// </summary>
		[DllImport("ILT1D.dll")]
		static extern void CalculateLaplaceTransform(double[] sdata, double[] saxis, int ssize, double[] data, double[] taxis, int tsize);

		/// <summary>
		/// Splits the (time, value) pairs into parallel arrays for the native call and pairs the
		/// returned spectrum back with the unscaled axis.
		/// </summary>
		static Tuple<Tuple<double, double>[], double> DistributedExponentialFitUsingILT1D(Tuple<double, double>[] source, double[] seconds, int smoothing)
		{
			// Generate distribution.
			double[] spectrum = new double[seconds.Length];
			// Stays NaN if the native routine never writes a value.
			double chisq = double.NaN;
			// Both the sample times and the axis are multiplied by 1000 before the call. Only this
			// ILT1D path applies that factor; the Lexus path and GenerateFitFromDistribution pass
			// times unchanged.
			ILT1D(source.Select(t => t.Item2).ToArray(), source.Select(t => t.Item1 * 1000.0).ToArray(), source.Length, spectrum, seconds.Select(t => t * 1000.0).ToArray(), seconds.Length, smoothing, ref chisq);

			// Return.
			return Tuple.Create(seconds.Select((t, i) => Tuple.Create(t, spectrum[i])).ToArray(), chisq);
		}

		// LEXUS parameter retrival and storage devices.
		static string PruneMode { get; set; }
		/// <summary>
		/// DistributedExponentialFitUsingLexus reads these shared properties, so
		/// LoadLexusT1Parameters or LoadLexusT2Parameters must run before each Lexus fit.
		/// </summary>
		static string PruneAverage { get; set; }
		static int PrunePoints { get; set; }
		static int PruneLow { get; set; }
		static int PruneHigh { get; set; }
		static double Signal { get; set; }
		static double RSignal { get; set; }
		static int EWIterations { get; set; }
		static double Tolerance { get; set; }
		static int MaximumIterations { get; set; }
		static int WeightIterations { get; set; }
		static double WeightTolerance { get; set; }
		static double WeightRatio { get; set; }
		static double WeightFraction { get; set; }
		static int C1 { get; set; }
		static int C2 { get; set; }

		/// <summary>
		/// Reads a fresh UserFile on every call, so edits to the stored settings take effect on the
		/// next fit. Each line copies one stored value into the matching static property.
		/// </summary>
		static void LoadLexusT1Parameters()
		{
			// Load from file.
			UserFile f = new UserFile();
			PruneMode = f.LexusT1ParameterPruneMode = f.LexusT1ParameterPruneMode;
			PruneAverage = f.LexusT1ParameterPruneAverage = f.LexusT1ParameterPruneAverage;
			PrunePoints = f.LexusT1ParameterNumberOfPrunePoints = f.LexusT1ParameterNumberOfPrunePoints;
			PruneLow = f.LexusT1ParameterPruneLow = f.LexusT1ParameterPruneLow;
			PruneHigh = f.LexusT1ParameterPruneHigh = f.LexusT1ParameterPruneHigh;
			Signal = f.LexusT1ParameterSignal = f.LexusT1ParameterSignal;
			RSignal = f.LexusT1ParameterRSignal = f.LexusT1ParameterRSignal;
			EWIterations = f.LexusT1ParameterEWit = f.LexusT1ParameterEWit;
			Tolerance = f.LexusT1ParameterTolerance = f.LexusT1ParameterTolerance;
			MaximumIterations = f.LexusT1ParameterMaximumIterations = f.LexusT1ParameterMaximumIterations;
			WeightIterations = f.LexusT1ParameterWeightIterations = f.LexusT1ParameterWeightIterations;
			WeightTolerance = f.LexusT1ParameterWeightTolerance = f.LexusT1ParameterWeightTolerance;
			WeightRatio = f.LexusT1ParameterWRatio = f.LexusT1ParameterWRatio;
			WeightFraction = f.LexusT1ParameterWFraction = f.LexusT1ParameterWFraction;
			C1 = f.LexusT1ParameterC1 = f.LexusT1ParameterC1;
			C2 = f.LexusT1ParameterC2 = f.LexusT1ParameterC2;
		}

		/// <summary>
		/// Same as the T1 loader, but reads the T2 settings into the same shared properties,
		/// replacing any T1 values.
		/// </summary>
		static void LoadLexusT2Parameters()
		{
			// Load from file.
			UserFile f = new UserFile();
			PruneMode = f.LexusT2ParameterPruneMode = f.LexusT2ParameterPruneMode;
			PruneAverage = f.LexusT2ParameterPruneAverage = f.LexusT2ParameterPruneAverage;
			PrunePoints = f.LexusT2ParameterNumberOfPrunePoints = f.LexusT2ParameterNumberOfPrunePoints;
			PruneLow = f.LexusT2ParameterPruneLow = f.LexusT2ParameterPruneLow;
			PruneHigh = f.LexusT2ParameterPruneHigh = f.LexusT2ParameterPruneHigh;
			Signal = f.LexusT2ParameterSignal = f.LexusT2ParameterSignal;
			RSignal = f.LexusT2ParameterRSignal = f.LexusT2ParameterRSignal;
			EWIterations = f.LexusT2ParameterEWit = f.LexusT2ParameterEWit;
			Tolerance = f.LexusT2ParameterTolerance = f.LexusT2ParameterTolerance;
			MaximumIterations = f.LexusT2ParameterMaximumIterations = f.LexusT2ParameterMaximumIterations;
			WeightIterations = f.LexusT2ParameterWeightIterations = f.LexusT2ParameterWeightIterations;
			WeightTolerance = f.LexusT2ParameterWeightTolerance = f.LexusT2ParameterWeightTolerance;
			WeightRatio = f.LexusT2ParameterWRatio = f.LexusT2ParameterWRatio;
			WeightFraction = f.LexusT2ParameterWFraction = f.LexusT2ParameterWFraction;
			C1 = f.LexusT2ParameterC1 = f.LexusT2ParameterC1;
			C2 = f.LexusT2ParameterC2 = f.LexusT2ParameterC2;
		}

		// Lexus DLL.
		[DllImport("Lexus01032.dll")]
		static extern void lexussqc2_s(string sq, string name, StringBuilder value, ref long status);
		/// <summary>
		/// Used with "Q" to read and "S" to write a numeric setting, which the library holds as a
		/// single-precision float.
		/// </summary>
		[DllImport("Lexus01032.dll")]
		static extern void lexussqr_s(string sq, string name, ref float value, ref long status);
		/// <summary>
		/// ng is the number of data points and nf the number of axis points. K is the kernel, g the
		/// data and f the output spectrum.
		/// </summary>
		[DllImport("Lexus01032.dll")]
		static extern void lexus_s(int ng, int nf, float[] K, float[] g, float[] f, ref long status);

		// Lexus calls.
		static string GetLexusString(string name)
		{
			// Parse.
			long status = 0L;
			// Pre-fills the builder with 64 null characters so the native side gets a buffer of
			// that capacity to write the queried text into.
			StringBuilder value = new StringBuilder(string.Empty.PadRight(64, '\0'));

			// Do work.
			lexussqc2_s("Q", name, value, ref status);

			// Return.
			return value.ToString().Trim();
		}

		static void SetLexusString(string name, string value)
		{
			// Parse.
			long status = 0L;

			// Do work.
			lexussqc2_s("S", name, new StringBuilder(value), ref status);
		}

		static double GetLexusNumber(string name)
		{
			// Parse.
			long status = 0L;
			// The result comes back as a float, so a double setting loses precision on the way
			// through the library.
			float value = 0.0F;

			// Do work.
			lexussqr_s("Q", name, ref value, ref status);

			// Return.
			return value;
		}

		static void SetLexusNumber(string name, double value)
		{
			// Parse.
			long status = 0L;
			// Narrowing to float rounds the value; for instance 0.1 is stored as about
			// 0.100000001.
			float fvalue = (float)value;

			// Do work.
			lexussqr_s("S", name, ref fvalue, ref status);
		}

		/// <summary>
		/// Writes every setting to the library, builds the kernel from f, runs the inversion, then
		/// queries the chi-squared value and fractional standard error by name. Returns the
		/// spectrum paired with the axis, plus those two numbers. Empty input skips all native
		/// calls and returns an empty spectrum with NaNs.
		/// </summary>
		static Tuple<Tuple<double, double>[], double, double> DistributedExponentialFitUsingLexus(Func<double, double, double> f, Tuple<double, double>[] source, double[] seconds, double startWeight, InversionMethod inversionMethod)
		{
			// Test.
			if (source.Length > 0)
			{
				// Set LEXUS parameters.
				SetLexusNumber("WEIG", startWeight);

				// An inversion method other than these four leaves TARG and NALG untouched by this
				// call.
				if (inversionMethod == InversionMethod.Fixed)
				{
					SetLexusString("TARG", "WEIG");
				}
				else if (inversionMethod == InversionMethod.Unreg)
				{
					SetLexusString("TARG", "NOISE");
					SetLexusString("NALG", "UNREG");
				}
				else if (inversionMethod == InversionMethod.Asymptote)
				{
					SetLexusString("TARG", "NOISE");
					SetLexusString("NALG", "ASYM");
				}
				else if (inversionMethod == InversionMethod.None)
				{
					SetLexusString("TARG", "NOISE");
					SetLexusString("NALG", "NONE");
				}

				SetLexusString("PRMO", PruneMode);
				SetLexusString("PRAV", PruneAverage);
				SetLexusNumber("PRPO", PrunePoints);
				SetLexusNumber("PRLO", PruneLow);
				SetLexusNumber("PRHI", PruneHigh);
				SetLexusNumber("SIG", Signal);
				SetLexusNumber("RSIG", RSignal);
				SetLexusNumber("EWIT", EWIterations);
				SetLexusNumber("TOL", Tolerance);
				SetLexusNumber("MAXI", MaximumIterations);
				SetLexusNumber("WITE", WeightIterations);
				SetLexusNumber("WTOL", WeightTolerance);
				SetLexusNumber("WRAT", WeightRatio);
				SetLexusNumber("WFRA", WeightFraction);
				SetLexusNumber("C1", C1);
				SetLexusNumber("C2", C2);

				// Transform data into LEXUS format.
				float[] K = new float[source.Length * seconds.Length];
				// The kernel is laid out axis-major: K[i * source.Length + j] = f(time j, axis
				// value i). For example, with 2 axis points and 3 samples, entries 0–2 belong to
				// seconds[0] and entries 3–5 to seconds[1].
				int g = 0;
				for (int i = 0; i < seconds.Length; i++)
				{
					for (int j = 0; j < source.Length; j++)
					{
						K[g++] = (float)f(source[j].Item1, seconds[i]);
					}
				}

				// Run LEXUS.
				long status = 0L;
				float[] spectrum = new float[seconds.Length];
				lexus_s(source.Length, seconds.Length, K, source.Select(t => (float)t.Item2).ToArray(), spectrum, ref status);

				// Get chi-squared.
				double chisq = GetLexusNumber("CWEI");

				// Get fractional standard error.
				double fse = GetLexusNumber("CSE");

				// Return.
				return Tuple.Create(seconds.Select((t, i) => Tuple.Create(t, (double)spectrum[i])).ToArray(), chisq, fse);
			}
			else
			{
				// Return.
				return Tuple.Create(new Tuple<double, double>[0], double.NaN, double.NaN);
			}
		}

		/// <summary>
		/// Runs a program from the application's base directory and captures its standard output
		/// into answer. True only means the program started and finished; its exit code is not
		/// examined. A missing file or a Win32 start failure puts a message in answer and returns
		/// false. Other exceptions propagate to the caller.
		/// </summary>
		static bool RunProcess(string exeName, string arguments, ref string answer)
		{
			// Return value.
			bool success = true;

			// Parse.
			// The programs lie beside this one, which Mono, unlike Windows, does not search.
			ProcessStartInfo processStart = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeName), arguments);
			processStart.CreateNoWindow = true;
			processStart.UseShellExecute = false;
			processStart.RedirectStandardOutput = true;

			// Start the process with the info we specified.
			try
			{
				using (Process process = Process.Start(processStart))
				{
					// Get output. Note that process.Start returns BEFORE the
					// process has actually run. The moment we get the answer,
					// though, it's guaranteed that the process has run.
					answer = process.StandardOutput.ReadToEnd();
					// Standard output is read to the end before waiting. Waiting first could block
					// if the child fills the output pipe.
					process.WaitForExit();
				}
			}
			catch (FileNotFoundException f)
			{
				answer = "Can't run \"" + processStart.FileName + " " + processStart.Arguments + "\"\n" + f.Message;
				success = false;
			}
			catch (Win32Exception w)
			{
				answer = "Can't run \"" + processStart.FileName + " " + processStart.Arguments + "\"\n" + w.Message;
				success = false;
			}

			// Return.
			return success;
		}

		/// <summary>
		/// With the default inversion method no T1 fit is attempted, and an empty distribution with
		/// NaNs is returned. Otherwise the Lexus fit runs with the kernel 1 − 2·exp(−t/T1), which
		/// goes from −1 at t = 0 toward 1 for t much larger than T1. The tuple holds the
		/// distribution, chi-squared and fractional standard error.
		/// </summary>
		public static Tuple<Tuple<double, double>[], double, double> DistributedExponentialT1Fit(Tuple<double, double>[] source, int numberOfFitPoints, double minimumT, double maximumT, InversionMethod inversionMethod, double lexusWeight)
		{
			// Generate log axis.
			double[] taxis = GetLogAxis(numberOfFitPoints, minimumT, maximumT);

			// Fit.
			if (inversionMethod == default(InversionMethod))
			{
				// Return no distribution and don't bother to chisq.
				return Tuple.Create(new Tuple<double, double>[0], double.NaN, double.NaN);
			}
			else
			{
				// Load T1 parameters.
				LoadLexusT1Parameters();

				// Do work and return.
				return DistributedExponentialFitUsingLexus(
					(t, t1) => 1 - 2 * Math.Exp(-t / t1),
					source, taxis, lexusWeight, inversionMethod);
			}
		}

		/// <summary>
		/// The two branches fill the result differently. The default method uses ILT1D and puts its
		/// chi-squared in Item2, with Item3 and Item4 set to NaN. Any other method uses Lexus with
		/// the kernel exp(−t/T2), leaving Item2 NaN and putting chi-squared in Item3 and fractional
		/// standard error in Item4.
		/// </summary>
		public static Tuple<Tuple<double, double>[], double, double, double> DistributedExponentialT2Fit(Tuple<double, double>[] source, int numberOfFitPoints, double minimumT, double maximumT, InversionMethod inversionMethod, int smoothing, double lexusWeight)
		{
			// Generate log axis.
			double[] taxis = GetLogAxis(numberOfFitPoints, minimumT, maximumT);

			// Fit.
			if (inversionMethod == default(InversionMethod))
			{
				// Parse.
				var d = DistributedExponentialFitUsingILT1D(source, taxis, smoothing);

				// Return.
				return Tuple.Create(d.Item1, d.Item2, double.NaN, double.NaN);
			}
			else
			{
				// Load T2 parameters.
				LoadLexusT2Parameters();

				// Do work.
				var d = DistributedExponentialFitUsingLexus(
					(t, t2) => Math.Exp(-t / t2),
					source, taxis, lexusWeight, inversionMethod);

				// Return.
				return Tuple.Create(d.Item1, double.NaN, d.Item2, d.Item3);
			}
		}

		/// <summary>
		/// Takes distribution pairs of (axis value, amplitude) and evaluates them at each requested
		/// time, returning (time, fitted value) pairs in the order of seconds.
		/// </summary>
		public static Tuple<double, double>[] GenerateFitFromDistribution(Tuple<double, double>[] distribution, double[] seconds)
		{
			// Parse.
			double[] fit = new double[seconds.Length];

			// Do work.
			CalculateLaplaceTransform(
				distribution.Select(d => d.Item2).ToArray(),
				distribution.Select(d => d.Item1).ToArray(),
				distribution.Length,
				fit,
				seconds, seconds.Length);

			// Return.
			return seconds.Select((t, i) => Tuple.Create(t, fit[i])).ToArray();
		}

		/// <summary>
		/// Writes the data to T2.int in the user's Deep folder, one "time value" line per point
		/// formatted in the current culture, then runs lmfit.exe on it. A missing Deep folder
		/// raises a DirectoryNotFoundException, which is an IOException and is caught below. The
		/// result tuple holds three (tau, p) pairs, the DC offset, the iteration count, chi-squared
		/// and an error message, which is empty on success.
		/// </summary>
		public static Tuple<Tuple<double, double>[], double, int, double, string> DiscreteExponentialFit(Tuple<double, double>[] data, int numberOfExponentials, bool useDCOffset)
		{
			// Parse.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Deep", "T2.int");

			// Return.
			Tuple<Tuple<double, double>[], double, int, double, string> result;

			// Test.
			try
			{
				// Get data.
				using (StreamWriter w = new StreamWriter(path)) foreach (var t in data) w.WriteLine("{0} {1}", t.Item1, t.Item2);

				// Parse.
				numberOfExponentials = numberOfExponentials.MinMax(1, 3);
				// /e gives the number of exponentials, and /d is appended only when a DC offset is
				// requested.
				string arguments = "\"" + path + "\" /e " + numberOfExponentials + (useDCOffset ? " /d" : "");
				string answer = string.Empty;

				// Start the process and get its answer.
				if (RunProcess("lmfit.exe", arguments, ref answer))
				{
					// Check for error.
					if (!answer.ToLower(CultureInfo.CurrentCulture).Contains("err"))
					{
						// Parse.
						int expectedLength = numberOfExponentials * 2 + (useDCOffset ? 1 : 0);
						// Splitting on an empty separator array splits on any whitespace,
						// including newlines.
						var numbers = answer.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

						// Test.
						if (numbers.Length == expectedLength + 2)
						{
							// Parse.
							double temp;
							// Expected output is each tau and p in turn, then the DC offset if
							// requested, then chi-squared, then the iteration count. For example,
							// 2 exponentials with DC give expectedLength 5 and 7 tokens: tau0 p0
							// tau1 p1 dc chisq #n. Here dc is at index 4, which is Length − 3.
							// Pairs beyond the requested count stay NaN, so three pairs are always
							// returned. A token that fails to parse becomes 0 for a tau and 1 for
							// a p.
							int iterationCount;
							double tau0 = double.TryParse(numbers[0], out temp) ? temp : 0;
							double p0 = double.TryParse(numbers[1], out temp) ? temp : 1;
							double tau1 = numberOfExponentials > 1 ? double.TryParse(numbers[2], out temp) ? temp : 0 : double.NaN;
							double p1 = numberOfExponentials > 1 ? double.TryParse(numbers[3], out temp) ? temp : 1 : double.NaN;
							double tau2 = numberOfExponentials > 2 ? double.TryParse(numbers[4], out temp) ? temp : 0 : double.NaN;
							double p2 = numberOfExponentials > 2 ? double.TryParse(numbers[5], out temp) ? temp : 1 : double.NaN;
							double dc = useDCOffset ? double.TryParse(numbers[numbers.Length - 3], out temp) ? temp : 0 : double.NaN;
							double chisq = double.TryParse(numbers[numbers.Length - 2], out temp) ? temp : double.NaN;
							int iterations = int.TryParse(numbers[numbers.Length - 1].TrimStart('#'), out iterationCount) ? iterationCount : 0;

							// Return.
							result = Tuple.Create(new[] { Tuple.Create(tau0, p0), Tuple.Create(tau1, p1), Tuple.Create(tau2, p2) }, dc, iterations, chisq, string.Empty);
						}
						else
						{
							// Return.
							result = Tuple.Create(new Tuple<double, double>[0], 0.0, 0, double.NaN, "Expected " + expectedLength.ToString(CultureInfo.CurrentCulture) + " results, received:" + "\n" + answer);
						}
					}
					else
					{
						// Parse.
						string message = "\nlmfit.exe " + arguments;

						// Return.
						result = Tuple.Create(new Tuple<double, double>[0], 0.0, 0, double.NaN, "Lmfit reports error" + message + "\n" + answer);
					}
				}
				else
				{
					// Return.
					result = Tuple.Create(new Tuple<double, double>[0], 0.0, 0, double.NaN, answer);
				}
			}
			catch (IOException x)
			{
				// Return.
				result = Tuple.Create(new Tuple<double, double>[0], 0.0, 0, double.NaN, "Can't create data file \"" + path + "\"" + "\n" + x.Message);
			}

			// Return.
			return result;
		}

		/// <summary>
		/// Needs at least two points; otherwise it returns success with NaN results and does no
		/// fitting. The tuple holds the success flag, the DC level, half the fitted amplitude, the
		/// inverse time constant and an error message.
		/// </summary>
		public static Tuple<bool, double, double, double, string> SingleExponentialFit(Tuple<double, double>[] data)
		{
			// Test.
			if (data.Length > 1)
			{
				// Parse.
				double maxY = data.Max(t => t.Item2);
				// maxY and minY set the reflection applied before and after fitting.
				double minY = data.Min(t => t.Item2);

				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Deep", "T1.int");

				// Test.
				try
				{
					// Get data.
					using (StreamWriter w = new StreamWriter(path))
					{
						foreach (var t in data)
						{
							// Reflects each value as y' = 2·maxY − minY − y. For example, values
							// from 0 to 10 become 20 down to 10. Applying the same formula again
							// restores the original value, which is how the fitted DC is mapped
							// back.
							w.WriteLine("{0} {1}", t.Item1, -t.Item2 + 2 * maxY - minY);
						}
					}

					// Parse.
					string arguments = "\"" + path + "\" /e 1 /d /a marq";
					string answer = string.Empty;

					// Start process and get its answer.
					if (RunProcess("fitexp.exe", arguments, ref answer))
					{
						// Parse.
						var numbers = answer.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

						// Test.
						if (numbers.Length == 3)
						{
							// Parse.
							double temp;
							// The three tokens are taken as DC, amplitude and inverse time
							// constant. DC goes back through the reflection, the amplitude is
							// halved, and any token that fails to parse becomes NaN.
							double dc = double.TryParse(numbers[0], out temp) ? -temp + 2 * maxY - minY : double.NaN;
							double halfAmplitude = double.TryParse(numbers[1], out temp) ? temp / 2 : double.NaN;
							double inverseTimeConstant = double.TryParse(numbers[2], out temp) ? temp : double.NaN;

							// Return.
							return Tuple.Create(true, dc, halfAmplitude, inverseTimeConstant, string.Empty);
						}
						else
						{
							// Parse.
							string message = "\nfitexp.exe " + arguments;

							// Return.
							return Tuple.Create(false, double.NaN, double.NaN, double.NaN, "Fitexp reports error" + message + "\n" + answer);
						}
					}
					else
					{
						// Return.
						return Tuple.Create(false, double.NaN, double.NaN, double.NaN, answer);
					}
				}
				catch (IOException x)
				{
					// Return.
					return Tuple.Create(false, double.NaN, double.NaN, double.NaN, "Can't create data file \"" + path + "\"" + "\n" + x.Message);
				}
			}
			else
			{
				// Return.
				return Tuple.Create(true, double.NaN, double.NaN, double.NaN, string.Empty);
			}
		}
	}
}
