using System.Windows.Forms;

namespace LordaLia.Gohub.Service.Admin
{
    /// <summary>
    /// Shown modally while a worker thread starts or stops the service; the worker closes it.
    /// </summary>
    public partial class ServiceInfo : Form
    {
        public ServiceInfo()
        {
            InitializeComponent();
        }
    }
}
