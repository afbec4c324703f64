/*
 * Hosts a DistributionChartControl at priority 9; the NMR and results distribution controls host
 * the same chart type.
 */
namespace Deep
{
    public class MicpDistributionModalityControl : ModalityControl
    {
        public DistributionChartControl DistributionChartControl
        {
            get { return Control as DistributionChartControl; }
        }

        public MicpDistributionModalityControl()
        {
            Priority = 9;
            Control = new DistributionChartControl();
        }
    }
}
