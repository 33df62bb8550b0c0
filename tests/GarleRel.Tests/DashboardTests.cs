/*
 * Tests that drive the main window's dashboard the way a user would. Each test reaches it through
 * Program.ShowSettings, then finds private controls and handlers by name through the TestBase
 * helpers. The checks cover the folder grid, the status and start/stop state, Retry Failed, the
 * report links, clearing the history, the trial notice and the logo link. Each check looks at the
 * effect in the database, in Program's shared lists and timer, or on disk, not only on the
 * control. Because ShowSettings reuses a live window, a test that needs a dashboard built from new
 * state must close the window first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarleRel.DAL;
using GarleRel.Helpers;
using GarleRel.UserContros;
using Xunit;

namespace GarleRel.Tests
{
    public class DashboardTests : TestBase
    {
        /// <summary>
        /// ShowSettings builds a new Settings only when none exists or the last one was disposed,
        /// so this returns the same dashboard within a test until the window is closed.
        /// </summary>
        private GeneralSettings Dashboard()
        {
            // As the tray icon's double-click shows it.
            Program.ShowSettings();
            return Program.settings.generalSettings;
        }

        private static DataGridView Grid(GeneralSettings dashboard)
        {
            // The folder grid is private to the dashboard and is found by its control name.
            return Get<DataGridView>(dashboard, "dgFolderList");
        }

        // A click on a cell's content as the grid handles it: the check box toggles, then the
        // event is raised.
        private static void ClickCell(DataGridView grid, int column)
        {
            // Setting CurrentCell first makes the grid treat row 0 as the clicked row;
            // OnCellContentClick is protected, so it is called through reflection. Tests using
            // this must have their target folder in the first row.
            grid.CurrentCell = grid.Rows[0].Cells[column];
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, 0) });
        }

        private static void AddFolder(string path)
        {
            // The directory is created first so that the row is not drawn as a missing folder,
            // unlike the row in MissingFolder_IsStruckOutWithATip.
            Directory.CreateDirectory(path);
            new Folder().saveNewRow(new Folder { FolderName = path });
        }

        [Fact]
        public void MainWindow_OnTheShippedDatabase_ShowsTheStoredFolders()
        {
            // With this AppData file gone, the next CreateDbIfNotExist runs from scratch, and the
            // test then expects it to have made the SystemFolder too.
            File.Delete(Path.Combine(AppData, "System32.Net.OCR.dll"));
            helper.CreateDbIfNotExist();
            AddFolder(Magic);
            // A second start keeps the database that is there.
            helper.CreateDbIfNotExist();

            DataGridView grid = Grid(Dashboard());

            Assert.True(Directory.Exists(Path.Combine(AppData, "SystemFolder")));
            // Exactly one row, Magic, shows that the second CreateDbIfNotExist neither emptied nor
            // duplicated the stored folders.
            Assert.Equal(new[] { Magic }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colFolder"].Value));
            // A new dashboard starts in the running state, and the status line that
            // helper.AddToolstrip writes to exists once Settings is built.
            Assert.Equal("Status: Running.", Get<Label>(Program.settings.generalSettings, "lblStatus").Text);
            Assert.NotNull(Program.settings.label1);
        }

        [Fact]
        public void AddFolder_PickedInTheDialog_IsSavedAndShown()
        {
            GeneralSettings dashboard = Dashboard();
            Directory.CreateDirectory(Magic);
            using (AnswerDialogs(form =>
            {
                // The callback receives the form the picker shows. Its private owner field leads
                // back to the FolderBrowserDialog that CommonOpenFileDialog wraps, and setting
                // SelectedPath there is what that class's FileName returns. Answering OK turns
                // into CommonFileDialogResult.Ok.
                FolderBrowserDialog dialog = (FolderBrowserDialog)form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                dialog.SelectedPath = Magic;
                form.DialogResult = DialogResult.OK;
            }))
            {
                // The handler is raised with a null link, so it must not read the clicked link.
                Raise(dashboard, "lnkAddNewFolder_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            }

            // Single fails if the pick saved no row or saved more than one.
            Assert.Equal(Magic, new Folder().GetAllNotDeletedRows().Single().FolderName);
            Assert.Equal(Magic, Grid(dashboard).Rows[0].Cells["colFolder"].Value);
        }

        [Fact]
        public void RemoveAndSubFolderCells_UpdateTheStoredFolder()
        {
            AddFolder(Magic);
            AddFolder(Path.Combine(Root, "other"));
            GeneralSettings dashboard = Dashboard();
            DataGridView grid = Grid(dashboard);
            // Magic is saved first, so it sits in row 0, where ClickCell clicks.
            int subFolders = grid.Columns["chkSubFolders"].Index;

            ClickCell(grid, subFolders);
            // The sub-folder click toggles the box from false to true and stores that on Magic's
            // row only.
            Assert.True(new Folder().GetAllNotDeletedRows().Single(f => f.FolderName == Magic).SubFolders);

            // Any dialog the delete click opens is answered OK, so the delete goes ahead.
            using (AnswerDialogs(form => form.DialogResult = DialogResult.OK))
            {
                ClickCell(grid, grid.Columns["colDelete"].Index);
            }
            // Deleting row 0 removes Magic, leaving "other" as the only stored folder and the only
            // grid row.
            Assert.Equal(new[] { Path.Combine(Root, "other") }, new Folder().GetAllNotDeletedRows().Select(f => f.FolderName));
            Assert.Equal(1, grid.Rows.Count);
        }

        [Fact]
        public void MissingFolder_IsStruckOutWithATip()
        {
            // The folder is saved without creating its directory on disk.
            new Folder().saveNewRow(new Folder { FolderName = Path.Combine(Root, "gone") });
            DataGridView grid = Grid(Dashboard());

            DataGridViewCell cell = grid.Rows[0].Cells["colFolder"];
            DataGridViewCellFormattingEventArgs args = new DataGridViewCellFormattingEventArgs(cell.ColumnIndex, 0, cell.Value, typeof(string), new DataGridViewCellStyle());
            // The formatting handler is called directly with a fresh style, so the red colour
            // checked below can only come from the handler.
            Raise(Program.settings.generalSettings, "dgFolderList_CellFormatting", grid, args);

            Assert.Equal(Color.Red, args.CellStyle.ForeColor);
            Assert.Equal("Folder does not exist : " + Path.Combine(Root, "gone"), cell.ToolTipText);
        }

        [Fact]
        public void StartStopButton_TogglesTheServiceAndTheTimer()
        {
            GeneralSettings dashboard = Dashboard();
            Button button = Get<Button>(dashboard, "StartSopButton");
            Label status = Get<Label>(dashboard, "lblStatus");

            // The first click stops the service. It changes the status label, the manual-stop
            // flag, the timer, the mode check and the bottom status line all together.
            button.PerformClick();
            Assert.Equal("Status: Stopped.", status.Text);
            Assert.True(Program.isManuallyStopped);
            Assert.False(Program.timer.Enabled);
            Assert.False(helper.CanOCRRunInThisMode());
            Assert.Equal("GarleRel is manually stopped.", Program.settings.label1.Text);

            // A second click undoes each of these and enables the timer again.
            button.PerformClick();
            Assert.Equal("Status: Running.", status.Text);
            Assert.False(Program.isManuallyStopped);
            Assert.True(Program.timer.Enabled);
        }

        [Fact]
        public void RetryFailed_ShownOnTheWindowReopenedAfterAFailure_EmptiesTheIgnoreList()
        {
            // With an empty ignore list the Retry button starts hidden; Close disposes the shown
            // window, so the next Dashboard call builds a new one.
            Assert.False(Get<Button>(Dashboard(), "RetryFailed").Visible);
            Program.settings.Close();

            Program.ignoreFileList.Add(Path.Combine(Magic, "broken.pdf"));
            GeneralSettings dashboard = Dashboard();
            Button retry = Get<Button>(dashboard, "RetryFailed");
            Assert.True(retry.Visible);
            Assert.True(Get<LinkLabel>(dashboard, "lbFailedReport").Visible);

            retry.PerformClick();
            // Retry empties Program.ignoreFileList and hides both the button and the failed-report
            // link.
            Assert.Empty(Program.ignoreFileList);
            Assert.False(retry.Visible);
            Assert.False(Get<LinkLabel>(dashboard, "lbFailedReport").Visible);
        }

        [Fact]
        public void ReportLinks_WriteAndOpenTheListsUnderDocuments()
        {
            GeneralSettings dashboard = Dashboard();
            Program.ignoreFileList.Add("/tmp/failed.pdf");
            Program.ocredBatch.Add("/tmp/done.pdf");
            // MMM gives the abbreviated month name, so each report is named by year, month
            // abbreviation and day, and a new file starts each day.
            string failed = Path.Combine(Documents, "OCR_failed_List_" + DateTime.Today.ToString("yyyyMMMdd") + ".txt");
            string history = Path.Combine(Documents, "OCR_History_" + DateTime.Today.ToString("yyyyMMMdd") + ".txt");

            Raise(dashboard, "lbFailedReport_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            Assert.Equal(new[] { failed }, Opened(1));
            Raise(dashboard, "OCRHistory_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            // Opened gives every path opened so far, so the failed report is still listed first.
            Assert.Equal(new[] { failed, history }, Opened(2));
            // Each report holds one path per line, taken from the matching Program list.
            Assert.Equal(new[] { "/tmp/failed.pdf" }, File.ReadAllLines(failed));
            Assert.Equal(new[] { "/tmp/done.pdf" }, File.ReadAllLines(history));

            // Without the Documents folder no report is written, and the links only notify.
            Directory.Delete(Documents, true);
            Raise(dashboard, "lbFailedReport_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            Raise(dashboard, "OCRHistory_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            // The two clicks after the folder is gone open nothing, so still only two paths have
            // been opened.
            Assert.Equal(2, Opened(3).Length);
        }

        [Fact]
        public void ClearHistory_EmptiesTheBatchAndDeletesTheList()
        {
            string done = Path.Combine(Magic, "done.pdf");
            // The file is created on disk as well as listed.
            File.WriteAllText(done, "");
            Program.ocredBatch.Add(done);
            // writeOcredFiles stores Program.ocredBatch in OcredFiles.txt in AppData, and
            // readOCReddFiles gives it back.
            helper.writeOcredFiles();
            Assert.Equal(new[] { done }, helper.readOCReddFiles());

            Get<Button>(Dashboard(), "ClearHistory").PerformClick();

            Assert.Empty(Program.ocredBatch);
            // Clear History removes both the in-memory list and the stored file.
            Assert.False(File.Exists(Path.Combine(AppData, "OcredFiles.txt")));
        }

        [Fact]
        public void TrialNotice_StaysWhileTheLicenceCheckRefuses()
        {
            UserSettings licence = new UserSettings { Email = "user@example.com", OrderId = "1001", LicenseKey = "user@example.com1001" };
            // The licence details are stored through the same UserSettings call the dashboard
            // uses.
            new UserSettings().UpdateLicenseDetails(licence);

            Label trial = Get<Label>(Dashboard(), "lblTrialText");

            // Even with these details stored, the check refuses, so the label stays visible and
            // keeps Program.TrialText.
            Assert.False(helper.isLicenceActivated());
            Assert.True(trial.Visible);
            Assert.Equal(Program.TrialText, trial.Text);
        }

        [Fact]
        public void VendorLogo_OpensTheVendorPage()
        {
            GeneralSettings dashboard = Dashboard();
            Raise(dashboard, "pictureBox1_Click", dashboard, EventArgs.Empty);
            // The logo click opens exactly one thing, the vendor's web page.
            Assert.Equal(new[] { "https://www.vendor.example/?source=OCRsoftware" }, Opened(1));
        }
    }
}
