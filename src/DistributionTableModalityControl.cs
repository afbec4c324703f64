/*
 * Hosts a DistributionTableControl in the modality frame at priority 4; the typed property yields
 * null if Control holds another type.
 */
namespace Deep
{
    public class DistributionTableModalityControl : ModalityControl
    {
        
        public DistributionTableControl DistributionTableControl
        {
            get { return Control as DistributionTableControl; }
        }

        public DistributionTableModalityControl()
        {
            Priority = 4;
            Control = new DistributionTableControl();
        }
    }
}
