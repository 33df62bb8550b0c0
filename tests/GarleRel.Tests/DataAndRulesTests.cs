/*
 * Tests for the rules behind the dashboard. They cover how the selected languages become the
 * engine's language string, when a running mode lets OCR run, the log files, how the single
 * UserSettings row is written, soft deletion of folders, and installing the Visual C++ runtime.
 * Each test works through the DAL classes and the helper methods against the test database,
 * Program's static fields and the registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarleRel.DAL;
using GarleRel.Helpers;
using GarleRel.UserContros;
using Microsoft.Win32;
using Xunit;

namespace GarleRel.Tests
{
    public class DataAndRulesTests : TestBase
    {
        private static string At(DateTime time)
        {
            // Minutes precision, the form that StartTime and EndTime take in these tests; for
            // example 14:30 on a date d becomes "d 14:30".
            return time.ToString("yyyy-MM-dd HH:mm");
        }

        [Fact]
        public void SelectedLanguages_DriveTheEngineString_SelectedFirst()
        {
            Languages languages = new Languages();
            // On a fresh database only English is selected.
            Assert.Equal("eng", helper.GetSelectedLanguagesString());

            int german = languages.GetAllRows().Single(l => l.LangCode == "deu").Id;
            int english = languages.GetAllRows().Single(l => l.LangCode == "eng").Id;
            languages.SetSelected(german, true);
            // With English and German both selected, English comes first, giving "eng+deu".
            Assert.Equal("eng+deu", helper.GetSelectedLanguagesString());

            languages.SetSelected(english, false);
            // Once English is deselected, GetAllRows lists the still-selected deu ahead of eng, so
            // selected rows come first.
            Assert.Equal(new[] { "deu", "eng" }, languages.GetAllRows().Select(l => l.LangCode));

            // With nothing selected the engine still reads English.
            languages.SetSelected(german, false);
            Assert.Equal("eng", helper.GetSelectedLanguagesString());
        }

        [Fact]
        public void RunningModes_DecideWhetherOcrMayRun()
        {
            Assert.True(helper.CanOCRRunInThisMode());

            // Idle mode: the X server's idle time against IdleTime (milliseconds).
            Thread.Sleep(100);
            Store(s => { s.RunningMode = 1; s.IdleTime = 50; });
            Assert.True(helper.CanOCRRunInThisMode());
            Store(s => s.IdleTime = int.MaxValue);
            Assert.False(helper.CanOCRRunInThisMode());

            // Time window: now inside, now outside, and a window over midnight that holds now.
            DateTime now = DateTime.Now;
            // Now lies inside now-1h..now+1h but outside now+1h..now+2h. A start of now+2h after
            // an end of now+1h counts as a window across midnight, which covers every time except
            // that hour, so now is inside.
            Store(s => { s.RunningMode = 2; s.StartTime = At(now.AddHours(-1)); s.EndTime = At(now.AddHours(1)); });
            Assert.True(helper.CanOCRRunInThisMode());
            Store(s => { s.StartTime = At(now.AddHours(1)); s.EndTime = At(now.AddHours(2)); });
            Assert.False(helper.CanOCRRunInThisMode());
            Store(s => { s.StartTime = At(now.AddHours(2)); s.EndTime = At(now.AddHours(1)); });
            Assert.True(helper.CanOCRRunInThisMode());

            // A manual stop refuses OCR even in mode 0.
            Program.isManuallyStopped = true;
            Store(s => s.RunningMode = 0);
            Assert.False(helper.CanOCRRunInThisMode());
        }

        [Fact]
        public void Logs_RepairAnEmptyPath_WriteToday_AndDropMonthOldFiles()
        {
            // With no log path stored, getLogPath returns the default folder and also writes it
            // back to the settings row.
            Assert.Equal(Program.defaultlogFolderPath, helper.getLogPath());
            Assert.Equal(Program.defaultlogFolderPath, Stored().LogFolderPath);

            helper.LogMessage("hello log");
            // Documents here is the default log folder, and today's log is named by date in the
            // same MMM form as the reports.
            string today = Path.Combine(Documents, "GarleRel_Log_" + DateTime.Today.ToString("yyyyMMMdd") + ".txt");
            Assert.Contains("hello log", File.ReadAllText(today));

            string old = Path.Combine(Documents, "GarleRel_Log_old.txt");
            File.WriteAllText(old, "");
            File.SetLastWriteTime(old, DateTime.Now.AddMonths(-2));
            // The two-month-old file is removed, while today's log stays.
            helper.deleteOlderLogFiles();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(today));

            // The Log Files link opens the folder and today's log, or only notifies.
            Program.settings = new Settings();
            GeneralSettings dashboard = Program.settings.generalSettings;
            Raise(dashboard, "linkLabel1_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            // The two xdg-open processes run side by side, so either may be recorded first.
            Assert.Equal(new[] { Documents, today }, Opened(2).OrderBy(opened => opened.Length));
            Directory.Delete(Documents, true);
            Raise(dashboard, "linkLabel1_LinkClicked", dashboard, new LinkLabelLinkClickedEventArgs(null));
            // With Documents gone the link opens nothing more, and the count stays at two.
            Assert.Equal(2, Opened(3).Length);
        }

        [Fact]
        public void UserSettingsCalls_WriteTheFirstRow()
        {
            UserSettings setting = Stored();
            int id = setting.Id;

            // UpdateRow keys on Id, so a row id that does not exist changes nothing and
            // KeepOriginalOptions stays 0.
            setting.Id = id + 1;
            setting.KeepOriginalOptions = 1;
            setting.UpdateRow(setting);
            Assert.Equal(0, Stored().KeepOriginalOptions);

            setting.Id = id;
            setting.UpdateRow(setting);
            Assert.Equal(1, Stored().KeepOriginalOptions);

            UserSettings other = new UserSettings { Id = id + 5, Email = "a@example.com", OrderId = "7", LicenseKey = "k", RunningMode = 2, IdleTime = 10, StartTime = "2000-01-01 01:00", EndTime = "2000-01-01 02:00", LogFolderPath = "/tmp/logs" };
            // These three calls ignore other.Id (id+5) and write to the stored row. Its Id stays
            // the same, and KeepOriginalOptions keeps the 1 written above, since none of them
            // touches it.
            other.UpdateLicenseDetails(other);
            other.UpdateRunninMode(other);
            other.UpdateLogFolderPath(other);

            UserSettings stored = Stored();
            Assert.Equal(new object[] { id, "a@example.com", "7", "k", 2, 10, "2000-01-01 01:00", "2000-01-01 02:00", "/tmp/logs", 1 },
                new object[] { stored.Id, stored.Email, stored.OrderId, stored.LicenseKey, stored.RunningMode, stored.IdleTime, stored.StartTime, stored.EndTime, stored.LogFolderPath, stored.KeepOriginalOptions });
        }

        [Fact]
        public void FolderCalls_SoftDeleteAndReviveWithTheirSettings()
        {
            Folder folders = new Folder();
            folders.saveNewRow(new Folder { FolderName = Magic });
            Folder saved = folders.GetAllNotDeletedRows().Single();
            // A newly saved folder does not include sub-folders.
            Assert.False(saved.SubFolders);

            folders.UpdateRow(saved.Id, true);
            // The name matches regardless of case, and the same sub-folder flag means the folder
            // counts as not removed; a different flag counts as removed.
            Assert.False(helper.HasUserRemovedMagicFolderInBtwn(Magic.ToUpper(), true));
            Assert.True(helper.HasUserRemovedMagicFolderInBtwn(Magic, false));

            // deleteRow returns the deleted folder and hides it from GetAllNotDeletedRows; an id
            // with no row gives null.
            Assert.Equal(Magic, folders.deleteRow(saved.Id).FolderName);
            Assert.Empty(folders.GetAllNotDeletedRows());
            Assert.True(helper.HasUserRemovedMagicFolderInBtwn(Magic, true));
            Assert.Null(folders.deleteRow(saved.Id + 100));

            folders.saveNewRow(new Folder { FolderName = Magic });
            Folder revived = folders.GetAllNotDeletedRows().Single();
            // Saving the same name again revives the soft-deleted row, with the same Id and with
            // SubFolders still true.
            Assert.Equal(saved.Id, revived.Id);
            Assert.True(revived.SubFolders);
        }

        [Fact]
        public void VCRuntime_InstalledOnceWhenTheRegistryLacksIt()
        {
            // Deleting Mono's registry folder removes the Installed value, so the runtime is seen
            // as missing.
            string registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            if (Directory.Exists(registry))
            {
                Directory.Delete(registry, true);
            }
            string installer = Path.Combine(AppData, "vc_redist.x86.exe");

            // The first call copies the installer into AppData and runs it, which sets Installed
            // to 1.
            Program.InstallVCRuntimeIfMissing();
            Assert.True(File.Exists(installer));
            Assert.Equal(1, Registry.GetValue(Program.VCRuntimeKey, "Installed", null));

            File.Delete(installer);
            Program.InstallVCRuntimeIfMissing();
            // The value now exists, so the second call copies nothing.
            Assert.False(File.Exists(installer));
        }
    }
}
