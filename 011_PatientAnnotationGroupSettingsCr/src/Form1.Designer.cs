namespace PatientAnnotationGroupSettingsCreator
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGroup = new System.Windows.Forms.Label();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.btnRemoveGroup = new System.Windows.Forms.Button();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.listGroup = new System.Windows.Forms.ListBox();
            this.btnAddAnnotation = new System.Windows.Forms.Button();
            this.btnRemoveAnnotation = new System.Windows.Forms.Button();
            this.lblShowAlways = new System.Windows.Forms.Label();
            this.listShowAlways = new System.Windows.Forms.ListBox();
            this.btnAddShowAlways = new System.Windows.Forms.Button();
            this.btnRemoveShowAlways = new System.Windows.Forms.Button();
            this.listAllGroup = new System.Windows.Forms.ListBox();
            this.btnRemoveShowAlwaysOutput = new System.Windows.Forms.Button();
            this.btnAddShowAlwaysOutput = new System.Windows.Forms.Button();
            this.listShowAlwaysOutput = new System.Windows.Forms.ListBox();
            this.lblShowAlwaysOutput = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRemoveHideAlways = new System.Windows.Forms.Button();
            this.btnAddHideAlways = new System.Windows.Forms.Button();
            this.listHideAlways = new System.Windows.Forms.ListBox();
            this.labelHideAlways = new System.Windows.Forms.Label();
            this.groupBoxSettingGroup = new System.Windows.Forms.GroupBox();
            this.groupBoxSettingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(6, 23);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(41, 12);
            this.lblGroup.TabIndex = 52;
            this.lblGroup.Text = "Group :";
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddGroup.Location = new System.Drawing.Point(215, 18);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(79, 23);
            this.btnAddGroup.TabIndex = 54;
            this.btnAddGroup.Text = "New...";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // btnRemoveGroup
            // 
            this.btnRemoveGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveGroup.Location = new System.Drawing.Point(300, 18);
            this.btnRemoveGroup.Name = "btnRemoveGroup";
            this.btnRemoveGroup.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveGroup.TabIndex = 55;
            this.btnRemoveGroup.Text = "Delete";
            this.btnRemoveGroup.UseVisualStyleBackColor = true;
            this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
            // 
            // cmbGroup
            // 
            this.cmbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(48, 18);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(161, 20);
            this.cmbGroup.TabIndex = 53;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // listGroup
            // 
            this.listGroup.FormattingEnabled = true;
            this.listGroup.ItemHeight = 12;
            this.listGroup.Location = new System.Drawing.Point(12, 359);
            this.listGroup.Name = "listGroup";
            this.listGroup.Size = new System.Drawing.Size(369, 124);
            this.listGroup.TabIndex = 56;
            this.listGroup.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // btnAddAnnotation
            // 
            this.btnAddAnnotation.Location = new System.Drawing.Point(153, 170);
            this.btnAddAnnotation.Name = "btnAddAnnotation";
            this.btnAddAnnotation.Size = new System.Drawing.Size(141, 23);
            this.btnAddAnnotation.TabIndex = 57;
            this.btnAddAnnotation.Text = "Add Annotation...";
            this.btnAddAnnotation.UseVisualStyleBackColor = true;
            this.btnAddAnnotation.Click += new System.EventHandler(this.btnAddAnnotation_Click);
            // 
            // btnRemoveAnnotation
            // 
            this.btnRemoveAnnotation.Location = new System.Drawing.Point(300, 173);
            this.btnRemoveAnnotation.Name = "btnRemoveAnnotation";
            this.btnRemoveAnnotation.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveAnnotation.TabIndex = 58;
            this.btnRemoveAnnotation.Text = "Remove";
            this.btnRemoveAnnotation.UseVisualStyleBackColor = true;
            this.btnRemoveAnnotation.Click += new System.EventHandler(this.btnRemoveAnnotation_Click);
            // 
            // lblShowAlways
            // 
            this.lblShowAlways.AutoSize = true;
            this.lblShowAlways.Location = new System.Drawing.Point(213, 6);
            this.lblShowAlways.Name = "lblShowAlways";
            this.lblShowAlways.Size = new System.Drawing.Size(120, 12);
            this.lblShowAlways.TabIndex = 8;
            this.lblShowAlways.Text = "Show Always on View:";
            // 
            // listShowAlways
            // 
            this.listShowAlways.FormattingEnabled = true;
            this.listShowAlways.ItemHeight = 12;
            this.listShowAlways.Location = new System.Drawing.Point(213, 21);
            this.listShowAlways.Name = "listShowAlways";
            this.listShowAlways.Size = new System.Drawing.Size(168, 76);
            this.listShowAlways.TabIndex = 4;
            this.listShowAlways.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // btnAddShowAlways
            // 
            this.btnAddShowAlways.Location = new System.Drawing.Point(173, 21);
            this.btnAddShowAlways.Name = "btnAddShowAlways";
            this.btnAddShowAlways.Size = new System.Drawing.Size(34, 34);
            this.btnAddShowAlways.TabIndex = 11;
            this.btnAddShowAlways.Text = ">";
            this.btnAddShowAlways.UseVisualStyleBackColor = true;
            this.btnAddShowAlways.Click += new System.EventHandler(this.btnAddShowAlways_Click);
            // 
            // btnRemoveShowAlways
            // 
            this.btnRemoveShowAlways.Location = new System.Drawing.Point(173, 63);
            this.btnRemoveShowAlways.Name = "btnRemoveShowAlways";
            this.btnRemoveShowAlways.Size = new System.Drawing.Size(34, 34);
            this.btnRemoveShowAlways.TabIndex = 12;
            this.btnRemoveShowAlways.Text = "<";
            this.btnRemoveShowAlways.UseVisualStyleBackColor = true;
            this.btnRemoveShowAlways.Click += new System.EventHandler(this.btnRemoveShowAlways_Click);
            // 
            // listAllGroup
            // 
            this.listAllGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.listAllGroup.FormattingEnabled = true;
            this.listAllGroup.ItemHeight = 12;
            this.listAllGroup.Location = new System.Drawing.Point(14, 18);
            this.listAllGroup.Name = "listAllGroup";
            this.listAllGroup.Size = new System.Drawing.Size(155, 268);
            this.listAllGroup.TabIndex = 1;
            this.listAllGroup.SelectedIndexChanged += new System.EventHandler(this.listAllGroup_SelectedIndexChanged);
            // 
            // btnRemoveShowAlwaysOutput
            // 
            this.btnRemoveShowAlwaysOutput.Location = new System.Drawing.Point(173, 157);
            this.btnRemoveShowAlwaysOutput.Name = "btnRemoveShowAlwaysOutput";
            this.btnRemoveShowAlwaysOutput.Size = new System.Drawing.Size(34, 34);
            this.btnRemoveShowAlwaysOutput.TabIndex = 22;
            this.btnRemoveShowAlwaysOutput.Text = "<";
            this.btnRemoveShowAlwaysOutput.UseVisualStyleBackColor = true;
            this.btnRemoveShowAlwaysOutput.Click += new System.EventHandler(this.btnRemoveShowAlwaysOutput_Click);
            // 
            // btnAddShowAlwaysOutput
            // 
            this.btnAddShowAlwaysOutput.Location = new System.Drawing.Point(173, 115);
            this.btnAddShowAlwaysOutput.Name = "btnAddShowAlwaysOutput";
            this.btnAddShowAlwaysOutput.Size = new System.Drawing.Size(34, 34);
            this.btnAddShowAlwaysOutput.TabIndex = 21;
            this.btnAddShowAlwaysOutput.Text = ">";
            this.btnAddShowAlwaysOutput.UseVisualStyleBackColor = true;
            this.btnAddShowAlwaysOutput.Click += new System.EventHandler(this.btnAddShowAlwaysOutput_Click);
            // 
            // listShowAlwaysOutput
            // 
            this.listShowAlwaysOutput.FormattingEnabled = true;
            this.listShowAlwaysOutput.ItemHeight = 12;
            this.listShowAlwaysOutput.Location = new System.Drawing.Point(213, 115);
            this.listShowAlwaysOutput.Name = "listShowAlwaysOutput";
            this.listShowAlwaysOutput.Size = new System.Drawing.Size(168, 76);
            this.listShowAlwaysOutput.TabIndex = 14;
            this.listShowAlwaysOutput.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // lblShowAlwaysOutput
            // 
            this.lblShowAlwaysOutput.AutoSize = true;
            this.lblShowAlwaysOutput.Location = new System.Drawing.Point(213, 100);
            this.lblShowAlwaysOutput.Name = "lblShowAlwaysOutput";
            this.lblShowAlwaysOutput.Size = new System.Drawing.Size(161, 12);
            this.lblShowAlwaysOutput.TabIndex = 13;
            this.lblShowAlwaysOutput.Text = "Show Always on Output Panel:";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(159, 292);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(141, 23);
            this.btnSave.TabIndex = 41;
            this.btnSave.Text = "Save Setting File....";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(306, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRemoveHideAlways
            // 
            this.btnRemoveHideAlways.Location = new System.Drawing.Point(173, 247);
            this.btnRemoveHideAlways.Name = "btnRemoveHideAlways";
            this.btnRemoveHideAlways.Size = new System.Drawing.Size(34, 34);
            this.btnRemoveHideAlways.TabIndex = 32;
            this.btnRemoveHideAlways.Text = "<";
            this.btnRemoveHideAlways.UseVisualStyleBackColor = true;
            this.btnRemoveHideAlways.Click += new System.EventHandler(this.btnRemoveHideAlways_Click);
            // 
            // btnAddHideAlways
            // 
            this.btnAddHideAlways.Location = new System.Drawing.Point(173, 205);
            this.btnAddHideAlways.Name = "btnAddHideAlways";
            this.btnAddHideAlways.Size = new System.Drawing.Size(34, 34);
            this.btnAddHideAlways.TabIndex = 31;
            this.btnAddHideAlways.Text = ">";
            this.btnAddHideAlways.UseVisualStyleBackColor = true;
            this.btnAddHideAlways.Click += new System.EventHandler(this.btnAddHideAlways_Click);
            // 
            // listHideAlways
            // 
            this.listHideAlways.FormattingEnabled = true;
            this.listHideAlways.ItemHeight = 12;
            this.listHideAlways.Location = new System.Drawing.Point(213, 209);
            this.listHideAlways.Name = "listHideAlways";
            this.listHideAlways.Size = new System.Drawing.Size(168, 76);
            this.listHideAlways.TabIndex = 20;
            this.listHideAlways.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // labelHideAlways
            // 
            this.labelHideAlways.AutoSize = true;
            this.labelHideAlways.Location = new System.Drawing.Point(211, 194);
            this.labelHideAlways.Name = "labelHideAlways";
            this.labelHideAlways.Size = new System.Drawing.Size(116, 12);
            this.labelHideAlways.TabIndex = 19;
            this.labelHideAlways.Text = "Hide Always on View:";
            // 
            // groupBoxSettingGroup
            // 
            this.groupBoxSettingGroup.Controls.Add(this.btnAddGroup);
            this.groupBoxSettingGroup.Controls.Add(this.btnRemoveGroup);
            this.groupBoxSettingGroup.Controls.Add(this.cmbGroup);
            this.groupBoxSettingGroup.Controls.Add(this.lblGroup);
            this.groupBoxSettingGroup.Controls.Add(this.btnAddAnnotation);
            this.groupBoxSettingGroup.Controls.Add(this.btnRemoveAnnotation);
            this.groupBoxSettingGroup.Location = new System.Drawing.Point(6, 316);
            this.groupBoxSettingGroup.Name = "groupBoxSettingGroup";
            this.groupBoxSettingGroup.Size = new System.Drawing.Size(384, 199);
            this.groupBoxSettingGroup.TabIndex = 51;
            this.groupBoxSettingGroup.TabStop = false;
            this.groupBoxSettingGroup.Text = "Customize Annotation Group";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 518);
            this.Controls.Add(this.btnRemoveHideAlways);
            this.Controls.Add(this.btnAddHideAlways);
            this.Controls.Add(this.listHideAlways);
            this.Controls.Add(this.labelHideAlways);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnRemoveShowAlwaysOutput);
            this.Controls.Add(this.btnAddShowAlwaysOutput);
            this.Controls.Add(this.listShowAlwaysOutput);
            this.Controls.Add(this.lblShowAlwaysOutput);
            this.Controls.Add(this.listAllGroup);
            this.Controls.Add(this.btnRemoveShowAlways);
            this.Controls.Add(this.btnAddShowAlways);
            this.Controls.Add(this.listShowAlways);
            this.Controls.Add(this.lblShowAlways);
            this.Controls.Add(this.listGroup);
            this.Controls.Add(this.groupBoxSettingGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "PatientAnnotationGroupSettingsCreator";
            this.groupBoxSettingGroup.ResumeLayout(false);
            this.groupBoxSettingGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.Button btnRemoveGroup;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ListBox listGroup;
        private System.Windows.Forms.Button btnAddAnnotation;
        private System.Windows.Forms.Button btnRemoveAnnotation;
        private System.Windows.Forms.Label lblShowAlways;
        private System.Windows.Forms.ListBox listShowAlways;
        private System.Windows.Forms.Button btnAddShowAlways;
        private System.Windows.Forms.Button btnRemoveShowAlways;
        private System.Windows.Forms.ListBox listAllGroup;
        private System.Windows.Forms.Button btnRemoveShowAlwaysOutput;
        private System.Windows.Forms.Button btnAddShowAlwaysOutput;
        private System.Windows.Forms.ListBox listShowAlwaysOutput;
        private System.Windows.Forms.Label lblShowAlwaysOutput;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRemoveHideAlways;
        private System.Windows.Forms.Button btnAddHideAlways;
        private System.Windows.Forms.ListBox listHideAlways;
        private System.Windows.Forms.Label labelHideAlways;
        private System.Windows.Forms.GroupBox groupBoxSettingGroup;
    }
}
