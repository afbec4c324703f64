/*
 * Hosts a FittedChartControl at priority 8, after the results distribution (7) and before the MICP
 * distribution (9).
 */
namespace Deep
{
    public class ResultsFitModalityControl : ModalityControl
    {
        public FittedChartControl FittedChartControl
        {
            get { return Control as FittedChartControl; }
        }

        public ResultsFitModalityControl()
        {
            Priority = 8;
            Control = new FittedChartControl();
        }

        
    }
}
