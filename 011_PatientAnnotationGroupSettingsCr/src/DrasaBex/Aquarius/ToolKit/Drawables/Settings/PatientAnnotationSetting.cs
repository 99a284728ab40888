// The patient annotation settings of the viewer's drawables, as SystemSettings.xml holds them
// (Section "Drawables", PatientAnnotationDrawable). The XML names are the members' own names.
using System.Xml.Serialization;

namespace DrasaBex.Aquarius.ToolKit.Drawables.Settings
{
    public class PatientAnnotationSetting
    {
        public AnnotationBox[] AnnotationBoxes { get; set; }
    }

    /// <summary>One annotation box; its items are custom drawings, custom texts and DICOM values.</summary>
    public class AnnotationBox
    {
        [XmlElement(typeof(AnnotationBoxCustomDraw))]
        [XmlElement(typeof(AnnotationBoxCustomText))]
        [XmlElement(typeof(AnnotationBoxDicomInfo))]
        public object[] Items { get; set; }
    }

    public class AnnotationBoxCustomDraw
    {
        public string name { get; set; }
    }

    public class AnnotationBoxCustomText
    {
        public string name { get; set; }
    }

    public class AnnotationBoxDicomInfo
    {
        public string name { get; set; }
    }
}
