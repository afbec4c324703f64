/*
 * Hosts a ComplexChartControl at priority 0, which by the Priority rule puts it ahead of any
 * modality control with a higher value.
 */
namespace Deep
{
    /// <summary>
    /// Control to visulize Nmr information
    /// </summary>
    public class NmrComplexDataModalityControl : ModalityControl
    {

        public ComplexChartControl ComplexChartControl
        {
            get { return this.Control as ComplexChartControl; }
        }

        public NmrComplexDataModalityControl()
        {
            Priority = 0;
            Control = new ComplexChartControl();
        }
    }
}
