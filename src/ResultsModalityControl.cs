/*
 * Hosts a ResultsChartControl in the modality frame at priority 6, right after the discrete fit
 * control (5).
 */
namespace Deep
{
    public class ResultsModalityControl : ModalityControl
    {
        public ResultsChartControl ResultsChartControl
        {
            get { return Control as ResultsChartControl; }
        }

        public ResultsModalityControl()
        {
            Priority = 6;
            Control = new ResultsChartControl();
        }
    }
}
