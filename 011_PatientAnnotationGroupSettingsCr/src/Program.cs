/*
 * Starts a Windows Forms editor with a PatientAnnotationSetting read from a SystemSettings.xml
 * file. The file comes from a command-line argument named exactly SystemSettings.xml, or else from
 * an open-file dialog. If neither gives a setting, an error box is shown and the program exits.
 * The setting is handed to Form1 before Application.Run shows it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrasaBex.Aquarius.ToolKit.Drawables.Settings;
using System.Xml;

namespace PatientAnnotationGroupSettingsCreator
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			PatientAnnotationSetting patientAnnotationSetting = null;
			if (args != null)
			{
                foreach (string arg in args)
                {
                    // The comparison is case-sensitive, and each match overwrites the result, so
                    // the last matching argument decides, even if it fails to load.
                    if (Path.GetFileName(arg).Equals("SystemSettings.xml"))
                    {
                        patientAnnotationSetting = LoadPatientAnnotationDrawableSetting(arg);
                    }
                }
			}

			if (patientAnnotationSetting == null)
			{
				using (var openDlg = new OpenFileDialog())
				{
					// Resolved against the current working directory, not the executable's folder.
					var defaultPath = Path.GetFullPath(@"..\Config\");
					var _filename = Path.Combine(defaultPath, "SystemSettings.xml");
					if (System.IO.Directory.Exists(defaultPath))
					{
						openDlg.InitialDirectory = defaultPath;
					}
					else
					{	
						openDlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
					}
					openDlg.Filter = "Xml File(*.xml)|*.xml";
					openDlg.Title = "Select SystemSettings.xml file to load annotation settings.";
					openDlg.RestoreDirectory = true;
					if (openDlg.ShowDialog() == DialogResult.OK)
					{
						patientAnnotationSetting = LoadPatientAnnotationDrawableSetting(openDlg.FileName);
					}
				}
			}

			if (patientAnnotationSetting == null)
			{
				MessageBox.Show("Can not load annotation setting. Please check SystemSettings.xml file.", "Error");
				return;
			}

			Form1 creator = new Form1();
			creator.PatientAnnotationSetting = patientAnnotationSetting;

			Application.Run(creator);
		}

		static PatientAnnotationSetting LoadPatientAnnotationDrawableSetting(string xmlFilename)
		{
			try
			{
				XmlDocument xmldoc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched.
				xmldoc.XmlResolver = null;
				xmldoc.Load(xmlFilename);

				string section = "Drawables";
				string subItem = "PatientAnnotationDrawable";

				// Only the first matching Section and its first PatientAnnotationDrawable child
				// are used.
				var sectionIterator = xmldoc.CreateNavigator().Select("Settings/Section[@Name='" + section + "']");
				string str = string.Empty;

				if (sectionIterator.MoveNext())
				{
					var it = sectionIterator.Current.Select(subItem);
					if (it.MoveNext())
					{
						// InnerXml drops the PatientAnnotationDrawable wrapper, so the serialized
						// setting element must be its child.
						str = it.Current.InnerXml;
					}
				}
				if (string.IsNullOrEmpty(str))
					return null;

				using (var reader = new System.IO.StringReader(str))
				{
					var xs = new System.Xml.Serialization.XmlSerializer(typeof(PatientAnnotationSetting));
					PatientAnnotationSetting setting = (PatientAnnotationSetting)xs.Deserialize(reader);
					return setting;
				}
			}
			catch (Exception ex)
			{
				string.Format("{0} file can not load.\r\n{1}", xmlFilename, ex.Message);
			}

			// A missing section, an empty element or any load or deserialization exception all end
			// here as null.
			return null;
		}
	}
}
