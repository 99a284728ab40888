/*
 * Creates or joins GoToMeeting conferences from a small WinForms window, driven either by the user
 * or by command-line switches. Load parses the arguments: -Join with a long enough ID joins at
 * once. Otherwise credentials come from -gl/-gp or from an AQNET server, and -Quiet creates and
 * joins a meeting without showing the form. JoinConference, CreateNewConference and DoLogin call
 * each other through the fields meetingID, userToken and JoinConferenceOnSuccessFlag. A short
 * meeting ID leads to creation, a missing token leads to login, and a new meeting is joined only
 * when the flag is set. The form starts minimized and is restored whenever user input is needed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EvreRia.AQNETWebServices;

namespace EvreRia
{
    public class EvreRiaCenter : Form
    {
        /// <summary>
        /// Login name that marks the -p value as an existing AQNET token rather than a password.
        /// </summary>
        private const string kpRTVSUserNameForTokenLogin = "~UserLoginWithToken~";
        /// <summary>
        /// Meeting IDs shorter than this are treated as absent, which sends JoinConference down the
        /// create path.
        /// </summary>
        private const int kcMinMeetingIDLength = 9;
        private bool CreateConferenceOnSuccessFlag = false;
        private bool JoinConferenceOnSuccessFlag = false;
        private bool runQuietFlag = false;
        private bool runDebugFlag = false;
        private int fullHeight = 0;
        /// <summary>
        /// Last list returned by GetMeetings; top-level tree node indices map into it by position.
        /// </summary>
        System.Collections.ArrayList allMeetings;

        private string userToken = "";
        private string meetingID = "";
        /// <summary>
        /// True unless -KeepAliveOnSuccess is given; when set, a successful start of the join
        /// utility exits the application.
        /// </summary>
        private bool exitOnJoinSuccessFlag = true;
        private string aqnetUserToken = "";
        private string aqnetServer = "";

        public EvreRiaCenter()
        {
            // The form stays minimized until Load or a failure path calls ShowMe(true), so quiet
            // runs never show it.
            ShowMe(false);
            InitializeComponent();

            // The join box takes the create box's position, so the two panels overlap and only one
            // is shown at a time.
            groupBoxJoin.Location = groupBoxCreate.Location;

            // Captures the full designer height, which includes the browser, before
            // ShowWebBrowser(false) shrinks the form; ShowWebBrowser(true) restores it.
            fullHeight = this.Size.Height;

            FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            ShowDebugControls(false);
            ShowWebBrowser(false);

        }

        private void ShowMe(bool bShow)
        {
            if (bShow == true)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// These debug controls become visible only when -Debug is passed.
        /// </summary>
        private void ShowDebugControls(bool bShow)
        {
            treeViewMeetings.Visible = bShow;
            buttonGetConferences.Visible = bShow;
            buttonDeleteConference.Visible = bShow;
        }

        private void ShowJoinMeetingGUI(bool bShow)
        {
            Control[] controls = { labelConferenceID, textBoxMeetingID, 
				buttonJoinConference, groupBoxJoin};
            foreach (Control control in controls)
            {
                control.Visible = bShow;
            }
            if (bShow == true)
            {
                // Ends the form 45 pixels below the join box; with designer sizes, the box at Y 0
                // with height 41 gives Height 86.
                this.Height = groupBoxJoin.Location.Y + groupBoxJoin.Height + 45;
            }
        }

        private void ShowCreateMeetingGUI(bool bShow)
        {
            Control[] controls = { groupBoxCreate, 
                    labelUsername, textBoxUsername, 
					labelPassword, textBoxPassword, 
					labelSubject, textBoxSubject, 
					buttonStartConference, checkBoxSaveToAQNET};
            foreach (Control control in controls)
            {
                control.Visible = bShow;
            }
        }

        private void ShowWebBrowser(bool bShow)
        {
            webBrowser.Visible = bShow;
            if (bShow == true)
            {
                this.Height = fullHeight;
            }
            else
            {
                // With designer sizes, 158 + 23 + 45 gives a collapsed Height of 226.
                this.Height = checkBoxShowBrowser.Location.Y + checkBoxShowBrowser.Height + 45;
            }

        }

        private void EvreRiaCenter_Load(object sender, EventArgs e)
        {
            // The browser loads the authorization page while it is still hidden.
            webBrowser.Url = new System.Uri(GoToMeetingAPIWrapper.AuthorizationURI());
            // Checked is already false from the designer, so CheckedChanged does not fire and
            // toggle the browser here.
            checkBoxShowBrowser.Checked = webBrowser.Visible = false;
            ShowJoinMeetingGUI(false);
            // Mono keeps the children of a form minimized in the constructor and restored in Load stacked in creation
            // order (group box on top); hiding and showing the panel restacks it in the form's control order.
            ShowCreateMeetingGUI(false);
            ShowCreateMeetingGUI(true);
            // Enabled only later, when the AQNET login path in this method runs.
            checkBoxSaveToAQNET.Enabled = false;

            AqLog.Log("EvreRia started...");

            AqLog.Log(" commandline arguments = " + (Environment.GetCommandLineArgs().Length - 1));

            string[] args = Environment.GetCommandLineArgs();

            try
            {
                string meetingToJoin = "";
                // The first argument is the executable path, so switches exist only when Length
                // exceeds 1.
                if (args.Length > 1)
                {
                    this.exitOnJoinSuccessFlag =
                        !(CommandLineParser.GetValue<bool>("-KeepAliveOnSuccess", args));
                    meetingToJoin = CommandLineParser.GetValue<string>("-Join", args);
                }
                if (!String.IsNullOrEmpty(meetingToJoin))
                {
                    ShowCreateMeetingGUI(false);
                    // IDs of 9 or more characters are joined at once; shorter ones leave the join
                    // panel up for the user to type one.
                    if (meetingToJoin.Length >= kcMinMeetingIDLength)
                    {
                        this.meetingID = meetingToJoin;
                        // Forces exit after a successful join, so -KeepAliveOnSuccess has no
                        // effect on this path.
                        this.exitOnJoinSuccessFlag = true;
                        JoinConference();
                    }
                    else
                    {
                        ShowJoinMeetingGUI(true);
                    }
                }
                else if (args.Length > 1)
                {
                    runQuietFlag = CommandLineParser.GetValue<bool>("-Quiet", args);
                    string subject = CommandLineParser.GetValue<string>("-Subject", args);
                    this.runDebugFlag = CommandLineParser.GetValue<bool>("-Debug", args);
                    this.FormBorderStyle = (this.runDebugFlag ?
                            FormBorderStyle.SizableToolWindow : FormBorderStyle.FixedSingle);
                    ShowDebugControls(this.runDebugFlag);

                    string inputID = CommandLineParser.GetValue<string>("-gl", args);
                    string inputPassThrough = CommandLineParser.GetValue<string>("-gp", args);
                    // AQNET lookup runs only when -gl or -gp is missing and -l, -p and -AqServer
                    // are all given.
                    if (String.IsNullOrEmpty(inputID) ||
                        String.IsNullOrEmpty(inputPassThrough))
                    {
                        string inputLogin = CommandLineParser.GetValue<string>("-l", args);
                        string inputPassword = CommandLineParser.GetValue<string>("-p", args);
                        string inputDomain = CommandLineParser.GetValue<string>("-u", args);
                        string inputAqNetServer = CommandLineParser.GetValue<string>("-AqServer", args);
                        if (!String.IsNullOrEmpty(inputLogin) &&
                            !String.IsNullOrEmpty(inputPassword) &&
                            !String.IsNullOrEmpty(inputAqNetServer))
                        {
                            AQNetWebService poService = AqServiceClientHelper.MakeWebServiceClient(inputAqNetServer);
                            // With the sentinel login, -p is passed straight to GetG2MAcctInfo as
                            // the token and GetUserToken is skipped.
                            if (!inputLogin.Equals(kpRTVSUserNameForTokenLogin,
                                StringComparison.OrdinalIgnoreCase))
                            {
                                string serviceDomain = "";
                                // Splits "jdoe@sales" into login "jdoe" and service domain
                                // "sales"; without '@', the service domain stays empty.
                                if (inputLogin.Contains("@"))
                                {
                                    string[] nameDomainInfo = inputLogin.Split('@');
                                    if (nameDomainInfo.Length >= 2)
                                    {
                                        inputLogin = nameDomainInfo[0];
                                        serviceDomain = nameDomainInfo[1];
                                    }
                                }
                                // From here on inputPassword holds the AQNET token, not the
                                // password.
                                inputPassword = poService.GetUserToken(serviceDomain, inputLogin, inputPassword, inputDomain, "EvreRia");
                                if (String.IsNullOrEmpty(inputPassword))
                                {
                                    string error = ("The passed in AQNET user account is invalid. Please input conference account.");
                                    AqLog.Log(" Error:" + error);
                                    System.Windows.Forms.MessageBox.Show(error, "Error");
                                }
                            }
                            // Results are read by position: 0 is the account ID, 1 the
                            // pass-through value, and 2 a subject that is used only when -Subject
                            // was empty.
                            Object[] results = poService.GetG2MAcctInfo(inputPassword);
                            if (results.Length >= 2)
                            {
                                inputID = (String)results[0];
                                inputPassThrough = (String)results[1];
                                if (String.IsNullOrEmpty(subject) && results.Length >= 3)
                                {
                                    subject = (String)results[2];
                                }
                            }
                            // Kept so that CreateNewConference can save the account back and
                            // release the token after a meeting is created.
                            aqnetUserToken = inputPassword;
                            aqnetServer = inputAqNetServer;
                            checkBoxSaveToAQNET.Enabled = true;
                        }
                    }
                    textBoxUsername.Text = inputID;
                    textBoxPassword.Text = inputPassThrough;
                    textBoxSubject.Text = subject;

                    // Quiet mode needs both credentials: it logs in here, then creates a meeting
                    // that is joined because JoinConferenceOnSuccessFlag is set.
                    if (runQuietFlag && !String.IsNullOrEmpty(inputID) && !String.IsNullOrEmpty(inputPassThrough))
                    {
                        userToken = GoToMeetingAPIWrapper.GetG2MUserAccessToken(textBoxUsername.Text, textBoxPassword.Text);
                        this.JoinConferenceOnSuccessFlag = true;
                        CreateNewConference();
                    }
                    else
                        ShowMe(true);
                }
                else
                    ShowMe(true);
            }
            catch (Exception)
            {
                // Any exception during argument handling falls back to the interactive form with a
                // default subject.
                textBoxSubject.Text = "EvreRia";
                this.runQuietFlag = false;
            }
            // Reached on both success and failure; only a quiet run that has not failed stays
            // minimized.
            if (!runQuietFlag)
                ShowMe(true);

        }

        private void ShowBrowser_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles from the browser's current visibility rather than from the checkbox state.
            ShowWebBrowser(!(webBrowser.Visible));
        }

        /// <summary>
        /// Returns the text after the first keyName up to the next double quote; for example, txt
        /// id="42" with keyName id=" gives 42, and an empty string results when no closing quote
        /// follows.
        /// </summary>
        private string FindValue(ref string txt, string keyName)
        {
            int ind1 = txt.IndexOf(keyName) + keyName.Length;
            int ind2 = txt.IndexOf('"', ind1);
            if (ind1 >= 0 && ind2 > ind1)
                return txt.Substring(ind1, ind2 - ind1);
            else
                return "";
        }

        //Procedure calls G2M API to retrieve the userToken
        private void DoLogin()
        {
            String InputUserName = textBoxUsername.Text;
            String InputPassword = textBoxPassword.Text;
            // With either credential empty, the form is just shown for the user to fill in.
            if (String.IsNullOrEmpty(InputUserName) || String.IsNullOrEmpty(InputPassword))
            {
                this.ShowMe(true);
                return;
            }

            userToken = GoToMeetingAPIWrapper.GetG2MUserAccessToken(textBoxUsername.Text, textBoxPassword.Text);
            // A token of 5 characters or fewer counts as a failed login and shows the form
            // instead.
            if (userToken.Length > 5)
            {
                CreateNewConference(); //Now that we have usertoken, we can create a conference
            }
            else
                this.ShowMe(true);
        }

        //Provides callback to c# app when the browser embedded in the app navigates to a new page
        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {

        }

        private void CreateNewConference()
        {
            // Without a token, this logs in first; DoLogin calls back into this method once it has
            // a token.
            if (userToken.Length == 0)
            {
                this.CreateConferenceOnSuccessFlag = true;
                DoLogin();
                return;
            }

            AqLog.Log(" Start to create a new meeting.\n");

            string prompt;
            string statusInfo;
            // A return of 0 means success, with the new meeting ID delivered in statusInfo.
            if (GoToMeetingAPIWrapper.CreateMeeting(userToken, textBoxSubject.Text, false, out statusInfo, out prompt) == 0)
            {
                meetingID = statusInfo;
                textBoxMeetingID.Text = meetingID;
                Hashtable hash = GoToMeetingAPIWrapper.GetMeeting(userToken, meetingID);
                // Builds the invitation text from the meeting's subject and call-in info and puts
                // it on the clipboard.
                string clipboardTxt = "Welcome to join " + (string)hash["subject"] +
                    " with Meeting ID: " + meetingID + "\n\n";
                clipboardTxt += "1.  Please join my meeting.\n" +
                    "https://www1.gotomeeting.com/join/" + meetingID + "\n\n";
                clipboardTxt += "2.  Use your microphone and speakers (VoIP) - a headset is recommended.  " +
                    "Or, call in using your telephone.\n";
                clipboardTxt += (string)hash["conferenceCallInfo"] + "\n";
                clipboardTxt += "Audio PIN: Shown after joining the meeting" + "\n\n";
                Clipboard.SetText(clipboardTxt);
                
                // Set only by the AQNET path in Load: the entered account and subject are saved
                // back when the visible checkbox is ticked, then the AQNET token is released.
                if (!string.IsNullOrEmpty(aqnetServer))
                {
                    AQNetWebService poService = AqServiceClientHelper.MakeWebServiceClient(aqnetServer);
                    if (this.checkBoxSaveToAQNET.Visible && this.checkBoxSaveToAQNET.Checked)
                        poService.SetG2MAcctInfo(aqnetUserToken, textBoxUsername.Text, 
                            textBoxPassword.Text, textBoxSubject.Text);
                    poService.ReleaseUseToken(aqnetUserToken);
                }

                // Cleared before joining, so a later manual creation shows the form instead of
                // joining automatically.
                if (JoinConferenceOnSuccessFlag)
                {
                    JoinConferenceOnSuccessFlag = false;
                    JoinConference();
                }
                else
                    ShowMe(true);
            }
            else
            {
                string error = "Failed to create a meeting.";
                AqLog.Log(" Error:" + error);
                // Clearing the quiet flag keeps the failed run visible; the form is restored
                // before the message box appears.
                this.runQuietFlag = false;
                ShowMe(true);
                MessageBox.Show(error, "Error");
            }
        }

        //  Try to use G2M Meeting Start utility application to join a conference.
        //  If the utility application does not exist, open web browser and navigate to Join URL.
        private void JoinConference()
        {
            // Short or empty IDs, including the empty ID set by the Start button, mean create a
            // meeting first and then join it.
            if (this.meetingID.Length < kcMinMeetingIDLength)
            {
                this.JoinConferenceOnSuccessFlag = true;
                CreateNewConference();
                return;
            }
            // The length check ran on the dashed form, and the dashes are now dropped; for
            // example, "123-456-789" becomes "123456789".
            meetingID = meetingID.Replace("-", string.Empty);
            AqLog.Log(" Start to join meeting with ID = " + this.meetingID);
            bool bConferenceStared = false;
            string path = Utils.GetG2mStartPath();

            if (File.Exists(path))
            {
                try
                {
                    // Each switch with its value is quoted as a single argument for the join
                    // utility.
                    Process G2MJoinProcess =
                        Process.Start(path,
                        "\"/Action Join\" \"/MeetingID " + meetingID + "\"");
                    // A null Process counts as not started, which leads to the browser fallback
                    // below.
                    bConferenceStared = (G2MJoinProcess != null);
                }
                catch (Exception)
                {
                    bConferenceStared = false;
                }
                // When exit is not requested, a successful start leaves the form as it is, with no
                // browser join.
                if (bConferenceStared && this.exitOnJoinSuccessFlag)
                {
                    AqLog.Log(" Joined meeting and exit quietly.");
                    Application.Exit();
                    return;
                }
            }
            else AqLog.Log(" Warning: " + path + " is not found.");

            // Reached when the utility is missing or failed to start; the browser is navigated
            // even while hidden.
            if (!bConferenceStared)
            {
                AqLog.Log(" Try to join a meeting from web browser. Need to close this application manually.");
                string joinURL = GoToMeetingAPIWrapper.cJoinMeetingURL + meetingID;
                webBrowser.Navigate(joinURL);
                MessageBox.Show("Please close the EvreRia application manually after the meeting is successfully joined.", "Note");
                ShowMe(true);
            }
        }

        //Procedure creates a conference with user-entered subject line
        private void buttonStartConference_Click(object sender, EventArgs e)
        {
            // Clearing the ID sends JoinConference down its create-then-join path.
            meetingID = "";
            JoinConference();
        }

        //Procedure joins the conference with the user-entered meeting ID
        private void buttonJoinConference_Click(object sender, EventArgs e)
        {
            // Raw text is used here; JoinConference strips the dashes, and text shorter than 9
            // characters creates a new meeting instead.
            meetingID = textBoxMeetingID.Text;
            JoinConference();
        }

        //Procedure calls G2M API to retrieve all meetings
        private void buttonGetConferences_Click(object sender, EventArgs e)
        {
            // Without a token this only logs in, and that also creates a meeting; the list is
            // fetched on a later click.
            if (userToken.Length <= 0) DoLogin();
            else
            {
                if (this.meetingID.Length >= kcMinMeetingIDLength)
                    GoToMeetingAPIWrapper.GetMeeting(userToken, this.meetingID);
                allMeetings = GoToMeetingAPIWrapper.GetMeetings(userToken);
                treeViewMeetings.Nodes.Clear();
                if (allMeetings == null || allMeetings.Count == 0) return;
                foreach (Hashtable hash in allMeetings)
                {
                    // One child node is added per key, labelled "key = value", under a parent
                    // labelled with the meeting subject.
                    TreeNode[] tvArray = new TreeNode[hash.Count];
                    int i = 0;
                    foreach (object info in hash.Keys)
                    {
                        tvArray[i] = new TreeNode(info.ToString() + " = " + hash[info].ToString());
                        i++;
                    }
                    TreeNode tvNode = new TreeNode((string)hash["subject"], tvArray);
                    treeViewMeetings.Nodes.Add(tvNode);

                }
                if (treeViewMeetings.Nodes.Count > 0)
                    treeViewMeetings.SelectedNode = treeViewMeetings.Nodes[0];
            }
        }

        private string GetAccessCodeOfSelectedMeeting()
        {
            TreeNode tvNode = treeViewMeetings.SelectedNode;
            if (allMeetings == null || tvNode == null) return "";
            while (tvNode.Level != 0) tvNode = tvNode.Parent;

            Hashtable hash = (Hashtable)(allMeetings[tvNode.Index]);
            string codeStr = (string)(hash["conferenceCallInfo"]);
            // Takes the text after the first "access code" (11 characters), trims spaces and drops
            // dashes; for example, "... access code 123-456-789" gives "123456789".
            string res = codeStr.Substring(codeStr.IndexOf("access code")+11);
            res = res.TrimStart(' ');
            res = res.TrimEnd(' ');
            res = res.Replace("-", string.Empty);
            return res;
        }

        //Procedure calls G2M API to delete the selected meeting
        private void buttonDeleteConference_Click(object sender, EventArgs e)
        {
            string accessCode = GetAccessCodeOfSelectedMeeting();
            // Only codes of 9 or more characters are deleted, after which the list is rebuilt by
            // re-running the Get handler.
            if (accessCode.Length >= kcMinMeetingIDLength)
            {
                GoToMeetingAPIWrapper.DeleteMeeting(userToken, accessCode);
                buttonGetConferences_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the join box is placed at Y 516 here but moved onto the create box in
        /// the constructor, and AcceptButton makes Enter start a conference.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvreRiaCenter));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.buttonGetConferences = new System.Windows.Forms.Button();
            this.treeViewMeetings = new System.Windows.Forms.TreeView();
            this.buttonStartConference = new System.Windows.Forms.Button();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.checkBoxShowBrowser = new System.Windows.Forms.CheckBox();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.groupBoxCreate = new System.Windows.Forms.GroupBox();
            this.checkBoxSaveToAQNET = new System.Windows.Forms.CheckBox();
            this.groupBoxJoin = new System.Windows.Forms.GroupBox();
            this.textBoxMeetingID = new System.Windows.Forms.TextBox();
            this.buttonJoinConference = new System.Windows.Forms.Button();
            this.labelConferenceID = new System.Windows.Forms.Label();
            this.buttonDeleteConference = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxCreate.SuspendLayout();
            this.groupBoxJoin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.CausesValidation = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(13, 190);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(378, 539);
            this.webBrowser.TabIndex = 11;
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            // 
            // buttonGetConferences
            // 
            this.buttonGetConferences.Location = new System.Drawing.Point(12, 196);
            this.buttonGetConferences.Name = "buttonGetConferences";
            this.buttonGetConferences.Size = new System.Drawing.Size(124, 23);
            this.buttonGetConferences.TabIndex = 0;
            this.buttonGetConferences.Text = "Get Conferences";
            this.buttonGetConferences.UseVisualStyleBackColor = true;
            this.buttonGetConferences.Visible = false;
            this.buttonGetConferences.Click += new System.EventHandler(this.buttonGetConferences_Click);
            // 
            // treeViewMeetings
            // 
            this.treeViewMeetings.Location = new System.Drawing.Point(12, 199);
            this.treeViewMeetings.Name = "treeViewMeetings";
            this.treeViewMeetings.Size = new System.Drawing.Size(378, 268);
            this.treeViewMeetings.TabIndex = 12;
            this.treeViewMeetings.Visible = false;
            // 
            // buttonStartConference
            // 
            this.buttonStartConference.Location = new System.Drawing.Point(277, 52);
            this.buttonStartConference.Name = "buttonStartConference";
            this.buttonStartConference.Size = new System.Drawing.Size(88, 23);
            this.buttonStartConference.TabIndex = 17;
            this.buttonStartConference.Text = "Start";
            this.buttonStartConference.UseVisualStyleBackColor = true;
            this.buttonStartConference.Click += new System.EventHandler(this.buttonStartConference_Click);
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(34, 22);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(57, 13);
            this.labelUsername.TabIndex = 22;
            this.labelUsername.Text = "UserName";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(34, 44);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 23;
            this.labelPassword.Text = "Password";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(111, 18);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(167, 20);
            this.textBoxUsername.TabIndex = 24;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(111, 40);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '#';
            this.textBoxPassword.Size = new System.Drawing.Size(167, 20);
            this.textBoxPassword.TabIndex = 25;
            // 
            // checkBoxShowBrowser
            // 
            this.checkBoxShowBrowser.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowBrowser.AutoSize = true;
            this.checkBoxShowBrowser.Enabled = false;
            this.checkBoxShowBrowser.Location = new System.Drawing.Point(120, 158);
            this.checkBoxShowBrowser.Name = "checkBoxShowBrowser";
            this.checkBoxShowBrowser.Size = new System.Drawing.Size(184, 23);
            this.checkBoxShowBrowser.TabIndex = 27;
            this.checkBoxShowBrowser.Text = "Show/Hide Authentication Window";
            this.checkBoxShowBrowser.UseVisualStyleBackColor = true;
            this.checkBoxShowBrowser.Visible = false;
            this.checkBoxShowBrowser.CheckedChanged += new System.EventHandler(this.ShowBrowser_CheckedChanged);
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Location = new System.Drawing.Point(111, 60);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(167, 20);
            this.textBoxSubject.TabIndex = 34;
            this.textBoxSubject.Text = "Aquarius Conference";
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(34, 64);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(43, 13);
            this.labelSubject.TabIndex = 35;
            this.labelSubject.Text = "Subject";
            // 
            // groupBoxCreate
            // 
            this.groupBoxCreate.Controls.Add(this.checkBoxSaveToAQNET);
            this.groupBoxCreate.Controls.Add(this.buttonStartConference);
            this.groupBoxCreate.Location = new System.Drawing.Point(12, 0);
            this.groupBoxCreate.Name = "groupBoxCreate";
            this.groupBoxCreate.Size = new System.Drawing.Size(381, 96);
            this.groupBoxCreate.TabIndex = 36;
            this.groupBoxCreate.TabStop = false;
            this.groupBoxCreate.Text = "Create a Conference";
            // 
            // checkBoxSaveToAQNET
            // 
            this.checkBoxSaveToAQNET.AutoSize = true;
            this.checkBoxSaveToAQNET.Location = new System.Drawing.Point(276, 26);
            this.checkBoxSaveToAQNET.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSaveToAQNET.Name = "checkBoxSaveToAQNET";
            this.checkBoxSaveToAQNET.Size = new System.Drawing.Size(103, 17);
            this.checkBoxSaveToAQNET.TabIndex = 18;
            this.checkBoxSaveToAQNET.Text = "Save to AQNET";
            this.checkBoxSaveToAQNET.UseVisualStyleBackColor = true;
            // 
            // groupBoxJoin
            // 
            this.groupBoxJoin.Controls.Add(this.textBoxMeetingID);
            this.groupBoxJoin.Controls.Add(this.buttonJoinConference);
            this.groupBoxJoin.Controls.Add(this.labelConferenceID);
            this.groupBoxJoin.Location = new System.Drawing.Point(12, 516);
            this.groupBoxJoin.Name = "groupBoxJoin";
            this.groupBoxJoin.Size = new System.Drawing.Size(378, 41);
            this.groupBoxJoin.TabIndex = 37;
            this.groupBoxJoin.TabStop = false;
            this.groupBoxJoin.Text = "Join a Conference";
            // 
            // textBoxMeetingID
            // 
            this.textBoxMeetingID.Location = new System.Drawing.Point(98, 15);
            this.textBoxMeetingID.Name = "textBoxMeetingID";
            this.textBoxMeetingID.Size = new System.Drawing.Size(167, 20);
            this.textBoxMeetingID.TabIndex = 39;
            // 
            // buttonJoinConference
            // 
            this.buttonJoinConference.Location = new System.Drawing.Point(273, 11);
            this.buttonJoinConference.Name = "buttonJoinConference";
            this.buttonJoinConference.Size = new System.Drawing.Size(88, 23);
            this.buttonJoinConference.TabIndex = 17;
            this.buttonJoinConference.Text = "Join";
            this.buttonJoinConference.UseVisualStyleBackColor = true;
            this.buttonJoinConference.Click += new System.EventHandler(this.buttonJoinConference_Click);
            // 
            // labelConferenceID
            // 
            this.labelConferenceID.AutoSize = true;
            this.labelConferenceID.Location = new System.Drawing.Point(12, 16);
            this.labelConferenceID.Name = "labelConferenceID";
            this.labelConferenceID.Size = new System.Drawing.Size(76, 13);
            this.labelConferenceID.TabIndex = 38;
            this.labelConferenceID.Text = "Conference ID";
            // 
            // buttonDeleteConference
            // 
            this.buttonDeleteConference.Location = new System.Drawing.Point(266, 196);
            this.buttonDeleteConference.Name = "buttonDeleteConference";
            this.buttonDeleteConference.Size = new System.Drawing.Size(124, 23);
            this.buttonDeleteConference.TabIndex = 38;
            this.buttonDeleteConference.Text = "Delete Conference";
            this.buttonDeleteConference.UseVisualStyleBackColor = true;
            this.buttonDeleteConference.Visible = false;
            this.buttonDeleteConference.Click += new System.EventHandler(this.buttonDeleteConference_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 103);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(45, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(345, 46);
            this.label1.TabIndex = 40;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // EvreRiaCenter
            // 
            this.AcceptButton = this.buttonStartConference;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 732);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBoxJoin);
            this.Controls.Add(this.labelSubject);
            this.Controls.Add(this.textBoxSubject);
            this.Controls.Add(this.checkBoxShowBrowser);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.groupBoxCreate);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.treeViewMeetings);
            this.Controls.Add(this.buttonGetConferences);
            this.Controls.Add(this.buttonDeleteConference);
            this.Name = "EvreRiaCenter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EvreRiaCenter";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.EvreRiaCenter_Load);
            this.groupBoxCreate.ResumeLayout(false);
            this.groupBoxCreate.PerformLayout();
            this.groupBoxJoin.ResumeLayout(false);
            this.groupBoxJoin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button buttonGetConferences;
        private System.Windows.Forms.TreeView treeViewMeetings;
        private System.Windows.Forms.Button buttonStartConference;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.CheckBox checkBoxShowBrowser;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.GroupBox groupBoxCreate;
        private System.Windows.Forms.GroupBox groupBoxJoin;
        private System.Windows.Forms.TextBox textBoxMeetingID;
        private System.Windows.Forms.Button buttonJoinConference;
        private System.Windows.Forms.Label labelConferenceID;
        private System.Windows.Forms.Button buttonDeleteConference;
        private System.Windows.Forms.CheckBox checkBoxSaveToAQNET;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;

    }
}
