/*
 * Hosts a DistributionChartControl at priority 7, between the results chart (6) and the results
 * fit chart (8).
 */
namespace Deep
{
    public class ResultsDistributionModalityControl : ModalityControl
    {
        public DistributionChartControl DistributionChartControl
        {
            get { return Control as DistributionChartControl; }
        }

        public ResultsDistributionModalityControl()
        {
            Priority = 7;
            Control = new DistributionChartControl();
        }
    }
}
