/*
 * Builds database fixtures on disk and checks the database dialog and the database layer against
 * them. FillDatabase creates a fresh database and fills it, and OpenDialog stores that folder in
 * UserFile before it builds and shows the dialog. The dialog tests then press buttons through
 * Click, which pumps messages after each press so the grid is refreshed before the asserts run.
 * Other tests call Database directly to check link traversal, filter matching and sort codes, and
 * the last one loads the filled group through the main form. Database.DatabasePath is shared
 * static state, so every test sets it, directly or through FillDatabase, before it touches the
 * database.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestLoadDb
    {
        /// <summary>
        /// A new database holding the group "well A" (an NMR set with its parameter, environment
        /// and history, a MICP set, X-ray fractions, an image and core parameters) and the empty
        /// groups "well B" and "plug C"; returns the database's folder.
        /// </summary>
        static string FillDatabase()
        {
            // CreateDatabase returns an empty string on success, and the assert stops the fixture
            // early if creation fails.
            var folder = Path.Combine(Driver.NewFolder(), "db");
            Assert.AreEqual("", Database.CreateDatabase(folder));
            // Every later Database call in the fixture works on the database at this path.
            Database.DatabasePath = folder;
            // The arrays run in parallel, one entry per group. The returned id is the parent that
            // AddContents uses below.
            int wellA = Database.AddGroup(new[] { "well A" }, new[] { "core" }, new[] { "first well" }, new[] { 45000.5 });
            // Two groups are added in one call, and neither is linked to any contents. The filter
            // test relies on plug C's type "plug" to drop it under a "CORE" filter.
            Database.AddGroup(new[] { "well B", "plug C" }, new[] { "core", "plug" }, new[] { "second", "third" }, new[] { 45001.0, 45002 });

            // Makes twenty points, with x = i × 200 (200 to 4000) and y = 100·e^(-0.1·i). The load
            // test reads the first point back as 0.0002 and 100·e^(-0.1).
            int nmr = Database.SaveDataToDatabase(Enumerable.Range(1, 20).Select(i => Tuple.Create(i * 200.0, 100 * Math.Exp(-i * 0.1), 1.0)).ToArray(), "CPMG", "");
            Database.AddParameters(nmr, new[] { "TAU" }, new[] { 100.0 }, new[] { "us" });
            Database.AddEnvironment(nmr, new[] { "temp" }, new[] { "35" });
            Database.AddHistory(nmr, new[] { "acquired" });

            // Makes ten points, with x = 10^(0.3·i − 1) (0.1 up to about 50) and y = 1 + i. The
            // load test counts these ten points in the MICP panel.
            int micp = Database.SaveDataToDatabase(Enumerable.Range(0, 10).Select(i => Tuple.Create(Math.Pow(10, i * 0.3 - 1), 1.0 + i, 0.0)).ToArray(), "intrusion", "");
            // Only the set id and "micp" are given here. The load test then finds this set in the
            // MICP panel with its Threshold parameter.
            Database.UpdateData(null, "micp", null, double.NaN, new[] { micp }, null, null, null);
            Database.AddParameters(micp, new[] { "Threshold" }, new[] { 150.0 }, new[] { "psi" });

            // The X-ray set holds no points, so its only value is the Quartz parameter added next.
            int xrd = Database.AddData(new[] { "minerals" }, new[] { "xrd" }, new[] { "" }, new[] { 0.0 });
            Database.AddParameters(xrd, new[] { "Quartz" }, new[] { 45.5 }, new[] { "%" });

            // A blank 4 × 3 bitmap is saved into the database folder so the image set has a real
            // file to point at.
            using (var bitmap = new Bitmap(4, 3)) bitmap.Save(Path.Combine(folder, "top.bmp"), ImageFormat.Bmp);
            int image = Database.AddData(new[] { "pictures" }, new[] { "image" }, new[] { "" }, new[] { 0.0 });
            // Image_Directory and Image_1 together name the bitmap, and the load test expects
            // exactly one image tab from them.
            Database.AddParameters(image, new[] { "Image_Directory", "Image_1" }, new[] { folder, "top.bmp" }, new[] { "", "" });

            int core = Database.AddData(new[] { "lab" }, new[] { "core" }, new[] { "" }, new[] { 0.0 });
            Database.AddParameters(core, new[] { "Porosity" }, new[] { 21.3 }, new[] { "p.u." });

            var sets = new[] { nmr, micp, xrd, image, core };
            // The zero in each row of the second array means the row links no group, only the data
            // set. The data-only groups test uses the same convention the other way round.
            Database.AddContents(wellA, sets, new int[sets.Length]);
            return folder;
        }

        /// <summary>
        /// Reads the dialog's private grid by its field name.
        /// </summary>
        static DataGridView Groups(DatabaseDialogForm dialog)
        {
            return Driver.Field<DataGridView>(dialog, "DatabaseDataGridView");
        }

        static string[] Names(DatabaseDialogForm dialog)
        {
            // Column 1 of each row holds the group name, and the names come back in grid order.
            return Groups(dialog).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
        }

        static DatabaseDialogForm OpenDialog(string folder)
        {
            // The path is saved before the dialog is built, because the Change test sees the
            // dialog list the groups of whatever folder is stored here.
            new UserFile().DatabaseDialogDatabasePathName = folder;
            var dialog = new DatabaseDialogForm(SystemIcons.Application);
            dialog.Show();
            // Lets the handlers queued by Show run, so the grid is filled before any assert.
            Application.DoEvents();
            return dialog;
        }

        static void Click(DatabaseDialogForm dialog, string button)
        {
            Driver.Field<Button>(dialog, button).PerformClick();
            // Pumps messages so the dialogs answered through Driver and the grid refresh complete
            // before the caller checks the result.
            Application.DoEvents();
        }

        /// <summary>
        /// Modify's filters narrow the list, Delete removes the selected group with
        /// its contents, and the contents tooltip lists a group's data sets.
        /// </summary>
        [Test]
        public void TestFilterDeleteAndContents()
        {
            // The Modify step below writes filter flags into UserFile, so the test starts from
            // cleared settings rather than from another test's filters.
            TestSettings.Clear();
            using (var dialog = OpenDialog(FillDatabase()))
            {
                var grid = Groups(dialog);
                // Cell (5, 0) is the contents column of the first row, which is well A. Raising
                // the mouse-enter handler fills the tooltip that the next line reads.
                Driver.Raise(grid, "OnCellMouseEnter", new DataGridViewCellEventArgs(5, 0));
                StringAssert.Contains("D: CPMG\tNMR", Driver.Field<ToolTip>(dialog, "DataGridViewToolTip").GetToolTip(grid));

                // The answer is queued before Modify opens the filter form. The upper-case "CORE"
                // still keeps both "core" groups.
                Driver.AnswerDialog<DatabaseFilterForm>(f => { f.TypeFilterEnabled = true; f.TypeFilter = "CORE"; });
                Click(dialog, "ModifyButton");
                CollectionAssert.AreEqual(new[] { "well A", "well B" }, Names(dialog));
                Assert.IsTrue(new UserFile().DatabaseDialogTypeFilterEnabled);

                grid.Rows[0].Selected = true;
                // Queues the answer to the confirmation that Delete shows.
                Driver.AnswerMessageBox();
                Click(dialog, "DeleteButton");
                CollectionAssert.AreEqual(new[] { "well B" }, Names(dialog));
                // Well A was the first group added, so its id is 1, and none of its contents rows
                // are left.
                Assert.IsEmpty(Database.SearchContents(true, false, false, false, null, new[] { 1 }, null, null, null));
                // All five data sets remain, so deleting a group removes its link rows but not the
                // sets they pointed to.
                Assert.AreEqual(5, Database.SearchData(true, false, false, false, false, null, null, null, null, null).Length);
            }
        }

        /// <summary>
        /// New makes an empty database and lists it, New over an existing one
        /// refuses with a message, and Change goes to another database and keeps it.
        /// </summary>
        [Test]
        public void TestNewAndChangeDatabase()
        {
            TestSettings.Clear();
            var filled = FillDatabase();
            using (var dialog = OpenDialog(filled))
            {
                var browser = Driver.Field<FolderBrowserDialog>(dialog, "DatabaseFolderBrowserDialog");
                var created = Path.Combine(Driver.NewFolder(), "new");
                // Each folder answer is queued before the button that opens the browser.
                Driver.AnswerFolderDialog(browser, created);
                Click(dialog, "NewButton");
                // The created database is an AMR.DB file next to a files folder.
                Assert.IsTrue(File.Exists(Path.Combine(created, "AMR.DB")));
                Assert.IsTrue(Directory.Exists(Path.Combine(created, "files")));
                Assert.AreEqual(created, Database.DatabasePath);
                Assert.IsEmpty(Names(dialog));
                Assert.AreEqual(created, new UserFile().DatabaseDialogDatabasePathName);

                Driver.AnswerFolderDialog(browser, filled);
                // New over the filled folder shows a message, and this queued answer dismisses it.
                Driver.AnswerMessageBox();
                Click(dialog, "NewButton");
                // The refused New leaves the current database where it was.
                Assert.AreEqual(created, Database.DatabasePath);

                Driver.AnswerFolderDialog(browser, filled);
                Click(dialog, "ChangeButton");
                // The three groups are well A, well B and plug C.
                Assert.AreEqual(3, Names(dialog).Length);
                Assert.AreEqual(filled, new UserFile().DatabaseDialogDatabasePathName);
            }
        }

        /// <summary>
        /// A group's data-only groups are found through its links: a group reached by two
        /// branches comes once, a group of data alone is itself, and a cycle ends; a contents row
        /// changed by its id links elsewhere.
        /// </summary>
        [Test]
        public void TestDataOnlyGroups()
        {
            var folder = Path.Combine(Driver.NewFolder(), "db");
            Database.CreateDatabase(folder);
            Database.DatabasePath = folder;
            // Creates six groups, g1 to g6, whose ids are held in g[0] to g[5].
            int[] g = Enumerable.Range(1, 6).Select(i => Database.AddGroup(new[] { "g" + i }, new[] { "" }, new[] { "" }, new[] { 0.0 })).ToArray();
            int data = Database.AddData(new[] { "d" }, new[] { "core" }, new[] { "" }, new[] { 0.0 });
            // A data id of 0 makes each row a link to the group in the third array. The links
            // built here are g[0] → g[1] and g[2], g[1] → g[2], g[2] → the data set, and the cycle
            // g[4] ↔ g[5].
            Database.AddContents(g[0], new[] { 0, 0 }, new[] { g[1], g[2] });
            int link = Database.AddContents(g[1], new[] { 0 }, new[] { g[2] });
            Database.AddContents(g[2], new[] { data }, new[] { 0 });
            Database.AddContents(g[4], new[] { 0 }, new[] { g[5] });
            Database.AddContents(g[5], new[] { 0 }, new[] { g[4] });

            // g[2] is reached both directly and through g[1], yet it is listed only once.
            CollectionAssert.AreEqual(new[] { g[2] }, Database.GetDataOnlyGroups(g[0]));
            CollectionAssert.AreEqual(new[] { g[3] }, Database.GetDataOnlyGroups(g[3]));
            // The cycle between g[4] and g[5] holds no data, and the search ends with an empty
            // result.
            Assert.IsEmpty(Database.GetDataOnlyGroups(g[4]));

            // Changing the row held in link turns g[1] → g[2] into g[1] → g[3]. g[0] then reaches
            // g[2] directly and g[3] through g[1], and AreEquivalent leaves their order open.
            Database.UpdateContents(0, 0, g[3], new[] { link }, null, null);
            CollectionAssert.AreEquivalent(new[] { g[2], g[3] }, Database.GetDataOnlyGroups(g[0]));
        }

        /// <summary>
        /// Filters match as LIKE patterns without regard to case, quotes included, and the order
        /// codes sort by their column, negative ones descending.
        /// </summary>
        [Test]
        public void TestSearchFiltersAndOrder()
        {
            var folder = Path.Combine(Driver.NewFolder(), "db");
            Database.CreateDatabase(folder);
            Database.DatabasePath = folder;
            // The dates 3, 1 and 2 give the three groups distinct sort keys for the order-code
            // check.
            Database.AddGroup(new[] { "well A", "well B", "plug" }, new[] { "core", "core", "plug" }, new[] { "it's", "", "" }, new[] { 3.0, 1, 2 });
            // "WELL%" matches both wells despite its case. Order code -2 then puts well B before
            // well A.
            CollectionAssert.AreEqual(new[] { "well B", "well A" }, Database.SearchGroups(false, true, false, false, false, null, "WELL%", null, null, new[] { -2 }).Select(r => r[0]).ToArray());
            // The apostrophe in the filter must pass through into the match and not break the
            // query.
            CollectionAssert.AreEqual(new[] { "well A" }, Database.SearchGroups(false, true, false, false, false, null, null, null, "it's", null).Select(r => r[0]).ToArray());
            // Order code 5 gives the ascending order of the dates 1, 2, 3.
            CollectionAssert.AreEqual(new[] { "well B", "plug", "well A" }, Database.SearchGroups(false, true, false, false, false, null, null, null, null, new[] { 5 }).Select(r => r[0]).ToArray());
        }

        /// <summary>
        /// File > Load DB opens one sample window per chosen group, each data set in its
        /// own panel.
        /// </summary>
        [Test]
        public void TestLoadDbOpensTheGroup()
        {
            using (var main = Driver.Start())
            {
                // Index 0 picks well A, the first group. The one sample window is named after the
                // group with ".1" appended.
                var sample = Driver.LoadDb(main, FillDatabase(), 0).Single();
                Assert.AreEqual("well A.1", sample.Identification);
                var nmr = Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
                Assert.AreEqual(20, nmr.GetRawData().Length);
                Assert.AreEqual(0.0002, nmr.GetRawData()[0].Item1, 1e-12);
                Assert.AreEqual(100 * Math.Exp(-0.1), nmr.GetRawData()[0].Item2.Real, 1e-9);
                Assert.AreEqual("CPMG", nmr.SequenceName);
                Assert.AreEqual(100, nmr.GetNmrParameter("TAU"));
                Assert.IsNotNull(Driver.Panel<EnvironmentAndHistoryModalityControl>(sample));
                var micp = Driver.Panel<MicpDistributionModalityControl>(sample).DistributionChartControl;
                Assert.AreEqual(10, micp.GetData().Length);
                Assert.AreEqual(150, micp.GetParameter("Threshold"));
                Assert.AreEqual(45.5, Driver.Panel<XrayDiffractionModalityControl>(sample).XrayDiffractionChartControl.GetData("Quartz"));
                // The single image tab comes from the bitmap written in FillDatabase.
                Assert.AreEqual(1, Driver.All<TabPage>(Driver.Panel<ImagesModalityControl>(sample)).Count());
                Assert.AreEqual(21.3, Driver.Panel<OtherParametersModalityControl>(sample).OtherParametersControl.GetParameter("Porosity"));
            }
        }
    }
}
