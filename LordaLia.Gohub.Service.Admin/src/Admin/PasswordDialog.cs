using System.Windows.Forms;

namespace LordaLia.Gohub.Service.Admin
{
    /// <summary>
    /// Asks for the password of one certificate file: OK imports it with the password, Cancel skips
    /// this file, Abort stops importing the rest.
    /// </summary>
    public partial class PasswordDialog : Form
    {
        public PasswordDialog(string fileName)
        {
            InitializeComponent();
            fileLabel.Text = fileName;
        }
    }
}
