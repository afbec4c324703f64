/*
 * Runs the MDI workspace in which each loaded sample, read from files or from the database,
 * becomes a ProcessedDataForm child, and handles every event those children raise. The two loaders
 * build a child's modality controls and then feed the optional NMR facies, MICP facies and results
 * windows. Those windows exist only while open and are reached through nullable properties. Most
 * change handlers copy a setting from the control that raised it to its peers, as the two
 * synchronise menu options decide. They then recompute per-child results and the shared facies
 * parameters and results, in that order. Window bounds and last-used values go through UserFile,
 * and the chart and table export, clipboard and printing handlers are shared by the child, facies
 * and results windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Deep
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shown as the main window title, passed to the about box and printed in the page footer.
        /// </summary>
        private const string ProgramNameAndVersion = "Deeper 0.37";

        // Used for printing.
        private Chart printChart;
        // Whether we are closing all child forms.
        private bool isClosingAllChildForms = false;

        /// <summary>
        /// Each of these three is null while its window is closed. The FormClosed handlers reset
        /// them, and every feed or recalculation step checks for null first, so a closed window
        /// costs no work. The menu handlers reopen a window only when its property is null.
        /// </summary>
        private FaciesForm MicpFaciesWindow { get; set; }
        private FaciesForm NmrFaciesWindow { get; set; }
        private ResultsForm ResultsWindow { get; set; }

        /// <summary>
        /// Usable width for tiling children: the client width less 4 pixels. ArrangeChildren
        /// divides this among columns, or among minimised forms.
        /// </summary>
        private int MdiWidth { get { return ClientSize.Width - 4; } }
        /// <summary>
        /// Usable height for tiling: the client height less the menu strip and 4 pixels. With the
        /// designer sizes (597 client, 24 menu) this gives 569.
        /// </summary>
        private int MdiHeight { get { return ClientSize.Height - MainMenu.Height - 4; } }

        /// <summary>
        /// Backed directly by the menu item's check mark. CheckOnClick lets the user toggle it
        /// without any handler, and the constructor turns it on. The handlers read it every time
        /// they propagate a change, so a toggle takes effect on the next change.
        /// </summary>
        private bool IsSynchronisedWithinGroups
        {
            get { return SynchroniseWithinGroupsMenuItem.Checked; }
            set { SynchroniseWithinGroupsMenuItem.Checked = value; }
        }
        private bool IsSynchronisedAcrossGroups
        {
            get { return SynchroniseAcrossGroupsMenuItem.Checked; }
            set { SynchroniseAcrossGroupsMenuItem.Checked = value; }
        }
        /// <summary>
        /// Derived from the three layout menu items rather than stored. Rows wins over Columns if
        /// both are checked, and Grid is returned when neither is, even if Grid itself is
        /// unchecked.
        /// </summary>
        private LayoutType LayoutType
        {
            get
            {
                if (RowsMenuItem.Checked) return LayoutType.Rows;
                if (ColumnsMenuItem.Checked) return LayoutType.Columns;
                return LayoutType.Grid;
            }
            // Sets one check mark to match the value and clears the other two, so the getter reads
            // back what was set.
            set
            {
                RowsMenuItem.Checked = value == LayoutType.Rows;
                ColumnsMenuItem.Checked = value == LayoutType.Columns;
                GridMenuItem.Checked = value == LayoutType.Grid;
            }
        }
        /// <summary>
        /// Links chart selections to the MDI children. The getter yields the active child's
        /// Identification, or an empty string when no child is active.
        /// </summary>
        private string SelectedProcessedDataForm
        {
            get { return ActiveMdiChild == null ? String.Empty : (ActiveMdiChild as ProcessedDataForm).Identification; }
            set
            {
                // Picks the first child, in MdiChildren order, whose Identification is a
                // case-insensitive prefix of the value. A MICP series named "A.2" therefore
                // selects the form "A". A value that matches no form changes nothing.
                var form = GetProcessedDataForms().FirstOrDefault(f => value.StartsWith(f.Identification, StringComparison.OrdinalIgnoreCase));
                if (form != null) form.BringToFront();
            }
        }



        /// <summary>
        /// Creates an unshown child, subscribes this form to every event the child raises, and
        /// gives it a name and a running number. The caller fills in its modality controls and then
        /// calls Show.
        /// </summary>
        private ProcessedDataForm AddProcessedDataForm(string idName)
        {
            var form = new ProcessedDataForm();
            form.FormClosed += ProcessedDataFormFormClosed;
            form.Resize += ProcessedDataFormResize;
            form.MinimisedChanged += ChildFormMinimisedChanged;
            form.VisibilityChanged += ModalityChanged;
            form.VisibleSeriesChanged += VisibleSeriesChanged;
            form.ZonePositionChanged += ZonePositionChanged;
            form.ZoneWidthChanged += ZoneWidthChanged;
            form.RotationChanged += RotationChanged;
            form.FourierTransformedChanged += FourierTransformChanged;
            form.ShowingPointsOnAxisXChanged += ShowingPointsOnAxisXChanged;
            form.AutorotationZoneClick += AutorotationZoneClick;
            form.AutorotationClick += AutorotationClick;
            form.AxisXMinimumChanged += AxisXMinimumChanged;
            form.AxisXMaximumChanged += AxisXMaximumChanged;
            form.AxisYMinimumChanged += AxisYMinimumChanged;
            form.AxisYMaximumChanged += AxisYMaximumChanged;
            form.DistributedExponentialSelected += DistributedExponentialSelected;
            form.DiscreteExponentialSelected += DiscreteExponentialSelected;
            form.T1AnalysisSelected += T1AnalysisSelected;
            form.ResultsSelected += ResultsSelected;
            form.NmrCutoffChanged += NmrCutoffChanged;
            form.NmrLowVolumeSaturationChanged += NmrLowVolumeSaturationChanged;
            form.NmrHighVolumeSaturationChanged += NmrHighVolumeSaturationChanged;
            form.ResultsDataPointExcludedChanged += ResultsDataPointExcludedChanged;
            form.ResultsDistributedExponentialsFitSelected += ResultsDistributedExponentialsFitSelected;
            form.ResultsAxisChanged += ResultsAxisChanged;
            form.ResultsFitChanged += ResultsFitChanged;
            form.MicpCutoffChanged += MicpCutoffChanged;
            form.MicpLowVolumeSaturationChanged += MicpLowVolumeSaturationChanged;
            form.MicpHighVolumeSaturationChanged += MicpHighVolumeSaturationChanged;
            form.ImageTabClick += ImageTabClick;
            form.CopyChartToClipboardClick += CopyChartToClipboardClick;
            form.SaveChartAsJpgClick += SaveChartAsJpgClick;
            form.PrintChartClick += PrintChartClick;
            form.CopyDataToClipboardClick += CopyDataToClipboardClick;
            form.SaveDataAsXlsClick += SaveDataAsXlsClick;
            form.SaveDataAsXmlClick += SaveDataAsXmlClick;
            form.PrintDataClick += PrintDataClick;
            form.Icon = Icon;

            // Numbers duplicates of the same name: with forms "core" #1 and #2 open, a third
            // "core" gets 2 + 1 = 3, and a new name starts at 1. The search runs before MdiParent
            // is set, so the new form cannot match itself.
            var lastProcessedDataForm = GetProcessedDataForms().LastOrDefault(p => p.IdName.Equals(idName, StringComparison.OrdinalIgnoreCase));
            form.SetNameAndNumber(idName, lastProcessedDataForm == null ? 1 : lastProcessedDataForm.IdNumber + 1);
                
            form.MdiParent = this;
            return form;
        }



        /// <summary>
        /// Creates a new results window owned by, but not an MDI child of, this form, and wires its
        /// events. It starts empty, so callers follow it with CalculateResults or set its
        /// expressions first.
        /// </summary>
        private void OpenResultsWindow()
        {
            ResultsWindow = new ResultsForm();
            ResultsWindow.FormClosed += ResultsFormFormClosed;
            ResultsWindow.DataPointSelected += SeriesOrPointSelected;
            ResultsWindow.AxisChanged += ResultsFormAxisChanged;
            ResultsWindow.CopyChartToClipboardClick += CopyChartToClipboardClick;
            ResultsWindow.SaveChartAsJpgClick += SaveChartAsJpgClick;
            ResultsWindow.PrintChartClick += PrintChartClick;
            ResultsWindow.CopyDataToClipboardClick += CopyDataToClipboardClick;
            ResultsWindow.SaveDataAsXlsClick += SaveDataAsXlsClick;
            ResultsWindow.SaveDataAsXmlClick += SaveDataAsXmlClick;
            ResultsWindow.PrintDataClick += PrintDataClick;
            ResultsWindow.Icon = Icon;
            ResultsWindow.Show(this);
        }



        /// <summary>
        /// Pushes every NMR distribution of every child into the facies window, keyed by the
        /// child's Identification, and then rescales the axes once. It does nothing while the
        /// window is closed.
        /// </summary>
        private void CalculateNmrFacies()
        {
            if (NmrFaciesWindow != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    var distributionChartControls = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var distributionChartControl in distributionChartControls)
                    {
                        NmrFaciesWindow.SetDistribution(form.Identification, distributionChartControl.GetData());
                    }
                }
                NmrFaciesWindow.AdjustAxes();
            }
        }
        /// <summary>
        /// Same as CalculateNmrFacies, but a child can hold several MICP distributions. Each one is
        /// keyed as "formId.controlId", for example "core.2", so that they stay separate and can be
        /// removed individually when the child closes.
        /// </summary>
        private void CalculateMicpFacies()
        {
            if (MicpFaciesWindow != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var distributionChartControl in distributionChartControls)
                    {
                        MicpFaciesWindow.SetDistribution(String.Join(".", form.Identification, distributionChartControl.Identification), distributionChartControl.GetData());
                    }
                }
                MicpFaciesWindow.AdjustAxes();
            }
        }



        /// <summary>
        /// Evaluates the facies window's user expression once per child. Names are resolved through
        /// the child's GetAnyParameter. A failed evaluation stores NaN rather than skipping the
        /// child, so a stale value never survives.
        /// </summary>
        private void CalculateNmrParameters()
        {
            if (NmrFaciesWindow != null)
            {
                var expression = NmrFaciesWindow.SpecialParameterExpression;
                foreach (var form in GetProcessedDataForms())
                {
                    var evaluator = new Evaluator(form.GetAnyParameter);
                    var result = evaluator.Evaluate(expression);
                    NmrFaciesWindow.SetSpecialParameter(form.Identification, result ? evaluator.Result : double.NaN);
                }
            }
        }
        /// <summary>
        /// Like CalculateNmrParameters, but it evaluates per MICP distribution using that control's
        /// own parameters. It uses the same "formId.controlId" keys as CalculateMicpFacies.
        /// </summary>
        private void CalculateMicpParameters()
        {
            if (MicpFaciesWindow != null)
            {
                var expression = MicpFaciesWindow.SpecialParameterExpression;
                foreach (var form in GetProcessedDataForms())
                {
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var distributionChartControl in distributionChartControls)
                    {
                        var evaluator = new Evaluator(distributionChartControl.GetParameter);
                        var result = evaluator.Evaluate(expression);
                        MicpFaciesWindow.SetSpecialParameter(String.Join(".", form.Identification, distributionChartControl.Identification), result ? evaluator.Result : double.NaN);
                    }
                }
            }
        }



        /// <summary>
        /// Rebuilds the results window's points. For each child, the window's X and Y expressions
        /// are evaluated against the child's parameters, with NaN on failure. The fit is recomputed
        /// after all points are set, and the active child's point is reselected.
        /// </summary>
        private void CalculateResults()
        {
            if (ResultsWindow != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    var evaluator = new Evaluator(form.GetAnyParameter);
                    var distributionChartControl = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl).FirstOrDefault();
                    // The label shows the first NMR distribution's cutoff in four significant
                    // digits. A cutoff of 12.3456 gives "T2=12.35 ms". A child without an NMR
                    // distribution gets an empty label.
                    ResultsWindow.SetResult(form.Identification, evaluator.Evaluate(ResultsWindow.AxisXExpression) ? evaluator.Result : double.NaN,
                                                                 evaluator.Evaluate(ResultsWindow.AxisYExpression) ? evaluator.Result : double.NaN,
                                                                 distributionChartControl != null ? "T2=" + distributionChartControl.Cutoff.ToString("g4", CultureInfo.CurrentCulture) + " ms" : String.Empty);
                }
                // Must follow the loop, because the fit covers every point set above.
                ResultsWindow.CalculateFit();
                ResultsWindow.SetSelectedDataPoint(SelectedProcessedDataForm);
            }
        }



        /// <summary>
        /// Tiles the non-minimised children over the MDI area in rows, columns or a near-square
        /// grid. The minimised ones are laid out in a single 24-pixel strip along the bottom. Each
        /// form's bounds are recomputed from scratch, so this is safe to call after any change.
        /// </summary>
        private void ArrangeChildren(LayoutType layoutType)
        {
            ProcessedDataForm[] visibleForms = GetProcessedDataForms().Where(f => !f.IsMinimised).ToArray();
            ProcessedDataForm[] minimisedForms = GetProcessedDataForms().Where(f => f.IsMinimised).ToArray();
            int numberOfVisibleForms = visibleForms.Length;
            int numberOfMinimisedForms = minimisedForms.Length;

            if (numberOfVisibleForms > 0)
            {
                // We compute rows and columns for the visible forms, which will be displayed on top.
                // Minimised forms will be displayed below, always in a single row, so the height of
                // the MDI client area must be reduced by the height of a minimised child window.
                int mdiHeight = numberOfMinimisedForms > 0 ? MdiHeight - 24 : MdiHeight;

                int rows;
                switch (layoutType)
                {
                    case LayoutType.Rows:
                        rows = numberOfVisibleForms;
                        break;
                    case LayoutType.Columns:
                        rows = 1;
                        break;
                    default:
                        // A grid uses ceil(sqrt(n)) rows. For n = 5, (int)Math.Sqrt(4) + 1 = 3
                        // rows; for n = 4, (int)Math.Sqrt(3) + 1 = 2; and n = 1 gives 1 row.
                        rows = (int)Math.Sqrt(numberOfVisibleForms - 1) + 1;
                        break;
                }

                int columns;
                switch (layoutType)
                {
                    case LayoutType.Rows:
                        columns = 1;
                        break;
                    case LayoutType.Columns:
                        columns = numberOfVisibleForms;
                        break;
                    default:
                        // The grid columns come from ceiling division of the form count by the
                        // rows. For n = 5 with 3 rows, (5 - 1) / 3 + 1 = 2 columns, which leaves
                        // one cell of the last row empty.
                        columns = (numberOfVisibleForms - 1) / rows + 1;
                        break;
                }

                int width, residualWidth;
                // The remainders are handed out one pixel each to the first columns and rows, so
                // the tiles fill the area exactly. With a width of 765 and 2 columns this gives
                // 382 remainder 1: column 0 is 383 wide and column 1 is 382.
                width = Math.DivRem(MdiWidth, columns, out residualWidth);

                int height, residualHeight;
                height = Math.DivRem(mdiHeight, rows, out residualHeight);

                int x = 0;
                int y = 0;

                int colCount = 0;
                int rowCount = 0;
                foreach (var form in visibleForms)
                {
                    // The extra pixel depends on the column and row index. With a height of 545
                    // over 3 rows (181 remainder 2), rows 0 and 1 get 182 and row 2 gets 181, for
                    // a total of 545.
                    form.SetBounds(x, y, colCount < residualWidth ? width + 1 : width, rowCount < residualHeight ? height + 1 : height);
                    // Forms are placed left to right. When the last column is filled, x returns to
                    // 0 and y moves to the bottom of the form just placed. With the Rows layout,
                    // columns is 1, so every form starts a new row.
                    if (colCount < columns - 1)
                    {
                        x = form.Right;
                        colCount++;
                    }
                    else
                    {
                        x = 0;
                        y = form.Bottom;
                        colCount = 0;
                        rowCount++;
                    }
                }
            }

            // The minimised forms share the whole width equally, with the same remainder rule as
            // above. They sit at MdiHeight - 24, which matches the 24 pixels reserved above when
            // any are present.
            if (numberOfMinimisedForms > 0)
            {
                int width, residualWidth;
                width = Math.DivRem(MdiWidth, numberOfMinimisedForms, out residualWidth);

                int x = 0;
                int y = MdiHeight - 24;

                int colCount = 0;
                foreach (var form in minimisedForms)
                {
                    form.SetBounds(x, y, colCount < residualWidth ? width + 1 : width, 24);
                    x = form.Right;
                    colCount++;
                }
            }
        }



        /// <summary>
        /// Designer controls must exist before the saved bounds and the menu-backed options are
        /// set. Both synchronise options start on each time the program runs.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Restores the main window's last bounds from user settings. MainFormFormClosed writes
            // them back.
            var settings = new UserFile();
            Bounds = settings.MainWindowBounds;

            IsSynchronisedWithinGroups = true;
            IsSynchronisedAcrossGroups = true;
        }
        /// <summary>
        /// Returns the MDI children as ProcessedDataForm, in MdiChildren order. Every loop over
        /// "all samples" in this form goes through here.
        /// </summary>
        public ProcessedDataForm[] GetProcessedDataForms()
        {
            var forms = new List<ProcessedDataForm>();
            foreach (var form in this.MdiChildren)
            {
                var processedDataForm = form as ProcessedDataForm;
                if (forms != null) forms.Add(processedDataForm);
            }
            return forms.ToArray();
        }
        /// <summary>
        /// Shows the shared save dialog with a suggested name and an extension filter, and returns
        /// the chosen path, or "" on cancel. For name "core" and extension "JPG" it proposes
        /// "core.jpg" with the filter "JPG Files (*.jpg)|*.jpg|All files (*.*)|*.*".
        /// </summary>
        public string SaveDialog(string name, string extension)
        {
            var lowerCaseExtension = extension.ToLower(CultureInfo.CurrentCulture);
            var upperCaseExtension = extension.ToUpper(CultureInfo.CurrentCulture);
            SaveFileDialog.FileName = name + "." + lowerCaseExtension;
            SaveFileDialog.Filter = String.Format(CultureInfo.CurrentCulture, "{0} Files (*.{1})|*.{1}|All files (*.*)|*.*", upperCaseExtension, lowerCaseExtension);
            return SaveFileDialog.ShowDialog() == DialogResult.OK ? SaveFileDialog.FileName : "";
        }



        private void MainFormLoad(object sender, EventArgs e)
        {
            Text = ProgramNameAndVersion;
            // Setting the layout here checks the Grid menu item, so LayoutType reads as Grid from
            // the start.
            LayoutType = LayoutType.Grid;
        }
        /// <summary>
        /// The facies and results windows are owned rather than MDI children, so they are closed
        /// explicitly here. Their own FormClosed handlers then save their settings before the main
        /// window's bounds are stored.
        /// </summary>
        private void MainFormFormClosed(object sender, FormClosedEventArgs e)
        {
            if (NmrFaciesWindow != null) NmrFaciesWindow.Close();
            if (MicpFaciesWindow != null) MicpFaciesWindow.Close();
            if (ResultsWindow != null) ResultsWindow.Close();

            var settings = new UserFile();
            // When the window is maximised or minimised, Bounds does not hold the normal size, so
            // RestoreBounds is saved instead.
            settings.MainWindowBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
        }
        /// <summary>
        /// Retiles on every resize, because the tile sizes are computed from the current client
        /// size.
        /// </summary>
        private void MainFormResize(object sender, EventArgs e)
        {
            ArrangeChildren(LayoutType);
        }



        /// <summary>
        /// Loads one child per selected .nmr file. Sibling files sharing the base name add more
        /// modality controls: .image.*.bmp images, a .micp distribution, and a .pars file read both
        /// as X-ray diffraction data and as grouped parameters. Open facies windows are fed per
        /// file, while tiling, axis scaling and results are done once after the loop.
        /// </summary>
        private void LoadNmrMenuItemClick(object sender, EventArgs e)
        {
            if (NmrDataOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The wait cursor covers the whole batch and is cleared only after
                // CalculateResults at the end.
                Application.UseWaitCursor = true;
                foreach (var filename in NmrDataOpenFileDialog.FileNames)
                {
                    // The child is named after the file name without extension, so loading
                    // "a/core.nmr" and "b/core.nmr" gives "core" numbered 1 and 2.
                    ProcessedDataForm form = AddProcessedDataForm(Path.GetFileNameWithoutExtension(filename));

                    var dataFile = new DataFile(filename);
                    var nmrChartModalityControl = form.AddNmrChartModalityControl();
                    var complexChartControl = nmrChartModalityControl.ComplexChartControl;
                    complexChartControl.SetRawData(dataFile.GetData());
                    var parameters = dataFile.Parameters;
                    foreach (var pair in parameters)
                        complexChartControl.AddParameter(pair.Key, pair.Value, "");
                    var environment = dataFile.Environment;
                    var history = dataFile.GetHistory();
                    // The environment-and-history control is added only when the file has at least
                    // one environment entry or history line.
                    if (environment.Count > 0 || history.Length > 0)
                    {
                        var environmentAndHistoryControl = form.AddEnvironmentAndHistoryModalityControl().EnvironmentAndHistoryControl;

                        foreach (var pair in environment)
                        {
                            environmentAndHistoryControl.AddEnvironment(pair.Key, pair.Value);
                            // The environment entry named "seq" (any case) also becomes the
                            // raw-data chart's sequence name.
                            if (pair.Key.Equals("seq", StringComparison.OrdinalIgnoreCase)) complexChartControl.SequenceName = pair.Value;
                        }
                        foreach (var line in history)
                        {
                            environmentAndHistoryControl.AddHistory(line);
                        }
                    }

                    // Images are matched in the data file's own directory by name pattern. For
                    // "core7.nmr" any "core7.image.*.bmp" is taken, and the control is added only
                    // if one or more exist.
                    var bitmapImagesFilenames = Directory.GetFiles(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".image.*.bmp");
                    if (bitmapImagesFilenames.Length > 0)
                    {
                        var imagesControl = form.AddImagesModalityControl().ImagesControl;
                        foreach (var f in bitmapImagesFilenames)
                        {
                            try
                            {
                                // The loaded image is copied into a new Bitmap and disposed at
                                // once, so the file is not kept open by the control. A file that
                                // vanishes between listing and loading is skipped.
                                using (var image = Image.FromFile(f)) imagesControl.AddImage(new Bitmap(image));
                            }
                            catch (FileNotFoundException)
                            {
                            }
                        }
                    }

                    // A MICP distribution control is always added, using the .micp sibling path
                    // whatever that file reader finds there.
                    var micpFile = new MicpFile(Path.ChangeExtension(filename, "micp"));
                    var distributionChartControl = form.AddMicpDistributionModalityControl().DistributionChartControl;
                    distributionChartControl.AddData(micpFile.GetData());
                    foreach (var p in micpFile.GetParameters().Select(t => new { name = t.Item1, value = t.Item2, unit = t.Item3 }))
                    {
                        distributionChartControl.AddParameter(p.name, p.value, p.unit);
                    }

                    // The X-ray diffraction chart and the grouped parameters below both read the
                    // same .pars sibling through different readers.
                    var xrayDiffractionChartControl = form.AddXrayDiffractionModalityControl().XrayDiffractionChartControl;
                    var xrayDiffractionFile = new XrayDiffractionFile(Path.ChangeExtension(filename, "pars"));
                    foreach (var d in xrayDiffractionFile.GetData().Select(t => new { name = t.Item1, fraction = t.Item2, unit = t.Item3 }))
                        xrayDiffractionChartControl.AddData(d.name, d.fraction, d.unit);

                    var parametersFile = new ParametersFile(Path.ChangeExtension(filename, "pars"));
                    foreach (var p in parametersFile.GetParameters().Select(t => new { type = t.Item1, name = t.Item2, value = t.Item3, unit = t.Item4 }))
                    {
                        // Parameters are grouped by their type name. The first parameter of a type
                        // creates an OtherParameters control, and later ones with the same type
                        // (case-insensitive) reuse it, so each type gets exactly one control per
                        // child.
                        var otherParametersControl = form.GetAllModalityControls().OfType<OtherParametersModalityControl>().Select(mc => mc.OtherParametersControl).FirstOrDefault(c => c.TypeName.Equals(p.type, StringComparison.OrdinalIgnoreCase))
                                                     ??
                                                     form.AddOtherParametersModalityControl(p.type).OtherParametersControl;
                        otherParametersControl.AddParameter(p.name, p.value, p.unit);
                    }
                    
                    // The form is shown before feeding the facies windows and before arranging its
                    // panels, so it already belongs to the MDI children when that work runs.
                    form.Show();



                    // Updates open facies windows for this form only instead of recomputing all
                    // children. Only the first NMR distribution is used, matching
                    // CalculateResults. Axis rescaling is left to the end of the batch.
                    if (NmrFaciesWindow != null)
                    {
                        var nmrDistributionChartControl = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl).FirstOrDefault();
                        if (nmrDistributionChartControl != null)
                        {
                            NmrFaciesWindow.SetDistribution(form.Identification, nmrDistributionChartControl.GetData());
                            var evaluator = new Evaluator(form.GetAnyParameter);
                            var result = evaluator.Evaluate(NmrFaciesWindow.SpecialParameterExpression);
                            NmrFaciesWindow.SetSpecialParameter(form.Identification, result ? evaluator.Result : double.NaN);
                        }
                    }
                    if (MicpFaciesWindow != null)
                    {
                        var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                        foreach (var d in distributionChartControls)
                        {
                            string name = String.Join(".", form.Identification, d.Identification);
                            MicpFaciesWindow.SetDistribution(name, d.GetData());
                            var evaluator = new Evaluator(d.GetParameter);
                            var result = evaluator.Evaluate(MicpFaciesWindow.SpecialParameterExpression);
                            MicpFaciesWindow.SetSpecialParameter(name, result ? evaluator.Result : double.NaN);
                        }
                    }

                    // DoEvents lets each new child paint before the next file is read, so a long
                    // batch shows progress.
                    form.ArrangeModalityPanels(LayoutType);
                    Application.DoEvents();
                }


                // Tiling, one axis rescale per facies window and the results rebuild run once for
                // the whole batch rather than per file.
                ArrangeChildren(LayoutType);
                if (NmrFaciesWindow != null)
                    NmrFaciesWindow.AdjustAxes();
                if (MicpFaciesWindow != null)
                    MicpFaciesWindow.AdjustAxes();

                CalculateResults();
                Application.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Loads data from the database. The user's selected groups are expanded into data groups,
        /// and each group becomes one child. Every data item in a group is turned into a modality
        /// control according to its type. Open facies windows are fed per child, with the same
        /// end-of-batch steps as LoadNmrMenuItemClick.
        /// </summary>
        private void LoadDBMenuItemClick(object sender, EventArgs e)
        {
            var form = new DatabaseDialogForm(Icon);
            if (form.ShowDialog() == DialogResult.OK)
            {
                Application.UseWaitCursor = true;

                var groups = new List<int>();
                // Each selected group may expand to several data groups. All the ids are collected
                // first so that one search returns every group.
                foreach (var g in form.GetSelectedGroups())
                    groups.AddRange(Database.GetDataOnlyGroups(g));

                // Row layout from SearchGroups: column 0 is the id, parsed with 0 as fallback, and
                // column 1 is the name used for the child.
                foreach (var g in Database.SearchGroups(true, true, false, false, false, groups.ToArray(), null, null, null, null).Select(g => new { id = g[0].Parse(0), name = g[1] }))
                {
                    var processedDataForm = AddProcessedDataForm(g.name);

                    // Column 0 of each contents row is a data id. Ids that parse to 0 or below are
                    // dropped.
                    var dataIds = Database.SearchContents(false, false, true, false, null, new[] { g.id }, null, null, null)
                                        .Select(s => s[0].Parse(0))
                                        .Where(i => i > 0)
                                        .ToArray();
                    foreach (var d in Database.SearchData(true, true, true, false, false, dataIds, null, null, null, null).Select(s => new { id = s[0].Parse(0), type = s[2], name = s[1] }))
                    {
                        // Both "nmr" and "nmr_1" (any case) become raw NMR charts. "micp", "xrd"
                        // and "image" have their own branches, and any other type becomes an
                        // OtherParameters control named by that type.
                        if (d.type.Equals("nmr", StringComparison.OrdinalIgnoreCase) || d.type.Equals("nmr_1", StringComparison.OrdinalIgnoreCase))
                        {
                            var complexChartControl = processedDataForm.AddNmrChartModalityControl().ComplexChartControl;
                            // The stored time values are divided by 1e6 before charting, so 2500
                            // becomes 0.0025. The real and imaginary columns form the complex
                            // sample.
                            complexChartControl.SetRawData(
                                Database.GetData(d.id)
                                        .Select(t => new { time = t.Item1, real = t.Item2, imaginary = t.Item3 })
                                        .Select(p => new Tuple<double, Complex>(p.time / 1e6, new Complex(p.real, p.imaginary))).ToArray()
                            );
                            complexChartControl.SequenceName = d.name;
                            foreach (var p in Database.SearchParameters(false, false, true, true, true, new[] { d.id }, null, null, null).Select(s => new { name = s[0], value = s[1], unit = s[2] }))
                            {
                                // Parameters whose unit is "Time" hold OLE Automation dates. They
                                // are shown as local date strings with no unit, and all other
                                // parameters pass through as stored.
                                if (p.unit.Equals("Time", StringComparison.OrdinalIgnoreCase))
                                    complexChartControl.AddParameter(p.name, DateTime.FromOADate(p.value.Parse(0d)).ToString(CultureInfo.CurrentCulture), String.Empty);
                                else
                                    complexChartControl.AddParameter(p.name, p.value, p.unit);
                            }
                            var environments = Database.SearchEnvironment(false, false, true, true, null, new[] { d.id }, null, null, null).Select(s => new { name = s[0], value = s[1] }).ToArray();
                            var history = Database.SearchHistory(false, false, true, null, new[] { d.id }, null, null).Select(s => new { name = s[0] }).ToArray();
                            if (environments.Length > 0 || history.Length > 0)
                            {
                                var environmentAndHistoryControl = processedDataForm.AddEnvironmentAndHistoryModalityControl().EnvironmentAndHistoryControl;
                                foreach (var environment in environments)
                                    environmentAndHistoryControl.AddEnvironment(environment.name, environment.value);
                                foreach (var h in history)
                                    environmentAndHistoryControl.AddHistory(h.name);
                            }
                        }
                        else if (d.type.Equals("micp", StringComparison.OrdinalIgnoreCase))
                        {
                            var distributionChartControl = processedDataForm.AddMicpDistributionModalityControl().DistributionChartControl;
                            distributionChartControl.AddData(Database.GetData(d.id).Select(s => new Tuple<double, double>(s.Item1, s.Item2)).ToArray());
                            foreach (var p in Database.SearchParameters(false, false, true, true, true, new[] { d.id }, null, null, null).Select(s => new { name = s[0], value = s[1], unit = s[2] }))
                            {
                                distributionChartControl.AddParameter(p.name, p.value, p.unit);
                            }
                        }
                        else if (d.type.Equals("xrd", StringComparison.OrdinalIgnoreCase))
                        {
                            var xrayDiffractionChartControl = processedDataForm.AddXrayDiffractionModalityControl().XrayDiffractionChartControl;
                            foreach (var p in Database.SearchDoubleParameters(false, false, true, true, true, null, new[] { d.id }, null, null, null, null).Select(s => new { name = s[0], value = s[1], unit = s[2] }))
                            {
                                double value;
                                // XRD values arrive as strings. A value that does not parse
                                // becomes NaN instead of dropping the entry.
                                xrayDiffractionChartControl.AddData(p.name, double.TryParse(p.value, out value) ? value : double.NaN, p.unit);
                            }
                        }
                        else if (d.type.Equals("image", StringComparison.OrdinalIgnoreCase))
                        {
                            var imagesControl = processedDataForm.AddImagesModalityControl().ImagesControl;
                            // Image data is described by string parameters matching "Image_%":
                            // "Image_Directory" gives the folder and "Image_1", "Image_2" and so
                            // on give file names. Without a directory entry the images control
                            // stays empty.
                            var images = Database.SearchStringParameters(false, false, true, true, false, null, new[] { d.id }, "Image_%", null, null, null)
                                         .Select(s => new { name = s[0], value = s[1] });
                            var directory = images.FirstOrDefault(a => a.name.Equals("Image_Directory"));
                            if (directory != null)
                            {
                                // Numbering must be consecutive from 1. Given Image_1, Image_2 and
                                // Image_4, the loop stops at the missing Image_3, so Image_4 is
                                // not loaded.
                                int i = 1;
                                var image = images.FirstOrDefault(a => a.name.Equals("Image_" + i));
                                while (image != null)
                                {
                                    try
                                    {
                                        using (var source = Image.FromFile(Path.Combine(directory.value, image.value))) imagesControl.AddImage(new Bitmap(source));
                                    }
                                    catch (FileNotFoundException)
                                    {
                                    }
                                    i++;
                                    image = images.FirstOrDefault(a => a.name.Equals("Image_" + i));
                                }
                            }
                        }
                        else
                        {
                            var otherParametersControl = processedDataForm.AddOtherParametersModalityControl(d.type).OtherParametersControl;
                            foreach (var p in Database.SearchParameters(false, false, true, true, true, new[] { d.id }, null, null, null).Select(s => new { name = s[0], value = s[1], unit = s[2] }))
                            {
                                otherParametersControl.AddParameter(p.name, p.value, p.unit);
                            }
                        }
                    }
                    


                    // As in the file loader, the child is shown before the facies windows are fed
                    // and its panels are arranged.
                    processedDataForm.Show();



                    if (NmrFaciesWindow != null)
                    {
                        var distributionChartControl = processedDataForm.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl).FirstOrDefault();
                        if (distributionChartControl != null)
                        {
                            NmrFaciesWindow.SetDistribution(processedDataForm.Identification, distributionChartControl.GetData());
                            var evaluator = new Evaluator(processedDataForm.GetAnyParameter);
                            var result = evaluator.Evaluate(NmrFaciesWindow.SpecialParameterExpression);
                            NmrFaciesWindow.SetSpecialParameter(processedDataForm.Identification, result ? evaluator.Result : double.NaN);
                        }
                    }
                    if (MicpFaciesWindow != null)
                    {
                        var distributionChartControls = processedDataForm.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                        foreach (var d in distributionChartControls)
                        {
                            string name = String.Join(".", processedDataForm.Identification, d.Identification);
                            MicpFaciesWindow.SetDistribution(name, d.GetData());
                            var evaluator = new Evaluator(d.GetParameter);
                            var result = evaluator.Evaluate(MicpFaciesWindow.SpecialParameterExpression);
                            MicpFaciesWindow.SetSpecialParameter(name, result ? evaluator.Result : double.NaN);
                        }
                    }

                    processedDataForm.ArrangeModalityPanels(LayoutType);
                    Application.DoEvents();
                }

                
                ArrangeChildren(LayoutType);
                if (NmrFaciesWindow != null)
                    NmrFaciesWindow.AdjustAxes();
                if (MicpFaciesWindow != null)
                    MicpFaciesWindow.AdjustAxes();

                CalculateResults();
                Application.UseWaitCursor = false;
            }
        }
        private void ExitMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// The flag tells ProcessedDataFormFormClosed not to retile after each single close. The
        /// finally block makes sure it is cleared even if a close throws, so later single closes
        /// retile again.
        /// </summary>
        private void CloseAllMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                isClosingAllChildForms = true;
                foreach (Form childForm in MdiChildren)
                    childForm.Close();
            }
            finally
            {
                isClosingAllChildForms = false;
            }

        }



        private void LayoutMenuItemClick(object sender, EventArgs e)
        {
            // Sets the menu check marks and keeps the chosen value in one step. A sender that is
            // none of the three items falls back to Rows.
            var layout = LayoutType = sender == RowsMenuItem ? LayoutType.Rows :
                            sender == ColumnsMenuItem ? LayoutType.Columns :
                            sender == GridMenuItem ? LayoutType.Grid : LayoutType.Rows;
            // Both the tiling of children and each child's inner panel layout follow the same
            // layout type.
            ArrangeChildren(layout);
            foreach (var form in GetProcessedDataForms())
                form.ArrangeModalityPanels(layout);
        }



        /// <summary>
        /// Opens the NMR facies window once and restores its bounds, expression and accumulate
        /// option from user settings. If it is already open, it is brought to the front.
        /// NmrFaciesFormFormClosed saves these settings back and clears the property, which allows
        /// the window to be created again later.
        /// </summary>
        private void NmrFaciesMenuItemClick(object sender, EventArgs e)
        {
            if (NmrFaciesWindow == null)
            {
                NmrFaciesWindow = new FaciesForm();
                NmrFaciesWindow.FormClosed += NmrFaciesFormFormClosed;
                NmrFaciesWindow.SeriesSelected += SeriesOrPointSelected;
                NmrFaciesWindow.ShowAccumulatedChanged += NmrFaciesAccumulatedChanged;
                NmrFaciesWindow.SpecialParameterExpressionChanged += NmrFaciesSpecialParameterExpressionChanged;
                NmrFaciesWindow.CopyChartToClipboardClick += CopyChartToClipboardClick;
                NmrFaciesWindow.SaveChartAsJpgClick += SaveChartAsJpgClick;
                NmrFaciesWindow.PrintChartClick += PrintChartClick;
                NmrFaciesWindow.CopyDataToClipboardClick += CopyDataToClipboardClick;
                NmrFaciesWindow.SaveDataAsXlsClick += SaveDataAsXlsClick;
                NmrFaciesWindow.SaveDataAsXmlClick += SaveDataAsXmlClick;
                NmrFaciesWindow.PrintDataClick += PrintDataClick;
                NmrFaciesWindow.Icon = Icon;
                NmrFaciesWindow.XAxisTitle = "T2 (ms)";
                NmrFaciesWindow.Text = "NMR Facies";

                var settings = new UserFile();
                NmrFaciesWindow.Bounds = settings.FaciesWindowBounds;
                NmrFaciesWindow.SpecialParameterExpression = settings.FaciesSpecialParameter;
                NmrFaciesWindow.ShowAccumulated = settings.FaciesShowAccumulated;

                // The window is shown before it is filled, and then receives every child's
                // distribution and parameter at once, because it missed all earlier loads.
                NmrFaciesWindow.Show(this);
                CalculateNmrFacies();
                CalculateNmrParameters();
            }
            else
            {
                NmrFaciesWindow.BringToFront();
            }

        }
        /// <summary>
        /// The MICP counterpart of NmrFaciesMenuItemClick, using its own settings keys, axis title
        /// and "formId.controlId" series names.
        /// </summary>
        private void MicpFaciesMenuItemClick(object sender, EventArgs e)
        {
            if (MicpFaciesWindow == null)
            {
                MicpFaciesWindow = new FaciesForm();
                MicpFaciesWindow.FormClosed += MicpFaciesFormFormClosed;
                MicpFaciesWindow.SeriesSelected += SeriesOrPointSelected;
                MicpFaciesWindow.ShowAccumulatedChanged += MicpFaciesAccumulatedChanged;
                MicpFaciesWindow.SpecialParameterExpressionChanged += MicpFaciesSpecialParameterExpressionChanged;
                MicpFaciesWindow.CopyChartToClipboardClick += CopyChartToClipboardClick;
                MicpFaciesWindow.SaveChartAsJpgClick += SaveChartAsJpgClick;
                MicpFaciesWindow.PrintChartClick += PrintChartClick;
                MicpFaciesWindow.CopyDataToClipboardClick += CopyDataToClipboardClick;
                MicpFaciesWindow.SaveDataAsXlsClick += SaveDataAsXlsClick;
                MicpFaciesWindow.SaveDataAsXmlClick += SaveDataAsXmlClick;
                MicpFaciesWindow.PrintDataClick += PrintDataClick;
                MicpFaciesWindow.Icon = Icon;
                MicpFaciesWindow.XAxisTitle = "Pore size";
                MicpFaciesWindow.Text = "MICP Facies";

                var settings = new UserFile();
                MicpFaciesWindow.Bounds = settings.MicpFaciesWindowBounds;
                MicpFaciesWindow.SpecialParameterExpression = settings.MicpFaciesSpecialParameter;
                MicpFaciesWindow.ShowAccumulated = settings.MicpFaciesShowAccumulated;

                MicpFaciesWindow.Show(this);
                CalculateMicpFacies();
                CalculateMicpParameters();
            }
            else
            {
                MicpFaciesWindow.BringToFront();
            }
        }



        /// <summary>
        /// A new results window starts empty, so it is filled right after opening. An existing
        /// window is only brought forward.
        /// </summary>
        private void ResultsMenuItemClick(object sender, EventArgs e)
        {
            if (ResultsWindow == null)
            {
                OpenResultsWindow();
                CalculateResults();
            }
            else
            {
                ResultsWindow.BringToFront();
            }
        }
        private void AboutMenuItemClick(object sender, EventArgs e)
        {
            new AboutForm(Icon, ProgramNameAndVersion).ShowDialog();
        }



        /// <summary>
        /// When a child becomes active, its point and series are highlighted in whichever result
        /// and facies windows are open. The reverse direction goes through SeriesOrPointSelected.
        /// </summary>
        private void MainFormMdiChildActivate(object sender, EventArgs e)
        {
            var form = ActiveMdiChild as ProcessedDataForm;
            if (form != null)
            {
                if (ResultsWindow != null) ResultsWindow.SetSelectedDataPoint(form.Identification);
                
                if (NmrFaciesWindow != null) NmrFaciesWindow.SetSelectedSeries(form.Identification);
                if (MicpFaciesWindow != null) MicpFaciesWindow.SetSelectedSeries(form.Identification);
            }
        }
        /// <summary>
        /// Removes the closed child's entries from the open result and facies windows, using the
        /// same keys under which they were added. The window's fit or axes are then recalculated
        /// without that child.
        /// </summary>
        private void ProcessedDataFormFormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as ProcessedDataForm;
            if (form != null)
            {
                if (NmrFaciesWindow != null)
                {
                    NmrFaciesWindow.RemoveDistribution(form.Identification);
                    NmrFaciesWindow.AdjustAxes();
                }
                if (MicpFaciesWindow != null)
                {
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var d in distributionChartControls)
                        MicpFaciesWindow.RemoveDistribution(String.Join(".", form.Identification, d.Identification));
                    MicpFaciesWindow.AdjustAxes();
                }
                if (ResultsWindow != null)
                {
                    ResultsWindow.RemoveResult(form.Identification);
                    ResultsWindow.CalculateFit();
                }
            }

            // Retiling happens only when the user closes a single child. It is skipped during
            // Close All and for other close reasons, such as the main window closing.
            if (e.CloseReason == CloseReason.UserClosing && !isClosingAllChildForms) ArrangeChildren(LayoutType);
        }
        /// <summary>
        /// Each child relays out its own modality panels whenever it is resized, including by
        /// ArrangeChildren.
        /// </summary>
        private void ProcessedDataFormResize(object sender, EventArgs e)
        {
            var form = sender as ProcessedDataForm;
            if (form != null)
                form.ArrangeModalityPanels(LayoutType);
        }
        /// <summary>
        /// A child moving into or out of the minimised strip changes the tiling of all children.
        /// </summary>
        private void ChildFormMinimisedChanged(object sender, EventArgs e)
        {
            ArrangeChildren(LayoutType);
        }
        /// <summary>
        /// Shows or hides the same kind of modality panel in every child, whatever the synchronise
        /// options are. A match needs the same concrete control type and TypeNumber, and
        /// OtherParameters panels must also have the same TypeName (exact, case-sensitive). The
        /// sender gets its own value again.
        /// </summary>
        private void ModalityChanged(object sender, EventArgs e)
        {
            var modalityControl = sender as ModalityControl;
            if (modalityControl != null)
            {
                var type = modalityControl.GetType();
                int typeNumber = modalityControl.TypeNumber;
                var visibilityType = modalityControl.VisibilityType;
                foreach (var form in GetProcessedDataForms())
                {
                    foreach (var mc in form.GetAllModalityControls())
                    {
                        if (mc.GetType() == type && mc.TypeNumber == typeNumber)
                        {
                            if (type != typeof(OtherParametersModalityControl) || (mc as OtherParametersModalityControl).OtherParametersControl.TypeName == (modalityControl as OtherParametersModalityControl).OtherParametersControl.TypeName)
                                mc.VisibilityType = visibilityType;
                        }
                    }
                    form.ArrangeModalityPanels(LayoutType);
                }
            }
        }
        /// <summary>
        /// Propagation rule used by most handlers below. With both options on, every raw NMR chart
        /// in every child follows the sender. With "within" only, charts in the sender's child
        /// follow. With "across" only, charts sharing the sender's Number follow. With neither,
        /// nothing is copied. The sender itself is never reassigned.
        /// </summary>
        private void VisibleSeriesChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                int visibleSeries = chartControl.VisibleSeries;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.VisibleSeries = visibleSeries;
                        }
                    }
                }
                // The last value chosen becomes the stored default in user settings.
                new UserFile().ProcessedDataFormVisibleSeries = visibleSeries;
            }
        }
        /// <summary>
        /// Copies the phase zone position using the propagation rule above. Only children whose
        /// results can change (all of them when "across" is on, otherwise the sender's own)
        /// recompute their results. The shared facies parameters and the results window follow, and
        /// the new value is stored.
        /// </summary>
        private void ZonePositionChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double z = chartControl.ZonePosition;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.ZonePosition = z;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormRawDataZonePosition = z;
            }
        }
        /// <summary>
        /// Same flow as ZonePositionChanged, for the zone width.
        /// </summary>
        private void ZoneWidthChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double w = chartControl.ZoneWidth;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.ZoneWidth = w;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormRawDataZoneWidth = w;
            }
        }
        /// <summary>
        /// Same flow as ZonePositionChanged, for the phase rotation. The value is not stored in
        /// user settings.
        /// </summary>
        private void RotationChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double r = chartControl.PhaseRotation;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.PhaseRotation = r;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Same flow, copying whether the charts show their Fourier-transformed view.
        /// </summary>
        private void FourierTransformChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                bool ft = chartControl.IsFourierTransformed;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.IsFourierTransformed = ft;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Same flow, copying whether points are shown on the X axis.
        /// </summary>
        private void ShowingPointsOnAxisXChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                bool showingPoints = chartControl.IsShowingPointsOnAxisX;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.IsShowingPointsOnAxisX = showingPoints;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Each receiving chart computes its own rotation instead of copying the sender's. The
        /// rotation is the negative mean phase of its raw data inside its own zone, so a zone with
        /// a mean phase of 0.2 rad gets -0.2. The sender is not touched here.
        /// </summary>
        private void AutorotationZoneClick(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.PhaseRotation = -c.GetRawData().Select(t => t.Item2.Phase).ToArray().GetPhaseZoneMean(c.ZonePosition, c.ZoneWidth);
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Like AutorotationZoneClick, but each receiving chart's rotation is the negative of
        /// WeightedRotation over all its raw complex points.
        /// </summary>
        private void AutorotationClick(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.PhaseRotation = -c.GetRawData().Select(t => t.Item2).ToArray().WeightedRotation();
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Axis limits propagate with the same rule but change no data, so nothing is recomputed or
        /// stored. The next three handlers work the same way for the other limits.
        /// </summary>
        private void AxisXMinimumChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double a = chartControl.AxisXMinimum;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.AxisXMinimum = a;
                        }
                    }
                }
            }
        }
        private void AxisXMaximumChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double a = chartControl.AxisXMaximum;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.AxisXMaximum = a;
                        }
                    }
                }
            }
        }
        private void AxisYMinimumChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double a = chartControl.AxisYMinimum;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.AxisYMinimum = a;
                        }
                    }
                }
            }
        }
        private void AxisYMaximumChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                double a = chartControl.AxisYMaximum;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var chartControls = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                    foreach (var c in chartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                        {
                            if (c != chartControl) c.AxisYMaximum = a;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Asks for fitting options at the mouse position, then fits a distribution for the sender
        /// and, when "across" is on, for every raw chart sharing its Number. The "within" option
        /// plays no part here. All facies, parameters and results are recalculated afterwards, even
        /// if the fitting library is missing.
        /// </summary>
        private void DistributedExponentialSelected(object sender, MouseEventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                FittingParametersForm form = new FittingParametersForm();
                form.Location = e.Location;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Application.UseWaitCursor = true;
                    Application.DoEvents();
                    var rotationMethod = form.RotationMethod;
                    var rotationAngle = form.RotationAngleRadians;
                    var rotationWidth = form.RotationWidthPoints;
                    var numberOfFitPoints = form.NumberOfFitPoints;
                    var minimumT2ms = form.MinimumT2ms;
                    var maximumT2ms = form.MaximumT2ms;
                    var inversionMethod = form.InversionMethod;
                    var smoothing = form.Smoothing;
                    var startWeight = form.StartWeight;
                    var multiplier = form.Multiplier;
                    try
                    {
                        foreach (var processedDataForm in GetProcessedDataForms())
                        {
                            var chartControls = processedDataForm.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                            foreach (var c in chartControls)
                            {
                                if (c == chartControl || (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                                {
                                    var data = c.GetRawData().Select(t => new { seconds = t.Item1, complex = t.Item2 }).ToArray();
                                    double rotation;
                                    // The dialog chooses the rotation: none, the negative mean
                                    // phase over the first rotationWidth points, a fixed angle, or
                                    // by default the negative WeightedRotation of all points.
                                    switch (rotationMethod)
                                    {
                                        case RotationMethod.None:
                                            rotation = 0;
                                            break;
                                        case RotationMethod.Width:
                                            rotation = -data.Select(a => a.complex.Phase).ToArray().GetPhaseZoneMean(0, rotationWidth);
                                            break;
                                        case RotationMethod.Angle:
                                            rotation = rotationAngle;
                                            break;
                                        default:
                                            rotation = -data.Select(a => a.complex).ToArray().WeightedRotation();
                                            break;
                                    }
                                    // A unit complex number at the rotation angle. Multiplying
                                    // each sample by it turns its phase by that many radians and
                                    // leaves its magnitude unchanged.
                                    var r = Complex.FromPolarCoordinates(1, rotation);
                                    // The rotated data goes to the child, and the angle is passed
                                    // as well, which lets the child record it.
                                    processedDataForm.CalculateDistributionAndFit(c.Number, data.Select(a => new Tuple<double, Complex>(a.seconds, a.complex * r)).ToArray(), rotation, numberOfFitPoints, minimumT2ms, maximumT2ms, inversionMethod, smoothing, startWeight, multiplier);
                                }
                            }
                            processedDataForm.ArrangeModalityPanels(LayoutType);
                            Application.DoEvents();
                        }
                    }
                    catch (DllNotFoundException ex)
                    {
                        MessageBox.Show(ex.Message, "Can't calculate distribution", MessageBoxButtons.OK);
                    }
                    // These steps run whether the fit finished or stopped at a missing library, so
                    // the other windows show whatever distributions now exist.
                    CalculateNmrFacies();
                    CalculateNmrParameters();
                    CalculateMicpFacies();
                    CalculateMicpParameters();
                    CalculateResults();
                    Application.UseWaitCursor = false;
                }
            }
        }
        /// <summary>
        /// Fits a set of discrete exponentials to the sender's raw data and to charts sharing its
        /// Number across children. Dialog defaults are loaded from user settings and saved back
        /// only after OK, so a cancelled dialog leaves them unchanged.
        /// </summary>
        private void DiscreteExponentialSelected(object sender, MouseEventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                var form = new DiscreteFittingParametersForm();
                form.Location = e.Location;
                var userFile = new UserFile();
                form.RotationMethod = userFile.FittingParametersRotationMethod;
                form.RotationAngleRadians = userFile.FittingParametersRotationAngle;
                form.RotationWidthPoints = userFile.FittingParametersRotationWidth;
                form.NumberOfExponentials = userFile.FittingParametersNumberOfExponentials;
                form.UseDCOffset = userFile.FittingParametersUseDCOffset;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Application.UseWaitCursor = true;
                    Application.DoEvents();
                    var rotationMethod = form.RotationMethod;
                    var rotationAngle = form.RotationAngleRadians;
                    var rotationWidth = form.RotationWidthPoints;
                    var numberOfExponentials = form.NumberOfExponentials;
                    var useDCOffset = form.UseDCOffset;
                    foreach (var processedDataForm in GetProcessedDataForms())
                    {
                        var chartControls = processedDataForm.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl);
                        foreach (var c in chartControls)
                        {
                            // Only the sender or charts sharing its Number across children are
                            // fitted. The rotation uses the same four choices as the distributed
                            // fit.
                            if (c == chartControl || (IsSynchronisedAcrossGroups && c.Number == chartControl.Number))
                            {
                                var data = c.GetRawData().Select(t => new { seconds = t.Item1, complex = t.Item2 }).ToArray();
                                double rotation;
                                switch (rotationMethod)
                                {
                                    case RotationMethod.None:
                                        rotation = 0;
                                        break;
                                    case RotationMethod.Width:
                                        rotation = -data.Select(a => a.complex.Phase).ToArray().GetPhaseZoneMean(0, rotationWidth);
                                        break;
                                    case RotationMethod.Angle:
                                        rotation = rotationAngle;
                                        break;
                                    default:
                                        rotation = -data.Select(a => a.complex).ToArray().WeightedRotation();
                                        break;
                                }
                                var r = Complex.FromPolarCoordinates(1, rotation);
                                // The fit control is created on first use and reused afterwards,
                                // so repeating the fit replaces its contents in the same panel.
                                var fittedChartControl = processedDataForm.AddOrGetDiscreteExponentialsFitModalityControl(chartControl.Number).FittedChartControl;
                                fittedChartControl.CalculateDiscreteFit(data.Select(a => new Tuple<double, Complex>(a.seconds, a.complex * r)).ToArray(), rotation, numberOfExponentials, useDCOffset);
                            }
                        }
                        processedDataForm.ArrangeModalityPanels(LayoutType);
                        Application.DoEvents();
                    }
                    userFile.FittingParametersRotationMethod = rotationMethod;
                    userFile.FittingParametersRotationAngle = rotationAngle;
                    userFile.FittingParametersRotationWidth = rotationWidth;
                    userFile.FittingParametersNumberOfExponentials = numberOfExponentials;
                    userFile.FittingParametersUseDCOffset = useDCOffset;
                    CalculateNmrParameters();
                    CalculateMicpParameters();
                    CalculateResults();
                    Application.UseWaitCursor = false;
                }
            }
        }
        /// <summary>
        /// For each child, the raw chart with the largest finite value of the inversion expression
        /// sets the phase rotation. That rotation is the negative mean phase over the chosen zone,
        /// and every chart of the child gets the same zone and rotation. The child's results panel
        /// and the results window are then set up with the dialog's expressions.
        /// </summary>
        private void T1AnalysisSelected(object sender, MouseEventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                var form = new T1AnalysisDialogForm();
                form.Location = e.Location;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Application.UseWaitCursor = true;
                    Application.DoEvents();
                    var inversionExpression = form.InversionExpression;
                    var z = form.ZonePositionPoints;
                    var w = form.ZoneWidthPoints;
                    foreach (var processedDataForm in GetProcessedDataForms())
                    {
                        var chartControls = processedDataForm.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl).ToArray();
                        // Starting at negative infinity, any finite value wins the first time. NaN
                        // results are skipped, so values 100, NaN and 250 select the third chart.
                        double maximum = double.NegativeInfinity;
                        ComplexChartControl maximumChartControl = null;
                        foreach (var c in chartControls)
                        {
                            var evaluator = new Evaluator(c.GetNmrParameter);
                            double result = evaluator.Evaluate(inversionExpression) ? evaluator.Result : double.NaN;
                            if (!double.IsNaN(result) && result > maximum)
                            {
                                maximum = result;
                                maximumChartControl = c;
                            }
                        }
                        // If every chart failed to evaluate, the child's zone and rotation stay
                        // unchanged, but its results panel is still configured below.
                        if (maximumChartControl != null)
                        {
                            double rotation = -maximumChartControl.GetRawData().Select(t => t.Item2.Phase).ToArray().GetPhaseZoneMean(z, w);
                            foreach (var c in chartControls)
                            {
                                c.ZonePosition = z;
                                c.ZoneWidth = w;
                                c.PhaseRotation = rotation;
                            }
                        }
                        // The results panel is added if absent. Its axis expressions and fit
                        // choice are overwritten with the dialog's local settings.
                        var resultsChartControl = processedDataForm.AddOrGetResultsModalityControl().ResultsChartControl;
                        resultsChartControl.AxisXExpression = form.AxisXExpression;
                        resultsChartControl.AxisYExpression = form.AxisYExpression;
                        resultsChartControl.UseExponentialFit = form.UseExponentialFitLocally;
                        processedDataForm.CalculateResults();
                        processedDataForm.ArrangeModalityPanels(LayoutType);
                        Application.DoEvents();
                    }
                    // The results window is opened if needed, then takes the dialog's global
                    // expressions before CalculateResults fills it.
                    if (ResultsWindow == null)
                        OpenResultsWindow();
                    ResultsWindow.AxisXExpression = form.ResultsAxisXExpression;
                    ResultsWindow.AxisYExpression = form.ResultsAxisYExpression;
                    ResultsWindow.UseExponentialFit = form.UseExponentialFitGlobally;
                    CalculateNmrParameters();
                    CalculateMicpParameters();
                    CalculateResults();
                    Application.UseWaitCursor = false;
                }
            }
        }
        /// <summary>
        /// Adds and fills a results panel in every child, not just the sender's, whatever the
        /// synchronise options are.
        /// </summary>
        private void ResultsSelected(object sender, EventArgs e)
        {
            var chartControl = sender as ComplexChartControl;
            if (chartControl != null)
            {
                foreach (var form in GetProcessedDataForms())
                {
                    form.AddOrGetResultsModalityControl();
                    form.CalculateResults();
                    form.ArrangeModalityPanels(LayoutType);
                }
            }
        }
        /// <summary>
        /// The NMR cutoff follows only the "across" option: when on, every NMR distribution in
        /// every child takes the value, whatever its Number or child. Results always recompute, and
        /// the value is stored.
        /// </summary>
        private void NmrCutoffChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null)
            {
                double c = chartControl.Cutoff;
                if (IsSynchronisedAcrossGroups)
                {
                    foreach (var form in GetProcessedDataForms())
                    {
                        var distributionChartControls = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                        foreach (var d in distributionChartControls)
                        {
                            if (d != chartControl) d.Cutoff = c;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormCutoffT2ms = c;
            }
        }
        /// <summary>
        /// Same as NmrCutoffChanged, for the low cursor level.
        /// </summary>
        private void NmrLowVolumeSaturationChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null)
            {
                double a = chartControl.LowCursorY;
                if (IsSynchronisedAcrossGroups)
                {
                    foreach (var form in GetProcessedDataForms())
                    {
                        var distributionChartControls = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                        foreach (var d in distributionChartControls)
                        {
                            if (d != chartControl) d.LowCursorY = a;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormLowVolumeSaturation = a;
            }
        }
        /// <summary>
        /// Same as NmrCutoffChanged, for the high cursor level.
        /// </summary>
        private void NmrHighVolumeSaturationChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null)
            {
                double a = chartControl.HighCursorY;
                if (IsSynchronisedAcrossGroups)
                {
                    foreach (var form in GetProcessedDataForms())
                    {
                        var distributionChartControls = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                        foreach (var d in distributionChartControls)
                        {
                            if (d != chartControl) d.HighCursorY = a;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormHighVolumeSaturation = a;
            }
        }
        /// <summary>
        /// Excluding or including a data point by name is copied to every other results chart only
        /// when "across" is on. Each chart receiving the change refits at once.
        /// </summary>
        private void ResultsDataPointExcludedChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ResultsChartControl;
            if (chartControl != null)
            {
                string dataPointName = chartControl.SelectedDataPointName;
                bool isExcluded = chartControl.GetIsExcludedDataPoint(dataPointName);
                foreach (var form in GetProcessedDataForms())
                {
                    var resultsChartControls = form.GetAllModalityControls().OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl);
                    foreach (var r in resultsChartControls)
                    {
                        if (IsSynchronisedAcrossGroups && r != chartControl)
                        {
                            r.SetIsExcludedDataPoint(dataPointName, isExcluded);
                            r.CalculateFit();
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Fits a distribution of T1 components to the non-excluded points of the sender's results
        /// chart and of charts sharing its Number when "across" is on. It then fills the child's
        /// distribution panel and a fit panel that compares the data with the model.
        /// </summary>
        private void ResultsDistributedExponentialsFitSelected(object sender, MouseEventArgs e)
        {
            var chartControl = sender as ResultsChartControl;
            if (chartControl != null)
            {
                ResultsFittingForm form = new ResultsFittingForm();
                form.Location = e.Location;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Application.UseWaitCursor = true;
                    Application.DoEvents();
                    var numberOfFitPoints = form.NumberOfFitPoints;
                    var minimumT1 = form.MinimumT1;
                    var maximumT1 = form.MaximumT1;
                    var inversionMethod = form.InversionMethod;
                    var startWeight = form.StartWeight;
                    try
                    {
                        foreach (var processedDataForm in GetProcessedDataForms())
                        {
                            var resultChartControls = processedDataForm.GetAllModalityControls().OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl);
                            foreach (var resultChartControl in resultChartControls)
                            {
                                if (resultChartControl == chartControl || (IsSynchronisedAcrossGroups && resultChartControl.Number == chartControl.Number))
                                {
                                    var results = resultChartControl.GetResults().Select(t => new { isExcluded = t.Item1, name = t.Item2, t = t.Item3, y = t.Item4 }).ToArray();
                                    // Each result row carries an exclusion flag, a name, a time
                                    // and a value. Only non-excluded time and value pairs enter
                                    // the fit, which returns the distribution, a weight and an
                                    // error.
                                    var fit = Fitting.DistributedExponentialT1Fit(results.Where(a => !a.isExcluded).Select(a => new Tuple<double, double>(a.t, a.y)).ToArray(), numberOfFitPoints, minimumT1, maximumT1, inversionMethod, startWeight);
                                    var distribution = fit.Item1.Select(a => new { t1 = a.Item1, amplitude = a.Item2 }).ToArray();
                                    double weight = fit.Item2;
                                    double error = fit.Item3;
                                    
                                    var distributionChartControl = processedDataForm.AddOrGetResultsDistributedExponentialsModalityControl().DistributionChartControl;
                                    distributionChartControl.Clear();
                                    distributionChartControl.AddData(distribution.Select(a => new Tuple<double, double>(a.t1, a.amplitude)).ToArray());
                                    // The fitting parameters are listed only when an inversion
                                    // method was used. NaN weight or error is shown as an empty
                                    // string, and other values use four significant digits.
                                    if (inversionMethod != InversionMethod.None)
                                    {
                                        distributionChartControl.AddFittingParameter("Type", "Lexus");
                                        distributionChartControl.AddFittingParameter("Method", inversionMethod.ToString());
                                        distributionChartControl.AddFittingParameter("Weight", !double.IsNaN(weight) ? weight.ToString("g4", CultureInfo.CurrentCulture) : String.Empty);
                                        distributionChartControl.AddFittingParameter("Standard error", !double.IsNaN(error) ? error.ToString("g4", CultureInfo.CurrentCulture) : String.Empty);
                                    }

                                    var resultsFittedChartControl = processedDataForm.AddOrGetResultsFitModalityControl().FittedChartControl;
                                    resultsFittedChartControl.Clear();
                                    // The model value at time t is the sum of amplitude × (1 −
                                    // 2·e^(−t/T1)). One component with amplitude 1 and T1 = 100
                                    // gives −1 at t = 0 and about 0.264 at t = 100. Excluded
                                    // points are still plotted against it.
                                    resultsFittedChartControl.AddPrimaryDataAndFitted("Results", results.Select(a => new Tuple<double, double, double>(a.t, a.y, distribution.Sum(b => b.amplitude * (1 - 2 * Math.Exp(-a.t / b.t1))))).ToArray());
                                    if (results.Length > 0)
                                    {
                                        // The fitted curve uses 256 evenly spaced points from the
                                        // earliest to the latest result time, in whatever order
                                        // the results come.
                                        double start = results.Min(a => a.t);
                                        double length = results.Max(a => a.t) - start;
                                        // With i running from 0 to 255 and dividing by 255.0, the
                                        // first and last points land exactly on the earliest and
                                        // latest times.
                                        resultsFittedChartControl.AddFittedLine(Enumerable.Range(0, 256).Select(i => start + length * i / 255.0).Select(t => new Tuple<double, double>(t, distribution.Sum(b => b.amplitude * (1 - 2 * Math.Exp(-t / b.t1))))).ToArray());
                                    }
                                    // The fit panel's X axis is labelled with the results chart's
                                    // X expression.
                                    resultsFittedChartControl.AxisXTitle = resultChartControl.AxisXExpression;
                                }
                            }
                            processedDataForm.ArrangeModalityPanels(LayoutType);
                            Application.DoEvents();
                        }
                    }
                    catch (DllNotFoundException ex)
                    {
                        MessageBox.Show(ex.Message, "Can't calculate distribution", MessageBoxButtons.OK);
                    }
                    CalculateNmrFacies();
                    CalculateNmrParameters();
                    CalculateMicpFacies();
                    CalculateMicpParameters();
                    CalculateResults();
                    Application.UseWaitCursor = false;
                }
            }
        }
        /// <summary>
        /// New axis expressions and the log-axes option are copied to every other results chart
        /// only when "across" is on. Children recompute their results when they received the change
        /// or hold the sender, and the expressions are stored as defaults.
        /// </summary>
        private void ResultsAxisChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ResultsChartControl;
            if (chartControl != null)
            {
                string axisXExpression = chartControl.AxisXExpression;
                string axisYExpression = chartControl.AxisYExpression;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var resultsChartControls = form.GetAllModalityControls().OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl);
                    foreach (var c in resultsChartControls)
                    {
                        if (IsSynchronisedAcrossGroups && c != chartControl)
                        {
                            c.AxisXExpression = axisXExpression;
                            c.AxisYExpression = axisYExpression;
                            c.UseLogarithmicAxes = chartControl.UseLogarithmicAxes;
                        }
                    }
                    if (IsSynchronisedAcrossGroups || match) form.CalculateResults();
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                var userFile = new UserFile();
                userFile.ProcessedDataFormResultsXAxisExpression = axisXExpression;
                userFile.ProcessedDataFormResultsYAxisExpression = axisYExpression;
            }
        }
        /// <summary>
        /// Switching to or from the exponential fit is copied to the other results charts when
        /// "across" is on, and each refits. Then the shared calculations run.
        /// </summary>
        private void ResultsFitChanged(object sender, EventArgs e)
        {
            var chartControl = sender as ResultsChartControl;
            if (chartControl != null)
            {
                bool useExponentialFit = chartControl.UseExponentialFit;
                foreach (var form in GetProcessedDataForms())
                {
                    var resultsChartControls = form.GetAllModalityControls().OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl);
                    foreach (var c in resultsChartControls)
                    {
                        if (IsSynchronisedAcrossGroups && c != chartControl)
                        {
                            c.UseExponentialFit = useExponentialFit;
                            c.CalculateFit();
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
            }
        }
        /// <summary>
        /// Only distributions of type MICP react. They use the full propagation rule of the raw NMR
        /// handlers, matching on the distribution's Number. Unlike those handlers, no per-child
        /// results are recomputed here.
        /// </summary>
        private void MicpCutoffChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null && chartControl.DistributionType == DistributionType.Micp)
            {
                double c = chartControl.Cutoff;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var d in distributionChartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && d.Number == chartControl.Number))
                        {
                            if (d != chartControl) d.Cutoff = c;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormMicpCutoff = c;
            }
        }
        /// <summary>
        /// Same as MicpCutoffChanged, for the low cursor level.
        /// </summary>
        private void MicpLowVolumeSaturationChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null && chartControl.DistributionType == DistributionType.Micp)
            {
                double a = chartControl.LowCursorY;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var d in distributionChartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && d.Number == chartControl.Number))
                        {
                            if (d != chartControl) d.LowCursorY = a;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormMicpLowVolumeSaturation = a;
            }
        }
        /// <summary>
        /// Same as MicpCutoffChanged, for the high cursor level.
        /// </summary>
        private void MicpHighVolumeSaturationChanged(object sender, EventArgs e)
        {
            var chartControl = sender as DistributionChartControl;
            if (chartControl != null && chartControl.DistributionType == DistributionType.Micp)
            {
                double a = chartControl.HighCursorY;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(chartControl) != null;
                    var distributionChartControls = form.GetAllModalityControls().OfType<MicpDistributionModalityControl>().Select(mc => mc.DistributionChartControl);
                    foreach (var d in distributionChartControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && d.Number == chartControl.Number))
                        {
                            if (d != chartControl) d.HighCursorY = a;
                        }
                    }
                }
                CalculateNmrParameters();
                CalculateMicpParameters();
                CalculateResults();
                new UserFile().ProcessedDataFormMicpHighVolumeSaturation = a;
            }
        }
        /// <summary>
        /// The selected image tab propagates with the same within/across rule, matching image
        /// controls by Number. It changes no data, so nothing is recomputed.
        /// </summary>
        private void ImageTabClick(object sender, EventArgs e)
        {
            var imagesControl = sender as ImagesControl;
            if (imagesControl != null)
            {
                int numberSelected = imagesControl.NumberSelected;
                foreach (var form in GetProcessedDataForms())
                {
                    bool match = form.FindModalityControl(imagesControl) != null;
                    var imagesControls = form.GetAllModalityControls().OfType<ImagesModalityControl>().Select(mc => mc.ImagesControl);
                    foreach (var c in imagesControls)
                    {
                        if ((IsSynchronisedWithinGroups && IsSynchronisedAcrossGroups) ||
                            (IsSynchronisedWithinGroups && match) ||
                            (IsSynchronisedAcrossGroups && c.Number == imagesControl.Number))
                        {
                            if (c != imagesControl) c.NumberSelected = numberSelected;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// The facies and results windows pass the clicked chart series as the sender. Its name
        /// goes through the prefix match in SelectedProcessedDataForm to bring the matching child
        /// forward.
        /// </summary>
        private void SeriesOrPointSelected(object sender, EventArgs e)
        {
            var series = sender as Series;
            if (series != null) SelectedProcessedDataForm = series.Name;
        }
        /// <summary>
        /// Saves the window's bounds (the restore bounds if it is not in the normal state), its
        /// expression and its accumulate option. Clearing the property afterwards stops further
        /// feeding and lets the menu create a fresh window.
        /// </summary>
        private void NmrFaciesFormFormClosed(object sender, FormClosedEventArgs e)
        {
            var settings = new UserFile();
            settings.FaciesWindowBounds = NmrFaciesWindow.WindowState == FormWindowState.Normal ? NmrFaciesWindow.Bounds : NmrFaciesWindow.RestoreBounds;
            settings.FaciesSpecialParameter = NmrFaciesWindow.SpecialParameterExpression;
            settings.FaciesShowAccumulated = NmrFaciesWindow.ShowAccumulated;
            NmrFaciesWindow = null;
        }
        /// <summary>
        /// Switching the accumulated view needs the distributions resent in full.
        /// </summary>
        private void NmrFaciesAccumulatedChanged(object sender, EventArgs e)
        {
            CalculateNmrFacies();
        }
        /// <summary>
        /// A new expression only needs the special parameter re-evaluated for every child.
        /// </summary>
        private void NmrFaciesSpecialParameterExpressionChanged(object sender, EventArgs e)
        {
            CalculateNmrParameters();
        }
        private void MicpFaciesFormFormClosed(object sender, FormClosedEventArgs e)
        {
            var settings = new UserFile();
            settings.MicpFaciesWindowBounds = MicpFaciesWindow.WindowState == FormWindowState.Normal ? MicpFaciesWindow.Bounds : MicpFaciesWindow.RestoreBounds;
            settings.MicpFaciesSpecialParameter = MicpFaciesWindow.SpecialParameterExpression;
            settings.MicpFaciesShowAccumulated = MicpFaciesWindow.ShowAccumulated;
            MicpFaciesWindow = null;
        }
        private void MicpFaciesAccumulatedChanged(object sender, EventArgs e)
        {
            CalculateMicpFacies();
        }
        private void MicpFaciesSpecialParameterExpressionChanged(object sender, EventArgs e)
        {
            CalculateMicpParameters();
        }
        /// <summary>
        /// Clearing the property stops CalculateResults from feeding a closed window, and lets the
        /// menu or the T1 analysis open a new one.
        /// </summary>
        private void ResultsFormFormClosed(object sender, FormClosedEventArgs e)
        {
            ResultsWindow = null;
        }
        /// <summary>
        /// New axis expressions in the results window mean every child's point must be
        /// re-evaluated.
        /// </summary>
        private void ResultsFormAxisChanged(object sender, EventArgs e)
        {
            CalculateResults();
        }



        /// <summary>
        /// The chart is rendered as BMP into memory and loaded back as a bitmap for the clipboard.
        /// Both the stream and the bitmap are disposed once the clipboard call returns.
        /// </summary>
        private void CopyChartToClipboardClick(object sender, EventArgs e)
        {
            var chart = sender as Chart;
            if (chart != null)
            {
                using (var stream = new MemoryStream())
                {
                    chart.SaveImage(stream, ChartImageFormat.Bmp);
                    using (var bitmap = new Bitmap(stream)) Clipboard.SetImage(bitmap);
                }
            }
        }
        /// <summary>
        /// Suggests the chart's text as the file name. Cancelling skips saving, and an IO error is
        /// reported in a message box instead of propagating.
        /// </summary>
        private void SaveChartAsJpgClick(object sender, EventArgs e)
        {
            var chart = sender as Chart;
            if (chart != null)
            {
                var fullFilename = SaveDialog(chart.Text, "jpg");
                if (!String.IsNullOrWhiteSpace(fullFilename))
                {
                    try
                    {
                        chart.SaveImage(fullFilename, ChartImageFormat.Jpeg);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, "Saving JPG file " + fullFilename, MessageBoxButtons.OK);
                    }
                }
            }
        }
        /// <summary>
        /// The document is printed only if both the print dialog and the page setup dialog are
        /// confirmed. The chart is kept in printChart because the PrintPage handler receives only
        /// the document, not the chart.
        /// </summary>
        private void PrintChartClick(object sender, EventArgs e)
        {
            var chart = sender as Chart;
            if (chart != null)
            {
                MainPrintDocument.DocumentName = chart.Text;
                if (MainPrintDialog.ShowDialog() == DialogResult.OK && MainPageSetupDialog.ShowDialog() == DialogResult.OK)
                {
                    printChart = chart;
                    MainPrintDocument.Print();
                }
            }
        }



        /// <summary>
        /// Table events pass the table itself as the sender. Cells are joined with tabs and rows
        /// with CRLF, so {{"a","b"},{"c"}} becomes "a\tb\r\nc".
        /// </summary>
        private void CopyDataToClipboardClick(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null)
            {
                Clipboard.SetText(String.Join("\r\n", data.Select(row => String.Join("\t", row))));
            }
        }
        private void SaveDataAsXlsClick(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null)
            {
                // The first cell of the table is the suggested file name, so the table must have
                // at least one row with one cell.
                var fullFilename = SaveDialog(data[0][0], "xls");
                if (!String.IsNullOrWhiteSpace(fullFilename))
                {
                    try
                    {
                        // The writer takes an array of tables, and here it gets one with just this
                        // table.
                        ExcelWriter.WriteFile(fullFilename, new[] { data });
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, "Saving XLS file " + fullFilename, MessageBoxButtons.OK);
                    }
                }
            }
        }
        private void SaveDataAsXmlClick(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null)
            {
                // Same flow as SaveDataAsXlsClick, with the XML writer.
                var fullFilename = SaveDialog(data[0][0], "xml");
                if (!String.IsNullOrWhiteSpace(fullFilename))
                {
                    try
                    {
                        XmlWriter.WriteFile(fullFilename, new[] { data });
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, "Saving XML file " + fullFilename, MessageBoxButtons.OK);
                    }
                }
            }
        }
        private void PrintDataClick(object sender, EventArgs e)
        {
            var data = sender as string[][];

        }



        /// <summary>
        /// Draws a page with a two-line frame: the user name top left, the date and time top right,
        /// and two fixed footer strings bottom left and right. The stored chart is drawn into the
        /// rectangle between the header and footer and outlined.
        /// </summary>
        private void MainPrintDocumentPrintPage(object sender, PrintPageEventArgs e)
        {
            var user = Environment.UserName;
            var date = DateTime.Now.ToString("g", CultureInfo.CurrentCulture);
            var program = "Sample Instruments Ltd, " + ProgramNameAndVersion;
            var website = "www.sylenix.example";

            var font = new Font("Arial", 10);

            // Sizes are measured in the page's starting unit, the same one MarginBounds uses, so
            // they can be combined with the margins below.
            var userSize = e.Graphics.MeasureString(user, font);
            var dateSize = e.Graphics.MeasureString(date, font);
            var programSize = e.Graphics.MeasureString(program, font);
            var websiteSize = e.Graphics.MeasureString(website, font);

            e.Graphics.Clear(Color.White);

            e.Graphics.DrawString(user, font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top);
            e.Graphics.DrawString(date, font, Brushes.Black, e.MarginBounds.Right - dateSize.Width, e.MarginBounds.Top);
            e.Graphics.DrawString(program, font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Bottom - programSize.Height);
            e.Graphics.DrawString(website, font, Brushes.Black, e.MarginBounds.Right - websiteSize.Width, e.MarginBounds.Bottom - websiteSize.Height);
            font.Dispose();
            // The chart is drawn in device pixels. MarginBounds is in hundredths of an inch, so it
            // is scaled by DPI/100. On a 600 DPI printer a 100 margin becomes 600 pixels.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            float dpiX = e.Graphics.DpiX / 100.0f;
            float dpiY = e.Graphics.DpiY / 100.0f;

            var margins = e.MarginBounds;
            // The chart area starts below the header line and ends above the footer line. Its
            // height is the margin height less both text heights, and everything is scaled to
            // pixels.
            var bounds = new Rectangle((int)(margins.Left * dpiX), (int)((e.MarginBounds.Top + userSize.Height) * dpiY), (int)(e.MarginBounds.Width * dpiX), (int)((e.MarginBounds.Height - userSize.Height - programSize.Height) * dpiY));
            // If no chart was stored, only the empty outline is drawn.
            if (printChart != null)
                printChart.Printing.PrintPaint(e.Graphics, bounds);
            using (var pen = new Pen(Color.Black, 1)) e.Graphics.DrawRectangle(pen, bounds);
        }
    }
}
