/*
 * Hosts a DistributionChartControl at priority 2, between the environment and history control (1)
 * and the distributed fit control (3).
 */
namespace Deep
{
    /// <summary>
    /// Control to visulize Nmr information
    /// </summary>
    public class NmrDistributionModalityControl : ModalityControl
    {
        public DistributionChartControl DistributionChartControl
        {
            get { return Control as DistributionChartControl; }
        }

        public NmrDistributionModalityControl()
        {
            Priority = 2;
            Control = new DistributionChartControl();
        }
    }
}
