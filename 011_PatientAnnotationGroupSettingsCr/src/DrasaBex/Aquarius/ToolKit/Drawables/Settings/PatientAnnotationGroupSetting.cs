// The patient annotation group settings (PatientAnnotationGroupSettings.xml): the groups of annotations
// and which groups are always shown on the view, always shown on the output panel, or always hidden.
// The XML names are the members' own names.
using System.Xml.Serialization;

namespace DrasaBex.Aquarius.ToolKit.Drawables.Settings
{
    public class PatientAnnotationGroupSetting
    {
        public int Ver { get; set; }

        [XmlIgnore]
        public bool VerSpecified { get; set; }

        public Group[] GroupDefinition { get; set; }

        public Group[] ShowAlways { get; set; }

        public Group[] ShowAlwaysOutput { get; set; }

        public Group[] HideAlways { get; set; }
    }

    public class Group
    {
        public string Name { get; set; }

        public PatientAnnotation[] PatientAnnotation { get; set; }
    }

    public class PatientAnnotation
    {
        public string Name { get; set; }
    }
}
