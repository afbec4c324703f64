/*
 * Hosts an ImagesControl in the modality frame at priority 11, just before the other parameters
 * control (12).
 */
namespace Deep
{
    public class ImagesModalityControl : ModalityControl
    {
        public ImagesControl ImagesControl
        {
            get { return Control as ImagesControl; }
        }

        public ImagesModalityControl()
        {
            Priority = 11;
            Control = new ImagesControl();
        }
    }
}
