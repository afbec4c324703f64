/*
 * Hosts a FittedChartControl in the modality frame at priority 3, after the NMR distribution chart
 * (2) and before the distribution table (4).
 */
using ExcelLibrary.SpreadSheet;
using System.Windows.Forms;

namespace Deep
{
    public class DistributedFitModalityControl : ModalityControl
    {
        public FittedChartControl FittedChartControl
        {
            get { return Control as FittedChartControl; }
        }

        public DistributedFitModalityControl()
        {
            Priority = 3;
            Control = new FittedChartControl();
        }
    }
}
