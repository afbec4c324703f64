/*
 * Hosts an EnvironmentAndHistoryControl in the modality frame at priority 1, right after the NMR
 * complex data control (0).
 */
namespace Deep
{
    public class EnvironmentAndHistoryModalityControl : ModalityControl
    {
        public EnvironmentAndHistoryControl EnvironmentAndHistoryControl
        {
            get { return Control as EnvironmentAndHistoryControl; }
        }

        public EnvironmentAndHistoryModalityControl()
        {
            Priority = 1;
            Control = new EnvironmentAndHistoryControl();
        }
    }
}
