using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestLoadNmr
    {
        /// <summary>File > Load NMR gives a sample window with every panel of the files.</summary>
        [Test]
        public void TestLoadNmrFillsEveryPanel()
        {
            var folder = Driver.NewFolder();
            var nmr = Driver.WriteSample(folder, "core7", Driver.Decay(100, 0.005, 0.2));
            using (var main = Driver.Start())
            {
                var sample = Driver.LoadNmr(main, nmr).Single();
                Assert.AreEqual("core7.1", sample.Identification);

                var chart = Driver.Panel<NmrComplexDataModalityControl>(sample).ComplexChartControl;
                var first = chart.GetRawData()[0];
                Assert.AreEqual(100, chart.GetRawData().Length);
                Assert.AreEqual(0.0002, first.Item1, 1e-12);
                Assert.AreEqual(100 * System.Math.Exp(-0.0002 / 0.005), first.Item2.Magnitude, 1e-9);
                Assert.AreEqual(0.2, first.Item2.Phase, 1e-12);
                CollectionAssert.Contains(chart.GetParameters().Select(p => p.Item1 + "=" + p.Item2).ToArray(), "TAU=100");
                Assert.AreEqual("CPMG", chart.SequenceName);

                var history = Driver.All<DataGridView>(Driver.Panel<EnvironmentAndHistoryModalityControl>(sample)).SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Select(r => r.Cells[0].Value);
                CollectionAssert.IsSubsetOf(new[] { "seq", "acquired" }, history.ToArray());
                Assert.AreEqual(1, Driver.All<TabPage>(Driver.Panel<ImagesModalityControl>(sample)).Count());

                var micp = Driver.Panel<MicpDistributionModalityControl>(sample).DistributionChartControl;
                Assert.AreEqual(30, micp.GetData().Length);
                Assert.AreEqual(150, micp.GetParameter("Threshold"));
                Assert.AreEqual(45.5, Driver.Panel<XrayDiffractionModalityControl>(sample).XrayDiffractionChartControl.GetData("Quartz"));
                var core = Driver.Panel<OtherParametersModalityControl>(sample).OtherParametersControl;
                Assert.AreEqual("core", core.TypeName);
                Assert.AreEqual(21.3, core.GetParameter("Porosity"));
            }
        }

        /// <summary>
        /// A .pars line goes by its kind: "d" exactly to the X-ray panel, "micp" in any case to the
        /// MICP panel, any other kind (e.g. "D") to a panel of its own.
        /// </summary>
        [Test]
        public void TestParametersGoByKind()
        {
            var folder = Driver.NewFolder();
            var path = Path.Combine(folder, "a.pars");
            File.WriteAllLines(path, new[] { "Quartz,d,1,%,1.5", "Dolomite,D,1,%,3", "Pressure,MICP,1,psi,5", "Short,core,1,x", "Porosity,core,1,p.u.,21" });

            CollectionAssert.AreEqual(new[] { "Quartz" }, new XrayDiffractionFile(path).GetData().Select(t => t.Item1).ToArray());
            CollectionAssert.AreEqual(new[] { "Pressure|5|psi" }, new MicpFile(Path.ChangeExtension(path, "micp")).GetParameters().Select(t => t.Item1 + "|" + t.Item2 + "|" + t.Item3).ToArray());
            CollectionAssert.AreEqual(new[] { "D|Dolomite|3|%", "core|Porosity|21|p.u." }, new ParametersFile(path).GetParameters().Select(t => t.Item1 + "|" + t.Item2 + "|" + t.Item3 + "|" + t.Item4).ToArray());
        }

        /// <summary>
        /// Point times are (index + 1) * 2 * TAU microseconds, doubled by an EVEN history line,
        /// with TAU read alike in every culture; a skipped index leaves no gap; a missing TAU
        /// counts as 1; a file not starting with the begin record reads as empty; a file that may
        /// only be read loads.
        /// </summary>
        [Test]
        public void TestNmrFileTimes()
        {
            var folder = Driver.NewFolder();
            var even = Path.Combine(folder, "even.nmr");
            Driver.WriteRecords(even, new[] { Driver.Label(0, 3, "tau"), Driver.Label(0, 4, "50"), Driver.Label(0, 9, "even") }.Concat(Driver.Signal(1, 2, t => Complex.One)));
            CollectionAssert.AreEqual(new[] { 0.0002, 0.0004 }, new DataFile(even).GetData().Select(p => p.Item1).ToArray());
            // A file that may only be read, here held open by a reader that shares it for reading.
            using (new FileStream(even, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.AreEqual(2, new DataFile(even).GetData().Length);

            var gap = Path.Combine(folder, "gap.nmr");
            Driver.WriteRecords(gap, new[] { Driver.Label(0, 3, "TAU"), Driver.Label(0, 4, "0.5"), Driver.Number(0, 0, 1), Driver.Number(2, 0, 3) });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                CollectionAssert.AreEqual(new[] { 1e-6, 3e-6 }, new DataFile(gap).GetData().Select(p => p.Item1).ToArray());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            var noTau = Path.Combine(folder, "notau.nmr");
            Driver.WriteRecords(noTau, Driver.Signal(1, 1, t => Complex.One));
            Assert.AreEqual(2e-6, new DataFile(noTau).GetData()[0].Item1, 1e-15);

            var other = Path.Combine(folder, "other.nmr");
            File.WriteAllBytes(other, new byte[] { 8, 0, 0, 0, 10, 0, 0, 0 });
            var file = new DataFile(other);
            Assert.IsEmpty(file.GetData());
            Assert.IsEmpty(file.Parameters);
        }
    }
}
