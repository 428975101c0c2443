using System.Windows.Forms;

namespace LordaLia.Gohub.Service.Admin
{
    /// <summary>
    /// Asked before the service is started: Yes saves the configuration first, No starts without
    /// saving, Cancel does not start.
    /// </summary>
    public partial class AskRunServiceDialog : Form
    {
        public AskRunServiceDialog()
        {
            InitializeComponent();
        }
    }
}
