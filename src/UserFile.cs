/*
 * Stores the application's user settings in an INI file in the user's profile folder: window
 * bounds and filters, processed-data options, fitting and inversion parameters, T1 analysis,
 * results and facies display choices. Each property is a get/set pair over the inherited typed
 * Read and Write, keyed by a section constant and a key string. The getter's third argument is
 * returned whenever the key is absent. Several fitting getters nest two reads, so a value kept
 * under another section still applies until the new key is written. Enum settings are stored by
 * member name and parsed back with a fixed fallback, and the enums they use are declared after the
 * class.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Deep
{
    /// <summary>
    /// Adds no fields beyond section-name constants, so all persisted state lives in the file
    /// handled by IniFile. It relies on the inherited Read, Write, DeleteSection, ReadSectionKeys
    /// and PathName.
    /// </summary>
    public class UserFile: IniFile
    {
        /// <summary>
        /// These strings are the section headers written to the file. Renaming one orphans every
        /// value already saved under the old header, and the getters then return their defaults.
        /// </summary>
        private const string MainWindowSection = "Main Window";
        private const string DatabaseDialogWindowSection = "Database Dialog Window";
        private const string ProcessedDataWindowSection = "Processed Data Window";
        private const string FittingParametersSection = "Fitting Parameters Window";
        private const string ResultsFittingParametersSection = "Results Fitting Parameters Window";
        private const string T1AnalysisSection = "T1 Analysis Window";
        private const string LexusT1ParametersSection = "Lexus T1 Parameters";
        private const string LexusT2ParametersSection = "Lexus T2 Parameters";
        private const string ResultsWindowSection = "Results Window";
        private const string FaciesWindowSection = "Facies Window";
        private const string MicpFaciesWindowSection = "Micp Facies Window";
        private const string DiscreteFittingOptionsWindowSection = "Discrete Fitting Window";

        /// <summary>
        /// Fixes the file at &lt;profile&gt;\Deep\Deep.ini via
        /// Environment.SpecialFolder.UserProfile. The base constructor receives the path before
        /// this body runs.
        /// </summary>
        public UserFile() : base( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ), "Deep", "Deep.ini" ) ) {
            FileInfo info = new FileInfo( base.PathName );
            // Directory.CreateDirectory also creates missing parent folders, so the folder exists
            // for later writes even on a first run.
            if( !info.Directory.Exists ) {
                Directory.CreateDirectory( info.DirectoryName );
            }
        }

#region Window Settings

        /// <summary>
        /// The default is passed as a RectangleF, but the property returns a Rectangle. The
        /// Rectangle comes from the base Read overload that takes the RectangleF default, and the
        /// setter writes the Rectangle it is given.
        /// </summary>
        public Rectangle MainWindowBounds {
            get { return this.Read( MainWindowSection, "Bounds", new RectangleF( 0.25f, 0.25f, 0.5f, 0.5f ) ); }
            set { this.Write( MainWindowSection, "Bounds", value ); }
        }

        public bool MainWindowIsSynchronised {
            get { return this.Read( MainWindowSection, "Synchronised", true ); }
            set { this.Write( MainWindowSection, "Synchronised", value ); }
        }

        public Rectangle DatabaseDialogWindowBounds {
            get { return this.Read( DatabaseDialogWindowSection, "Bounds", new RectangleF( 0.25f, 0.25f, 0.5f, 0.5f ) ); }
            set { this.Write( DatabaseDialogWindowSection, "Bounds", value ); }
        }

        public bool DatabaseDialogNameFilterEnabled {
            get { return this.Read( DatabaseDialogWindowSection, "Name Filter Enabled", false ); }
            set { this.Write( DatabaseDialogWindowSection, "Name Filter Enabled", value ); }
        }

        public bool DatabaseDialogTypeFilterEnabled {
            get { return this.Read( DatabaseDialogWindowSection, "Type Filter Enabled", false ); }
            set { this.Write( DatabaseDialogWindowSection, "Type Filter Enabled", value ); }
        }

        public bool DatabaseDialogNotesFilterEnabled {
            get { return this.Read( DatabaseDialogWindowSection, "Notes Filter Enabled", false ); }
            set { this.Write( DatabaseDialogWindowSection, "Notes Filter Enabled", value ); }
        }

        /// <summary>
        /// The three filter strings default to empty and are kept apart from the matching "Enabled"
        /// flags. A filter text therefore survives while its flag is off.
        /// </summary>
        public string DatabaseDialogNameFilter {
            get { return this.Read( DatabaseDialogWindowSection, "Name Filter", "" ); }
            set { this.Write( DatabaseDialogWindowSection, "Name Filter", value ); }
        }

        public string DatabaseDialogTypeFilter {
            get { return this.Read( DatabaseDialogWindowSection, "Type Filter", "" ); }
            set { this.Write( DatabaseDialogWindowSection, "Type Filter", value ); }
        }

        public string DatabaseDialogNotesFilter {
            get { return this.Read( DatabaseDialogWindowSection, "Notes Filter", "" ); }
            set { this.Write( DatabaseDialogWindowSection, "Notes Filter", value ); }
        }

        /// <summary>
        /// When the key is absent the getter returns a fixed folder path. Nothing is written until
        /// the setter runs, so the default is not saved to the file.
        /// </summary>
        public string DatabaseDialogDatabasePathName {
            get {
                return this.Read( DatabaseDialogWindowSection, "Pathname", @"C:\GARMETRA_Demo" );
            }
            set {
                this.Write( DatabaseDialogWindowSection, "Pathname", value );
            }
        }

        public int ProcessedDataFormVisibleSeries {
            get { // striving to get the initial radiogroup checked we need to have the default of 3
                return this.Read( ProcessedDataWindowSection, "Real and Imaginary or Magnitude and Phase", 3 );
            }
            set {
                this.Write( ProcessedDataWindowSection, "Real and Imaginary or Magnitude and Phase", value );
            }
        }

        /// <summary>
        /// Position and width share the Processed Data section, and their key text labels the unit
        /// as seconds. Both default to 0, so an unsaved zone has zero width.
        /// </summary>
        public double ProcessedDataFormRawDataZonePosition {
            get { return this.Read( ProcessedDataWindowSection, "Raw Data Zone Position seconds", 0D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Raw Data Zone Position seconds", value );
            }
        }

        public double ProcessedDataFormRawDataZoneWidth {
            get { return this.Read( ProcessedDataWindowSection, "Raw Data Zone Width seconds", 0D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Raw Data Zone Width seconds", value );
            }
        }


        public double ProcessedDataFormCutoffT2ms {
            get { return this.Read( ProcessedDataWindowSection, "T2 cutoff ms", 1D ); }
            set {
                this.Write( ProcessedDataWindowSection, "T2 cutoff ms", value );
            }
        }

        /// <summary>
        /// With the low default 20 and the high default 80, the unsaved pair is ordered low below
        /// high. The setters store whatever they receive, so keeping that order is up to callers;
        /// the Micp pair below follows the same pattern.
        /// </summary>
        public double ProcessedDataFormLowVolumeSaturation {
            get { return this.Read( ProcessedDataWindowSection, "Low volume saturation", 20D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Low volume saturation", value );
            }
        }

        public double ProcessedDataFormHighVolumeSaturation {
            get { return this.Read( ProcessedDataWindowSection, "High volume saturation", 80D ); }
            set {
                this.Write( ProcessedDataWindowSection, "High volume saturation", value );
            }
        }

        public double ProcessedDataFormMicpCutoff {
            get { return this.Read( ProcessedDataWindowSection, "Micp cutoff", 1D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Micp cutoff", value );
            }
        }

        public double ProcessedDataFormMicpLowVolumeSaturation {
            get { return this.Read( ProcessedDataWindowSection, "Micp low volume saturation", 20D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Micp low volume saturation", value );
            }
        }

        public double ProcessedDataFormMicpHighVolumeSaturation {
            get { return this.Read( ProcessedDataWindowSection, "Micp high volume saturation", 80D ); }
            set {
                this.Write( ProcessedDataWindowSection, "Micp high volume saturation", value );
            }
        }

        /// <summary>
        /// The key is "X axis title" although the property holds an expression. The Results Window
        /// section uses a separate "X Axis Title" key, and the two are kept apart by their
        /// sections.
        /// </summary>
        public string ProcessedDataFormResultsXAxisExpression {
            get { return this.Read( ProcessedDataWindowSection, "X axis title", "X" ); }
            set {
                this.Write( ProcessedDataWindowSection, "X axis title", value );
            }
        }

        public string ProcessedDataFormResultsYAxisExpression {
            get { return this.Read( ProcessedDataWindowSection, "Y axis title", "Y" ); }
            set {
                this.Write( ProcessedDataWindowSection, "Y axis title", value );
            }
        }
#endregion Window Settings


#region Fitting parameters
 
        /// <summary>
        /// Stored by name via ToString, so the value round-trips as text such as "Width".
        /// </summary>
        public RotationMethod FittingParametersRotationMethod {
            get { 
                RotationMethod rotationMethod;
                // A missing key reads as String.Empty, which TryParse rejects, so an unsaved
                // setting gives AutoRotate. The generic TryParse overload used here is
                // case-sensitive, so a hand-edited "width" also falls back to AutoRotate rather
                // than Width.
                if( !Enum.TryParse<RotationMethod>( Read( FittingParametersSection, "Rotation method", String.Empty ), out rotationMethod ) ) {
                    return RotationMethod.AutoRotate;
                }
                return rotationMethod;
            }
            set { Write( FittingParametersSection, "Rotation method", value.ToString() ); }
        }

        public double FittingParametersRotationAngle {
            get { return Read( FittingParametersSection, "Rotation angle radians", 0D ); }
            set { Write( FittingParametersSection, "Rotation angle radians", value ); }
        }

        public double FittingParametersRotationWidth {
            get { return Read( FittingParametersSection, "Rotation zone width", 8D ); }
            set { Write( FittingParametersSection, "Rotation zone width", value ); }
        }

        /// <summary>
        /// Nested read: the inner Read of the Processed Data key is evaluated first and becomes the
        /// default for the outer read. For example, no Fitting key and Processed Data = 30 gives
        /// 30, and neither key present gives 50. The setter writes only the Fitting section, so
        /// after one write the Processed Data value no longer affects the result.
        /// </summary>
        public int FittingParametersNumberOfFitPoints {
            get {
                return Read( FittingParametersSection, "Number of Fit Points",
                                Read( ProcessedDataWindowSection, "Number of Fit Points", 50 ) );
            }
            set { Write( FittingParametersSection, "Number of Fit Points", value ); }
        }

        /// <summary>
        /// Same two-section fallback as the fit-point count. The innermost default is 0.1.
        /// </summary>
        public double FittingParametersMinimumT2ms {
            get {
                return Read( FittingParametersSection, "Minimum Time ms",
                            Read( ProcessedDataWindowSection, "Minimum Time ms", 0.1 ) );
            }
            set { Write( FittingParametersSection, "Minimum Time ms", value ); }
        }

        /// <summary>
        /// With the innermost defaults of 0.1 and 10000, the unsaved range spans five factors of
        /// ten.
        /// </summary>
        public double FittingParametersMaximumT2ms {
            get {
                return Read( FittingParametersSection, "Maximum Time ms",
                            Read( ProcessedDataWindowSection, "Maximum Time ms", 10000D ) );
            }
            set { Write( FittingParametersSection, "Maximum Time ms", value ); }
        }

        /// <summary>
        /// TryParse infers InversionMethod from the out variable. An empty or unrecognised stored
        /// name yields Smoothing.
        /// </summary>
        public InversionMethod FittingParametersInversionMethod {
            get {
                InversionMethod inversionMethod;
                if( !Enum.TryParse( Read( FittingParametersSection, "Inversion Method", "" ), out inversionMethod ) ) {
                    return InversionMethod.Smoothing;
                }
                return inversionMethod;
            }
            set { Write( FittingParametersSection, "Inversion Method", value.ToString() ); }
        }

        /// <summary>
        /// The two-section fallback again, with 8 as the last-resort value.
        /// </summary>
        public int FittingParametersSmoothing {
            get {
                return Read( FittingParametersSection, "Smoothing",
                            Read( ProcessedDataWindowSection, "Smoothing", 8 ) );
            }
            set { Write( FittingParametersSection, "Smoothing", value ); }
        }

        /// <summary>
        /// The two-section fallback again; an unsaved value returns 0.01.
        /// </summary>
        public double FittingParametersStartWeight {
            get {
                return Read( FittingParametersSection, "Start Weight",
                            Read( ProcessedDataWindowSection, "Start Weight", 0.01 ) );
            }
            set { Write( FittingParametersSection, "Start Weight", value ); }
        }

        /// <summary>
        /// Unlike its neighbours, this getter has no second-section fallback. The string is stored
        /// verbatim, with "output.porosity" as its default.
        /// </summary>
        public string FittingParametersMultiplier {
            get { return Read( FittingParametersSection, "Multiplier", "output.porosity" ); }
            set { Write( FittingParametersSection, "Multiplier", value ); }
        }

        /// <summary>
        /// The fallback source is the Discrete Fitting Window section. This class reads that
        /// section but never writes it, so its values change only through the file itself.
        /// </summary>
        public int FittingParametersNumberOfExponentials {
            get {
                return Read( FittingParametersSection, "Number of Exponentials",
                                Read( DiscreteFittingOptionsWindowSection, "Number of Exponentials", 1 ) );
            }
            set { Write( FittingParametersSection, "Number of Exponentials", value ); }
        }

        /// <summary>
        /// Same pattern as the exponential count. The bool falls back to the Discrete Fitting
        /// Window key and finally to false.
        /// </summary>
        public bool FittingParametersUseDCOffset {
            get {
                return Read( FittingParametersSection, "Use DC Offset",
                            Read( DiscreteFittingOptionsWindowSection, "Use DC Offset", false ) );
            }
            set { Write( FittingParametersSection, "Use DC Offset", value ); }
        }



#endregion Fitting parameters

        /// <summary>
        /// The T1 analysis settings below are plain single-section values, with no fallbacks and no
        /// validation on write.
        /// </summary>
        public string T1AnalysisInversionExpression {
            get { return this.Read( T1AnalysisSection, "Inversion expression", "d1" ); }
            set {
                this.Write( T1AnalysisSection, "Inversion expression", value );
            }
        }

        public double T1AnalysisZonePosition {
            get { return Read( T1AnalysisSection, "Zone position", 0D); }
            set {
                Write( T1AnalysisSection, "Zone position", value );
            }
        }

        /// <summary>
        /// Width defaults to 8 and position to 0. This is the same default width as
        /// FittingParametersRotationWidth, but the two are stored under different sections and
        /// keys.
        /// </summary>
        public double T1AnalysisZoneWidth {
            get { return Read( T1AnalysisSection, "Zone width", 8D); }
            set {
                Write( T1AnalysisSection, "Zone width", value );
            }
        }

        public string T1AnalysisAxisXExpression {
            get { return this.Read( T1AnalysisSection, "X axis expression", "d1" ); }
            set {
                this.Write( T1AnalysisSection, "X axis expression", value );
            }
        }

        public string T1AnalysisAxisYExpression {
            get { return this.Read( T1AnalysisSection, "Y axis expression", "real.mean" ); }
            set {
                this.Write( T1AnalysisSection, "Y axis expression", value );
            }
        }

        public bool T1AnalysisExponentialFit {
            get { return this.Read( T1AnalysisSection, "Exponential fit", true ); }
            set {
                this.Write( T1AnalysisSection, "Exponential fit", value );
            }
        }
        /// <summary>
        /// The results axes are separate keys from the X/Y axis expressions above, so the two plots
        /// keep independent expressions.
        /// </summary>
        public string T1AnalysisResultsAxisXExpression {
            get { return this.Read( T1AnalysisSection, "Results X axis expression", "input.temperature" ); }
            set {
                this.Write( T1AnalysisSection, "Results X axis expression", value );
            }
        }

        public string T1AnalysisResultsAxisYExpression {
            get { return this.Read( T1AnalysisSection, "Results Y axis expression", "results.timeconstant" ); }
            set {
                this.Write( T1AnalysisSection, "Results Y axis expression", value );
            }
        }

        public bool T1AnalysisResultsExponentialFit {
            get { return this.Read( T1AnalysisSection, "Results exponential fit", true ); }
            set {
                this.Write( T1AnalysisSection, "Results exponential fit", value );
            }
        }

#region Results Fitting Parameters

        /// <summary>
        /// This section has no fallback to the fitting section. Its 50-point default is a separate
        /// literal, so changing FittingParametersNumberOfFitPoints does not affect it.
        /// </summary>
        public int ResultsFittingParametersNumberOfFitPoints {
            get { return this.Read( ResultsFittingParametersSection, "Number of fit points", 50 ); }
            set {
                this.Write( ResultsFittingParametersSection, "Number of fit points", value );
            }
        }

        public double ResultsFittingParametersMinimumT1 {
            get { return this.Read( ResultsFittingParametersSection, "Minimum T1", 10D ); }
            set {
                this.Write( ResultsFittingParametersSection, "Minimum T1", value );
            }
        }

        /// <summary>
        /// 1E6 is 1,000,000. With the 10 minimum, the unsaved T1 range spans five factors of ten.
        /// </summary>
        public double ResultsFittingParametersMaximumT1 {
            get { return this.Read( ResultsFittingParametersSection, "Maximum T1", 1E6 ); }
            set {
                this.Write( ResultsFittingParametersSection, "Maximum T1", value );
            }
        }

        /// <summary>
        /// Stored by name under the key "Inversion method" in its own section. It is independent of
        /// FittingParametersInversionMethod even though both fall back to Smoothing.
        /// </summary>
        public InversionMethod ResultsFittingParametersInversionMethod {
            get {
                InversionMethod inversionMethod;
                // The success branch is written first here, but the result matches the
                // fitting-section getter: a parsed name is returned, otherwise Smoothing.
                if( Enum.TryParse( Read( ResultsFittingParametersSection, "Inversion method", "" ), out inversionMethod ) ) {
                    return inversionMethod;
                }
                return InversionMethod.Smoothing;
            }
            set { Write( ResultsFittingParametersSection, "Inversion method", value.ToString() ); }
        }

        public double ResultsFittingParametersStartWeight {
            get { return Read( ResultsFittingParametersSection, "Start weight", 0.01 ); }
            set { Write( ResultsFittingParametersSection, "Start weight", value ); }
        }

#endregion Results Fitting Parameters

#region Lexus Inversion Parameters

        /// <summary>
        /// The T1 and T2 groups use identical key names in two sections, so each set persists on
        /// its own. Their defaults differ only in prune mode, prune average, C1 and C2.
        /// </summary>
        public string LexusT1ParameterPruneMode {
            get { return this.Read( LexusT1ParametersSection, "Prune mode", "NONE" ); }
            set {
                this.Write( LexusT1ParametersSection, "Prune mode", value );
            }
        }

        public string LexusT1ParameterPruneAverage {
            get { return this.Read( LexusT1ParametersSection, "Prune average", "NONE" ); }
            set {
                this.Write( LexusT1ParametersSection, "Prune average", value );
            }
        }

        public int LexusT1ParameterNumberOfPrunePoints {
            get { return this.Read( LexusT1ParametersSection, "Prune points", 64 ); }
            set {
                this.Write( LexusT1ParametersSection, "Prune points", value );
            }
        }

        /// <summary>
        /// Prune low and prune high default to -1 in both Lexus sections. The values are stored as
        /// given, without a range check.
        /// </summary>
        public int LexusT1ParameterPruneLow {
            get { return this.Read( LexusT1ParametersSection, "Prune low", -1 ); }
            set {
                this.Write( LexusT1ParametersSection, "Prune low", value );
            }
        }

        public int LexusT1ParameterPruneHigh {
            get { return this.Read( LexusT1ParametersSection, "Prune high", -1 ); }
            set {
                this.Write( LexusT1ParametersSection, "Prune high", value );
            }
        }

        /// <summary>
        /// The key text is "Sig", not the property name. Anyone editing the file by hand must use
        /// that key.
        /// </summary>
        public double LexusT1ParameterSignal {
            get { return this.Read( LexusT1ParametersSection, "Sig", 0.01 ); }
            set {
                this.Write( LexusT1ParametersSection, "Sig", value );
            }
        }

        public double LexusT1ParameterRSignal {
            get { return this.Read( LexusT1ParametersSection, "Rsig", 1.05 ); }
            set {
                this.Write( LexusT1ParametersSection, "Rsig", value );
            }
        }

        public int LexusT1ParameterEWit {
            get { return this.Read( LexusT1ParametersSection, "Ewit", 2 ); }
            set {
                this.Write( LexusT1ParametersSection, "Ewit", value );
            }
        }

        public double LexusT1ParameterTolerance {
            get { return this.Read( LexusT1ParametersSection, "Tolerance", 1e-6 ); }
            set {
                this.Write( LexusT1ParametersSection, "Tolerance", value );
            }
        }

        public int LexusT1ParameterMaximumIterations {
            get { return this.Read( LexusT1ParametersSection, "Maximum iterations", 50 ); }
            set {
                this.Write( LexusT1ParametersSection, "Maximum iterations", value );
            }
        }

        /// <summary>
        /// The iteration cap for the "W iterations" key defaults to 40, separate from the 50 under
        /// "Maximum iterations".
        /// </summary>
        public int LexusT1ParameterWeightIterations {
            get { return this.Read( LexusT1ParametersSection, "W iterations", 40 ); }
            set {
                this.Write( LexusT1ParametersSection, "W iterations", value );
            }
        }

        public double LexusT1ParameterWeightTolerance {
            get { return this.Read( LexusT1ParametersSection, "Weight tolerance", 1e-3 ); }
            set {
                this.Write( LexusT1ParametersSection, "Weight tolerance", value );
            }
        }

        public double LexusT1ParameterWRatio {
            get { return this.Read( LexusT1ParametersSection, "Weight ratio", 10D ); }
            set {
                this.Write( LexusT1ParametersSection, "Weight ratio", value );
            }
        }

        public double LexusT1ParameterWFraction {
            get { return this.Read( LexusT1ParametersSection, "W fraction", 1D ); }
            set {
                this.Write( LexusT1ParametersSection, "W fraction", value );
            }
        }

        /// <summary>
        /// T1 defaults are C1 = 1 and C2 = -2, while the T2 pair below defaults to 0 and 1.
        /// </summary>
        public int LexusT1ParameterC1 {
            get { return this.Read( LexusT1ParametersSection, "C1", 1 ); }
            set {
                this.Write( LexusT1ParametersSection, "C1", value );
            }
        }

        public int LexusT1ParameterC2 {
            get { return this.Read( LexusT1ParametersSection, "C2", -2 ); }
            set {
                this.Write( LexusT1ParametersSection, "C2", value );
            }
        }

        /// <summary>
        /// The T2 prune strings default to "LO" and "DATA" where T1 uses "NONE". They are free text
        /// and are not checked against any list.
        /// </summary>
        public string LexusT2ParameterPruneMode {
            get { return this.Read( LexusT2ParametersSection, "Prune mode", "LO" ); }
            set {
                this.Write( LexusT2ParametersSection, "Prune mode", value );
            }
        }

        public string LexusT2ParameterPruneAverage {
            get { return this.Read( LexusT2ParametersSection, "Prune average", "DATA" ); }
            set {
                this.Write( LexusT2ParametersSection, "Prune average", value );
            }
        }

        public int LexusT2ParameterNumberOfPrunePoints {
            get { return this.Read( LexusT2ParametersSection, "Prune points", 64 ); }
            set {
                this.Write( LexusT2ParametersSection, "Prune points", value );
            }
        }

        public int LexusT2ParameterPruneLow {
            get { return this.Read( LexusT2ParametersSection, "Prune low", -1 ); }
            set {
                this.Write( LexusT2ParametersSection, "Prune low", value );
            }
        }

        public int LexusT2ParameterPruneHigh {
            get { return this.Read( LexusT2ParametersSection, "Prune high", -1 ); }
            set {
                this.Write( LexusT2ParametersSection, "Prune high", value );
            }
        }

        public double LexusT2ParameterSignal {
            get { return this.Read( LexusT2ParametersSection, "Sig", 0.01 ); }
            set {
                this.Write( LexusT2ParametersSection, "Sig", value );
            }
        }

        public double LexusT2ParameterRSignal {
            get { return this.Read( LexusT2ParametersSection, "Rsig", 1.05 ); }
            set {
                this.Write( LexusT2ParametersSection, "Rsig", value );
            }
        }

        public int LexusT2ParameterEWit {
            get { return this.Read( LexusT2ParametersSection, "Ewit", 2 ); }
            set {
                this.Write( LexusT2ParametersSection, "Ewit", value );
            }
        }

        public double LexusT2ParameterTolerance {
            get { return this.Read( LexusT2ParametersSection, "Tolerance", 1e-6 ); }
            set {
                this.Write( LexusT2ParametersSection, "Tolerance", value );
            }
        }

        public int LexusT2ParameterMaximumIterations {
            get { return this.Read( LexusT2ParametersSection, "Maximum iterations", 50 ); }
            set {
                this.Write( LexusT2ParametersSection, "Maximum iterations", value );
            }
        }

        public int LexusT2ParameterWeightIterations {
            get { return this.Read( LexusT2ParametersSection, "W iterations", 40 ); }
            set {
                this.Write( LexusT2ParametersSection, "W iterations", value );
            }
        }

        public double LexusT2ParameterWeightTolerance {
            get { return this.Read( LexusT2ParametersSection, "Weight tolerance", 1e-3 ); }
            set {
                this.Write( LexusT2ParametersSection, "Weight tolerance", value );
            }
        }

        public double LexusT2ParameterWRatio {
            get { return this.Read( LexusT2ParametersSection, "Weight ratio", 10D ); }
            set {
                this.Write( LexusT2ParametersSection, "Weight ratio", value );
            }
        }

        public double LexusT2ParameterWFraction {
            get { return this.Read( LexusT2ParametersSection, "W fraction", 1D ); }
            set {
                this.Write( LexusT2ParametersSection, "W fraction", value );
            }
        }

        public int LexusT2ParameterC1 {
            get { return this.Read( LexusT2ParametersSection, "C1", 0 ); }
            set {
                this.Write( LexusT2ParametersSection, "C1", value );
            }
        }

        public int LexusT2ParameterC2 {
            get { return this.Read( LexusT2ParametersSection, "C2", 1 ); }
            set {
                this.Write( LexusT2ParametersSection, "C2", value );
            }
        }
        #endregion Lexus Inversion Parameters

#region Results Window Settings

        /// <summary>
        /// The results window has its own bounds default, distinct from the main and database
        /// windows.
        /// </summary>
        public Rectangle ResultsWindowBounds {
            get {
                return this.Read( ResultsWindowSection, "Bounds", new RectangleF( 0.5f, 0.5f, 0.4f, 0.4f ) );
            }
            set {
                this.Write( ResultsWindowSection, "Bounds", value );
            }
        }

        /// <summary>
        /// The default is a stored expression string under the key "X Axis Title". The getter
        /// returns it as text, without evaluating it.
        /// </summary>
        public string ResultsXAxisExpression {
            get {
                return this.Read( ResultsWindowSection, "X Axis Title", "10*nmr.lmt2^2*core.por^4" );
            }
            set {
                this.Write( ResultsWindowSection, "X Axis Title", value );
            }
        }

        public string ResultsYAxisExpression {
            get {
                return this.Read( ResultsWindowSection, "Y Axis Title", "core.prm" );
            }
            set {
                this.Write( ResultsWindowSection, "Y Axis Title", value );
            }
        }

        /// <summary>
        /// The titles live in their own "Axis Titles" section, written as a literal rather than
        /// through a constant, with one key per entry.
        /// </summary>
        public string[] ResultsAxisTitles {
            get {
                // Reads each key of the section, then reads that key's value, so the array order
                // is the key order ReadSectionKeys returns.
                return ReadSectionKeys( "Axis Titles" ).Select( key => Read( "Axis Titles", key, String.Empty ) ).ToArray();
            }
            set {
                // Clearing first drops stale entries. Writing three titles and later two would
                // otherwise leave key "2" behind, and the getter would still return three.
                DeleteSection( "Axis Titles" );
                for( int i = 0; i < value.Length; ++i ) {
                    // Keys are the indexes formatted with the invariant culture. A two-element
                    // array becomes keys "0" and "1" whatever the current culture is.
                    Write( "Axis Titles", i.ToString( CultureInfo.InvariantCulture ), value[i] );
                }
            }
        }
#endregion Results Window Settings

        /// <summary>
        /// The facies and Micp facies windows use the same three key names in separate sections.
        /// Their default bounds differ only in the second component, 0.1 versus 0.3.
        /// </summary>
        public Rectangle FaciesWindowBounds {
            get { return Read( FaciesWindowSection, "Bounds", new RectangleF( 0.5f, 0.1f, 0.4f, 0.4f ) ); }
            set { Write( FaciesWindowSection, "Bounds", value ); }
        }

        /// <summary>
        /// An unsaved value reads as an empty string, and the setter stores whatever string it
        /// receives.
        /// </summary>
        public string FaciesSpecialParameter {
            get { return Read( FaciesWindowSection, "Special", string.Empty ); }
            set { Write( FaciesWindowSection, "Special", value ); }
        }

        /// <summary>
        /// Defaults to false until written.
        /// </summary>
        public bool FaciesShowAccumulated {
            get { return Read( FaciesWindowSection, "Show Accumulated", false ); }
            set { Write( FaciesWindowSection, "Show Accumulated", value ); }
        }

        public Rectangle MicpFaciesWindowBounds {
            get { return Read( MicpFaciesWindowSection, "Bounds", new RectangleF( 0.5f, 0.3f, 0.4f, 0.4f ) ); }
            set { Write( MicpFaciesWindowSection, "Bounds", value ); }
        }

        public string MicpFaciesSpecialParameter {
            get { return Read( MicpFaciesWindowSection, "Special", string.Empty ); }
            set { Write( MicpFaciesWindowSection, "Special", value ); }
        }

        /// <summary>
        /// Mirrors FaciesShowAccumulated, but is stored under the Micp facies section.
        /// </summary>
        public bool MicpFaciesShowAccumulated {
            get { return Read( MicpFaciesWindowSection, "Show Accumulated", false ); }
            set { Write( MicpFaciesWindowSection, "Show Accumulated", value ); }
        }

    }

    /// <summary>
    /// The member names are what FittingParametersRotationMethod writes. Renaming a member makes
    /// saved values fail to parse, and they then read back as AutoRotate.
    /// </summary>
    public enum RotationMethod {
        None,
        Angle,
        Width,
        AutoRotate
    }

    /// <summary>
    /// Both inversion properties store these names. Renaming a member sends saved values to the
    /// Smoothing fallback, while reordering members leaves name-based values intact.
    /// </summary>
    public enum InversionMethod {
        Smoothing,
        Fixed,
        Unreg,
        Asymptote,
        None
    }

    public enum LayoutType {
        Rows,
        Columns,
        Grid
    }

    public enum VisibilityType {
        Normal,
        Minimised,
        Maximised
    }
    public enum DistributionType {
        Nmr,
        Micp,
        Result,
    }

    public enum FitType {
        Distributed,
        Discrete,
        Result,
    }
}
