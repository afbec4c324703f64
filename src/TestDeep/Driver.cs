using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Deep;

namespace TestDeep
{
    /// <summary>
    /// Drives the program as a user does: writes input files, starts the main window, clicks its
    /// menus, answers its file dialogs and clicks or drags on its charts.
    /// </summary>
    public static class Driver
    {
        // ---------------------------------------------------------------- input files

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "deep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        static byte[] Record(ushort id, byte[] payload)
        {
            return BitConverter.GetBytes(id).Concat(BitConverter.GetBytes((ushort)payload.Length)).Concat(payload).ToArray();
        }

        static byte[] Cell(int row, int column)
        {
            return BitConverter.GetBytes((ushort)row).Concat(BitConverter.GetBytes((ushort)column)).Concat(new byte[3]).ToArray();
        }

        public static byte[] Label(int row, int column, string text)
        {
            return Record(4, Cell(row, column).Concat(new[] { (byte)text.Length }).Concat(Encoding.ASCII.GetBytes(text)).ToArray());
        }

        public static byte[] Number(int row, int column, double value)
        {
            return Record(3, Cell(row, column).Concat(BitConverter.GetBytes(value)).ToArray());
        }

        /// <summary>The record stream of the .nmr and .micp files: begin record, records, end record.</summary>
        public static void WriteRecords(string path, IEnumerable<byte[]> records)
        {
            File.WriteAllBytes(path, Record(9, new byte[] { 2, 0, 16, 0 }).Concat(records.SelectMany(r => r)).Concat(Record(10, new byte[0])).ToArray());
        }

        /// <summary>The NMR points of a signal, point i at (i + 1) * 2 * TAU microseconds.</summary>
        public static IEnumerable<byte[]> Signal(double tauMicroseconds, int points, Func<double, Complex> signal)
        {
            for (int i = 0; i < points; i++)
            {
                var value = signal((i + 1) * 2 * tauMicroseconds / 1e6);
                yield return Number(i, 0, value.Real);
                yield return Number(i, 1, value.Imaginary);
            }
        }

        /// <summary>
        /// Writes name.nmr (TAU, the sequence CPMG, one history line and the signal), name.micp (a
        /// peak of pore sizes around micpPeak), name.pars (one X-ray, MICP and core line each) and
        /// one bitmap, and returns the path of name.nmr.
        /// </summary>
        public static string WriteSample(string folder, string name, Func<double, Complex> signal, double micpPeak = 1, int points = 100)
        {
            var path = Path.Combine(folder, name + ".nmr");
            WriteRecords(path, new[] { Label(0, 3, "TAU"), Label(0, 4, "100"), Label(0, 6, "seq"), Label(0, 7, "CPMG"), Label(0, 9, "acquired") }.Concat(Signal(100, points, signal)));
            WriteRecords(Path.Combine(folder, name + ".micp"), Enumerable.Range(0, 30).SelectMany(i =>
            {
                double x = Math.Pow(10, -2 + i * 0.15);
                return new[] { Number(i, 0, x), Number(i, 1, Math.Exp(-Math.Pow(Math.Log10(x / micpPeak), 2) / 0.1)) };
            }));
            File.WriteAllLines(Path.Combine(folder, name + ".pars"), new[] { "Quartz,d,1,%,45.5", "Threshold,micp,1,psi,150", "Porosity,core,1,p.u.,21.3" });
            using (var bitmap = new Bitmap(4, 3)) bitmap.Save(Path.Combine(folder, name + ".image.top.bmp"), ImageFormat.Bmp);
            return path;
        }

        public static Func<double, Complex> Decay(double amplitude, double seconds, double phase = 0)
        {
            return t => Complex.FromPolarCoordinates(amplitude * Math.Exp(-t / seconds), phase);
        }

        /// <summary>The inversion-recovery signal of an inversion time d1 (ms), T1 being 100 ms.</summary>
        public static Func<double, Complex> Recovery(double d1)
        {
            return Decay(100 * (1 - 2 * Math.Exp(-d1 / 100)), 0.01);
        }

        /// <summary>Writes ir(d1).nmr, 50 points of the recovery signal with the parameter d1.</summary>
        public static string WriteRecovery(string folder, double d1)
        {
            var path = Path.Combine(folder, "ir" + d1 + ".nmr");
            WriteRecords(path, new[] { Label(0, 3, "TAU"), Label(0, 4, "100"), Label(1, 3, "d1"), Label(1, 4, d1.ToString()) }.Concat(Signal(100, 50, Recovery(d1))));
            return path;
        }

        // ---------------------------------------------------------------- the program

        /// <summary>The main window with the default settings, shown over the whole screen.</summary>
        public static MainForm Start()
        {
            TestSettings.Clear();
            var form = new MainForm();
            form.Show();
            form.Bounds = Screen.PrimaryScreen.Bounds;
            Application.DoEvents();
            return form;
        }

        /// <summary>File > Load NMR with the given files chosen in the dialog.</summary>
        public static ProcessedDataForm[] LoadNmr(MainForm form, params string[] files)
        {
            AnswerFileDialog(string.Join(" ", files.Select(f => "\"" + f + "\"")));
            ClickMenu(form.MainMenuStrip.Items, "FileMenuItem", "LoadNmrMenuItem");
            return form.GetProcessedDataForms();
        }

        /// <summary>File > Load DB with the groups of the given rows chosen in the dialog.</summary>
        public static ProcessedDataForm[] LoadDb(MainForm form, string database, params int[] rows)
        {
            new UserFile().DatabaseDialogDatabasePathName = database;
            AnswerDialog<DatabaseDialogForm>(dialog =>
            {
                var grid = Field<DataGridView>(dialog, "DatabaseDataGridView");
                grid.ClearSelection();
                foreach (var row in rows) grid.Rows[row].Selected = true;
            });
            ClickMenu(form.MainMenuStrip.Items, "FileMenuItem", "LoadDBMenuItem");
            return form.GetProcessedDataForms();
        }

        /// <summary>Clicks the menu item found by following the names through the drop-downs.</summary>
        public static void ClickMenu(ToolStripItemCollection items, params string[] names)
        {
            ToolStripItem item = null;
            foreach (var name in names)
            {
                item = items[name];
                items = (item as ToolStripDropDownItem)?.DropDownItems;
            }
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Arms a timer that acts on the next open form that matches, once it shows.</summary>
        static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Dispose();
                Application.DoEvents();
                act(form);
            };
            timer.Start();
        }

        static void ClickButton(Form form, string text)
        {
            All<Button>(form).First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types the text into the next file dialog and accepts it, as a user would (Mono's own dialog).</summary>
        public static void AnswerFileDialog(string fileNames)
        {
            WhenShown(f => f.GetType().Name == "DialogForm", dialog =>
            {
                All<ComboBox>(dialog).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileNames;
                ClickButton(dialog, All<Button>(dialog).Any(b => b.Text == "Open") ? "Open" : "Save");
            });
        }

        /// <summary>Chooses the folder in the next folder dialog and accepts it.</summary>
        public static void AnswerFolderDialog(FolderBrowserDialog browser, string folder)
        {
            WhenShown(f => f.GetType().Name == "DialogForm", dialog =>
            {
                browser.SelectedPath = folder;
                ClickButton(dialog, "OK");
            });
        }

        /// <summary>Answers OK to the next message box.</summary>
        public static void AnswerMessageBox()
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", box => ClickButton(box, "OK"));
        }

        /// <summary>Fills in the next dialog of the type and clicks its OK button.</summary>
        public static void AnswerDialog<T>(Action<T> fill) where T : Form
        {
            WhenShown(f => f is T, dialog =>
            {
                fill((T)dialog);
                Field<Button>(dialog, "OkButton").PerformClick();
            });
        }

        /// <summary>Every control of the type below the given one.</summary>
        public static IEnumerable<T> All<T>(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is T) yield return (T)(object)child;
                foreach (var grandChild in All<T>(child)) yield return grandChild;
            }
        }

        public static T Panel<T>(ProcessedDataForm form) where T : ModalityControl
        {
            return form.GetAllModalityControls().OfType<T>().First();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // ---------------------------------------------------------------- charts

        public static Chart ChartOf(Control control)
        {
            return All<Chart>(control).First();
        }

        public static Point FindPoint(Chart chart, string series)
        {
            return Find(chart, h => h.ChartElementType == ChartElementType.DataPoint && h.Series.Name == series);
        }

        /// <summary>A pixel of the chart whose hit test passes, searched from the right.</summary>
        public static Point Find(Chart chart, Func<HitTestResult, bool> match)
        {
            for (int x = chart.Width - 1; x >= 0; x -= 2)
                for (int y = 0; y < chart.Height; y += 2)
                    if (match(chart.HitTest(x, y))) return new Point(x, y);
            throw new InvalidOperationException("Nothing on the chart passes the hit test.");
        }

        public static Point FindLegendCell(Chart chart, Func<LegendCell, bool> match)
        {
            return Find(chart, h => h.ChartElementType == ChartElementType.LegendItem && match((LegendCell)h.SubObject));
        }

        /// <summary>Raises an event of the control, as its own input would.</summary>
        public static void Raise(Control control, string method, object e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { e });
        }

        public static void Click(Control control, Point at, MouseButtons button = MouseButtons.Left)
        {
            var e = new MouseEventArgs(button, 1, at.X, at.Y, 0);
            Raise(control, "OnMouseDown", e);
            Raise(control, "OnMouseUp", e);
            Raise(control, "OnMouseClick", e);
            Application.DoEvents();
        }

        public static void Drag(Control control, Point from, Point to)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            Application.DoEvents();
        }

        /// <summary>Types the text into a pop-up box and presses Enter.</summary>
        public static void Enter(ToolStripControlHost box, string text)
        {
            box.Text = text;
            typeof(ToolStripControlHost).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }
    }
}
