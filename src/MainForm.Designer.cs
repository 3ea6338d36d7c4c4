using System.Drawing;
using System.Windows.Forms;

namespace FlexQTLDataPrepper
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.listBoxDataFiles = new System.Windows.Forms.ListBox();
            this.buttonAddDataFile = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonRemoveDataFiles = new System.Windows.Forms.Button();
            this.textBoxMarkerFile = new System.Windows.Forms.TextBox();
            this.buttonSelectMarkerFile = new System.Windows.Forms.Button();
            this.textBoxPedigreeFile = new System.Windows.Forms.TextBox();
            this.buttonSelectPedigreeFile = new System.Windows.Forms.Button();
            this.buttonOpenGeneratedOutput = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonSpecifyOutput = new System.Windows.Forms.Button();
            this.textBoxOutputDirectory = new System.Windows.Forms.TextBox();
            this.checkBoxAddUnknownIndividuals = new CheckBox();
            this.SuspendLayout();
            // 
            // listBoxDataFiles
            // 
            this.listBoxDataFiles.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDataFiles.FormattingEnabled = true;
            this.listBoxDataFiles.Location = new System.Drawing.Point(11, 101);
            this.listBoxDataFiles.Name = "listBoxDataFiles";
            this.listBoxDataFiles.Size = new System.Drawing.Size(711, 69);
            this.listBoxDataFiles.TabIndex = 0;
            // 
            // buttonAddDataFile
            // 
            this.buttonAddDataFile.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddDataFile.Location = new System.Drawing.Point(729, 101);
            this.buttonAddDataFile.Name = "buttonAddDataFile";
            this.buttonAddDataFile.Size = new System.Drawing.Size(139, 30);
            this.buttonAddDataFile.TabIndex = 1;
            this.buttonAddDataFile.Text = "Add data file";
            this.buttonAddDataFile.UseVisualStyleBackColor = true;
            this.buttonAddDataFile.Click += new System.EventHandler(this.buttonAddDataFile_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGo.Location = new System.Drawing.Point(729, 414);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(139, 30);
            this.buttonGo.TabIndex = 2;
            this.buttonGo.Text = "Go";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonRemoveDataFiles
            // 
            this.buttonRemoveDataFiles.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDataFiles.Location = new System.Drawing.Point(729, 143);
            this.buttonRemoveDataFiles.Name = "buttonRemoveDataFiles";
            this.buttonRemoveDataFiles.Size = new System.Drawing.Size(139, 30);
            this.buttonRemoveDataFiles.TabIndex = 3;
            this.buttonRemoveDataFiles.Text = "Remove selected";
            this.buttonRemoveDataFiles.UseVisualStyleBackColor = true;
            this.buttonRemoveDataFiles.Click += new System.EventHandler(this.buttonRemoveDataFiles_Click);
            // 
            // textBoxMarkerFile
            // 
            this.textBoxMarkerFile.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMarkerFile.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxMarkerFile.Location = new System.Drawing.Point(14, 23);
            this.textBoxMarkerFile.Name = "textBoxMarkerFile";
            this.textBoxMarkerFile.ReadOnly = true;
            this.textBoxMarkerFile.Size = new System.Drawing.Size(710, 20);
            this.textBoxMarkerFile.TabIndex = 4;
            // 
            // buttonSelectMarkerFile
            // 
            this.buttonSelectMarkerFile.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectMarkerFile.Location = new System.Drawing.Point(730, 17);
            this.buttonSelectMarkerFile.Name = "buttonSelectMarkerFile";
            this.buttonSelectMarkerFile.Size = new System.Drawing.Size(139, 30);
            this.buttonSelectMarkerFile.TabIndex = 5;
            this.buttonSelectMarkerFile.Text = "Select marker file";
            this.buttonSelectMarkerFile.UseVisualStyleBackColor = true;
            this.buttonSelectMarkerFile.Click += new System.EventHandler(this.buttonSelectMarkerFile_Click);
            // 
            // textBoxPedigreeFile
            // 
            this.textBoxPedigreeFile.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPedigreeFile.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPedigreeFile.Location = new System.Drawing.Point(14, 62);
            this.textBoxPedigreeFile.Name = "textBoxPedigreeFile";
            this.textBoxPedigreeFile.ReadOnly = true;
            this.textBoxPedigreeFile.Size = new System.Drawing.Size(710, 20);
            this.textBoxPedigreeFile.TabIndex = 8;
            // 
            // buttonSelectPedigreeFile
            // 
            this.buttonSelectPedigreeFile.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectPedigreeFile.Location = new System.Drawing.Point(730, 59);
            this.buttonSelectPedigreeFile.Name = "buttonSelectPedigreeFile";
            this.buttonSelectPedigreeFile.Size = new System.Drawing.Size(139, 30);
            this.buttonSelectPedigreeFile.TabIndex = 9;
            this.buttonSelectPedigreeFile.Text = "Select pedigree file";
            this.buttonSelectPedigreeFile.UseVisualStyleBackColor = true;
            this.buttonSelectPedigreeFile.Click += new System.EventHandler(this.buttonSelectPedigreeFile_Click);
            // 
            // buttonOpenGeneratedOutput
            // 
            this.buttonOpenGeneratedOutput.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenGeneratedOutput.Enabled = false;
            this.buttonOpenGeneratedOutput.Location = new System.Drawing.Point(729, 450);
            this.buttonOpenGeneratedOutput.Name = "buttonOpenGeneratedOutput";
            this.buttonOpenGeneratedOutput.Size = new System.Drawing.Size(139, 30);
            this.buttonOpenGeneratedOutput.TabIndex = 10;
            this.buttonOpenGeneratedOutput.Text = "Open generated output";
            this.buttonOpenGeneratedOutput.UseVisualStyleBackColor = true;
            this.buttonOpenGeneratedOutput.Click += new System.EventHandler(this.buttonOpenGeneratedOutput_Click);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxLog.Location = new System.Drawing.Point(12, 240);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(712, 237);
            this.textBoxLog.WordWrap = false;
            this.textBoxLog.TabIndex = 11;
            // 
            // buttonSpecifyOutput
            // 
            this.buttonSpecifyOutput.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSpecifyOutput.Location = new System.Drawing.Point(729, 185);
            this.buttonSpecifyOutput.Name = "buttonSpecifyOutput";
            this.buttonSpecifyOutput.Size = new System.Drawing.Size(139, 30);
            this.buttonSpecifyOutput.TabIndex = 7;
            this.buttonSpecifyOutput.Text = "Select output directory";
            this.buttonSpecifyOutput.UseVisualStyleBackColor = true;
            this.buttonSpecifyOutput.Click += new System.EventHandler(this.buttonSpecifyOutput_Click);
            // 
            // textBoxOutputDirectory
            // 
            this.textBoxOutputDirectory.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxOutputDirectory.Location = new System.Drawing.Point(12, 189);
            this.textBoxOutputDirectory.Name = "textBoxOutputDirectory";
            this.textBoxOutputDirectory.ReadOnly = true;
            this.textBoxOutputDirectory.Size = new System.Drawing.Size(710, 20);
            this.textBoxOutputDirectory.TabIndex = 6;
            // 
            // checkBoxAddUnknownIndividuals
            // 
            this.checkBoxAddUnknownIndividuals.AutoSize = true;
            this.checkBoxAddUnknownIndividuals.Location = new System.Drawing.Point(12, 215);
            this.checkBoxAddUnknownIndividuals.Name = "checkBoxAddUnknownIndividuals";
            this.checkBoxAddUnknownIndividuals.Size = new System.Drawing.Size(273, 17);
            this.checkBoxAddUnknownIndividuals.TabIndex = 12;
            this.checkBoxAddUnknownIndividuals.Text = "Add individuals that are not found in the pedigree file";
            this.checkBoxAddUnknownIndividuals.UseVisualStyleBackColor = true;
            this.checkBoxAddUnknownIndividuals.CheckedChanged += new System.EventHandler(this.checkBoxAddUnknownIndividuals_CheckedChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 498);
            this.Controls.Add(this.checkBoxAddUnknownIndividuals);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonOpenGeneratedOutput);
            this.Controls.Add(this.buttonSelectPedigreeFile);
            this.Controls.Add(this.textBoxPedigreeFile);
            this.Controls.Add(this.buttonSpecifyOutput);
            this.Controls.Add(this.textBoxOutputDirectory);
            this.Controls.Add(this.buttonSelectMarkerFile);
            this.Controls.Add(this.textBoxMarkerFile);
            this.Controls.Add(this.buttonRemoveDataFiles);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.buttonAddDataFile);
            this.Controls.Add(this.listBoxDataFiles);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "FlexQTLDataPrepper";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ListBox listBoxDataFiles;
        private Button buttonAddDataFile;
        private Button buttonGo;
        private Button buttonRemoveDataFiles;
        private TextBox textBoxMarkerFile;
        private Button buttonSelectMarkerFile;
        private TextBox textBoxPedigreeFile;
        private Button buttonSelectPedigreeFile;
        private Button buttonOpenGeneratedOutput;
        private TextBox textBoxLog;
        private Button buttonSpecifyOutput;
        private TextBox textBoxOutputDirectory;
        private CheckBox checkBoxAddUnknownIndividuals;
    }
}
