/*
 * Shows a read-only grid of distribution rows with up to four summary values in a side panel, and
 * exports them through the context menu. Callers fill the grid with Add and Clear and set the
 * summary properties. Those properties are stored only as g4 text in read-only text boxes, and
 * their getters parse that text back. The menu handlers build string[][] tables with
 * GetDataAsTable, GetAllDataTables or GetAllDataAsTable, then send them to the clipboard,
 * ExcelWriter or XmlWriter. Every handler except the clipboard copy casts TopLevelControl to
 * MainForm, so the control must be hosted in one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;

namespace Deep {
    public partial class DistributionTableControl : UserControl {
        /// <summary>
        /// Suffixes Identification and picks, in GetAllDataAsTable, the complex chart whose Number
        /// equals this one.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// A Number of zero or less gives "Table"; 3 gives "Table.3".
        /// </summary>
        public string Identification => $@"Table{(Number > 0 ? $@".{Number}" : string.Empty)}";

        public string MultiplierName {
            get { return MultiplierLabel.Text; }
            set {
                // The grid's multiplier column header and the side-panel label always show the
                // same name, and the getter reads it back from the label.
                MultiplierColumn.HeaderText = MultiplierLabel.Text = value;
            }
        }

        public double LogMean {
            // Reads back the displayed text, so the result is the g4-rounded value: setting
            // 123.456 gives the text "123.5", which parses back as 123.5.
            get { return LogMeanTextBox.Text.Parse(double.NaN); }
            set {
                LogMeanTextBox.Text = value.ToString(@"g4", CultureInfo.CurrentCulture);
            }
        }

        public double MeanT2ms {
            get { return MeanT2msTextBox.Text.Parse(double.NaN); }
            set {
                MeanT2msTextBox.Text = value.ToString(@"g4", CultureInfo.CurrentCulture);
            }
        }

        public double MaxAccumulatedAmp {
            get { return MaxQmampTextBox.Text.Parse(double.NaN); }
            set {
                MaxQmampTextBox.Text = value.ToString(@"g4", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Like the other summary values, this is read back from the g4 text rather than kept as a
        /// field.
        /// </summary>
        public double MultiplierValue {
            get { return MultiplierTextBox.Text.Parse(double.NaN); }
            set {
                // A NaN multiplier hides both the label and the box. GetDataAsTable checks that
                // visibility to decide whether to export the multiplier.
                if (!double.IsNaN(value)) {
                    MultiplierTextBox.Text = value.ToString(@"g4", CultureInfo.CurrentCulture);
                    MultiplierLabel.Visible = MultiplierTextBox.Visible = true;
                }
                else {
                    MultiplierTextBox.Text = string.Empty;
                    MultiplierLabel.Visible = MultiplierTextBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds one table: a header row of column titles, then one row per grid row. Each of the
        /// first four data rows carries one label/value pair after its cells.
        /// </summary>
        string[][] GetDataAsTable() {
            var result = new List<string[]>();
            var row = new List<string>();
            for (var i = 0; i < TableDataGridView.Columns.Count; i++) {
                row.Add(TableDataGridView.Columns[i].HeaderText);
            }
            result.Add(row.ToArray());
            // Stops one short of Rows.Count, so the grid's last row is not exported. An empty grid
            // yields only the header row.
            for (var i = 0; i < TableDataGridView.Rows.Count - 1; i++) {
                row.Clear();
                for (var j = 0; j < TableDataGridView.Columns.Count; j++) {
                    // Add fills every cell, writing an empty string for a NaN multiplier, so rows
                    // it added have no null Value here.
                    row.Add(TableDataGridView.Rows[i].Cells[j].Value.ToString());
                }
                // Summaries are attached by row index. With fewer than four exported rows, those
                // at the missing indices are not written.
                switch (i) {
                    case 0:
                        row.Add(LogMeanLabel.Text);
                        row.Add(LogMeanTextBox.Text);
                        break;
                    case 1:
                        row.Add(MeanT2msLabel.Text);
                        row.Add(MeanT2msTextBox.Text);
                        break;
                    case 2:
                        row.Add(MaxQmampLabel.Text);
                        row.Add(MaxQmampTextBox.Text);
                        break;
                    case 3:
                        if (MultiplierTextBox.Visible) {
                            row.Add(MultiplierLabel.Text);
                            row.Add(MultiplierTextBox.Text);
                        }
                        break;
                }
                result.Add(row.ToArray());
            }
            return result.ToArray();
        }

        /// <summary>
        /// One table per processed-data form that has a distribution table control. Each table
        /// starts with a one-cell row holding the form's Identification.
        /// </summary>
        string[][][] GetAllDataTables() {
            var result = new List<string[][]>();
            foreach (var form in ((MainForm) TopLevelControl).GetProcessedDataForms()) {
                // Only the first distribution table control of each form is used, whatever its
                // Number.
                var distributionTableControl = form.GetAllModalityControls().OfType<DistributionTableModalityControl>().Select(mc => mc.DistributionTableControl).FirstOrDefault();
                if (distributionTableControl != null) {
                    result.Add(new[] {new[] {form.Identification}}.Concat(distributionTableControl.GetDataAsTable()).ToArray());
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one wide sheet per processed-data form. Its column groups are laid out left to
        /// right: raw series (3 columns), chart parameters (3), the distribution grid (one per grid
        /// column), distribution parameters with summaries (3), fitted data (5), then 3 for each
        /// other-parameters control.
        /// </summary>
        string[][][] GetAllDataAsTable() {
            var result = new List<string[][]>();
            foreach (var form in ((MainForm) TopLevelControl).GetProcessedDataForms()) {
                // Only the raw series is matched to this control's Number. Every other block takes
                // the first control of its kind in the form.
                var complexChartControl = form.GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Select(mc => mc.ComplexChartControl).FirstOrDefault(c => c.Number == Number);
                // A missing control becomes an empty array, so its column group is padded with
                // empty cells on every row.
                var seriesData = (complexChartControl == null ? new Tuple<double, Complex>[0] : complexChartControl.GetRawData()).Select(t => new {seconds = t.Item1, complex = t.Item2}).ToArray();
                var paramData = (complexChartControl == null ? new Tuple<string, string, string>[0] : complexChartControl.GetParameters()).Select(t => new {name = t.Item1, value = t.Item2, unit = t.Item3}).ToArray();
                var distributionChartControl = form.GetAllModalityControls().OfType<NmrDistributionModalityControl>().Select(mc => mc.DistributionChartControl).FirstOrDefault();
                var distParamData = (distributionChartControl == null ? new Tuple<string, string, string>[0] : distributionChartControl.GetParameters()).Select(t => new {name = t.Item1, value = t.Item2, unit = t.Item3}).ToArray();
                var fittedNmrChartControl = form.GetAllModalityControls().OfType<DistributedFitModalityControl>().Select(mc => mc.FittedChartControl).FirstOrDefault();
                var fittedData = (fittedNmrChartControl == null ? new Tuple<double, Complex, double>[0] : fittedNmrChartControl.GetDataAndFitted()).Select(t => new { seconds = t.Item1, complex = t.Item2, fit = t.Item3 }).ToArray();
                var distributionTableControl = form.GetAllModalityControls().OfType<DistributionTableModalityControl>().Select(mc => mc.DistributionTableControl).FirstOrDefault();
                var otherParametersControls = form.GetAllModalityControls().OfType<OtherParametersModalityControl>().Select(mc => mc.OtherParametersControl).ToArray();

                var rows = new List<string[]>();
                var row = new List<string>();
                row.Add(form.Identification);
                rows.Add(row.ToArray());
                row.Clear();
                // The header covers the series and parameter groups with six cells. The three
                // empty cells added next head the distribution parameter group.
                row.AddRange(new[] { "Time (s)", "Real", "Imag", "Pars", "", "" });
                if (distributionTableControl != null) {
                    for (var i = 0; i < distributionTableControl.TableDataGridView.Columns.Count; i++) {
                        row.Add(distributionTableControl.TableDataGridView.Columns[i].HeaderText);
                    }
                }
                row.AddRange(new[] { "", "", "", "Seconds", "Real", "Imaginary", "Residual", "Fit" });
                for (var i = 0; i < otherParametersControls.Length; i++) {
                    row.AddRange(new[] { otherParametersControls[i].TypeName, "", "" });
                }
                rows.Add(row.ToArray());

                // Each block is stacked side by side, so the row count is the longest of them (the
                // distribution parameters with their four summary rows, and each other-parameters
                // block included); shorter blocks are padded with empty cells to keep later
                // columns aligned.
                var maxCount = new[] { seriesData.Length, paramData.Length, distParamData.Length + (distributionTableControl == null ? 0 : 4), fittedData.Length, distributionTableControl == null ? 0 : distributionTableControl.TableDataGridView.Rows.Count - 1 }.Concat(otherParametersControls.Select(m => m.GetParameters().Length)).Max();
                for (var i = 0; i < maxCount; i++) {
                    row.Clear();
                    if (i < seriesData.Length) {
                        row.AddRange(new[] { seriesData[i].seconds.ToString(CultureInfo.CurrentCulture), seriesData[i].complex.Real.ToString(CultureInfo.CurrentCulture), seriesData[i].complex.Imaginary.ToString(CultureInfo.CurrentCulture) });
                    }
                    else {
                        row.AddRange(new[] { "", "", "" });
                    }
                    if (i < paramData.Length) {
                        row.AddRange(new[] { paramData[i].name, paramData[i].value, paramData[i].unit });
                    }
                    else {
                        row.AddRange(new[] { "", "", "" });
                    }
                    if (distributionTableControl != null) {
                        for (var j = 0; j < distributionTableControl.TableDataGridView.Columns.Count; j++) {
                            if (i < distributionTableControl.TableDataGridView.Rows.Count - 1) {
                                // The distribution grid is read directly from the other form's
                                // control, skipping its last row as GetDataAsTable does.
                                row.Add(distributionTableControl.TableDataGridView.Rows[i].Cells[j].Value.ToString());
                            }
                            else {
                                row.Add("");
                            }
                        }
                    }
                    if (i < distParamData.Length) {
                        row.AddRange(new[] { distParamData[i].name, distParamData[i].value, distParamData[i].unit });
                    }
                    else if (i == distParamData.Length && distributionTableControl != null) {
                        // Labels come from this control, while values come from the form's
                        // control. The values were parsed from g4 text, so they are already
                        // rounded.
                        row.AddRange(new[] { LogMeanLabel.Text, distributionTableControl.LogMean.ToString(CultureInfo.CurrentCulture), "" });
                    }
                    else if (i == distParamData.Length + 1 && distributionTableControl != null) {
                        row.AddRange(new[] { MeanT2msLabel.Text, distributionTableControl.MeanT2ms.ToString(CultureInfo.CurrentCulture), "" });
                    }
                    else if (i == distParamData.Length + 2 && distributionTableControl != null) {
                        row.AddRange(new[] { MaxQmampLabel.Text, distributionTableControl.MaxAccumulatedAmp.ToString(CultureInfo.CurrentCulture), "" });
                    }
                    else if (i == distParamData.Length + 3 && distributionTableControl != null && !double.IsNaN(distributionTableControl.MultiplierValue)) {
                        row.AddRange(new[] { MultiplierLabel.Text, distributionTableControl.MultiplierValue.ToString(CultureInfo.CurrentCulture), "" });
                    }
                    else {
                        row.AddRange(new[] { "", "", "" });
                    }
                    if (i < fittedData.Length) {
                        // Residual is the real part minus the fit: a real part of 1.2 with a fit
                        // of 1.0 gives about 0.2.
                        row.AddRange(new[] { fittedData[i].seconds.ToString(CultureInfo.CurrentCulture), fittedData[i].complex.Real.ToString(CultureInfo.CurrentCulture), fittedData[i].complex.Imaginary.ToString(CultureInfo.CurrentCulture), (fittedData[i].complex.Real - fittedData[i].fit).ToString(CultureInfo.CurrentCulture), fittedData[i].fit.ToString(CultureInfo.CurrentCulture) });
                    }
                    else {
                        row.AddRange(new[] { "", "", "", "", "" });
                    }
                    for (var j = 0; j < otherParametersControls.Length; j++) {
                        // Re-reads each control's parameters on every row. Missing rows are padded
                        // with three empty cells so later blocks stay aligned.
                        var otherParameters = otherParametersControls[j].GetParameters().Select(t => new { name = t.Item1, value = t.Item2, unit = t.Item3 }).ToArray();
                        if (i < otherParameters.Length) {
                            row.AddRange(new[] { otherParameters[i].name, otherParameters[i].value, otherParameters[i].unit });
                        }
                        else {
                            row.AddRange(new[] { "", "", "" });
                        }
                    }
                    rows.Add(row.ToArray());
                }
                result.Add(rows.ToArray());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Arguments match the designer's column order. Doubles stay numeric and show through the
        /// grid's G4 default cell format.
        /// </summary>
        public void Add(double milliseconds, double amp, double accumulated, double normalised, double accumulatedNormalised, double scaledAmp, double logTime, double logTimesAmp) {
            // A NaN multiplier is stored as an empty string, so the multiplier column shows a
            // blank.
            TableDataGridView.Rows.Add(milliseconds, amp, accumulated, normalised, accumulatedNormalised, !double.IsNaN(scaledAmp) ? scaledAmp.ToString(CultureInfo.CurrentCulture) : "", logTime, logTimesAmp);
        }

        public void Clear() {
            TableDataGridView.Rows.Clear();
        }

        void CopyTableToClipboardMenuItemClick(object sender, EventArgs e) {
            // Tab-separated cells on CRLF-separated lines.
            Clipboard.SetText(string.Join("\r\n", from row in GetDataAsTable() select string.Join("\t", row)));
        }

        void SaveTableAsXlsFormatMenuItemClick(object sender, EventArgs e) {
            var mainForm = (MainForm) TopLevelControl;
            // Nothing is written when the returned path is null or empty.
            var path = mainForm.SaveDialog("Table", "xls");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    // The writers take an array of tables, so the single table is wrapped in a
                    // one-element array.
                    ExcelWriter.WriteFile(path, new[] { GetDataAsTable() });
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XLS file " + path);
                }
            }
        }

        void SaveTableAsXmlFormatMenuItemClick(object sender, EventArgs e) {
            var mainForm = (MainForm) TopLevelControl;
            var path = mainForm.SaveDialog("Table", "xml");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    XmlWriter.WriteFile(path, new[] { GetDataAsTable() });
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XML file " + path);
                }
            }
        }

        void SaveXlsMenuItemClick(object sender, EventArgs e) {
            // Writes one table per form, as built by GetAllDataTables.
            var path = ((MainForm) TopLevelControl).SaveDialog("AllTables", "xls");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    ExcelWriter.WriteFile(path, GetAllDataTables());
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XLS file " + path);
                }
            }
        }

        void SaveXmlMenuItemClick(object sender, EventArgs e) {
            var path = ((MainForm) TopLevelControl).SaveDialog("AllTables", "xml");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    XmlWriter.WriteFile(path, GetAllDataTables());
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XML file " + path);
                }
            }
        }

        void SaveAllAsXlsMenuItemClick(object sender, EventArgs e) {
            // Writes the per-form wide sheets built by GetAllDataAsTable.
            var path = ((MainForm) TopLevelControl).SaveDialog("All", "xls");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    ExcelWriter.WriteFile(path, GetAllDataAsTable());
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XLS file " + path);
                }
            }
        }

        void SaveAllAsXmlMenuItemClick(object sender, EventArgs e) {
            // Same as the XLS handler above, but written through XmlWriter.
            var path = ((MainForm) TopLevelControl).SaveDialog("All", "xml");
            if (!string.IsNullOrEmpty(path)) {
                try {
                    XmlWriter.WriteFile(path, GetAllDataAsTable());
                }
                catch (IOException error) {
                    MessageBox.Show(error.Message, @"Saving XML file " + path);
                }
            }
        }

    }
}
