/*
 * Checks that MainForm restores the window bounds saved by an earlier instance and that the About
 * box shows the product name and version. The About check reads and closes a modal box from inside
 * its own message loop.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public static class TestMainForm
    {
        [Test]
        public static void TestBoundsKeptBetweenStarts()
        {
            var screen = SystemInformation.PrimaryMonitorSize;
            // The bounds are built from the primary monitor size so they always lie on screen. For
            // a 1920 × 1080 monitor they are (240, 270, 960, 540).
            var bounds = new Rectangle(screen.Width / 8, screen.Height / 4, screen.Width / 2, screen.Height / 2);
            using (var form = new MainForm())
            {
                form.Show();
                form.Bounds = bounds;
                // Closing the first form is the last step before the second form is built. The
                // second form must come up with the same bounds.
                form.Close();
            }
            using (var form = new MainForm())
                Assert.AreEqual(bounds, form.Bounds);
        }

        [Test]
        public static void TestAboutShowsNameAndVersion()
        {
            using (var form = new MainForm())
            {
                form.Show();
                string shown = null;
                // The assert after PerformClick needs the About box closed and its labels read. A
                // forms timer still ticks inside the box's message loop, so it finds the box,
                // joins the label texts and closes it every 100 ms until one appears.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var about = Application.OpenForms.OfType<AboutForm>().FirstOrDefault();
                    if (about == null) return;
                    timer.Stop();
                    shown = string.Join(" ", about.Controls.OfType<Label>().Select(l => l.Text));
                    about.Close();
                };
                timer.Start();
                form.MainMenuStrip.Items["AboutMenuItem"].PerformClick();
                StringAssert.Contains("Deeper 0.37", shown);
                form.Close();
            }
        }
    }
}
