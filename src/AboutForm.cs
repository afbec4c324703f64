using System.Drawing;
using System.Windows.Forms;

namespace Deep
{
    /// <summary>
    /// Shows the program's icon, name and version, as passed in by the main window.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm(Icon icon, string programNameAndVersion)
        {
            InitializeComponent();
            Icon = icon;
            IconPictureBox.Image = icon.ToBitmap();
            ProgramNameAndVersionLabel.Text = programNameAndVersion;
            Text = "About " + programNameAndVersion;
        }
    }
}
