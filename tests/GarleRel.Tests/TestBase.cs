/*
 * Gives each test an isolated, known starting state. The static constructor writes an executable
 * xdg-open script that appends each argument it receives as one line of opened.txt. Each instance
 * constructor wipes and recreates the AppData, Documents and magic folders, copies
 * System32.Net.OCR.dll from the build output, and clears Program's static fields; Dispose stops
 * Program's timer and disposes any settings. Helpers read and write stored settings, poll the
 * opened list, reach private members by reflection and answer modal dialogs. Parallel test runs
 * are turned off because every test shares these folders and static fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarleRel.DAL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarleRel.Tests
{
    /// <summary>
    /// Each test starts on a fresh copy of the shipped database in the temporary AppData that
    /// test.runsettings sets, with the program's shared state reset.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected const string Root = "/tmp/garlerel-tests";
        protected static readonly string AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel");
        protected static readonly string Documents = Program.defaultlogFolderPath;
        protected static readonly string Magic = Path.Combine(Root, "magic");
        private static readonly string OpenedList = Path.Combine(Root, "opened.txt");

        static TestBase()
        {
            string opener = Path.Combine(Root, "bin", "xdg-open");
            Directory.CreateDirectory(Path.GetDirectoryName(opener));
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> " + OpenedList + "\n");
            // Waiting for chmod to exit ensures the script is executable before any test runs.
            Process.Start("chmod", "+x " + opener).WaitForExit();
        }

        protected TestBase()
        {
            // The folders below are deleted recursively, so both paths must resolve under Root
            // before anything is removed.
            if (!AppData.StartsWith(Root) || !Documents.StartsWith(Root))
            {
                throw new InvalidOperationException("HOME and XDG_CONFIG_HOME must lie under " + Root + " (test.runsettings)");
            }
            // File.Delete does not throw when the file is absent, and Root itself already exists
            // from the static constructor.
            File.Delete(OpenedList);
            foreach (string dir in new[] { AppData, Documents, Magic })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            Directory.CreateDirectory(Path.Combine(AppData, "SystemFolder"));
            Directory.CreateDirectory(Documents);
            Directory.CreateDirectory(Magic);
            // The copy does not overwrite, which works only because AppData was deleted just
            // above.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System32.Net.OCR.dll"), Path.Combine(AppData, "System32.Net.OCR.dll"));

            // Program's fields are static and outlive each test, so leftover state would leak into
            // the next test.
            Program.ignoreFileList.Clear();
            Program.ocredBatch.Clear();
            Program.isManuallyStopped = false;
            Program.isTimerRunning = false;
            Program.settings = null;
        }

        public void Dispose()
        {
            Program.timer.Stop();
            if (Program.settings != null)
            {
                Program.settings.Dispose();
            }
        }

        protected static UserSettings Stored()
        {
            return new UserSettings().GetAll();
        }

        /// <summary>
        /// Loads the stored row, lets the caller edit it, then writes it back through both
        /// UpdateRow and UpdateRunninMode.
        /// </summary>
        protected static void Store(Action<UserSettings> change)
        {
            UserSettings setting = Stored();
            change(setting);
            setting.UpdateRow(setting);
            setting.UpdateRunninMode(setting);
        }

        // What the program handed to xdg-open, once that many have arrived.
        protected static string[] Opened(int count)
        {
            // Polls at most 50 times at 100 ms, about five seconds; after that it returns whatever
            // lines exist, possibly fewer than count, or an empty array if the file never
            // appeared.
            for (int wait = 0; wait < 50 && (!File.Exists(OpenedList) || File.ReadAllLines(OpenedList).Length < count); wait++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return File.Exists(OpenedList) ? File.ReadAllLines(OpenedList) : new string[0];
        }

        protected static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        protected static T Get<T>(object target, string field)
        {
            // Only non-public instance fields are searched; if the name is not found, GetField
            // returns null and GetValue throws NullReferenceException.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        // Calls a handler as the designer wires it.
        protected static void Raise(object target, string handler, object sender, EventArgs args)
        {
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new[] { sender, args });
        }

        // Answers the modal dialogs that open while the test's own code runs.
        protected static Timer AnswerDialogs(Action<Form> answer)
        {
            // This Windows Forms timer ticks only while a message loop is running, such as the one
            // inside ShowDialog. Each tick answers at most the first modal form found. The caller
            // must stop the returned timer.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
