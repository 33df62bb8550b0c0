using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarleRel.Helpers;
using GarleRel.Timers;

namespace GarleRel
{
    static class Program
    {
        public static string ProductName = "GarleRel";
        public static string TrialText = "Trial version: enter your licence key to activate " + ProductName + ".";
        public static string defaultlogFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ProductName);

        // The registry value that the Visual C++ x86 runtime's installer writes.
        public static string VCRuntimeKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\x86";

        // Paths: files that failed, files already OCRed, files being OCRed.
        public static List<string> ignoreFileList = new List<string>();
        public static List<string> ocredBatch = new List<string>();
        public static List<string> inprogressFiles = new List<string>();

        public static bool isManuallyStopped = false;
        public static bool isTimerRunning = false;

        public static System.Timers.Timer timer = new System.Timers.Timer();
        public static NotifyIcon ni = new NotifyIcon();
        public static Settings settings;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            helper.CreateDbIfNotExist();
            Directory.CreateDirectory(defaultlogFolderPath);
            InstallVCRuntimeIfMissing();
            helper.SetStartupInRegistry();

            ni.Icon = SystemIcons.Application;
            ni.Text = ProductName;
            ni.Visible = true;
            ni.DoubleClick += (sender, e) => ShowSettings();
            ni.ContextMenu = new ContextMenu(new[] { new MenuItem("Exit", (sender, e) => Application.Exit()) });

            ShowSettings();
            timer.Elapsed += TimerHandler.TimerElapsed;
            helper.StartTimers();
            // The program lives in the tray; closing the window leaves it running.
            Application.Run();
            ni.Visible = false;
        }

        // A closed window is replaced by a new one, whose dashboard shows the files that failed since.
        internal static void ShowSettings()
        {
            if (settings == null || settings.IsDisposed)
            {
                settings = new Settings();
            }
            settings.Show();
            settings.Activate();
        }

        // The OCR engine's native libraries need the Visual C++ x86 runtime on Windows.
        internal static void InstallVCRuntimeIfMissing()
        {
            if (!helper.CheckRegistryExist(VCRuntimeKey, "Installed"))
            {
                helper.CopyAndRunVCInstallerIfNotExist();
            }
        }
    }
}
