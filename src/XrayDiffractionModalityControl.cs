/*
 * Hosts an XrayDiffractionChartControl at priority 10, between the MICP distribution chart (9) and
 * the images control (11).
 */
namespace Deep
{
    public class XrayDiffractionModalityControl : ModalityControl
    {
        public XrayDiffractionChartControl XrayDiffractionChartControl
        {
            get { return Control as XrayDiffractionChartControl; }
        }

        public XrayDiffractionModalityControl()
        {
            Priority = 10;
            Control = new XrayDiffractionChartControl();
        }
    }
}
