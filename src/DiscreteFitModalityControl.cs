/*
 * Hosts a FittedChartControl in the modality frame at priority 5, between the distribution table
 * (4) and the results chart (6).
 */
using System.Windows.Forms;

namespace Deep
{
    public class DiscreteFitModalityControl : ModalityControl
    {
        public FittedChartControl FittedChartControl
        {
            get { return Control as FittedChartControl; }
        }

        public DiscreteFitModalityControl()
        {
            Priority = 5;
            Control = new FittedChartControl();
        }
        
    }
}
