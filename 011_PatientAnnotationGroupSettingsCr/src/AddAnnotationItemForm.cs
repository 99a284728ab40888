using System.Collections.Generic;
using System.Windows.Forms;

namespace PatientAnnotationGroupSettingsCreator
{
    /// <summary>
    /// Lets the user pick one annotation to add to a group; annotations the group already holds are
    /// not offered.
    /// </summary>
    public partial class AddAnnotationItemForm : Form
    {
        public AddAnnotationItemForm()
        {
            InitializeComponent();
        }

        /// <summary>The annotation chosen in the list, or null.</summary>
        public AnnotationItem SelectedItem
        {
            get { return listAnnotation.SelectedItem as AnnotationItem; }
        }

        public void RegisterAnnotationItem(List<AnnotationItem> annotationItems, List<string> existAnnotNames)
        {
            listAnnotation.Items.Clear();
            foreach (AnnotationItem item in annotationItems)
            {
                if (!existAnnotNames.Contains(item.Name))
                {
                    listAnnotation.Items.Add(item);
                }
            }
        }
    }
}
