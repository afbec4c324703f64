/*
 * Tests the main window's commands for arranging sample windows. Each test starts the program
 * through Driver, loads freshly written sample files, clicks menu items by their names, and then
 * checks the windows' edges and the panels' states and sizes. Samples supplies the files, so each
 * test works on its own new folder.
 */
using System.Linq;
using System.Windows.Forms;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestSampleWindows
    {
        /// <summary>
        /// Writes count files into one new folder, named "core" plus an index that starts at 1, all
        /// from the same Driver.Decay(100, 0.005) data, and returns what WriteSample gives for each
        /// file in that order.
        /// </summary>
        static string[] Samples(int count)
        {
            var folder = Driver.NewFolder();
            return Enumerable.Range(1, count).Select(i => Driver.WriteSample(folder, "core" + i, Driver.Decay(100, 0.005))).ToArray();
        }

        /// <summary>
        /// Rows stacks the sample windows, Columns puts them side by side, a panel's
        /// maximise button maximises that kind of panel in every sample, and Close All closes them.
        /// </summary>
        [Test]
        public void TestLayoutsPanelButtonsAndCloseAll()
        {
            using (var main = Driver.Start())
            {
                // The edge checks below compare samples[0] with samples[1], so they rely on the
                // first loaded window being placed first by each layout.
                var samples = Driver.LoadNmr(main, Samples(2));

                Driver.ClickMenu(main.MainMenuStrip.Items, "OptionsMenuItem", "RowsMenuItem");
                // Rows: both windows share a left edge, and the first window's bottom meets the
                // second window's top with no gap.
                Assert.AreEqual(samples[0].Left, samples[1].Left);
                Assert.AreEqual(samples[0].Bottom, samples[1].Top);
                Driver.ClickMenu(main.MainMenuStrip.Items, "OptionsMenuItem", "ColumnsMenuItem");
                // Columns: both windows share a top edge, and the first window's right edge meets
                // the second window's left edge.
                Assert.AreEqual(samples[0].Top, samples[1].Top);
                Assert.AreEqual(samples[0].Right, samples[1].Left);

                // Maximise is pressed only on the first sample's MICP panel; the loop then checks
                // that the same kind of panel follows in every sample.
                var micp = Driver.Panel<MicpDistributionModalityControl>(samples[0]);
                ((RadioButton)micp.Controls.Find("MaximiseRadioButton", true)[0]).PerformClick();
                foreach (var sample in samples)
                {
                    var panel = Driver.Panel<MicpDistributionModalityControl>(sample);
                    Assert.AreEqual(VisibilityType.Maximised, panel.VisibilityType);
                    // A maximised panel fills its sample window's whole client area.
                    Assert.AreEqual(sample.ClientSize, panel.Size);
                }
                // A panel of another kind stays Normal, so maximising is limited to one panel
                // type.
                Assert.AreEqual(VisibilityType.Normal, Driver.Panel<NmrComplexDataModalityControl>(samples[1]).VisibilityType);

                Driver.ClickMenu(main.MainMenuStrip.Items, "WindowMenuItem", "CloseAllMenuItem");
                // After Close All, the main window holds no processed-data forms.
                Assert.IsEmpty(main.GetProcessedDataForms());
            }
        }

        /// <summary>
        /// The grid is ceil(sqrt(n)) rows of ceil(n / rows) columns: three windows take two rows of
        /// two, the first row full.
        /// </summary>
        [Test]
        public void TestGridOfThreeWindows()
        {
            using (var main = Driver.Start())
            {
                var samples = Driver.LoadNmr(main, Samples(3));
                Driver.ClickMenu(main.MainMenuStrip.Items, "OptionsMenuItem", "GridMenuItem");
                // With three windows, rows = ceil(sqrt(3)) = 2 and columns = ceil(3 / 2) = 2, so
                // windows 0 and 1 share the first row and window 2 starts the second row under
                // window 0.
                Assert.AreEqual(samples[0].Right, samples[1].Left);
                Assert.AreEqual(samples[0].Top, samples[1].Top);
                Assert.AreEqual(samples[0].Left, samples[2].Left);
                Assert.AreEqual(samples[0].Bottom, samples[2].Top);
                // Window 2, alone in its row, keeps the width of one grid cell instead of
                // stretching across both columns.
                Assert.AreEqual(samples[0].Width, samples[2].Width);
            }
        }
    }
}
