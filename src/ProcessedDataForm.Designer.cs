using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Numerics;
using System.Resources;
using System.Collections.Generic;

namespace Deep
{
    public partial class ProcessedDataForm : Form
    {
        private System.ComponentModel.IContainer components;

        //// --------------------
        //// Form identification
        //// --------------------

        public bool IsMinimised { get; private set; }
        public event EventHandler MinimisedChanged;
        public string IdName { get; private set; }
        public int IdNumber { get; private set; }
        public string Identification
        {
            get
            {
                return Text;
            }
        }

        //// --------------------
        //// Modality controls
        //// --------------------

        public event EventHandler VisibilityChanged;
        public event EventHandler VisibleSeriesChanged;
        public event EventHandler ZonePositionChanged;
        public event EventHandler ZoneWidthChanged;
        public event EventHandler RotationChanged;
        public event EventHandler FourierTransformedChanged;
        public event EventHandler ShowingPointsOnAxisXChanged;
        public event EventHandler AutorotationZoneClick;
        public event EventHandler AutorotationClick;
        public event EventHandler AxisXMinimumChanged;
        public event EventHandler AxisXMaximumChanged;
        public event EventHandler AxisYMinimumChanged;
        public event EventHandler AxisYMaximumChanged;
        public event MouseEventHandler DistributedExponentialSelected;
        public event MouseEventHandler DiscreteExponentialSelected;
        public event MouseEventHandler T1AnalysisSelected;
        public event EventHandler ResultsSelected;
        public event EventHandler NmrCutoffChanged;
        public event EventHandler NmrLowVolumeSaturationChanged;
        public event EventHandler NmrHighVolumeSaturationChanged;
        public event EventHandler ResultsDataPointExcludedChanged;
        public event MouseEventHandler ResultsDistributedExponentialsFitSelected;
        public event EventHandler ResultsAxisChanged;
        public event EventHandler ResultsFitChanged;
        public event EventHandler MicpCutoffChanged;
        public event EventHandler MicpLowVolumeSaturationChanged;
        public event EventHandler MicpHighVolumeSaturationChanged;
        public event EventHandler ImageTabClick;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 274)
            {
                switch (m.WParam.ToInt32() & 65520)
                {
                    case 61472:
                        if (WindowState == FormWindowState.Normal)
                        {
                            IsMinimised = !IsMinimised;

                            if (MinimisedChanged != null)
                            {
                                MinimisedChanged(this, EventArgs.Empty);
                            }
                        }

                        break;

                    case 61456:
                        break;

                    case 61728:
                        base.WndProc(ref m);

                        if (MinimisedChanged != null)
                        {
                            MinimisedChanged(this, EventArgs.Empty);
                        }

                        break;

                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        public ProcessedDataForm()
        {
            InitializeComponent();
        }

        public void SetNameAndNumber(string name, int number)
        {
            IdName = name;
            IdNumber = number;

            Text = IdName + "." + IdNumber;
        }

        public ModalityControl[] GetAllModalityControls()
        {
            var modalityControls = new List<ModalityControl>();
            foreach (var control in Controls)
            {
                var modalityControl = control as ModalityControl;
                if (modalityControl != null)
                {
                    modalityControls.Add(modalityControl);
                }
            }
            return modalityControls.ToArray();
        }

        //// --------------------
        //// Add Nmr modality view
        //// --------------------

        public NmrComplexDataModalityControl AddNmrChartModalityControl()
        {
            var number = GetAllModalityControls().OfType<NmrComplexDataModalityControl>().Count() + 1;
            var modality = new NmrComplexDataModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Normal;
            modality.ComplexChartControl.VisibleSeriesChanged += VisibleSeriesChanged;
            modality.ComplexChartControl.ZonePositionChanged += ZonePositionChanged;
            modality.ComplexChartControl.ZoneWidthChanged += ZoneWidthChanged;
            modality.ComplexChartControl.RotationChanged += RotationChanged;
            modality.ComplexChartControl.DistributedExponentialSelected += DistributedExponentialSelected;
            modality.ComplexChartControl.DiscreteExponentialSelected += DiscreteExponentialSelected;
            modality.ComplexChartControl.T1AnalysisSelected += T1AnalysisSelected;
            modality.ComplexChartControl.ResultsSelected += ResultsSelected;
            modality.ComplexChartControl.FourierTransformedChanged += FourierTransformedChanged;
            modality.ComplexChartControl.ShowingPointsOnAxisXChanged += ShowingPointsOnAxisXChanged;
            modality.ComplexChartControl.AutorotationZoneClick += AutorotationZoneClick;
            modality.ComplexChartControl.AutorotationClick += AutorotationClick;
            modality.ComplexChartControl.AxisXMinimumChanged += AxisXMinimumChanged;
            modality.ComplexChartControl.AxisXMaximumChanged += AxisXMaximumChanged;
            modality.ComplexChartControl.AxisYMinimumChanged += AxisYMinimumChanged;
            modality.ComplexChartControl.AxisYMaximumChanged += AxisYMaximumChanged;

            modality.ComplexChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
            modality.ComplexChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
            modality.ComplexChartControl.PrintChartClick += PrintChartClicked;
            modality.ComplexChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
            modality.ComplexChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
            modality.ComplexChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
            modality.ComplexChartControl.PrintDataClick += PrintDataClick;

            modality.ComplexChartControl.Number = number;

            var userFile = new UserFile();
            modality.ComplexChartControl.VisibleSeries = userFile.ProcessedDataFormVisibleSeries;
            modality.ComplexChartControl.ZonePosition = userFile.ProcessedDataFormRawDataZonePosition;
            modality.ComplexChartControl.ZoneWidth = userFile.ProcessedDataFormRawDataZoneWidth;
            modality.ComplexChartControl.PhaseRotation = 0;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        public EnvironmentAndHistoryModalityControl AddEnvironmentAndHistoryModalityControl()
        {
            var number = GetAllModalityControls().OfType<EnvironmentAndHistoryModalityControl>().Count() + 1;
            var modality = new EnvironmentAndHistoryModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Minimised;
            modality.EnvironmentAndHistoryControl.Number = number;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        //// --------------------
        //// Add Nmr fit modality control
        //// --------------------

        public NmrDistributionModalityControl AddOrGetNmrDistributedExponentialsModalityControl(int number)
        {
            var modality = GetAllModalityControls().OfType<NmrDistributionModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new NmrDistributionModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;
                modality.DistributionChartControl.CutoffChanged += NmrCutoffChanged;
                modality.DistributionChartControl.LowVolumeSaturationChanged += NmrLowVolumeSaturationChanged;
                modality.DistributionChartControl.HighVolumeSaturationChanged += NmrHighVolumeSaturationChanged;

                modality.DistributionChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.DistributionChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.DistributionChartControl.PrintChartClick += PrintChartClicked;
                modality.DistributionChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.DistributionChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.DistributionChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
                modality.DistributionChartControl.PrintDataClick += PrintDataClick;

                modality.DistributionChartControl.DistributionType = DistributionType.Nmr;
                modality.DistributionChartControl.Number = number;
                modality.DistributionChartControl.AxisXTitle = "T2 (ms)";

                var userFile = new UserFile();
                modality.DistributionChartControl.Cutoff = userFile.ProcessedDataFormCutoffT2ms;
                modality.DistributionChartControl.LowCursorY = userFile.ProcessedDataFormLowVolumeSaturation;
                modality.DistributionChartControl.HighCursorY = userFile.ProcessedDataFormHighVolumeSaturation;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            else
            {
                modality.DistributionChartControl.Number = number;
                modality.ShowIdentification();
            }
            return modality;
        }

        public DistributedFitModalityControl AddOrGetDistributedExponentialsFitModalityControl(int number)
        {
            var modality = GetAllModalityControls().OfType<DistributedFitModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new DistributedFitModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;

                modality.FittedChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.FittedChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.FittedChartControl.PrintChartClick += PrintChartClicked;
                modality.FittedChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.FittedChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.FittedChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;

                modality.FittedChartControl.FitType = FitType.Distributed;
                modality.FittedChartControl.Number = number;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            else
            {
                modality.FittedChartControl.Number = number;
                modality.ShowIdentification();
            }
            return modality;
        }

        public DistributionTableModalityControl AddOrGetDistributedExponentialsTableModalityControl(int number)
        {
            var modality = GetAllModalityControls().OfType<DistributionTableModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new DistributionTableModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;

                modality.DistributionTableControl.Number = number;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            else
            {
                modality.DistributionTableControl.Number = number;
                modality.ShowIdentification();
            }
            return modality;
        }

        public DiscreteFitModalityControl AddOrGetDiscreteExponentialsFitModalityControl(int number)
        {
            var modality = GetAllModalityControls().OfType<DiscreteFitModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new DiscreteFitModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;

                modality.FittedChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.FittedChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.FittedChartControl.PrintChartClick += PrintChartClicked;
                modality.FittedChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.FittedChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.FittedChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;

                modality.FittedChartControl.FitType = FitType.Discrete;
                modality.FittedChartControl.Number = number;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            else
            {
                modality.FittedChartControl.Number = number;
                modality.ShowIdentification();
            }
            return modality;
        }

        //// --------------------
        //// Add Results modality view
        //// --------------------

        public ResultsModalityControl AddOrGetResultsModalityControl()
        {
            var modality = GetAllModalityControls().OfType<ResultsModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new ResultsModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;
                modality.ResultsChartControl.DataPointExcludedChanged += ResultsDataPointExcludedChanged;
                modality.ResultsChartControl.DistributedExponentialsFitSelected += ResultsDistributedExponentialsFitSelected;
                modality.ResultsChartControl.AxisChanged += ResultsAxisChanged;
                modality.ResultsChartControl.FitChanged += ResultsFitChanged;

                modality.ResultsChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.ResultsChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.ResultsChartControl.PrintChartClick += PrintChartClicked;
                modality.ResultsChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.ResultsChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.ResultsChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
                modality.ResultsChartControl.PrintDataClick += PrintDataClick;

                modality.ResultsChartControl.Number = 0;

                var userFile = new UserFile();
                modality.ResultsChartControl.AxisXExpression = userFile.ProcessedDataFormResultsXAxisExpression;
                modality.ResultsChartControl.AxisYExpression = userFile.ProcessedDataFormResultsYAxisExpression;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            return modality;
        }

        public ResultsDistributionModalityControl AddOrGetResultsDistributedExponentialsModalityControl()
        {
            var modality = GetAllModalityControls().OfType<ResultsDistributionModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new ResultsDistributionModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;

                modality.DistributionChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.DistributionChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.DistributionChartControl.PrintChartClick += PrintChartClicked;
                modality.DistributionChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.DistributionChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.DistributionChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
                modality.DistributionChartControl.PrintDataClick += PrintDataClick;

                modality.DistributionChartControl.DistributionType = DistributionType.Result;
                modality.DistributionChartControl.AxisXTitle = "T1";
                modality.DistributionChartControl.Number = 0;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            return modality;
        }

        public ResultsFitModalityControl AddOrGetResultsFitModalityControl()
        {
            var modality = GetAllModalityControls().OfType<ResultsFitModalityControl>().FirstOrDefault();
            if (modality == null)
            {

                modality = new ResultsFitModalityControl();

                modality.VisibilityChanged += VisibilityChanged;
                modality.VisibilityType = VisibilityType.Normal;

                modality.FittedChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
                modality.FittedChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
                modality.FittedChartControl.PrintChartClick += PrintChartClicked;
                modality.FittedChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
                modality.FittedChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
                modality.FittedChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;

                modality.FittedChartControl.FitType = FitType.Result;
                modality.FittedChartControl.Number = 0;

                modality.ShowIdentification();
                Controls.Add(modality);
            }
            return modality;
        }

        //// --------------------
        //// Add Micp modality view
        //// --------------------

        public MicpDistributionModalityControl AddMicpDistributionModalityControl()
        {
            var number = GetAllModalityControls().OfType<MicpDistributionModalityControl>().Count() + 1;
            var modality = new MicpDistributionModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Normal;
            modality.DistributionChartControl.CutoffChanged += MicpCutoffChanged;
            modality.DistributionChartControl.LowVolumeSaturationChanged += MicpLowVolumeSaturationChanged;
            modality.DistributionChartControl.HighVolumeSaturationChanged += MicpHighVolumeSaturationChanged;

            modality.DistributionChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
            modality.DistributionChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
            modality.DistributionChartControl.PrintChartClick += PrintChartClicked;
            modality.DistributionChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
            modality.DistributionChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
            modality.DistributionChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
            modality.DistributionChartControl.PrintDataClick += PrintDataClick;

            modality.DistributionChartControl.Number = number;
            modality.DistributionChartControl.DistributionType = DistributionType.Micp;
            modality.DistributionChartControl.AxisXTitle = "Pore size";

            var userFile = new UserFile();
            modality.DistributionChartControl.Cutoff = userFile.ProcessedDataFormMicpCutoff;
            modality.DistributionChartControl.LowCursorY = userFile.ProcessedDataFormMicpLowVolumeSaturation;
            modality.DistributionChartControl.HighCursorY = userFile.ProcessedDataFormMicpHighVolumeSaturation;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        public XrayDiffractionModalityControl AddXrayDiffractionModalityControl()
        {
            var number = GetAllModalityControls().OfType<XrayDiffractionModalityControl>().Count() + 1;
            var modality = new XrayDiffractionModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Normal;

            modality.XrayDiffractionChartControl.CopyChartToClipboardClick += CopyChartToClipboardClick;
            modality.XrayDiffractionChartControl.SaveChartAsJpgClick += SaveChartAsJpgClicked;
            modality.XrayDiffractionChartControl.PrintChartClick += PrintChartClicked;
            modality.XrayDiffractionChartControl.CopyDataToClipboardClick += CopyDataToClipboardClicked;
            modality.XrayDiffractionChartControl.SaveDataAsXlsClick += SaveDataAsXlsClicked;
            modality.XrayDiffractionChartControl.SaveDataAsXmlClick += SaveDataAsXmlClicked;
            modality.XrayDiffractionChartControl.PrintDataClick += PrintDataClick;

            modality.XrayDiffractionChartControl.Number = number;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        public ImagesModalityControl AddImagesModalityControl()
        {
            int number = GetAllModalityControls().OfType<ImagesModalityControl>().Count();
            var modality = new ImagesModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Minimised;
            modality.ImagesControl.ImageTabClick += ImageTabClick;
            modality.ImagesControl.Number = number;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        public OtherParametersModalityControl AddOtherParametersModalityControl(string name)
        {
            int number = GetAllModalityControls().OfType<OtherParametersModalityControl>().
                Count(c => c.OtherParametersControl.TypeName.Equals(name, StringComparison.OrdinalIgnoreCase));

            var modality = new OtherParametersModalityControl();

            modality.VisibilityChanged += VisibilityChanged;
            modality.VisibilityType = VisibilityType.Minimised;
            modality.OtherParametersControl.Number = number;
            modality.OtherParametersControl.TypeName = name;

            modality.ShowIdentification();
            Controls.Add(modality);
            return modality;
        }

        public ModalityControl FindModalityControl(object userControl)
        {
            return GetAllModalityControls().FirstOrDefault(mc => mc.Control == userControl);
        }

        //// --------------------
        //// Access
        //// --------------------

        public double GetAnyParameter(string name)
        {
            var nameParts = name.Split(new[] { '.' }, 2);

            if (nameParts.Length > 1)
            {
                if (nameParts[0].Equals("nmr", StringComparison.OrdinalIgnoreCase))
                {
                    var value = GetNmrParameter(nameParts[1]);
                    return double.IsNaN(value) ? GetFitParameter(nameParts[1]) : value;
                }
                else if (nameParts[0].Equals("results", StringComparison.OrdinalIgnoreCase))
                {
                    return GetResultsParameter(nameParts[1]);
                }
                else if (nameParts[0].Equals("micp", StringComparison.OrdinalIgnoreCase))
                {
                    return GetMicpParameter(nameParts[1]);
                }
                else if (nameParts[0].Equals("xrd", StringComparison.OrdinalIgnoreCase))
                {
                    return GetXrdParameter(nameParts[1]);
                }
                else
                {
                    var otherParametersControl = GetAllModalityControls().OfType<OtherParametersModalityControl>()
                        .Select(mc => mc.OtherParametersControl).
                        FirstOrDefault(c => c.TypeName.Equals(nameParts[0], StringComparison.OrdinalIgnoreCase));

                    if (otherParametersControl != null)
                    {
                        return otherParametersControl.GetParameter(nameParts[1]);
                    }
                }
            }
            return double.NaN;
        }

        private double GetNmrParameter(string name)
        {
            var nameParts = name.Split(new[] { '.' }, 2);

            if (nameParts.Length > 1)
            {
                int number;
                if (int.TryParse(nameParts[0], out number))
                {
                    var chartControl = GetAllModalityControls().OfType<NmrComplexDataModalityControl>()
                        .Select(mc => mc.ComplexChartControl).
                        FirstOrDefault(c => c.Number == number);

                    if (chartControl == null)
                    {
                        return double.NaN;
                    }

                    return chartControl.GetNmrParameter(nameParts[1]);
                }
            }

            return double.NaN;
        }

        private double GetFitParameter(string name)
        {
            var chartControl = GetAllModalityControls().OfType<NmrDistributionModalityControl>()
                .Select(mc => mc.DistributionChartControl).FirstOrDefault();

            if (chartControl != null)
            {
                var value = chartControl.GetParameter(name);
                if (!double.IsNaN(value))
                {
                    return value;
                }
            }

            var fittedChartControl = GetAllModalityControls().OfType<DiscreteFitModalityControl>()
                .Select(mc => mc.FittedChartControl).FirstOrDefault();

            if (fittedChartControl != null)
            {
                var value = fittedChartControl.GetFitParameter(name);
                if (!double.IsNaN(value))
                {
                    return value;
                }
            }

            return double.NaN;
        }

        private double GetMicpParameter(string name)
        {
            var nameParts = name.Split(new[] { '.' }, 2);

            if (nameParts.Length > 1)
            {
                int number;
                if (int.TryParse(nameParts[0], out number))
                {
                    var chartControl = GetAllModalityControls().OfType<MicpDistributionModalityControl>()
                        .Select(mc => mc.DistributionChartControl).
                        FirstOrDefault(c => c.Number == number);

                    if (chartControl == null)
                    {
                        return double.NaN;
                    }

                    return chartControl.GetParameter(nameParts[1]);
                }
            }

            return double.NaN;
        }

        private double GetXrdParameter(string name)
        {
            var nameParts = name.Split(new[] { '.' }, 2);

            if (nameParts.Length > 1)
            {
                int number;
                if (int.TryParse(nameParts[0], out number))
                {
                    var chartControl = GetAllModalityControls().OfType<XrayDiffractionModalityControl>()
                        .Select(mc => mc.XrayDiffractionChartControl).
                        FirstOrDefault(c => c.Number == number);

                    if (chartControl == null)
                    {
                        return double.NaN;
                    }

                    return chartControl.GetData(nameParts[1]);
                }
            }

            return double.NaN;
        }

        private double GetResultsParameter(string name)
        {
            var resultsChartControl = GetAllModalityControls().OfType<ResultsModalityControl>().Select(mc => mc.ResultsChartControl).FirstOrDefault();

            if (resultsChartControl == null)
            {
                return double.NaN;
            }

            return resultsChartControl.GetParameter(name);
        }

        //// --------------------
        //// Layout
        //// --------------------

        public void ArrangeModalityPanels(LayoutType layout)
        {
            int normalCount = GetAllModalityControls().Count(mc => mc.VisibilityType == VisibilityType.Normal);
            int minimisedCount = GetAllModalityControls().Count(mc => mc.VisibilityType == VisibilityType.Minimised);

            var minimisedHeight = minimisedCount > 0 ? 20 : 0;
            var height = minimisedCount > 0 ? ClientSize.Height - minimisedHeight : ClientSize.Height;

            var rowsCount = normalCount <= 0 ? 0 : layout == LayoutType.Columns ? normalCount : layout == LayoutType.Rows ? 1 : (int)Math.Sqrt(normalCount - 1) + 1;
            var columnsCount = normalCount <= 0 ? 0 : layout == LayoutType.Columns ? 1 : layout == LayoutType.Rows ? normalCount : (normalCount - 1) / rowsCount + 1;
            var normalWidthRemainder = 0;
            var normalHeightRemainder = 0;
            var normalWidth = normalCount > 0 ? Math.DivRem(ClientSize.Width, columnsCount, out normalWidthRemainder) : 0;
            var normalHeight = normalCount > 0 ? Math.DivRem(height, rowsCount, out normalHeightRemainder) : 0;
            var minimisedLeft = 0;
            var minimisedTop = height;
            var minimisedWidthRemainder = 0;
            var minimisedWidth = minimisedCount > 0 ? Math.DivRem(ClientSize.Width, minimisedCount, out minimisedWidthRemainder) : 0;

            var normalX = 0;
            var normalY = 0;
            var columnNumber = 0;
            var rowNumber = 0;

            foreach (var modality in GetAllModalityControls().OrderBy(c => c.Priority))
            {
                if (modality.VisibilityType == VisibilityType.Normal)
                {
                    modality.SetBounds(normalX, normalY, columnNumber < normalWidthRemainder ? normalWidth + 1 : normalWidth, rowNumber < normalHeightRemainder ? normalHeight + 1 : normalHeight);
                    if (columnNumber < columnsCount - 1)
                    {
                        columnNumber++;
                        normalX = modality.Right;
                    }
                    else
                    {
                        columnNumber = 0;
                        rowNumber++;
                        normalX = 0;
                        normalY = modality.Bottom;
                    }
                }
                else if (modality.VisibilityType == VisibilityType.Minimised)
                {
                    modality.SetBounds(minimisedLeft, minimisedTop, minimisedWidthRemainder-- > 0 ? minimisedWidth + 1 : minimisedWidth, minimisedHeight);
                    minimisedLeft = modality.Right;
                }
                else
                {
                    modality.SetBounds(0, 0, ClientSize.Width, ClientSize.Height);
                    modality.BringToFront();
                }
            }
        }

        //// --------------------
        //// Chart interfaces
        //// --------------------

        public event EventHandler CopyChartToClipboardClick;
        public event EventHandler SaveChartAsJpgClick;
        public event EventHandler PrintChartClick;
        public event EventHandler CopyDataToClipboardClick;
        public event EventHandler SaveDataAsXlsClick;
        public event EventHandler SaveDataAsXmlClick;
        public event EventHandler PrintDataClick;

        private void ProcessedDataFormFormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Visible = false;
                // Taken out of the MDI client's children directly, where Mono has not done so
                // already; Mono fails in its own size handler when MdiParent is set to null.
                Parent?.Controls.Remove(this);
            }
        }

        private void SaveChartAsJpgClicked(object sender, EventArgs e)
        {
            var chart = sender as System.Windows.Forms.DataVisualization.Charting.Chart;
            if (sender != null && SaveChartAsJpgClick != null)
            {
                chart.Text = Identification + "." + chart.Text;
                SaveChartAsJpgClick(chart, EventArgs.Empty);
            }
        }

        private void PrintChartClicked(object sender, EventArgs e)
        {
            var chart = sender as System.Windows.Forms.DataVisualization.Charting.Chart;
            if (sender != null && PrintChartClick != null)
            {
                chart.Text = Identification + "." + chart.Text;
                PrintChartClick(chart, EventArgs.Empty);
            }
        }

        private void CopyDataToClipboardClicked(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null && CopyDataToClipboardClick != null)
            {
                data[0][0] = Identification + "." + data[0][0];
                CopyDataToClipboardClick(data, EventArgs.Empty);
            }
        }

        private void SaveDataAsXlsClicked(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null && SaveDataAsXlsClick != null)
            {
                data[0][0] = Identification + "." + data[0][0];
                SaveDataAsXlsClick(data, EventArgs.Empty);
            }
        }

        private void SaveDataAsXmlClicked(object sender, EventArgs e)
        {
            var data = sender as string[][];
            if (data != null && SaveDataAsXmlClick != null)
            {
                data[0][0] = Identification + "." + data[0][0];
                SaveDataAsXmlClick(data, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ProcessedDataForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 522);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProcessedDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProcessedDataFormFormClosed);
            this.ResumeLayout(false);
        }
    }
}
