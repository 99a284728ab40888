/*
 * Modal dialog for two preferences: a colour-scheme file path and the remaining AQi command-line
 * text. DefaultColorScheme and DefaultOtherCommandLine read and write the two text boxes directly,
 * so a caller sets them before ShowDialog and reads them after it returns OK. OK and Cancel set
 * DialogResult, which closes the modal dialog, and Browse fills the colour box from a file
 * chooser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaBex.Aquarius.Library.Controls;

namespace DrasaBex.Aquarius.AquariusQuickStarter
{
    /// <summary>
    /// Dialog for editing the quick starter preferences.
    /// </summary>
    public class PreferenceDialog : DrasaBex.Aquarius.Library.Controls.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DrasaBex.Aquarius.Library.Controls.TextBox textBoxColorScheme;
        private DrasaBex.Aquarius.Library.Controls.Label labelDefaultColorScheme;
        private DrasaBex.Aquarius.Library.Controls.PushButton buttonBrowseColorScheme;
        private DrasaBex.Aquarius.Library.Controls.Label labelOtherCommandLine;
        private DrasaBex.Aquarius.Library.Controls.TextBox textBoxOtherCommandLine;
        private DrasaBex.Aquarius.Library.Controls.PushButton buttonOk;
        private DrasaBex.Aquarius.Library.Controls.PushButton buttonCancel;

        public PreferenceDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Applied after InitializeComponent so the fixed RGB colour overrides designer
            // defaults.
            SetBackColor(Color.FromArgb(75, 79, 127));
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and becomes ShowDialog's return
            // value.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The Cancel button also has DialogResult.Cancel set in the designer, so a click
            // closes the dialog either way.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonBrowseColorScheme_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                // Fixed starting folder; RestoreDirectory resets the working directory after the
                // chooser closes, and the text box changes only when a file is confirmed.
                openFileDialog.InitialDirectory = @"C:\AQi\ColorScheme";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxColorScheme.Text = openFileDialog.FileName;
                }
            }
        }

        #region Public Properties
        /// <summary>
        /// No validation: whatever the box holds, including an empty string, is returned to the
        /// caller and written as the -CustomColor value.
        /// </summary>
        public string DefaultColorScheme
        {
            get
            {
                return this.textBoxColorScheme.Text;
            }
            set
            {
                this.textBoxColorScheme.Text = value;
            }
        }

        public string DefaultOtherCommandLine
        {
            get
            {
                return this.textBoxOtherCommandLine.Text;
            }
            set
            {
                this.textBoxOtherCommandLine.Text = value;
            }
        }
        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxColorScheme = new DrasaBex.Aquarius.Library.Controls.TextBox();
            this.labelDefaultColorScheme = new DrasaBex.Aquarius.Library.Controls.Label();
            this.buttonBrowseColorScheme = new DrasaBex.Aquarius.Library.Controls.PushButton();
            this.labelOtherCommandLine = new DrasaBex.Aquarius.Library.Controls.Label();
            this.textBoxOtherCommandLine = new DrasaBex.Aquarius.Library.Controls.TextBox();
            this.buttonOk = new DrasaBex.Aquarius.Library.Controls.PushButton();
            this.buttonCancel = new DrasaBex.Aquarius.Library.Controls.PushButton();
            this.SuspendLayout();
            // 
            // textBoxColorScheme
            // 
            this.textBoxColorScheme.Location = new System.Drawing.Point(12, 33);
            this.textBoxColorScheme.MaxCharacters = -1;
            this.textBoxColorScheme.Name = "textBoxColorScheme";
            this.textBoxColorScheme.Size = new System.Drawing.Size(230, 20);
            this.textBoxColorScheme.TabIndex = 0;
            this.textBoxColorScheme.TextBoxStyle = DrasaBex.Aquarius.Library.Controls.TextBox.TextBoxAppearance.Normal;
            // 
            // labelDefaultColorScheme
            // 
            this.labelDefaultColorScheme.AutoSize = true;
            this.labelDefaultColorScheme.LabelStyle = DrasaBex.Aquarius.Library.Controls.LabelAppearance.Header1;
            this.labelDefaultColorScheme.Location = new System.Drawing.Point(12, 17);
            this.labelDefaultColorScheme.Name = "labelDefaultColorScheme";
            this.labelDefaultColorScheme.Size = new System.Drawing.Size(143, 14);
            this.labelDefaultColorScheme.TabIndex = 1;
            this.labelDefaultColorScheme.Text = "IDT_DefaultColorScheme";
            // 
            // buttonBrowseColorScheme
            // 
            this.buttonBrowseColorScheme.ButtonAppearance = DrasaBex.Aquarius.Library.Controls.PushBtnStyle.Normal;
            this.buttonBrowseColorScheme.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowseColorScheme.ForeColor = System.Drawing.Color.White;
            this.buttonBrowseColorScheme.IconImage = DrasaBex.Aquarius.Library.Controls.IconImage.UndefinedIcon;
            this.buttonBrowseColorScheme.Location = new System.Drawing.Point(248, 33);
            this.buttonBrowseColorScheme.Name = "buttonBrowseColorScheme";
            this.buttonBrowseColorScheme.Size = new System.Drawing.Size(86, 24);
            this.buttonBrowseColorScheme.TabIndex = 2;
            this.buttonBrowseColorScheme.Text = "IDT_Browse";
            this.buttonBrowseColorScheme.TextIndent = 0;
            this.buttonBrowseColorScheme.TooltipID = null;
            this.buttonBrowseColorScheme.UseCompatibleTextRendering = true;
            this.buttonBrowseColorScheme.Click += new System.EventHandler(this.buttonBrowseColorScheme_Click);
            // 
            // labelOtherCommandLine
            // 
            this.labelOtherCommandLine.AutoSize = true;
            this.labelOtherCommandLine.LabelStyle = DrasaBex.Aquarius.Library.Controls.LabelAppearance.Header1;
            this.labelOtherCommandLine.Location = new System.Drawing.Point(12, 82);
            this.labelOtherCommandLine.Name = "labelOtherCommandLine";
            this.labelOtherCommandLine.Size = new System.Drawing.Size(212, 14);
            this.labelOtherCommandLine.TabIndex = 4;
            this.labelOtherCommandLine.Text = "IDT_DefaultCommandLineArguments";
            // 
            // textBoxOtherCommandLine
            // 
            this.textBoxOtherCommandLine.Location = new System.Drawing.Point(12, 98);
            this.textBoxOtherCommandLine.MaxCharacters = -1;
            this.textBoxOtherCommandLine.Multiline = true;
            this.textBoxOtherCommandLine.Name = "textBoxOtherCommandLine";
            this.textBoxOtherCommandLine.Size = new System.Drawing.Size(322, 85);
            this.textBoxOtherCommandLine.TabIndex = 3;
            this.textBoxOtherCommandLine.TextBoxStyle = DrasaBex.Aquarius.Library.Controls.TextBox.TextBoxAppearance.Normal;
            // 
            // buttonOk
            // 
            this.buttonOk.ButtonAppearance = DrasaBex.Aquarius.Library.Controls.PushBtnStyle.Normal;
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOk.ForeColor = System.Drawing.Color.White;
            this.buttonOk.IconImage = DrasaBex.Aquarius.Library.Controls.IconImage.UndefinedIcon;
            this.buttonOk.Location = new System.Drawing.Point(84, 203);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(86, 24);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "IDT_Ok";
            this.buttonOk.TextIndent = 0;
            this.buttonOk.TooltipID = null;
            this.buttonOk.UseCompatibleTextRendering = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonAppearance = DrasaBex.Aquarius.Library.Controls.PushBtnStyle.Normal;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.IconImage = DrasaBex.Aquarius.Library.Controls.IconImage.UndefinedIcon;
            this.buttonCancel.Location = new System.Drawing.Point(176, 203);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "IDT_Cancel";
            this.buttonCancel.TextIndent = 0;
            this.buttonCancel.TooltipID = null;
            this.buttonCancel.UseCompatibleTextRendering = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // PreferenceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 239);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelOtherCommandLine);
            this.Controls.Add(this.textBoxOtherCommandLine);
            this.Controls.Add(this.buttonBrowseColorScheme);
            this.Controls.Add(this.labelDefaultColorScheme);
            this.Controls.Add(this.textBoxColorScheme);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferenceDialog";
            this.Text = "IDT_QuickStarterPreferences";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
