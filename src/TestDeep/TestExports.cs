/*
 * Checks each export route of the NMR chart, the distribution table and the spreadsheet writer by
 * reading the output back: XLS through NPOI, XML through LINQ to XML by local element name, the
 * JPG through a Bitmap, and text from the clipboard. Each UI test starts the main window with
 * default settings and loads a sample written by Driver. It then picks the export from a panel's
 * context menu, and Driver answers the save dialog with a path in a fresh temporary folder.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Deep;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestExports
    {
        /// <summary>
        /// The dialog answer is armed before the click, because its timer must already be running
        /// when the save dialog opens inside the menu click. If it were armed afterwards, it would
        /// wait for a dialog that has already closed.
        /// </summary>
        static void Export(ContextMenuStrip menu, string item, string path)
        {
            Driver.AnswerFileDialog(path);
            Driver.ClickMenu(menu.Items, item);
        }

        /// <summary>
        /// The NMR chart's menu saves its data as XLS and XML and the chart as a JPG, and
        /// copies them to the clipboard, each holding what the chart holds.
        /// </summary>
        [Test]
        public void TestExportsHoldTheChartData()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                var sample = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(100, 0.005))).Single();
                var chart = Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
                // The real part of the first raw point is the value that every export is checked
                // against, at the first data row of each output.
                var first = chart.GetRawData()[0].Item2.Real;
                var menu = Driver.Field<ContextMenuStrip>(chart, "OptionsContextMenu");

                Export(menu, "SaveDataAsXlsMenuItem", Path.Combine(folder, "data.xls"));
                using (var stream = File.OpenRead(Path.Combine(folder, "data.xls")))
                {
                    var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.AreEqual("core1.1.NMR.1", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.AreEqual("Real", sheet.GetRow(2).GetCell(1).StringCellValue);
                    Assert.AreEqual(first, sheet.GetRow(3).GetCell(1).NumericCellValue, 1e-9);
                    // The default sample holds 100 points, so the sheet has 103 rows: the title in
                    // row 0, column headings in row 2, and data rows from row 3 on (3 + 100 =
                    // 103).
                    Assert.AreEqual(103, sheet.LastRowNum + 1);
                }

                Export(menu, "SaveDataAsXmlMenuItem", Path.Combine(folder, "data.xml"));
                // Rows are matched by local name so the check does not depend on the writer's XML
                // namespace. The second Data element of row 3 is the Real column, parsed with the
                // invariant culture.
                var rows = XDocument.Load(Path.Combine(folder, "data.xml")).Descendants().Where(e => e.Name.LocalName == "Row").ToArray();
                Assert.AreEqual(103, rows.Length);
                Assert.AreEqual(first, double.Parse(rows[3].Descendants().Where(e => e.Name.LocalName == "Data").ElementAt(1).Value, CultureInfo.InvariantCulture), 1e-9);

                Export(menu, "SaveChartAsJpgMenuItem", Path.Combine(folder, "chart.jpg"));
                using (var image = new Bitmap(Path.Combine(folder, "chart.jpg")))
                    Assert.AreEqual(Driver.ChartOf(chart).Size, image.Size);

                Driver.ClickMenu(menu.Items, "CopyDataToClipboardMenuItem");
                // The clipboard text follows the sheet layout, with lines split on CRLF and cells
                // on tabs. The number is written in the current culture, so the expected text is
                // formatted the same way.
                var lines = Clipboard.GetText().Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                Assert.AreEqual("core1.1.NMR.1", lines[0]);
                Assert.AreEqual(first.ToString(CultureInfo.CurrentCulture), lines[3].Split('\t')[1]);
                // Mono's clipboard keeps no image to read back; the copy must not fail reading the
                // chart's bitmap.
                Assert.DoesNotThrow(() => Driver.ClickMenu(menu.Items, "CopyChartToClipboardMenuItem"));
            }
        }

        /// <summary>
        /// The distribution table copies its rows to the clipboard and saves them, alone
        /// or with every sample's panels, as XLS and XML.
        /// </summary>
        [Test]
        public void TestDistributionTableExports()
        {
            var folder = Driver.NewFolder();
            using (var main = Driver.Start())
            {
                var sample = Driver.LoadNmr(main, Driver.WriteSample(folder, "core1", Driver.Decay(100, 0.005))).Single();
                var chart = Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
                // With 20 fit points, the table copies as a heading line plus 20 rows, 21 lines in
                // all, and the last T2 is 10000 ms.
                Driver.AnswerDialog<FittingParametersForm>(f => { f.InversionMethod = InversionMethod.Smoothing; f.NumberOfFitPoints = 20; });
                Driver.ClickMenu(Driver.Field<ContextMenuStrip>(chart, "OptionsContextMenu").Items, "DistributedExponentialMenuItem");
                var table = Driver.Panel<DistributionTableModalityControl>(sample).DistributionTableControl;
                var menu = Driver.Field<ContextMenuStrip>(table, "TableContextMenu");

                Driver.ClickMenu(menu.Items, "CopyTableToClipboardMenuItem");
                var lines = Clipboard.GetText().Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                Assert.AreEqual("T2(ms)", lines[0].Split('\t')[0]);
                Assert.AreEqual(21, lines.Length);
                Assert.AreEqual(10000, double.Parse(lines[20].Split('\t')[0]), 1e-6);

                Export(menu, "SaveTableAsXlsFormatMenuItem", Path.Combine(folder, "table.xls"));
                using (var stream = File.OpenRead(Path.Combine(folder, "table.xls")))
                    Assert.AreEqual(21, new HSSFWorkbook(stream).GetSheetAt(0).LastRowNum + 1);

                Export(menu, "SaveAllAsXmlMenuItem", Path.Combine(folder, "all.xml"));
                var rows = XDocument.Load(Path.Combine(folder, "all.xml")).Descendants().Where(e => e.Name.LocalName == "Row").ToArray();
                // The all-panels XML opens with the sample's name as its first row.
                Assert.AreEqual("core1.1", rows[0].Value);
                Assert.AreEqual(102, rows.Length);
            }
        }

        /// <summary>
        /// Cells that read as numbers are written as numbers, other text as text, and blank cells
        /// are left out.
        /// </summary>
        [Test]
        public void TestXlsCellKinds()
        {
            var path = Path.Combine(Driver.NewFolder(), "kinds.xls");
            // The argument is sheets of rows of cells: one sheet holding one row of three cells,
            // which are text, a blank and a numeric string.
            ExcelWriter.WriteFile(path, new[] { new[] { new[] { "name", "", "1.5" } } });
            using (var stream = File.OpenRead(path))
            {
                var row = new HSSFWorkbook(stream).GetSheetAt(0).GetRow(0);
                Assert.AreEqual(CellType.String, row.GetCell(0).CellType);
                Assert.IsNull(row.GetCell(1));
                Assert.AreEqual(1.5, row.GetCell(2).NumericCellValue);
            }
        }
    }
}
