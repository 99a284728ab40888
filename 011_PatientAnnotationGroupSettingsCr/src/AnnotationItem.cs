/*
 * Wraps an annotation name so lists show the name through ToString.
 */
namespace PatientAnnotationGroupSettingsCreator
{
	public class AnnotationItem
	{
		public string Name { get { return name; } }

		string name = string.Empty;

		public AnnotationItem(string _name)
		{
			name = _name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
