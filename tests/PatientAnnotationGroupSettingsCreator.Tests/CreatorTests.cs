/*
 * Tests the settings creator through its window. Each test gets a temp folder holding
 * SystemSettings.xml, a HOME folder and its own Xvfb display. Open starts the program on that file
 * and remembers the main window. The helpers find controls by exact window name, order them top to
 * bottom by Y, and click at offsets inside them. Tests build groups and the three lists, save to
 * HOME, close the Information box, and deserialize the saved PatientAnnotationGroupSetting section
 * to check groups, members and lists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using DrasaBex.Aquarius.ToolKit.Drawables.Settings;
using Xunit;

// The tests share one X display and drive it with xdotool, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PatientAnnotationGroupSettingsCreator.Tests
{
    // Runs the program under Mono as a user would, on an X display of its own, and works its window with
    // xdotool; the folder dialog's "Personal" folder is HOME, a temporary folder here, where the settings
    // file is saved.
    public sealed class CreatorTests : IDisposable
    {
        /// <summary>
        /// Four distinct names, with PatientName in both boxes. The tests' group rows 0 to 3 follow
        /// this first-seen order: PatientName, PatientID, StudyComment, Ruler.
        /// </summary>
        const string Settings = @"<Settings><Section Name='Drawables'><PatientAnnotationDrawable>
            <PatientAnnotationSetting><AnnotationBoxes>
              <AnnotationBox><AnnotationBoxDicomInfo><name>PatientName</name></AnnotationBoxDicomInfo>
                <AnnotationBoxDicomInfo><name>PatientID</name></AnnotationBoxDicomInfo></AnnotationBox>
              <AnnotationBox><AnnotationBoxCustomText><name>StudyComment</name></AnnotationBoxCustomText>
                <AnnotationBoxCustomDraw><name>Ruler</name></AnnotationBoxCustomDraw>
                <AnnotationBoxDicomInfo><name>PatientName</name></AnnotationBoxDicomInfo></AnnotationBox>
            </AnnotationBoxes></PatientAnnotationSetting>
          </PatientAnnotationDrawable></Section></Settings>";

        readonly string root = Path.Combine(Path.GetTempPath(), "pagsc" + Path.GetRandomFileName());
        readonly string home;
        static string display;      // the tests run one at a time
        readonly Process xvfb;
        /// <summary>
        /// Set by Start and Open. It stays null in Dispose if a test never started the program.
        /// </summary>
        Process run;
        string main;

        public CreatorTests()
        {
            xvfb = StartDisplay(out display);
            home = Path.Combine(root, "home");
            Directory.CreateDirectory(home);
            // root is also the program's working directory.
            File.WriteAllText(Path.Combine(root, "SystemSettings.xml"), Settings);
        }

        public void Dispose()
        {
            if (run != null && !run.HasExited) run.Kill();
            run?.WaitForExit();
            xvfb.Kill();
            Directory.Delete(root, true);
        }

        // -noreset: a server that resets whenever its last client leaves refuses a connection now and then meanwhile.
        static Process StartDisplay(out string name)
        {
            var psi = new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1024x768x24 -nolisten tcp -noreset")
            { UseShellExecute = false, RedirectStandardOutput = true };
            var server = Process.Start(psi);
            name = ":" + server.StandardOutput.ReadLine();
            return server;
        }

        void Start(string settingsFile)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PatientAnnotationGroupSettingsCreator.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + settingsFile + "\"") { UseShellExecute = false, WorkingDirectory = root };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["DISPLAY"] = display;
            run = Process.Start(psi);
        }

        void Open()
        {
            Start(Path.Combine(root, "SystemSettings.xml"));
            // Window id for the fixed offsets of PickGroup and PickShowAlways.
            main = Find("PatientAnnotationGroupSettingsCreator");
        }

        static string Tool(string args)
        {
            var psi = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["DISPLAY"] = display;
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        // The visible windows Mono gives the controls showing this text, top to bottom (one that closes
        // meanwhile is left out).
        static string[] Windows(string text)
        {
            // xdotool takes --name as a regex, so the dots are escaped; otherwise "Save Setting
            // File...." would match any characters. Substring(2) drops "Y=" from the geometry
            // line.
            return Tool("search --onlyvisible --name \"^" + text.Replace(".", "\\.") + "$\"")
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => new { w, y = Tool("getwindowgeometry --shell " + w).Split('\n').FirstOrDefault(l => l.StartsWith("Y=")) })
                .Where(g => g.y != null).OrderBy(g => int.Parse(g.y.Substring(2))).Select(g => g.w).ToArray();
        }

        static string Find(string text, int nth = 0)
        {
            // Up to 400 tries 100 ms apart (about 40 seconds). nth counts from the top, so nth 1
            // is the second matching window.
            for (int i = 0; i < 400; i++, Thread.Sleep(100))
            {
                var found = Windows(text);
                if (found.Length > nth) return found[nth];
            }
            throw new Exception("No window " + text);
        }

        static void ClickAt(string window, int x, int y)
        {
            Tool("mousemove --window " + window + " " + x + " " + y + " click 1");
            // Gives the interface time to react before the next step.
            Thread.Sleep(300);
        }

        static void Click(string text, int nth = 0) { ClickAt(Find(text, nth), 5, 5); }

        // Presses a button of the message box with this caption once it shows.
        static void Answer(string caption, string button)
        {
            Find(caption);
            Click(button);
        }

        static void Key(string key)
        {
            Tool("key " + key);
            Thread.Sleep(300);
        }

        // A row of the all-groups list and of the "Show Always on View" list, 12 pixels a row.
        void PickGroup(int row) { ClickAt(main, 40, 31 + 12 * row); }
        void PickShowAlways(int row) { ClickAt(main, 260, 34 + 12 * row); }

        void AddTo(string list, int row)
        {
            PickGroup(row);
            // The ">" buttons from top to bottom: Show Always on View, ShowAlwaysOutput, and any
            // other list name (HideAlways).
            Click(">", list == "ShowAlways" ? 0 : list == "ShowAlwaysOutput" ? 1 : 2);
        }

        // Save Setting File...., choosing the "Personal" folder (HOME) in the folder dialog.
        void Save()
        {
            Click("Save Setting File....");
            ClickAt(Find("Browse For Folder"), 100, 87);
            // If the file already exists, a Warning box follows, which the caller answers.
            Click("OK");
        }

        string SavedFile { get { return Path.Combine(home, "PatientAnnotationGroupSettings.xml"); } }

        PatientAnnotationGroupSetting ReadBack()
        {
            // Use ReadSavedFile instead where no save succeeded and no Information box shows.
            Answer("Information", "OK");    // "Succeeded in saving a xml file"
            return ReadSavedFile();
        }

        PatientAnnotationGroupSetting ReadSavedFile()
        {
            var doc = new XmlDocument();
            doc.Load(SavedFile);
            // Takes the one element under PatientAnnotationGroupSetting in the section of that
            // name and deserializes it alone.
            var node = doc.SelectSingleNode("/Settings/Section[@Name='PatientAnnotationGroupSetting']/PatientAnnotationGroupSetting/*");
            using (var reader = new StringReader(node.OuterXml))
                return (PatientAnnotationGroupSetting)new XmlSerializer(typeof(PatientAnnotationGroupSetting)).Deserialize(reader);
        }

        /// <summary>
        /// Comma-joined, for example "PatientID,StudyComment".
        /// </summary>
        static string Names(Group[] groups) { return string.Join(",", groups.Select(g => g.Name)); }
        static string Members(Group group) { return string.Join(",", group.PatientAnnotation.Select(a => a.Name)); }

        [Fact]
        public void LoadsEachDistinctAnnotationNameAsItsOwnGroup()
        {
            Open();
            for (int row = 0; row < 4; row++) AddTo("ShowAlways", row);
            Save();
            var setting = ReadBack();
            Assert.Equal("PatientName,PatientID,StudyComment,Ruler", Names(setting.ShowAlways));
            // Each loaded group has itself as its only member.
            Assert.All(setting.GroupDefinition, g => Assert.Equal(g.Name, Members(g)));
        }

        [Fact]
        public void UnreadableSettingsFileGivesCanNotLoad()
        {
            // An unclosed root element makes the file unreadable.
            File.WriteAllText(Path.Combine(root, "SystemSettings.xml"), "<Settings>");
            Start(Path.Combine(root, "SystemSettings.xml"));
            Find("Select SystemSettings.xml file to load annotation settings.");
            // Cancelling the file chooser must lead to an error and no main window.
            Key("Escape");
            Find("Error");
            Assert.Empty(Windows("PatientAnnotationGroupSettingsCreator"));
        }

        [Fact]
        public void GroupsAreMadeFilledEmptiedAndDeleted()
        {
            Open();
            Click("New...");
            Find("New Group");
            Tool("type Demographics");
            Key("Return");
            // PatientID, then StudyComment (PatientID is no longer offered), then PatientName
            foreach (int row in new[] { 1, 1, 0 })
            {
                Click("Add Annotation...");
                Find("Add Annotation");
                Key("Home");
                // Home, then Down pressed row times, selects the list entry at that row.
                for (int i = 0; i < row; i++) Key("Down");
                Key("Return");
            }
            Click("Remove");                       // PatientName, the selected last member
            AddTo("ShowAlways", 4);                // Demographics
            AddTo("HideAlways", 0);                // PatientName, then delete that group
            Click("Demographics");                 // the group combo box, named by the group it shows
            // Demographics is the fifth group (row 4 above), so four Up presses reach the first,
            // PatientName.
            for (int i = 0; i < 4; i++) Key("Up");
            Click("Delete");
            Answer("Question", "Yes");
            Save();
            var setting = ReadBack();
            Assert.Equal("Demographics", Names(setting.GroupDefinition));
            Assert.Equal("PatientID,StudyComment", Members(setting.GroupDefinition[0]));
            // Deleting PatientName also removed it from Hide Always.
            Assert.Empty(setting.HideAlways);
        }

        [Fact]
        public void GroupMadeAfterADeleteIsTheOneEdited()
        {
            Open();
            Click("Delete");                       // PatientName, the group shown first
            Answer("Question", "Yes");
            Click("New...");
            Find("New Group");
            Tool("type Demographics");
            Key("Return");
            Click("Add Annotation...");
            Find("Add Annotation");
            Key("Home");
            Key("Return");                         // PatientName
            for (int row = 0; row < 4; row++) AddTo("ShowAlways", row);
            Save();
            var setting = ReadBack();
            // Single also checks that exactly one group is named Demographics.
            Assert.Equal("PatientName", Members(setting.GroupDefinition.Single(g => g.Name == "Demographics")));
        }

        [Fact]
        public void GroupsGoIntoAndOutOfTheThreeLists()
        {
            Open();
            AddTo("ShowAlways", 0);
            AddTo("ShowAlways", 1);
            AddTo("ShowAlways", 1);                // already there: not added twice
            AddTo("ShowAlwaysOutput", 2);
            AddTo("HideAlways", 3);
            PickShowAlways(0);
            Click("<", 0);                         // PatientName out of Show Always on View
            Save();
            var setting = ReadBack();
            Assert.Equal("PatientID", Names(setting.ShowAlways));
            Assert.Equal("StudyComment", Names(setting.ShowAlwaysOutput));
            Assert.Equal("Ruler", Names(setting.HideAlways));
            // PatientName, taken out of every list, is absent from the group definitions too.
            Assert.Equal("PatientID,StudyComment,Ruler", Names(setting.GroupDefinition));
        }

        [Fact]
        public void SavingOverAnExistingFileAsksFirst()
        {
            Open();
            AddTo("ShowAlways", 0);
            Save();
            // The first save goes to a new path, so no warning appears.
            Assert.Equal("PatientName", Names(ReadBack().ShowAlways));
            AddTo("HideAlways", 1);
            Save();
            // No keeps the earlier file and no Information box follows, hence ReadSavedFile.
            Answer("Warning", "No");
            Assert.Empty(ReadSavedFile().HideAlways);
            Save();
            Answer("Warning", "Yes");
            // Yes overwrites, so PatientID is now hidden.
            Assert.Equal("PatientID", Names(ReadBack().HideAlways));
        }
    }
}
