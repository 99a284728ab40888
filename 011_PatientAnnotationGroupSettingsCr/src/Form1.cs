/*
 * Lets a user build annotation groups from a catalogue of patient annotation names and save them
 * as an XML settings file. The write-only PatientAnnotationSetting property fills the catalogue,
 * and it has to be set before the form loads, because OnLoad turns each catalogue name into a
 * group of its own. Button handlers edit one dictionary of groups and three lists of group names
 * (show always, show always on the output panel, hide always), then call UpdateGUI, which rebuilds
 * every control from that state. The updatingGUI and groupChanged flags keep the selection events
 * fired during that rebuild from starting another rebuild. Save turns the state into a
 * PatientAnnotationGroupSetting, serializes it and wraps it in a Settings/Section envelope before
 * writing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaBex.Aquarius.ToolKit.Drawables.Settings;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace PatientAnnotationGroupSettingsCreator
{
    using Group = DrasaBex.Aquarius.ToolKit.Drawables.Settings.Group;
    using PatientAnnotationGroupSetting = DrasaBex.Aquarius.ToolKit.Drawables.Settings.PatientAnnotationGroupSetting;

    public partial class Form1 : Form
    {
        /// <summary>
        /// True only while UpdateGUI runs. Clearing and refilling list boxes and setting
        /// SelectedIndex fire SelectedIndexChanged, and every handler returns early while this is
        /// set, so a refresh does not call itself again.
        /// </summary>
        private bool updatingGUI = false;

        /// <summary>
        /// Flag that the manual selection to the group combo box has been changed from within the tool.
        /// </summary>
        private bool groupChanged = false;

        // Settable properties from outside which hold the settings values.
        public PatientAnnotationSetting PatientAnnotationSetting { set {
                // Collects each distinct, non-empty annotation name from the custom draw, custom
                // text and DICOM info items of every box into allAnnotationItemList. Other item
                // types, and boxes whose Items is null or empty, add nothing. The setter only
                // adds, so setting it twice merges both sets of names.
                foreach(AnnotationBox annoBox in value.AnnotationBoxes) {
                    if (annoBox.Items != null && annoBox.Items.Length >= 1) {
                        foreach (object o in annoBox.Items) {
                            if (o is AnnotationBoxCustomDraw) {
                                AnnotationBoxCustomDraw annotation = o as AnnotationBoxCustomDraw;
                                // The Find lookup skips a name that is already in the catalogue,
                                // so each name appears once, e.g. "PatientName" found in two boxes
                                // yields one AnnotationItem.
                                if (!string.IsNullOrEmpty(annotation.name) && allAnnotationItemList.Find(delegate(AnnotationItem annoItem) { return annoItem.Name.Equals(annotation.name); }) == null) {
                                    allAnnotationItemList.Add(new AnnotationItem(annotation.name));
                                }
                            } else if (o is AnnotationBoxCustomText) {
                                AnnotationBoxCustomText annotation = o as AnnotationBoxCustomText;
                                if (!string.IsNullOrEmpty(annotation.name) && allAnnotationItemList.Find(delegate(AnnotationItem annoItem) { return annoItem.Name.Equals(annotation.name); }) == null) {
                                    allAnnotationItemList.Add(new AnnotationItem(annotation.name));
                                }
                            } else if (o is AnnotationBoxDicomInfo) {
                                AnnotationBoxDicomInfo annotation = o as AnnotationBoxDicomInfo;
                                if (!string.IsNullOrEmpty(annotation.name) && allAnnotationItemList.Find(delegate (AnnotationItem annoItem) { return annoItem.Name.Equals(annotation.name); }) == null) {
                                    allAnnotationItemList.Add(new AnnotationItem(annotation.name));
                                }
                            }
                        }
                    }
                }
        }}

        // A dictionary that contains annotation names classified by group.
        private Dictionary<string, List<AnnotationItem>> groupItemList = new Dictionary<string, List<AnnotationItem>>();

        // A list of group names that show always.
        private List<string> showAlwaysList = new List<string>();

        // A list of names list that show always on output panel
        private List<string> showAlwaysOutputList = new List<string>();

        // A list of name that are not overridden by other group's show always
        private List<string> hideAlwaysList = new List<string>();
        
        // All annotation list.
        private List<AnnotationItem> allAnnotationItemList = new List<AnnotationItem>();

        /// <summary>
        /// No group state exists yet; it is built in OnLoad from whatever the
        /// PatientAnnotationSetting setter has collected by then.
        /// </summary>
        public Form1()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Makes one group per annotation, named after that annotation and holding only it, e.g.
        /// items A and B give {"A": [A], "B": [B]}. Dictionary.Add throws on a repeated name; the
        /// setter only adds names not already present, so its catalogue does not trigger that.
        /// </summary>
        private Dictionary<string, List<AnnotationItem>> GetInitialGroupItemListFromAnnotation(List<AnnotationItem> annotationList)
        {
            Dictionary<string, List<AnnotationItem>> dict = new Dictionary<string, List<AnnotationItem>>();
            foreach (AnnotationItem item in annotationList)
            {
                dict.Add(item.Name, new List<AnnotationItem>() {item});
            }
            return dict;
        }

        /// <summary>
        /// Returns the combo box selection as a string, or string.Empty when nothing is selected,
        /// so callers can test it with string.IsNullOrEmpty.
        /// </summary>
        private string SelectedGroupName {
            get {
                if (cmbGroup.SelectedItem != null && cmbGroup.SelectedItem is string) {
                    return cmbGroup.SelectedItem as string;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the group combo box and all four list boxes from groupItemList and the three
        /// name lists, keeps each old selection index when it still fits the new item count, and
        /// then sets which buttons are enabled. The model is the only source of truth; controls are
        /// cleared and refilled on every call, so any change must go into the fields before this is
        /// called.
        /// </summary>
        private void UpdateGUI()
        {
            try
            {
                // Set before any Items.Clear, because clearing a selected list box already raises
                // SelectedIndexChanged.
                updatingGUI = true;

                string prevSelectedGroup = SelectedGroupName;
                if (cmbGroup.SelectedItem != null && cmbGroup.SelectedItem is string)
                {
                    prevSelectedGroup = cmbGroup.SelectedItem as string;
                }
                // Indexes are kept rather than selected strings. After a group is removed the old
                // index can point to another group or be past the end.
                int? prevGroupComboBoxSelectedIndex = null;
                if (cmbGroup.Items.Count > 0 && cmbGroup.SelectedItem != null)
                {
                    prevGroupComboBoxSelectedIndex = cmbGroup.SelectedIndex;
                }
                cmbGroup.Items.Clear();
                foreach (string name in groupItemList.Keys)
                {
                    cmbGroup.Items.Add(name);
                }

                // E.g. with index 2 selected and only two groups left, the index is out of range
                // and the first group is chosen, so the combo box keeps a selection whenever it
                // has any items.
                if (prevGroupComboBoxSelectedIndex != null && prevGroupComboBoxSelectedIndex >= 0 && prevGroupComboBoxSelectedIndex < cmbGroup.Items.Count)
                {
                    cmbGroup.SelectedIndex = (int)prevGroupComboBoxSelectedIndex;
                }
                else if (cmbGroup.Items.Count > 0)
                {
                    cmbGroup.SelectedIndex = 0;
                }

                int? prevListGroupSelectedIndex = null;
                // groupChanged is set by cmbGroup_SelectedIndexChanged, so a group switched by the
                // user drops the annotation selection, while a refresh of the same group keeps it.
                if (!groupChanged && listGroup.Items.Count > 0 && !string.IsNullOrEmpty(prevSelectedGroup) && prevSelectedGroup.Equals(SelectedGroupName))
                {
                    // Remember the selected item index in listGroup.
                    // Should be kept only if the list items will not change largely.
                    // For example, when user clicked the plus button to add new item to the
                    // list or choose another group from the combo box, the list gets changed largely.
                    // Therefore, the selected index should not be kept.
                    prevListGroupSelectedIndex = listGroup.SelectedIndex;
                }
                listGroup.Items.Clear();
                // The annotation list is filled only for a selected group that exists in the
                // dictionary; otherwise it stays empty.
                if (!string.IsNullOrEmpty((string)cmbGroup.SelectedItem) && groupItemList.ContainsKey((string)cmbGroup.SelectedItem))
                {

                    foreach (AnnotationItem item in groupItemList[(string)cmbGroup.SelectedItem])
                    {
                        listGroup.Items.Add(item);
                    }
                    if (prevListGroupSelectedIndex != null && prevListGroupSelectedIndex >= 0 && prevListGroupSelectedIndex < listGroup.Items.Count)
                    {
                        listGroup.SelectedIndex = (int)prevListGroupSelectedIndex;
                    }
                }

                // SelectedIndex is -1 when nothing was selected; the >= 0 check below then leaves
                // the refilled list without a selection.
                int? prevShowAlwaysListSelectedIndex = null;
                if (listShowAlways.Items.Count > 0)
                {
                    prevShowAlwaysListSelectedIndex = listShowAlways.SelectedIndex;
                }
                listShowAlways.Items.Clear();
                foreach (string name in showAlwaysList)
                {
                    listShowAlways.Items.Add(name);
                }
                if (prevShowAlwaysListSelectedIndex != null && prevShowAlwaysListSelectedIndex >= 0 && prevShowAlwaysListSelectedIndex < listShowAlways.Items.Count)
                {
                    listShowAlways.SelectedIndex = (int)prevShowAlwaysListSelectedIndex;
                }

                int? prevShowAlwaysOutputListSelectedIndex = null;
                if (listShowAlwaysOutput.Items.Count > 0)
                {
                    prevShowAlwaysOutputListSelectedIndex = listShowAlwaysOutput.SelectedIndex;
                }
                listShowAlwaysOutput.Items.Clear();
                foreach (string name in showAlwaysOutputList)
                {
                    listShowAlwaysOutput.Items.Add(name);
                }
                if (prevShowAlwaysOutputListSelectedIndex != null && prevShowAlwaysOutputListSelectedIndex >= 0 && prevShowAlwaysOutputListSelectedIndex < listShowAlwaysOutput.Items.Count)
                {
                    listShowAlwaysOutput.SelectedIndex = (int)prevShowAlwaysOutputListSelectedIndex;
                }

                int? prevHideAlwaysListSelectedIndex = null;
                if (listHideAlways.Items.Count > 0)
                {
                    prevHideAlwaysListSelectedIndex = listHideAlways.SelectedIndex;
                }
                listHideAlways.Items.Clear();
                foreach (string name in hideAlwaysList)
                {
                    listHideAlways.Items.Add(name);
                }
                if (prevHideAlwaysListSelectedIndex != null && prevHideAlwaysListSelectedIndex >= 0 && prevHideAlwaysListSelectedIndex < listHideAlways.Items.Count)
                {
                    listHideAlways.SelectedIndex = (int)prevHideAlwaysListSelectedIndex;
                }

                int? prevAllGroupSelectedIndex = null;
                if (listAllGroup.Items.Count>0)
                {
                    prevAllGroupSelectedIndex = listAllGroup.SelectedIndex;
                }
                listAllGroup.Items.Clear();
                foreach (string name in groupItemList.Keys)
                {
                    listAllGroup.Items.Add(name);
                }
                if (prevAllGroupSelectedIndex != null && prevAllGroupSelectedIndex >= 0 && prevAllGroupSelectedIndex < listAllGroup.Items.Count)
                {
                    listAllGroup.SelectedIndex = (int)prevAllGroupSelectedIndex;
                }

                // Adding an annotation and deleting a group both act on the combo box group, so
                // both need a selection there.
                btnAddAnnotation.Enabled = btnRemoveGroup.Enabled
                    = this.cmbGroup.SelectedIndex >= 0 && this.cmbGroup.Items.Count > 0;
                btnRemoveAnnotation.Enabled = listGroup.SelectedIndices.Count > 0;

                btnRemoveShowAlways.Enabled = listShowAlways.Items.Count > 0 && listShowAlways.SelectedIndex >= 0;
                btnRemoveShowAlwaysOutput.Enabled = listShowAlwaysOutput.Items.Count > 0 && listShowAlwaysOutput.SelectedIndex >= 0;
                // Each add button needs a group selected in listAllGroup; the checks below also
                // turn it off when that group is already in its target list, so a name cannot be
                // added twice.
                btnAddShowAlways.Enabled = btnAddShowAlwaysOutput.Enabled = listAllGroup.Items.Count > 0 && listAllGroup.SelectedIndex >= 0;
                if (btnAddShowAlways.Enabled && listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string)
                {
                    if(showAlwaysList.Contains((string)listAllGroup.SelectedItem))
                    {
                        btnAddShowAlways.Enabled = false;
                    }
                }
                if (btnAddShowAlwaysOutput.Enabled && listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string)
                {
                    if (showAlwaysOutputList.Contains((string)listAllGroup.SelectedItem))
                    {
                        btnAddShowAlwaysOutput.Enabled = false;
                    }
                }

                btnRemoveHideAlways.Enabled = listHideAlways.Items.Count > 0 && listHideAlways.SelectedIndex >= 0;
                // Hide-always has its own check because its duplicate test uses hideAlwaysList
                // rather than the show lists.
                btnAddHideAlways.Enabled = listAllGroup.Items.Count > 0 && listAllGroup.SelectedIndex >= 0;
                if (btnAddHideAlways.Enabled && listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string)
                {
                    if (hideAlwaysList.Contains((string)listAllGroup.SelectedItem))
                    {
                        btnAddHideAlways.Enabled = false;
                    }
                }

            }
            finally
            {
                // Reset in finally so an exception thrown mid-refresh does not leave every
                // selection handler ignoring events.
                updatingGUI = false;
            }
        }

        /// <summary>
        /// Replaces groupItemList with one group per catalogue name, so groups exist only if
        /// PatientAnnotationSetting was assigned before the form was shown.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            groupItemList = GetInitialGroupItemListFromAnnotation(allAnnotationItemList);

            UpdateGUI();
        }

        /// <summary>
        /// Ignores changes made by UpdateGUI itself. A user change sets groupChanged for a single
        /// refresh so the annotation list shows the new group without its old selection index.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingGUI)
            {
                return;
            }
            groupChanged = true;
            UpdateGUI();
            groupChanged = false;
        }

        /// <summary>
        /// Opens the new-group dialog and, on OK, adds an empty group under the typed name. A name
        /// already in use is refused with a message and nothing changes.
        /// </summary>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            using (AddNewGroupForm groupForm = new AddNewGroupForm())
            {

                // The dialog's text box is read after ShowDialog returns and before the using
                // block disposes the form.
                if (groupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (groupItemList.ContainsKey(groupForm.txtGroup.Text))
                    {
                        MessageBox.Show("Can not add same name group");
                        return;
                    }
                    groupItemList.Add(groupForm.txtGroup.Text, new List<AnnotationItem>());
                    UpdateGUI();
                    // Setting SelectedIndex here fires cmbGroup_SelectedIndexChanged outside
                    // UpdateGUI, which refreshes again with groupChanged set, so the annotation
                    // list shows the new, empty group.
                    if (cmbGroup.Items.Count > 0)
                    {
                        // The new group is selected by name, because Dictionary does not promise
                        // insertion order once entries have been removed.
                        cmbGroup.SelectedIndex = cmbGroup.Items.IndexOf(groupForm.txtGroup.Text);
                    }
                }
            }
        }

        /// <summary>
        /// After a Yes answer, deletes the combo box group and also removes its name from the show,
        /// show output and hide lists, so the saved file never names a group that no longer exists.
        /// </summary>
        private void btnRemoveGroup_Click(object sender, EventArgs e)
        {           
            if (string.IsNullOrEmpty((string)cmbGroup.SelectedItem) || !groupItemList.ContainsKey((string)cmbGroup.SelectedItem))
            {
                return;
            }

            string selectedGroupName = (string)cmbGroup.SelectedItem;
            string message = string.Format("Are you sure you want to delete \"{0}\" group?", selectedGroupName);
            if (System.Windows.Forms.DialogResult.Yes != MessageBox.Show(message, "Question", MessageBoxButtons.YesNo))
            {
                return;
            }
            // The index is read before removal and then lowered by one, so the group before the
            // deleted one is selected. E.g. [A, B, C] with B deleted: UpdateGUI first keeps index
            // 1 (C), then index 0 (A) is set. Deleting index 0 gives -1, which is skipped, and
            // UpdateGUI's kept index 0 stays.
            int selectedIndexAfterDeletion = cmbGroup.SelectedIndex;
            groupItemList.Remove(selectedGroupName);
            if (showAlwaysList.Contains(selectedGroupName))
            {
                showAlwaysList.Remove(selectedGroupName);
            }
            if (showAlwaysOutputList.Contains(selectedGroupName))
            {
                showAlwaysOutputList.Remove(selectedGroupName);
            }
            if (hideAlwaysList.Contains(selectedGroupName))
            {
                hideAlwaysList.Remove(selectedGroupName);
            }
            selectedIndexAfterDeletion--;

            UpdateGUI();
            if (cmbGroup.Items.Count > 0 && selectedIndexAfterDeletion >= 0 && selectedIndexAfterDeletion < cmbGroup.Items.Count)
            {
                cmbGroup.SelectedIndex = selectedIndexAfterDeletion;
            }
        }

        /// <summary>
        /// Asks for one annotation from the full catalogue to add to the selected group, and passes
        /// the names the group already holds along with the catalogue.
        /// </summary>
        private void btnAddAnnotation_Click(object sender, EventArgs e)
        {            
            if (string.IsNullOrEmpty((string)cmbGroup.SelectedItem) || !groupItemList.ContainsKey((string)cmbGroup.SelectedItem))
            {
                return;
            }

            // List up annotation names has already assigned.
            List<string> existAnnotNames = new List<string>();
            foreach (AnnotationItem item in groupItemList[(string)cmbGroup.SelectedItem]) {
                existAnnotNames.Add(item.Name);
            }

            using (AddAnnotationItemForm addForm = new AddAnnotationItemForm())
            {
                addForm.RegisterAnnotationItem(allAnnotationItemList, existAnnotNames);
                // Cancel or a null selection leaves the group unchanged and skips the refresh.
                if (addForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                AnnotationItem item = addForm.SelectedItem;
                if (item == null)
                {
                    return;
                }
                // The item is appended, so after the refresh it is the last entry of listGroup;
                // selecting that index below highlights it.
                groupItemList[(string)cmbGroup.SelectedItem].Add(item);
            }

            UpdateGUI();
            if (listGroup.Items.Count > 0)
            {
                // This selection fires list_SelectedIndexChanged; because the group did not
                // change, that refresh keeps the index and enables the Remove button.
                listGroup.SelectedIndex = listGroup.Items.Count - 1;
            }
        }

        /// <summary>
        /// Removes the selected annotation from the selected group's list, then selects the entry
        /// before it. Returns early when no group or no AnnotationItem is selected.
        /// </summary>
        private void btnRemoveAnnotation_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((string)cmbGroup.SelectedItem) || !groupItemList.ContainsKey((string)cmbGroup.SelectedItem) || listGroup.SelectedItem == null || !(listGroup.SelectedItem is AnnotationItem))
            {
                return;
            }
            List<AnnotationItem> itemNameList = groupItemList[(string)cmbGroup.SelectedItem];
            if (itemNameList == null || itemNameList.Count < 1)
            {
                return;
            }
            AnnotationItem itemName = listGroup.SelectedItem as AnnotationItem;
            // Read before UpdateGUI, which refills listGroup. E.g. removing index 3 selects 2;
            // removing index 0 gives -1, which is skipped, and UpdateGUI's kept index 0 (the next
            // item) stays if it exists.
            int selectedIndexAfterDeletion = listGroup.SelectedIndex;
            if (itemNameList.Contains(itemName))
            {
                // List.Remove deletes only the first matching entry.
                itemNameList.Remove(itemName);
                UpdateGUI();
                selectedIndexAfterDeletion--;
                if (selectedIndexAfterDeletion < listGroup.Items.Count && selectedIndexAfterDeletion >= 0)
                {
                    listGroup.SelectedIndex = selectedIndexAfterDeletion;
                }
            }
        }

        /// <summary>
        /// Shared by listGroup and the three target lists; a user selection only needs a refresh so
        /// the Remove buttons follow it.
        /// </summary>
        private void list_SelectedIndexChanged(object sender, EventArgs e) {
            if(updatingGUI) {
                return;
            }

            UpdateGUI();
        }

        /// <summary>
        /// Copies the group selected in listAllGroup into showAlwaysList unless it is already
        /// there; list order is the order written to ShowAlways.
        /// </summary>
        private void btnAddShowAlways_Click(object sender, EventArgs e)
        {
            if (listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string)
            {
                if (!showAlwaysList.Contains((string)listAllGroup.SelectedItem))
                {
                    showAlwaysList.Add((string)listAllGroup.SelectedItem);
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// The index is taken after the model removal but before UpdateGUI, while the list box
        /// still shows the old items, so it is the removed row's position. Selecting one row above
        /// it keeps the cursor near the removed entry.
        /// </summary>
        private void btnRemoveShowAlways_Click(object sender, EventArgs e)
        {
            if (listShowAlways.SelectedItem != null && listShowAlways.SelectedItem is string)
            {
                if (showAlwaysList.Contains((string)listShowAlways.SelectedItem))
                {
                    showAlwaysList.Remove((string)listShowAlways.SelectedItem);
                    int selectedIndexAfterDeletion = listShowAlways.SelectedIndex;
                    UpdateGUI();
                    selectedIndexAfterDeletion -= 1;
                    if (selectedIndexAfterDeletion >= 0 && selectedIndexAfterDeletion < listShowAlways.Items.Count)
                    {
                        listShowAlways.SelectedIndex = selectedIndexAfterDeletion;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the show-always add, but for the output panel list; a group may be in both lists
        /// at once.
        /// </summary>
        private void btnAddShowAlwaysOutput_Click(object sender, EventArgs e) {
            if (listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string) {
                if (!showAlwaysOutputList.Contains((string)listAllGroup.SelectedItem)) {
                    showAlwaysOutputList.Add((string)listAllGroup.SelectedItem);
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Same position handling as the show-always removal, applied to showAlwaysOutputList.
        /// </summary>
        private void btnRemoveShowAlwaysOutput_Click(object sender, EventArgs e) {
            if (listShowAlwaysOutput.SelectedItem != null && listShowAlwaysOutput.SelectedItem is string) {
                if (showAlwaysOutputList.Contains((string)listShowAlwaysOutput.SelectedItem)) {
                    showAlwaysOutputList.Remove((string)listShowAlwaysOutput.SelectedItem);
                    int selectedIndexAfterDeletion = listShowAlwaysOutput.SelectedIndex;
                    UpdateGUI();
                    selectedIndexAfterDeletion -= 1;
                    if (selectedIndexAfterDeletion >= 0 && selectedIndexAfterDeletion < listShowAlwaysOutput.Items.Count) {
                        listShowAlwaysOutput.SelectedIndex = selectedIndexAfterDeletion;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the selected group to hideAlwaysList. Nothing here stops a group from being in both
        /// a show list and this list.
        /// </summary>
        private void btnAddHideAlways_Click(object sender, EventArgs e)
        {
            if (listAllGroup.SelectedItem != null && listAllGroup.SelectedItem is string)
            {
                if (!hideAlwaysList.Contains((string)listAllGroup.SelectedItem))
                {
                    hideAlwaysList.Add((string)listAllGroup.SelectedItem);
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Same position handling as the other removals, applied to hideAlwaysList.
        /// </summary>
        private void btnRemoveHideAlways_Click(object sender, EventArgs e)
        {
            if (listHideAlways.SelectedItem != null && listHideAlways.SelectedItem is string)
            {
                if (hideAlwaysList.Contains((string)listHideAlways.SelectedItem))
                {
                    hideAlwaysList.Remove((string)listHideAlways.SelectedItem);
                    int selectedIndexAfterDeletion = listHideAlways.SelectedIndex;
                    UpdateGUI();
                    selectedIndexAfterDeletion -= 1;
                    if (selectedIndexAfterDeletion >= 0 && selectedIndexAfterDeletion < listHideAlways.Items.Count)
                    {
                        listHideAlways.SelectedIndex = selectedIndexAfterDeletion;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the form without writing anything; the edited groups are kept only in memory and
        /// are lost.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Refreshes so the three add buttons follow the new selection and its duplicate checks.
        /// </summary>
        private void listAllGroup_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (updatingGUI)
            {
                return;
            }

            UpdateGUI();
        }

        /// <summary>
        /// Builds &lt;Settings&gt;&lt;Section
        /// Name=sectionName&gt;&lt;subSectinName&gt;...&lt;/subSectinName&gt;&lt;/Section&gt;&lt;/Settings&gt;
        /// and copies the root element of xmlString into the innermost element. subSectinName is
        /// used as an element name, so it has to be a valid XML name or CreateElement throws.
        /// </summary>
        internal static XmlDocument AddSubSectionDecoration(string sectionName, string subSectinName, string xmlString)
        {
            XmlDocument doc = new XmlDocument();

            // Create root element
            XmlElement rootEle = doc.CreateElement("Settings");
            doc.AppendChild(rootEle);

            // Create Section element
            XmlElement sectionEle = doc.CreateElement("Section");
            sectionEle.SetAttribute("Name", sectionName);
            doc.DocumentElement.PrependChild(sectionEle);

            // Create SubSection element
            XmlElement subSectionEle = doc.CreateElement(subSectinName);
            sectionEle.PrependChild(subSectionEle);

            XPathNavigator nav = doc.CreateNavigator();
            // The path finds the sub-section element just created, so one MoveNext gives
            // iter.Current.
            XPathNodeIterator iter = nav.Select("/Settings/Section[@Name='" + sectionName + "']/" + subSectinName);

            XmlDocument setSectionObjDoc = new XmlDocument();
            setSectionObjDoc.LoadXml(xmlString);
            XPathNavigator srcNav = setSectionObjDoc.CreateNavigator();

            // Moves from the document root to its first child. The XML declaration is not a node
            // in the XPath model, so this lands on the serialized element, which AppendChild
            // copies into doc.
            srcNav.MoveToFirstChild();
            iter.MoveNext();
            iter.Current.AppendChild(srcNav);

            return doc;
        }


        /// <summary>
        /// Asks for a folder, confirms any overwrite of PatientAnnotationGroupSettings.xml there,
        /// builds and wraps the settings, and writes them. Any exception while building or writing
        /// is shown in a message box and not thrown further.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {

            // Show folder browser dialog
            using (FolderBrowserDialog dlg = new FolderBrowserDialog()) {
                dlg.Description = "Select folder to save PatientAnnotationGroupSettings.xml file.";
                if(dlg.ShowDialog(this) != DialogResult.OK) {
                    return;
                }

                // The file name is fixed; only the folder is chosen.
                string target = Path.Combine(dlg.SelectedPath, "PatientAnnotationGroupSettings.xml");
                if(File.Exists(target) && MessageBox.Show(this, "A file with the same name already exists.\r\n" +
                                                        "Do you want to overwrite this file?", "Warning",
                                                        MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    return;
                }

                // Write xml file
                try {
                    // The whole document is built in memory before the file is opened, so an error
                    // while building leaves any existing file as it was.
                    PatientAnnotationGroupSetting setting = BuildPatientAnnotationGroupSetting();

                    // Construct xml document.
                    XmlDocument doc = null;
                    string versionNumber;
                    StringBuilder sb = new StringBuilder();
                    StringWriter writer = new StringWriter(sb);
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(PatientAnnotationGroupSetting));
                    xmlSerializer.Serialize(writer, setting);
                    // The same name is passed for the section and the sub-section, so the
                    // serialized element ends up inside an element of its own name.
                    doc = AddSubSectionDecoration("PatientAnnotationGroupSetting", "PatientAnnotationGroupSetting", sb.ToString());

                    if (doc == null) {
                        throw new ApplicationException("XmlDocument was not created.");
                    }


                    // Get AQi version.
                    versionNumber = string.Empty;
                    try {
                        // Reads the file version of an executable in the current working
                        // directory. Any failure, such as a missing file, is ignored and the Ver
                        // attribute is then left out of the root element.
                        versionNumber = FileVersionInfo.GetVersionInfo(Assembly.LoadFile(Path.Combine(Directory.GetCurrentDirectory(), "AQi.exe")).Location).FileVersion.ToString();
                    } catch {
                    }

                    // Open output file and save.
                    using (Stream stream = File.Open(target, FileMode.Create)) {
                        // Add version to root element
                        if (!string.IsNullOrEmpty(versionNumber)) {
                            // FileMode.Create truncates an existing file. The root element gets
                            // the attribute only when a version was read.
                            doc.DocumentElement.SetAttribute("Ver", versionNumber);
                        }

                        doc.Save(stream);
                    }

                    MessageBox.Show(this, "Succeeded in saving a xml file", "Information");
                } catch(Exception ex) {
                    MessageBox.Show(string.Format("Error occurred while saving file.\r\n{0}", ex.Message), "Error");
                }
            }
        }


        /// <summary>
        /// Turns the in-memory state into the serializable settings object. GroupDefinition holds
        /// only groups named in at least one of the three lists, with their annotation names in
        /// list order. The other three arrays hold bare group names. E.g. groups A [a1] and B [b1,
        /// b2] with only B in showAlwaysList give GroupDefinition [B: b1, b2], ShowAlways [B] and
        /// empty ShowAlwaysOutput and HideAlways.
        /// </summary>
        private PatientAnnotationGroupSetting BuildPatientAnnotationGroupSetting()
        {
            PatientAnnotationGroupSetting setting = new PatientAnnotationGroupSetting();
            setting.Ver = 1;
            // XmlSerializer writes a value member that has a matching Specified member only when
            // that flag is true, so this makes Ver=1 appear in the output.
            setting.VerSpecified = true;

            // Create GroupDefinition list
            List<Group> groupDefList = new List<Group>();
            foreach (var pair in this.groupItemList)
            {
                // A group in none of the three lists is left out of the file, even if it holds
                // annotations.
                if (showAlwaysList.Contains(pair.Key) || showAlwaysOutputList.Contains(pair.Key) || hideAlwaysList.Contains(pair.Key))
                {
                    Group groupDef = new Group();
                    groupDef.Name = pair.Key;
                    List<DrasaBex.Aquarius.ToolKit.Drawables.Settings.PatientAnnotation> annotationList = new List<DrasaBex.Aquarius.ToolKit.Drawables.Settings.PatientAnnotation>();
                    foreach (AnnotationItem annotationName in pair.Value)
                    {
                        DrasaBex.Aquarius.ToolKit.Drawables.Settings.PatientAnnotation patientAnnotationGroup = new DrasaBex.Aquarius.ToolKit.Drawables.Settings.PatientAnnotation();
                        patientAnnotationGroup.Name = annotationName.Name;
                        annotationList.Add(patientAnnotationGroup);
                    }
                    groupDef.PatientAnnotation = annotationList.ToArray();
                    groupDefList.Add(groupDef);
                }
            }
            setting.GroupDefinition = groupDefList.ToArray();

            // Craete ShowAlways list
            List<Group> showAlwaysGroupList = new List<Group>();
            foreach(string groupName in showAlwaysList)
            {
                Group groupDef = new Group();
                groupDef.Name = groupName;
                showAlwaysGroupList.Add(groupDef);
            }
            // Empty lists become empty arrays, not null.
            setting.ShowAlways = showAlwaysGroupList.ToArray();

            // Create ShowAlwaysOutput list
            List<Group> showAlwaysOutputGroupList = new List<Group>();
            foreach (string groupName in showAlwaysOutputList) {
                Group groupDef = new Group();
                groupDef.Name = groupName;
                showAlwaysOutputGroupList.Add(groupDef);
            }
            setting.ShowAlwaysOutput = showAlwaysOutputGroupList.ToArray();

            // Create HideAlwas list
            List<Group> hideAlwasGroupList = new List<Group>();
            foreach(string groupName in hideAlwaysList)
            {
                Group groupDef = new Group();
                groupDef.Name = groupName;
                hideAlwasGroupList.Add(groupDef);
            }
            setting.HideAlways = hideAlwasGroupList.ToArray();

            return setting;
        }

    }
}
