/*
 * Shows the stored watch folders in a grid and lets the user add a folder, remove one, or switch
 * sub-folder scanning on or off for it. It also starts and stops the timer-driven OCR service,
 * which is held in static Program fields. The constructor matches the start/stop button and status
 * label to Program.isManuallyStopped and loads the grid. It shows the retry and failed-report
 * controls only when Program.ignoreFileList has entries. Grid edits are written to the Folder data
 * layer at once, so the grid mirrors the stored rows, while the other buttons and links clear
 * shared lists or open reports and logs through helper methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using GarleRel.DAL;
using GarleRel.Helpers;
using GarleRel.Properties;

namespace GarleRel.UserContros
{

    public partial class GeneralSettings : UserControl
    {
        #region Props
        /// <summary>
        /// Data-access object used for every read and write of the folder list. It is created in
        /// the constructor before bindDatagrid runs, so bindDatagrid cannot be called any earlier.
        /// </summary>
        private Folder folder;
        #endregion Props
        #region Public Methods

        public GeneralSettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets the image and text of controls that
            // method creates.
            setSratStopTextAndColor();

            folder = new Folder();
            bindDatagrid();

            // RetryFailed_Click hides these two controls again after it empties the same list.
            if (Program.ignoreFileList.Count > 0)
            {
                RetryFailed.Visible = true;
                lbFailedReport.Visible = true;
            }
            else
            {
                RetryFailed.Visible = false;
                lbFailedReport.Visible = false;
            }

            if (!GarleRel.Helpers.helper.isLicenceActivated())
            {
                lblTrialText.Visible = true;
                lblTrialText.Text = Program.TrialText;
            }
            else
            {
                lblTrialText.Visible = false;
                lblTrialText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch by clearing it and adding one row per folder that is not
        /// marked deleted. Values go in column order Id, folder, sub-folders, so the hidden Id
        /// column carries the key the click handler later casts to int.
        /// </summary>
        public void bindDatagrid()
        {
            var folderList = folder.GetAllNotDeletedRows();
            dgFolderList.Rows.Clear();
            foreach (var item in folderList)
            {
                dgFolderList.Rows.Add(item.Id, item.FolderName, item.SubFolders);

            }
        }

        #endregion

        #region Private methods

        private void lnkAddNewFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonOpenFileDialog dlg = new CommonOpenFileDialog();
            dlg.IsFolderPicker = true;
            dlg.Title = "Select Folder";
            // The dialog blocks until closed, and only an Ok result stores a folder; cancelling
            // leaves the list unchanged.
            CommonFileDialogResult results = dlg.ShowDialog();

            if (results == CommonFileDialogResult.Ok)
            {
                Folder newfolder = new Folder();

                newfolder.FolderName = dlg.FileName;
                // Only FolderName is set, so SubFolders keeps whatever value a new Folder instance
                // holds.
                folder.saveNewRow(newfolder);
                // The grid is reloaded from storage rather than appended to, so the new row
                // carries its stored Id.
                bindDatagrid();
                helper.ShowNotifyIcon("Magic Folder list updated successfully.");
            }

            // The dialog is disposed whichever result it returned.
            dlg.Dispose();
        }

        private void dgFolderList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report an index of -1 and are ignored, so the cursor changes only over
            // data cells.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            var dgv = sender as DataGridView;

            if (e.ColumnIndex == this.colDelete.Index)
            {
                dgv.Cursor = Cursors.Hand;
            }
            else
            {
                dgv.Cursor = Cursors.Default;
            }
        }
        private void dgFolderList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            DataGridView dgv = sender as DataGridView;

            // Commits a pending edit so the clicked check box's new state reaches the cell before
            // the handlers below read it.
            if (dgv.IsCurrentCellDirty)
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);

            if (e.ColumnIndex == this.colDelete.Index)
            {
                if (MessageBox.Show("Do you really want to remove this folder from the list of Magic Folders?", "Delete Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The Id column is hidden but still holds the stored key; the int cast relies
                    // on bindDatagrid having filled it.
                    object id = dgv["Id", e.RowIndex].Value;

                    // The stored row is deleted first and then only this grid row is removed,
                    // without a reload, so the other rows keep their places.
                    this.folder.deleteRow((int)id);

                    dgv.Rows.Remove(dgv.Rows[e.RowIndex]);

                    helper.showMessagebox("Magic Folder removed.");
                }
            }

            // A click matches at most one of these branches, since the delete and sub-folder
            // columns have different indexes.
            if (e.ColumnIndex == this.chkSubFolders.Index)
            {
                object id = dgv["Id", e.RowIndex].Value;
                // Convert.ToBoolean turns a null cell value into false, so an unset check box
                // counts as "no subfolders". The edited value is read, since Mono raises this
                // event before the toggled check box counts as dirty.
                var val = Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells[this.chkSubFolders.Index].EditedFormattedValue);

                // Each toggle is written to storage immediately; the panel has no separate save
                // step.
                folder.UpdateRow((int)id, val);

                if (val == true)
                    helper.ShowNotifyIcon("Successfully updated. Files in this folder and it's subfolders will be processed.");
                else
                    helper.ShowNotifyIcon("Successfully updated. Files in this folder will be processed. Files in the subfolders will be ignored.");
            }

        }

        // One strike-out font serves every cell of a missing folder.
        private Font missingFolderFont;

        /// <summary>
        /// Runs for every cell that is formatted, so when a row's path no longer exists, every cell
        /// in that row gets red struck-out text and the folder cell gets a tooltip. The check is
        /// made on each formatting pass, so a folder deleted while the panel is open shows as
        /// missing at the next repaint.
        /// </summary>
        private void dgFolderList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells (row -1) are skipped, since they hold no folder path.
            if (e.RowIndex != -1)
            {
                DataGridView dgv = (DataGridView)sender;
                var folderName = dgv.Rows[e.RowIndex].Cells[this.colFolder.Index].Value.ToString();

                if (!Directory.Exists(folderName))
                {
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.Font = missingFolderFont ?? (missingFolderFont = new Font(this.Font, System.Drawing.FontStyle.Strikeout));
                    dgv.Rows[e.RowIndex].Cells[this.colFolder.Index].ToolTipText = "Folder does not exist : " + folderName;  
                }
                
            }

        }

        private void StartSopButton_Click(object sender, EventArgs e)
        {
            toggleSratStopTextAndColor();
        }

        /// <summary>
        /// Flips Program.isManuallyStopped and brings the image, status label and timer into line
        /// with it. On stop, isTimerRunning is set true before the timer stops. On start, it is
        /// cleared and the timer is armed to fire once, 1000 ms later, because AutoReset is false.
        /// </summary>
        private void toggleSratStopTextAndColor()
        {
            if (Program.isManuallyStopped == false)
            {
                StartSopButton.BackgroundImage = Resources.Play;
                Program.isManuallyStopped = true;

                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = "Status: Stopped.";

                Program.isTimerRunning = true; // set flag true to pervent timer from starting even after manual Stop.
                Program.timer.Stop();

                helper.AddToolstrip(Program.ProductName + " is manually stopped.");
            }
            else
            {
                StartSopButton.BackgroundImage = Resources.Stop;
                Program.isManuallyStopped = false;

                lblStatus.ForeColor = Color.Green;
                lblStatus.Text = "Status: Running.";

                Program.isTimerRunning = false; // set flag false. This is important.
                // With AutoReset false the timer raises Elapsed a single time after Start; any
                // later runs depend on it being started again elsewhere.
                Program.timer.Interval = 1000;
                Program.timer.AutoReset = false;
                Program.timer.Start();

                helper.AddToolstrip(Program.ProductName + " is running. Looking for new scanned files...");
            }
        }

        /// <summary>
        /// Only reflects the current flag in the display and leaves the flag and timer alone, so
        /// opening the panel never starts or stops the service.
        /// </summary>
        private void setSratStopTextAndColor()
        {
            if (Program.isManuallyStopped == false)
            {
                StartSopButton.BackgroundImage = Resources.Stop;
                lblStatus.ForeColor = Color.Green;
                lblStatus.Text = "Status: Running.";
            }
            else
            {
                StartSopButton.BackgroundImage = Resources.Play;
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = "Status: Stopped.";
            }
        }

        /// <summary>
        /// The image is zoomed on hover and centred again in MouseLeave, and the tooltip text
        /// depends on the current running state.
        /// </summary>
        private void StartSopButton_MouseEnter(object sender, EventArgs e)
        {
            StartSopButton.BackgroundImageLayout = ImageLayout.Zoom;
            if (Program.isManuallyStopped == false)
            {
                MyToolTip.Show("Press this button to stop the OCR service.", StartSopButton);
            }
            else
            {
                MyToolTip.Show("Press this button to start the OCR service.", StartSopButton);                
            }
        }

        private void StartSopButton_MouseLeave(object sender, EventArgs e)
        {
            StartSopButton.BackgroundImageLayout = ImageLayout.Center;
            MyToolTip.Hide(StartSopButton);
        }

        private void lnkAddNewFolder_MouseEnter(object sender, EventArgs e)
        {
            MyToolTip.Show("Click here to add a new magic folder to the list.", lnkAddNewFolder );
        }

        /// <summary>
        /// Only empties the shared ignore list and hides the failed-file controls; this handler
        /// starts no processing itself.
        /// </summary>
        private void RetryFailed_Click(object sender, EventArgs e)
        {
            Program.ignoreFileList.Clear();
            RetryFailed.Visible = false;
            lbFailedReport.Visible = false;
        }
        private void RetryFailed_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip appears only while failed files remain.
            if (Program.ignoreFileList.Count > 0) {
                MyToolTip.Show("Press this button to retry the OCR process of the failed files", RetryFailed);
            };

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            helper.OpenWithDefaultProgram("https://www.vendor.example/?source=OCRsoftware");
        }

        private void ClearHistory_Click(object sender, EventArgs e)
        {
            // The in-memory batch is cleared before helper.clearOcredFiles runs, and the
            // notification reports only the helper's result.
            Program.ocredBatch.Clear();
            if (helper.clearOcredFiles(false))
            {
                helper.ShowNotifyIcon(" OCR history cleared");
            }
            else
            {
                helper.ShowNotifyIcon(" Error: Failed to clear OCR history");
            }
        }

        private void ClearHistory_MouseEnter(object sender, EventArgs e)
        {
            MyToolTip.Show("GarleRel maintains a list of OCRed files. Those fies won't be processed again. Click this buton to reset that list", ClearHistory);
        }

        private void lbFailedReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty or null path from the helper means no report was written.
            string reportPath = helper.writeFailedReport();
            if (!string.IsNullOrEmpty(reportPath))
            {
                helper.OpenWithDefaultProgram(reportPath);
            } else
            {
                helper.ShowNotifyIcon("Failed to generate the report");
            }                
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string logPath = helper.getLogPath();
            // Today's file name uses a four-digit year, an abbreviated month name and a two-digit
            // day, under the same log folder.
            string logFile = Path.Combine( helper.getLogPath(), Program.ProductName + "_Log_" + DateTime.Now.ToString("yyyyMMMdd") + ".txt");
            // The folder and the file are checked and opened separately, and each missing one
            // raises its own notification, so both notices can appear together.
            if (Directory.Exists(logPath))
            {
                helper.OpenWithDefaultProgram(logPath);
            }
            if (File.Exists(logFile))
            {
                helper.OpenWithDefaultProgram(logFile);
            }

            if (!Directory.Exists(logPath))
            {
                helper.ShowNotifyIcon("Log folder does not exist. Please configure it in Options tab");
            }

            if (!File.Exists(logFile))
            {
                helper.ShowNotifyIcon("Cannot find any log file for today");
            }
        }

        private void OCRHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Follows the same pattern as the failed-file report: a non-empty path is opened,
            // anything else is reported as a failure.
            string reportPath = helper.writeOCRHistoryReport();
            if (!string.IsNullOrEmpty(reportPath))
            {
                helper.OpenWithDefaultProgram(reportPath);
            }
            else
            {
                helper.ShowNotifyIcon("Failed to generate OCR history report");
            }
        }
        #endregion
    }
}
