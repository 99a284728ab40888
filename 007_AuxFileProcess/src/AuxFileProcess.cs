using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.ToolKit.WorkList;
using DrasaBex.Aquarius.ToolKit.Utility;
using DrasaBex.Aquarius.ToolKit.UIControl;
using DrasaBex.Aquarius.ToolKit.IPC;

using DrasaBex.Aquarius.Library.Configuration;
using DrasaBex.Aquarius.Library.Logging;
using DrasaBex.Aquarius.Library.Controls;

namespace AuxFileProcess
{
    public class AuxFileProcess : Form
    {
        private const int WM_COPYDATA = 0x004A;
        private const int AUXILIARY_FILE_PROCESS = 1005;

        private AuxFileListView auxFileListView = null;
        
        private ServerConnection serverConnection = null;
        private Process aqiProcess = null;
        private int timerId;
        private System.ComponentModel.IContainer components;

        #region Constructor
        public AuxFileProcess(string[] args)
        {
            Settings.InitSettings(true);

            // The first argument is the main viewer's process id and must parse as an integer or
            // startup throws.
            int processId = int.Parse(args[0]);

            string address = args[1];
            string name = args[2];
            string volume = args[3];
            string database = args[4];

            //args[5] may be EscapeExtensions.Escape("{X=833,Y=368}")
            //args[6],args[7] may be EscapeExtensions.Escape("{Width=593, Height=131}"), if one of args is ""{Width=593" and the next is "Height=131}"" after split 'Tab',instead of returning ""{Width=593" and ""Height=131}"", it returns ""{Width=593, Height=131}""',which adds blank.
            // if this situation happens, please check the format of args and the output of Settings.ParentRectangle in Aquarius.exe
            string StartLocationStr = args[5];
            // The size arrives split across two arguments because the value contains a separator,
            // so the halves are rejoined here before parsing.
            string ParentSizeStr = args[6] + args[7];
            InitializeComponent();

            // The scheme colour replaces the designer default and is forced fully opaque by the
            // 255 alpha.
            if (!DesignMode && CommonControlSetting.Setting != null)
                this.BackColor = Color.FromArgb(255, Color.FromArgb(CommonControlSetting.Setting.Forms[0].backGroundColor));

            SetLocationAndSize(StartLocationStr, ParentSizeStr);

            // The list view is created only when all four connection arguments are present;
            // without it incoming selection messages are dropped.
            if (!string.IsNullOrEmpty(address) && !string.IsNullOrEmpty(name)
                        && !string.IsNullOrEmpty(volume) && !string.IsNullOrEmpty(database))
            {
                try
                {
                    // A failed connection is only logged; the list view is still created below
                    // with a null connection.
                    serverConnection = ServerConnection.Create(address, name, volume, 1200, database, ApplicationConfigSettings.EnableNVRCache, false, false);
                }
                catch (System.Exception ex)
                {
                    AQiLogger.LogError(Category.ERROR, MethodBase.GetCurrentMethod(), "Error during getting serverconnection:" + ex.Message);
                }

                CommonColorScheme curScheme = CommonControlSetting.ColorSchemeType;
                auxFileListView = new AuxFileListView(serverConnection);
                auxFileListView.AqiProcessId = processId;
                Controls.Add(auxFileListView);
            }

            // Zero or a negative id skips watching, so the window then never closes on its own
            // from the timer check.
            if (processId > 0)
                aqiProcess = System.Diagnostics.Process.GetProcessById(processId);

            StartTimer();
        }

        private void StartTimer()
        {
            // Returning early keeps a second call from creating another timer while one is
            // running.
            if (TimerProvider.IsWorking(timerId))
                return;

            // The check repeats every 1500 ms until the viewer has exited.
            timerId = TimerProvider.CreateNewID(TimerType.REPEAT);
            TimerProvider.SetTimerInterval(timerId, 1500);
            TimerProvider.SetTickEvent(timerId, new EventHandler(OnCheckAQiProcess));
            TimerProvider.SetCategory(timerId, TimerProvider.Category.UI_ONLY);
            TimerProvider.Start(timerId);
        }

        private void OnCheckAQiProcess(object source, EventArgs e)
        {
            if (aqiProcess == null)
                return;
            // When the main viewer has exited the timer is stopped and the whole application ends.
            if (aqiProcess.HasExited)
            {
                TimerProvider.Stop(timerId);
                Application.Exit();
            }
        }

        private void SetLocationAndSize(string startLocationStr, string parentSizeStr)
        {
            try
            {
                if (!string.IsNullOrEmpty(startLocationStr))
                {
                    // A location such as "{X=833,Y=368}" splits into "", "X", "833", "Y", "368",
                    // "" so the numbers sit at indexes 2 and 4.
                    string[] locations = startLocationStr.Split(new char[] { '{', '=', ',','}'});
                    if (locations != null && locations.Length > 3)
                    {
                        int startX = int.Parse(locations[2]);
                        int startY = int.Parse(locations[4]);                        
                        Location = new Point(startX, startY);
                    }
                }

                // After joining, a size like "{Width=593, Height=131}" also splits on the space,
                // giving the width at index 2 and the height at index 4.
                if (!string.IsNullOrEmpty(parentSizeStr))
                {
                    //args[6],args[7] may be EscapeExtensions.Escape("{Width=593, Height=131}"), if one of args is ""{Width=593" and the next is "Height=131}"" after split 'Tab',instead of returning ""{Width=593" and ""Height=131}"", it returns ""{Width=593, Height=131}""',which adds blank.
                    // if this situation happens, please check the format of args and the output of Settings.ParentRectangle in Aquarius.exe
                    string[] sizes = parentSizeStr.Split(new char[] { '{', '=', ',', '}', ' ' });
                    // The check only requires four parts but index 4 is read, so a shorter string
                    // throws and is caught below, leaving the designer size in place.
                    if (sizes != null && sizes.Length > 3)
                    {
                        int width = int.Parse(sizes[2]);
                        int height = int.Parse(sizes[4]);                        
                        Size = new Size(width, height);
                    }
                }
            }
            catch (Exception ex)
            {
                AQiLogger.LogInformation(Category.INFORMATION, MethodBase.GetCurrentMethod(), 
                    "Error while getting Aux file List location and size:" + ex.Message);
            }
        }
        #endregion

        #region Override Methods
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the window keeps its normal message processing before
            // the copy-data payload is examined.
            base.WndProc(ref m);
            if (m.Msg == WM_COPYDATA)
            {
                //use struct COPYDATASTRUCT to get coming message 
                IPC.COPYDATASTRUCT aCD = IPC.CopyLParamToCOPYDATASTRUCT(m.LParam);

                //if copydata is null, return
                if (aCD.dwData == IntPtr.Zero)
                    return;

                string strMessage = IPC.GetStringFromCopyData(aCD);
                //if string message is null or wrong, return
                if (string.IsNullOrEmpty(strMessage) || aCD.dwData.ToInt32() != AUXILIARY_FILE_PROCESS)
                    return;

                // The payload is the resource name, then a '+', then the series UIDs; with no '+'
                // the UIDs are passed as an empty string.
                string[] aImageInfoStr = strMessage.Split(new char[] { '+' });
                string rsrcName = aImageInfoStr[0];
                string aSeriesUids = aImageInfoStr.Length > 1 ? aImageInfoStr[1] : string.Empty;

                if (auxFileListView != null)
                {
                    auxFileListView.LoadAuxFilesForSelectedSeries(rsrcName, aSeriesUids);
                }
            }
        }
        #endregion

        #region Dispose Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = string.Empty;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.FromArgb(255, 97, 97, 151);
            this.Size = new System.Drawing.Size(400, 500);
            this.FormBorderStyle = FormBorderStyle.None;
        }

        #endregion
    }
}
