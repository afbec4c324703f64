/*
 * Shows named fractions as labelled points of the single "Xrd" series and turns the context-menu
 * commands into public events that a host handles. Points are added one at a time with AddData,
 * looked up by label with GetData and emptied with ClearData. Each menu click raises its matching
 * event only when something has subscribed. Chart commands pass the Chart control itself as
 * sender, while data commands pass a freshly built string table, so handlers must cast sender
 * according to the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

namespace Deep {
   public partial class XrayDiffractionChartControl : System.Windows.Forms.UserControl {

      public event EventHandler CopyChartToClipboardClick;
      public event EventHandler SaveChartAsJpgClick;
      public event EventHandler PrintChartClick;
      public event EventHandler CopyDataToClipboardClick;
      public event EventHandler SaveDataAsXlsClick;
      public event EventHandler SaveDataAsXmlClick;
      public event EventHandler PrintDataClick;

      private Series XrayDiffractionSeries {
         get { return XrayDiffractionChart.Series["Xrd"]; }
      }

      /// <summary>
      /// Builds rows for export: row one holds only Identification, row two the column headers,
      /// then one two-cell row per point in series order. For example, label "A" with value 0.25
      /// gives {"A", "0.25"}, with the number formatted in the current culture, so the decimal
      /// separator follows the user's settings.
      /// </summary>
      private string[][] GetDataAsTable() {
         var table = new List<string[]>();
         table.Add(new[] { Identification });                                    // name
         table.Add(new[] { "Names", "Fractions" });
         foreach (DataPoint point in XrayDiffractionSeries.Points) {
            table.Add(new[] {
               point.AxisLabel,
               point.YValues[0].ToString(System.Globalization.CultureInfo.CurrentCulture),
            });
         }
         return table.ToArray();
      }

      public int Number { get; set; }

      /// <summary>
      /// Number 0 or below gives "XRD"; Number 3 gives "XRD.3".
      /// </summary>
      public string Identification {
         get {
            return ("XRD" + (Number > 0 ? "." + Number : string.Empty));
         }
      }

      // Constructors
      //
      public XrayDiffractionChartControl() {
         InitializeComponent();
      }


      // Public methods
      //
      public double GetData(string name) {
         // Linear scan for the first point whose label matches, ignoring case; NaN signals that no
         // label matched.
         int i = 0;
         while ((i < XrayDiffractionSeries.Points.Count) && !XrayDiffractionSeries.Points[i].AxisLabel.Equals(name,
            StringComparison.OrdinalIgnoreCase)) ++i;
         if (i >= XrayDiffractionSeries.Points.Count) return Double.NaN;
         return (XrayDiffractionSeries.Points[i].YValues[0]);
      }

      public void AddData(string name, double fraction, string unit) {
         // The decimal cast throws OverflowException for NaN, infinities and magnitudes beyond
         // decimal's range, so those values are stored as a NaN point under the same label instead
         // of failing.
         try {
            XrayDiffractionSeries.Points.AddXY(name, (decimal)fraction);
         }
         catch (OverflowException) {
            XrayDiffractionSeries.Points.AddXY(name, Double.NaN);
         }
      }

      public void ClearData() {
         XrayDiffractionSeries.Points.Clear();
      }


      // Event handlers
      //
      private void CopyChartToClipboardMenuItemClick(object sender, EventArgs e) {
         if (CopyChartToClipboardClick != null) {
            CopyChartToClipboardClick(XrayDiffractionChart, EventArgs.Empty);
         }
      }

      private void SaveChartAsJpgMenuItemClick(object sender, EventArgs e) {
         if (SaveChartAsJpgClick != null) {
            // The title text is set just before raising the event, so the saved or printed chart
            // carries the current Identification.
            XrayDiffractionChart.Text = this.Identification; /* For legend */
            SaveChartAsJpgClick(XrayDiffractionChart, EventArgs.Empty);
         }
      }

      private void PrintChartMenuItemClick(object sender, EventArgs e) {
         if (PrintChartClick != null) {
            XrayDiffractionChart.Text = this.Identification; /* For legend */
            PrintChartClick(XrayDiffractionChart, EventArgs.Empty);
         }
      }

      private void CopyDataToClipboardMenuItemClick(object sender, EventArgs e) {
         if (CopyDataToClipboardClick != null) {
            CopyDataToClipboardClick(GetDataAsTable(), EventArgs.Empty);
         }
      }

      private void SaveDataAsXlsMenuItemClick(object sender, EventArgs e) {
         if (SaveDataAsXlsClick != null) {
            SaveDataAsXlsClick(GetDataAsTable(), EventArgs.Empty);
         }
      }

      private void SaveDataAsXmlMenuItemClick(object sender, EventArgs e) {
         if (SaveDataAsXmlClick != null) {
            SaveDataAsXmlClick(GetDataAsTable(), EventArgs.Empty);
         }
      }

      private void PrintDataMenuItemClick(object sender, EventArgs e) {
         if (PrintDataClick != null) {
            PrintDataClick(GetDataAsTable(), EventArgs.Empty);
         }
      }

      // Protected methods
      //
      protected override void Dispose(bool disposing) {
         if (disposing && components != null) components.Dispose();
         base.Dispose(disposing);
      }
   }
}
