using System.Windows.Forms;

namespace LordaLia.Gohub.Service.Admin
{
    /// <summary>
    /// The add/edit dialog of one endpoint. MainDialog drives it: it shows addButton or editButton,
    /// attaches the handlers and reads the controls. The certificate lists, the password and the
    /// server are bound to MainDialog's properties through its binding source.
    /// </summary>
    public partial class AddForm : Form
    {
        private BindingSource _bindingSource;

        public AddForm(BindingSource bindingSource)
        {
            _bindingSource = bindingSource;
            InitializeComponent();
            // The bindings would wait for the first showing; MainDialog matches the configured
            // endpoints against the certificate lists before that.
            BindingContext = new BindingContext();
        }
    }
}
