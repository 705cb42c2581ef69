namespace Intel.Security.Erm.Client.ErmPDFViewer.Controls
{
    partial class ucAlternateViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlAltViewer = new System.Windows.Forms.Panel();
            this.pnlSelectAViewer = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnChoseAnother = new System.Windows.Forms.Button();
            this.txtAlternateViewer = new System.Windows.Forms.TextBox();
            this.pnlPromptUser = new System.Windows.Forms.Panel();
            this.ckAskUser = new System.Windows.Forms.CheckBox();
            this.pnlQUseAViewer = new System.Windows.Forms.Panel();
            this.rbNo = new System.Windows.Forms.RadioButton();
            this.rbYes = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlAltViewer.SuspendLayout();
            this.pnlSelectAViewer.SuspendLayout();
            this.pnlPromptUser.SuspendLayout();
            this.pnlQUseAViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAltViewer
            // 
            this.pnlAltViewer.Controls.Add(this.pnlSelectAViewer);
            this.pnlAltViewer.Controls.Add(this.pnlPromptUser);
            this.pnlAltViewer.Controls.Add(this.pnlQUseAViewer);
            this.pnlAltViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAltViewer.Location = new System.Drawing.Point(0, 0);
            this.pnlAltViewer.Name = "pnlAltViewer";
            this.pnlAltViewer.Size = new System.Drawing.Size(671, 165);
            this.pnlAltViewer.TabIndex = 0;
            // 
            // pnlSelectAViewer
            // 
            this.pnlSelectAViewer.Controls.Add(this.label3);
            this.pnlSelectAViewer.Controls.Add(this.label2);
            this.pnlSelectAViewer.Controls.Add(this.btnChoseAnother);
            this.pnlSelectAViewer.Controls.Add(this.txtAlternateViewer);
            this.pnlSelectAViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectAViewer.Location = new System.Drawing.Point(0, 30);
            this.pnlSelectAViewer.Name = "pnlSelectAViewer";
            this.pnlSelectAViewer.Size = new System.Drawing.Size(671, 101);
            this.pnlSelectAViewer.TabIndex = 2;
            this.pnlSelectAViewer.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(141, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(292, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Choose an application capable of opening a PDF document.";
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Alternate Viewer:";
            // 
            // btnChoseAnother
            // 
            this.btnChoseAnother.Location = new System.Drawing.Point(6, 66);
            this.btnChoseAnother.Name = "btnChoseAnother";
            this.btnChoseAnother.Size = new System.Drawing.Size(127, 23);
            this.btnChoseAnother.TabIndex = 6;
            this.btnChoseAnother.Text = "Select a Viewer..";
            this.btnChoseAnother.UseVisualStyleBackColor = true;
            this.btnChoseAnother.Visible = false;
            this.btnChoseAnother.Click += new System.EventHandler(this.btnChoseAnother_Click);
            // 
            // txtAlternateViewer
            // 
            this.txtAlternateViewer.Enabled = false;
            this.txtAlternateViewer.Location = new System.Drawing.Point(96, 7);
            this.txtAlternateViewer.Multiline = true;
            this.txtAlternateViewer.Name = "txtAlternateViewer";
            this.txtAlternateViewer.Size = new System.Drawing.Size(562, 48);
            this.txtAlternateViewer.TabIndex = 5;
            // 
            // pnlPromptUser
            // 
            this.pnlPromptUser.Controls.Add(this.ckAskUser);
            this.pnlPromptUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPromptUser.Location = new System.Drawing.Point(0, 131);
            this.pnlPromptUser.Name = "pnlPromptUser";
            this.pnlPromptUser.Size = new System.Drawing.Size(671, 34);
            this.pnlPromptUser.TabIndex = 1;
            // 
            // ckAskUser
            // 
            this.ckAskUser.AutoSize = true;
            this.ckAskUser.Checked = true;
            this.ckAskUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAskUser.Location = new System.Drawing.Point(6, 9);
            this.ckAskUser.Name = "ckAskUser";
            this.ckAskUser.Size = new System.Drawing.Size(429, 17);
            this.ckAskUser.TabIndex = 1;
            this.ckAskUser.Text = "Check this if you DO NOT WANT TO BE ASKED upon opening an unprotected PDF ";
            this.ckAskUser.UseVisualStyleBackColor = true;
            this.ckAskUser.Click += new System.EventHandler(this.ckAskUser_Click);
            // 
            // pnlQUseAViewer
            // 
            this.pnlQUseAViewer.Controls.Add(this.rbNo);
            this.pnlQUseAViewer.Controls.Add(this.rbYes);
            this.pnlQUseAViewer.Controls.Add(this.label1);
            this.pnlQUseAViewer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQUseAViewer.Location = new System.Drawing.Point(0, 0);
            this.pnlQUseAViewer.Name = "pnlQUseAViewer";
            this.pnlQUseAViewer.Size = new System.Drawing.Size(671, 30);
            this.pnlQUseAViewer.TabIndex = 0;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Checked = true;
            this.rbNo.Location = new System.Drawing.Point(249, 9);
            this.rbNo.Name = "rbNo";
            this.rbNo.Size = new System.Drawing.Size(39, 17);
            this.rbNo.TabIndex = 5;
            this.rbNo.TabStop = true;
            this.rbNo.Text = "No";
            this.rbNo.UseVisualStyleBackColor = true;
            this.rbNo.Click += new System.EventHandler(this.rbNo_Click);
            // 
            // rbYes
            // 
            this.rbYes.AutoSize = true;
            this.rbYes.Location = new System.Drawing.Point(196, 9);
            this.rbYes.Name = "rbYes";
            this.rbYes.Size = new System.Drawing.Size(43, 17);
            this.rbYes.TabIndex = 4;
            this.rbYes.TabStop = true;
            this.rbYes.Text = "Yes";
            this.rbYes.UseVisualStyleBackColor = true;
            this.rbYes.Click += new System.EventHandler(this.rbYes_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(186, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Use Alternate Viewer when available?";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ucAlternateViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAltViewer);
            this.Load += new System.EventHandler(this.ucAlternateViewer_Load);
            this.Name = "ucAlternateViewer";
            this.Size = new System.Drawing.Size(671, 165);
            this.pnlAltViewer.ResumeLayout(false);
            this.pnlSelectAViewer.ResumeLayout(false);
            this.pnlSelectAViewer.PerformLayout();
            this.pnlPromptUser.ResumeLayout(false);
            this.pnlPromptUser.PerformLayout();
            this.pnlQUseAViewer.ResumeLayout(false);
            this.pnlQUseAViewer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAltViewer;
        private System.Windows.Forms.Panel pnlQUseAViewer;
        private System.Windows.Forms.RadioButton rbNo;
        private System.Windows.Forms.RadioButton rbYes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlPromptUser;
        private System.Windows.Forms.CheckBox ckAskUser;
        private System.Windows.Forms.Panel pnlSelectAViewer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnChoseAnother;
        private System.Windows.Forms.TextBox txtAlternateViewer;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
