/*
 * Hosts an OtherParametersControl at priority 12, after the images control (11); the typed
 * property yields null if Control holds another type.
 */
namespace Deep
{
    public class OtherParametersModalityControl : ModalityControl
    {
        public OtherParametersControl OtherParametersControl
        {
            get { return Control as OtherParametersControl; }
        }

        public OtherParametersModalityControl()
        {
            Priority = 12;
            Control = new OtherParametersControl();
        }
    }
}
