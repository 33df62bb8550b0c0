namespace GarleRel.UserContros
{
    partial class GeneralSettings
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettings));
            this.dgFolderList = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSubFolders = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.lnkAddNewFolder = new System.Windows.Forms.LinkLabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.MyToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.RetryFailed = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTrialText = new System.Windows.Forms.Label();
            this.ClearHistory = new System.Windows.Forms.Button();
            this.lbFailedReport = new System.Windows.Forms.LinkLabel();
            this.logfile = new System.Windows.Forms.LinkLabel();
            this.StartSopButton = new GarleRel.RoundButton();
            this.OCRHistory = new System.Windows.Forms.LinkLabel();
            this.labelCaution = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgFolderList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgFolderList
            // 
            this.dgFolderList.AllowUserToAddRows = false;
            this.dgFolderList.AllowUserToResizeColumns = false;
            this.dgFolderList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dgFolderList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgFolderList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgFolderList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFolderList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgFolderList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgFolderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgFolderList.ColumnHeadersHeight = 30;
            this.dgFolderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgFolderList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.colFolder,
            this.chkSubFolders,
            this.colDelete});
            this.dgFolderList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgFolderList.Location = new System.Drawing.Point(17, 100);
            this.dgFolderList.Name = "dgFolderList";
            this.dgFolderList.RowHeadersVisible = false;
            this.dgFolderList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgFolderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgFolderList.Size = new System.Drawing.Size(715, 231);
            this.dgFolderList.TabIndex = 0;
            this.dgFolderList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFolderList_CellContentClick);
            this.dgFolderList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgFolderList_CellFormatting);
            this.dgFolderList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFolderList_CellMouseEnter);
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.Visible = false;
            this.Id.Width = 5;
            // 
            // colFolder
            // 
            this.colFolder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFolder.HeaderText = "Folder";
            this.colFolder.Name = "colFolder";
            this.colFolder.ReadOnly = true;
            this.colFolder.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // chkSubFolders
            // 
            this.chkSubFolders.HeaderText = "Sub-folders";
            this.chkSubFolders.Name = "chkSubFolders";
            this.chkSubFolders.Width = 90;
            // 
            // colDelete
            // 
            this.colDelete.HeaderText = "Remove";
            this.colDelete.Image = ((System.Drawing.Image)(resources.GetObject("colDelete.Image")));
            this.colDelete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colDelete.Name = "colDelete";
            this.colDelete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDelete.Width = 60;
            // 
            // lnkAddNewFolder
            // 
            this.lnkAddNewFolder.AutoSize = true;
            this.lnkAddNewFolder.Location = new System.Drawing.Point(14, 73);
            this.lnkAddNewFolder.Name = "lnkAddNewFolder";
            this.lnkAddNewFolder.Size = new System.Drawing.Size(58, 13);
            this.lnkAddNewFolder.TabIndex = 1;
            this.lnkAddNewFolder.TabStop = true;
            this.lnkAddNewFolder.Text = "Add Folder";
            this.lnkAddNewFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddNewFolder_LinkClicked);
            this.lnkAddNewFolder.MouseEnter += new System.EventHandler(this.lnkAddNewFolder_MouseEnter);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Delete";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Width = 60;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelCaution);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.dgFolderList);
            this.groupBox2.Controls.Add(this.lnkAddNewFolder);
            this.groupBox2.Location = new System.Drawing.Point(11, 75);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(749, 357);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(14, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(718, 39);
            this.label9.TabIndex = 3;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, -3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Magic Folders";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblStatus.Location = new System.Drawing.Point(587, 35);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(115, 16);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Status: Running";
            // 
            // RetryFailed
            // 
            this.RetryFailed.Location = new System.Drawing.Point(129, 442);
            this.RetryFailed.Name = "RetryFailed";
            this.RetryFailed.Size = new System.Drawing.Size(75, 23);
            this.RetryFailed.TabIndex = 6;
            this.RetryFailed.Text = "Retry Failed";
            this.RetryFailed.UseVisualStyleBackColor = true;
            this.RetryFailed.Click += new System.EventHandler(this.RetryFailed_Click);
            this.RetryFailed.MouseEnter += new System.EventHandler(this.RetryFailed_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(593, 471);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(171, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblTrialText
            // 
            this.lblTrialText.AutoSize = true;
            this.lblTrialText.ForeColor = System.Drawing.Color.Red;
            this.lblTrialText.Location = new System.Drawing.Point(3, 495);
            this.lblTrialText.Name = "lblTrialText";
            this.lblTrialText.Size = new System.Drawing.Size(35, 13);
            this.lblTrialText.TabIndex = 8;
            this.lblTrialText.Text = "label1";
            // 
            // ClearHistory
            // 
            this.ClearHistory.Location = new System.Drawing.Point(647, 442);
            this.ClearHistory.Name = "ClearHistory";
            this.ClearHistory.Size = new System.Drawing.Size(114, 23);
            this.ClearHistory.TabIndex = 9;
            this.ClearHistory.Text = "Clear OCR History";
            this.ClearHistory.UseVisualStyleBackColor = true;
            this.ClearHistory.Click += new System.EventHandler(this.ClearHistory_Click);
            this.ClearHistory.MouseEnter += new System.EventHandler(this.ClearHistory_MouseEnter);
            // 
            // lbFailedReport
            // 
            this.lbFailedReport.AutoSize = true;
            this.lbFailedReport.Location = new System.Drawing.Point(64, 447);
            this.lbFailedReport.Name = "lbFailedReport";
            this.lbFailedReport.Size = new System.Drawing.Size(59, 13);
            this.lbFailedReport.TabIndex = 10;
            this.lbFailedReport.TabStop = true;
            this.lbFailedReport.Text = "Failed Files";
            this.lbFailedReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbFailedReport_LinkClicked);
            // 
            // logfile
            // 
            this.logfile.AutoSize = true;
            this.logfile.Location = new System.Drawing.Point(9, 447);
            this.logfile.Name = "logfile";
            this.logfile.Size = new System.Drawing.Size(49, 13);
            this.logfile.TabIndex = 11;
            this.logfile.TabStop = true;
            this.logfile.Text = "Log Files";
            this.logfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // StartSopButton
            // 
            this.StartSopButton.AutoSize = true;
            this.StartSopButton.BackgroundImage = global::GarleRel.Properties.Resources.Stop;
            this.StartSopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.StartSopButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StartSopButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.StartSopButton.FlatAppearance.BorderSize = 0;
            this.StartSopButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.StartSopButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.StartSopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartSopButton.ForeColor = System.Drawing.SystemColors.Control;
            this.StartSopButton.Location = new System.Drawing.Point(708, 16);
            this.StartSopButton.Name = "StartSopButton";
            this.StartSopButton.Padding = new System.Windows.Forms.Padding(1);
            this.StartSopButton.Size = new System.Drawing.Size(53, 55);
            this.StartSopButton.TabIndex = 3;
            this.StartSopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.StartSopButton.UseVisualStyleBackColor = false;
            this.StartSopButton.Click += new System.EventHandler(this.StartSopButton_Click);
            this.StartSopButton.MouseEnter += new System.EventHandler(this.StartSopButton_MouseEnter);
            this.StartSopButton.MouseLeave += new System.EventHandler(this.StartSopButton_MouseLeave);
            // 
            // OCRHistory
            // 
            this.OCRHistory.AutoSize = true;
            this.OCRHistory.Location = new System.Drawing.Point(571, 447);
            this.OCRHistory.Name = "OCRHistory";
            this.OCRHistory.Size = new System.Drawing.Size(65, 13);
            this.OCRHistory.TabIndex = 12;
            this.OCRHistory.TabStop = true;
            this.OCRHistory.Text = "OCR History";
            this.OCRHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OCRHistory_LinkClicked);
            // 
            // labelCaution
            // 
            this.labelCaution.AutoSize = true;
            this.labelCaution.ForeColor = System.Drawing.Color.Red;
            this.labelCaution.Location = new System.Drawing.Point(74, 74);
            this.labelCaution.Name = "labelCaution";
            this.labelCaution.Size = new System.Drawing.Size(251, 13);
            this.labelCaution.TabIndex = 14;
            this.labelCaution.Text = "[ IMPORTANT: Please backup your scanned files ] ";
            // 
            // GeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OCRHistory);
            this.Controls.Add(this.logfile);
            this.Controls.Add(this.lbFailedReport);
            this.Controls.Add(this.ClearHistory);
            this.Controls.Add(this.lblTrialText);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.RetryFailed);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.StartSopButton);
            this.Name = "GeneralSettings";
            this.Size = new System.Drawing.Size(784, 550);
            ((System.ComponentModel.ISupportInitialize)(this.dgFolderList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.DataGridView dgFolderList;
        private System.Windows.Forms.LinkLabel lnkAddNewFolder;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private RoundButton StartSopButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolTip MyToolTip;
        private System.Windows.Forms.Button RetryFailed;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFolder;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkSubFolders;
        private System.Windows.Forms.DataGridViewImageColumn colDelete;
        private System.Windows.Forms.Label lblTrialText;
        private System.Windows.Forms.Button ClearHistory;
        private System.Windows.Forms.LinkLabel lbFailedReport;
        private System.Windows.Forms.LinkLabel logfile;
        private System.Windows.Forms.LinkLabel OCRHistory;
        private System.Windows.Forms.Label labelCaution;
    }
}
