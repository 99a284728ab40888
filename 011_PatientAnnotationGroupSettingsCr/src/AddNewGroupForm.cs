using System.Windows.Forms;

namespace PatientAnnotationGroupSettingsCreator
{
    /// <summary>
    /// Asks for the name of a new group; the caller reads it from txtGroup after OK.
    /// </summary>
    public partial class AddNewGroupForm : Form
    {
        public AddNewGroupForm()
        {
            InitializeComponent();
        }
    }
}
