namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    partial class SetAdHocMoreOptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgvUserAccessLevel = new System.Windows.Forms.DataGridView();
            this.alName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.alLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ckRestrictPermission = new System.Windows.Forms.CheckBox();
            this.btnSetDefaults = new System.Windows.Forms.Button();
            this.ckRequireConnection = new System.Windows.Forms.CheckBox();
            this.txtRequestUrl = new System.Windows.Forms.TextBox();
            this.ckRequestAddtnlAccessFrom = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ckProgrammaticAccess = new System.Windows.Forms.CheckBox();
            this.ckAllowCopyContent = new System.Windows.Forms.CheckBox();
            this.ckPrintContent = new System.Windows.Forms.CheckBox();
            this.dtpDocExpiration = new System.Windows.Forms.DateTimePicker();
            this.ckDocExpiresOn = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserAccessLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRemove);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.dgvUserAccessLevel);
            this.groupBox1.Controls.Add(this.ckRestrictPermission);
            this.groupBox1.Controls.Add(this.btnSetDefaults);
            this.groupBox1.Controls.Add(this.ckRequireConnection);
            this.groupBox1.Controls.Add(this.txtRequestUrl);
            this.groupBox1.Controls.Add(this.ckRequestAddtnlAccessFrom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ckProgrammaticAccess);
            this.groupBox1.Controls.Add(this.ckAllowCopyContent);
            this.groupBox1.Controls.Add(this.ckPrintContent);
            this.groupBox1.Controls.Add(this.dtpDocExpiration);
            this.groupBox1.Controls.Add(this.ckDocExpiresOn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 447);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(361, 66);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 16;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(361, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvUserAccessLevel
            // 
            this.dgvUserAccessLevel.AllowUserToAddRows = false;
            this.dgvUserAccessLevel.AllowUserToDeleteRows = false;
            this.dgvUserAccessLevel.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUserAccessLevel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserAccessLevel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.alName,
            this.alLevel});
            this.dgvUserAccessLevel.Location = new System.Drawing.Point(10, 37);
            this.dgvUserAccessLevel.Name = "dgvUserAccessLevel";
            this.dgvUserAccessLevel.RowHeadersVisible = false;
            this.dgvUserAccessLevel.Size = new System.Drawing.Size(344, 142);
            this.dgvUserAccessLevel.TabIndex = 14;
            this.dgvUserAccessLevel.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvUserAccessLevel_EditingControlShowing);
            // 
            // alName
            // 
            this.alName.DataPropertyName = "Name";
            this.alName.HeaderText = "Name";
            this.alName.Name = "alName";
            this.alName.ReadOnly = true;
            // 
            // alLevel
            // 
            this.alLevel.DataPropertyName = "AccessLevel";
            this.alLevel.HeaderText = "Access Level";
            this.alLevel.Items.AddRange(new object[] {
            "Read",
            "Change",
            "Full Control",
            "Custom"});
            this.alLevel.Name = "alLevel";
            this.alLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ckRestrictPermission
            // 
            this.ckRestrictPermission.AutoSize = true;
            this.ckRestrictPermission.Location = new System.Drawing.Point(13, -3);
            this.ckRestrictPermission.Name = "ckRestrictPermission";
            this.ckRestrictPermission.Size = new System.Drawing.Size(195, 17);
            this.ckRestrictPermission.TabIndex = 13;
            this.ckRestrictPermission.Text = "Restrict permission to this document";
            this.ckRestrictPermission.UseVisualStyleBackColor = true;
            this.ckRestrictPermission.CheckedChanged += new System.EventHandler(this.ckRestrictPermission_CheckedChanged);
            // 
            // btnSetDefaults
            // 
            this.btnSetDefaults.Location = new System.Drawing.Point(13, 406);
            this.btnSetDefaults.Name = "btnSetDefaults";
            this.btnSetDefaults.Size = new System.Drawing.Size(113, 23);
            this.btnSetDefaults.TabIndex = 12;
            this.btnSetDefaults.Text = "Set Defaults...";
            this.btnSetDefaults.UseVisualStyleBackColor = true;
            this.btnSetDefaults.Visible = false;
            this.btnSetDefaults.Click += new System.EventHandler(this.btnSetDefaults_Click);
            // 
            // ckRequireConnection
            // 
            this.ckRequireConnection.AutoSize = true;
            this.ckRequireConnection.Location = new System.Drawing.Point(27, 382);
            this.ckRequireConnection.Name = "ckRequireConnection";
            this.ckRequireConnection.Size = new System.Drawing.Size(259, 17);
            this.ckRequireConnection.TabIndex = 11;
            this.ckRequireConnection.Text = "Require a connection to verify a user\'s permission";
            this.ckRequireConnection.UseVisualStyleBackColor = true;
            this.ckRequireConnection.CheckedChanged += new System.EventHandler(this.ckRequireConnection_CheckedChanged);
            // 
            // txtRequestUrl
            // 
            this.txtRequestUrl.Location = new System.Drawing.Point(50, 356);
            this.txtRequestUrl.Name = "txtRequestUrl";
            this.txtRequestUrl.Size = new System.Drawing.Size(347, 20);
            this.txtRequestUrl.TabIndex = 10;
            // 
            // ckRequestAddtnlAccessFrom
            // 
            this.ckRequestAddtnlAccessFrom.AutoSize = true;
            this.ckRequestAddtnlAccessFrom.Location = new System.Drawing.Point(27, 332);
            this.ckRequestAddtnlAccessFrom.Name = "ckRequestAddtnlAccessFrom";
            this.ckRequestAddtnlAccessFrom.Size = new System.Drawing.Size(243, 17);
            this.ckRequestAddtnlAccessFrom.TabIndex = 9;
            this.ckRequestAddtnlAccessFrom.Text = "Users can request additional permissions from:";
            this.ckRequestAddtnlAccessFrom.UseVisualStyleBackColor = true;
            this.ckRequestAddtnlAccessFrom.CheckedChanged += new System.EventHandler(this.ckRequestAddtnlAccessFrom_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 315);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Additional settings:";
            // 
            // ckProgrammaticAccess
            // 
            this.ckProgrammaticAccess.AutoSize = true;
            this.ckProgrammaticAccess.Location = new System.Drawing.Point(27, 295);
            this.ckProgrammaticAccess.Name = "ckProgrammaticAccess";
            this.ckProgrammaticAccess.Size = new System.Drawing.Size(181, 17);
            this.ckProgrammaticAccess.TabIndex = 7;
            this.ckProgrammaticAccess.Text = "Access content programmatically";
            this.ckProgrammaticAccess.UseVisualStyleBackColor = true;
            this.ckProgrammaticAccess.CheckedChanged += new System.EventHandler(this.ckProgrammaticAccess_CheckedChanged);
            // 
            // ckAllowCopyContent
            // 
            this.ckAllowCopyContent.AutoSize = true;
            this.ckAllowCopyContent.Location = new System.Drawing.Point(27, 272);
            this.ckAllowCopyContent.Name = "ckAllowCopyContent";
            this.ckAllowCopyContent.Size = new System.Drawing.Size(239, 17);
            this.ckAllowCopyContent.TabIndex = 6;
            this.ckAllowCopyContent.Text = "Allow users with read access to copy content";
            this.ckAllowCopyContent.UseVisualStyleBackColor = true;
            this.ckAllowCopyContent.CheckedChanged += new System.EventHandler(this.ckAllowCopyContent_CheckedChanged);
            // 
            // ckPrintContent
            // 
            this.ckPrintContent.AutoSize = true;
            this.ckPrintContent.Location = new System.Drawing.Point(27, 249);
            this.ckPrintContent.Name = "ckPrintContent";
            this.ckPrintContent.Size = new System.Drawing.Size(86, 17);
            this.ckPrintContent.TabIndex = 5;
            this.ckPrintContent.Text = "Print content";
            this.ckPrintContent.UseVisualStyleBackColor = true;
            this.ckPrintContent.CheckedChanged += new System.EventHandler(this.ckPrintContent_CheckedChanged);
            // 
            // dtpDocExpiration
            // 
            this.dtpDocExpiration.Enabled = false;
            this.dtpDocExpiration.Location = new System.Drawing.Point(50, 223);
            this.dtpDocExpiration.MinDate = new System.DateTime(2010, 4, 1, 0, 0, 0, 0);
            this.dtpDocExpiration.Name = "dtpDocExpiration";
            this.dtpDocExpiration.Size = new System.Drawing.Size(200, 20);
            this.dtpDocExpiration.TabIndex = 4;
            this.dtpDocExpiration.CloseUp += new System.EventHandler(this.dtpDocExpiration_CloseUp);
            this.dtpDocExpiration.ValueChanged += new System.EventHandler(this.dtpDocExpiration_ValueChanged);
            this.dtpDocExpiration.DropDown += new System.EventHandler(this.dtpDocExpiration_DropDown);
            // 
            // ckDocExpiresOn
            // 
            this.ckDocExpiresOn.AutoSize = true;
            this.ckDocExpiresOn.Location = new System.Drawing.Point(27, 199);
            this.ckDocExpiresOn.Name = "ckDocExpiresOn";
            this.ckDocExpiresOn.Size = new System.Drawing.Size(150, 17);
            this.ckDocExpiresOn.TabIndex = 3;
            this.ckDocExpiresOn.Text = "This document expires on:";
            this.ckDocExpiresOn.UseVisualStyleBackColor = true;
            this.ckDocExpiresOn.CheckedChanged += new System.EventHandler(this.ckDocExpiresOn_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 182);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Additional permissions for users:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The following users have permission to the document:";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(304, 466);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(385, 466);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SetAdHocMoreOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 496);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetAdHocMoreOptionsForm";
            this.ShowIcon = false;
            this.Text = "Permission";
            this.Load += new System.EventHandler(this.SetAdHocMoreOptionsForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserAccessLevel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpDocExpiration;
        private System.Windows.Forms.CheckBox ckDocExpiresOn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckProgrammaticAccess;
        private System.Windows.Forms.CheckBox ckAllowCopyContent;
        private System.Windows.Forms.CheckBox ckPrintContent;
        private System.Windows.Forms.Button btnSetDefaults;
        private System.Windows.Forms.CheckBox ckRequireConnection;
        private System.Windows.Forms.TextBox txtRequestUrl;
        private System.Windows.Forms.CheckBox ckRequestAddtnlAccessFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox ckRestrictPermission;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvUserAccessLevel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn alName;
        private System.Windows.Forms.DataGridViewComboBoxColumn alLevel;
    }
}
