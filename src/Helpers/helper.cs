/*
 * Shared static helpers for the OCR process over the configured folders. They prepare the AppData
 * folder and database copy, read settings through UserSettings, choose which files to OCR, and
 * decide how to name and move the output. They also decide whether OCR may run at the current
 * moment. Log, report and processed-list files are written under one shared lock, so worker
 * threads do not interleave writes. The processed list lives both in Program.ocredBatch and in
 * OcredFiles.txt: readOCReddFiles loads it, writeOcredFiles saves it, clearOcredFiles removes it,
 * and GetFilesFrom skips every path in it or in Program.ignoreFileList.
 */
using GarleRel.DAL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PdfiumViewer;
using System.Globalization;

namespace GarleRel.Helpers
{
    public static class helper
    {

        //================================================================
        //
        // Cleaning up old log files
        //
        //================================================================
        public static void deleteOlderLogFiles()
        {
            // getLogPath reads the settings, and if no folder is stored it saves and returns the
            // default. A missing folder means there is nothing to clean.
            string logFolder = getLogPath();
            if (!Directory.Exists(logFolder))
            {
                return;
            }

            //delete all files inside this directory older than one month
            var allFileNames = Directory.GetFiles(logFolder);

            // Age is measured from CreationTime, so a file created more than one calendar month
            // before now is deleted. A file that cannot be read or deleted is skipped, so the
            // remaining files are still processed.
            foreach (string fileName in allFileNames)
            {
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    if (fi.CreationTime < DateTime.Now.AddMonths(-1))
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Shared by WriteOCRReport, LogMessage, writeOcredFiles, writeOCRHistoryReport and
        /// writeFailedReport, so threads calling them write one at a time.
        /// </summary>
        private static object threadlock = new object();

        //================================================================
        //
        // Writing OCR status report
        //
        //================================================================
        public static void WriteOCRReport(string FullPath, bool success, bool cannotDetectText = false)
        {
            lock (threadlock)
            {
                // The report sits beside the processed file. There is one report per month,
                // because the stamp holds only the year and the abbreviated month name of the
                // current culture. AppendText creates the file when absent and adds to it
                // otherwise.
                using (StreamWriter sw = File.AppendText(Path.Combine(Path.GetDirectoryName(FullPath), "GarleRel_Status_Report_" +
                DateTime.Now.ToString("yyyyMMM") + ".txt")))
                {
                    try
                    {
                        string StatusText = "";
                        // There are three outcomes: success with text, success where
                        // cannotDetectText marks that no text was found, and failure.
                        // cannotDetectText is ignored when success is false.
                        if (success)
                        {
                            if (cannotDetectText)
                            {
                                StatusText = string.Format("{0:G}: {1}" + ":" + "{2}. Please check the quality (DPI) of scanned " +
                                    "PDF.", DateTime.Now, "WARNING: OCR cannot detect any text in ", FullPath);
                            }
                            else {
                                StatusText = string.Format("{0:G}: {1}" + " :" + " {2}.", DateTime.Now, "OCR SUCCESS", FullPath);
                            }
                        }
                        else
                        {
                            StatusText = string.Format("{0:G}: {1}" + " :" + " {2}. It will not be processed again. You can manually add" +
                                " them by clicking the 'Retry failed' in the main dashboard.", DateTime.Now, "OCR FAILURE", FullPath);
                        }
                        sw.WriteLine(StatusText);
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        sw.Close();
                        sw.Dispose();
                    }
                };
            }
        }

        // Helper function to check whether file lock or not
        public static bool IsFileLocked(string fileName)
        {
            try
            {
                FileInfo file = new FileInfo(fileName);
                // FileShare.None fails while any other handle is open on the file, so a successful
                // open means no one else holds it.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (Exception)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)

                return true;
            }

            //file is not locked
            return false;
        }

        //================================================================
        //
        // Creating database file if not exist and copying files
        //
        //================================================================



        public static void CreateDbIfNotExist()
        {
            try
            {
                // Both the database copy and SystemFolder live under AppData\GarleRel. The
                // directories are created first because File.Copy does not create them.
                string dbFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel");

                // The database ships next to the executable under this file name and is copied to
                // AppData once; GarleRelContext opens the AppData copy.
                string dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"System32.Net.OCR.dll");
                if (!Directory.Exists(dbFolder))
                {
                    Directory.CreateDirectory(dbFolder);
                }

                var systemFolderPath = Path.Combine(dbFolder, "SystemFolder");
                if (!Directory.Exists(systemFolderPath))
                {
                    Directory.CreateDirectory(systemFolderPath);
                }

                // The copy happens only when the file is absent, so an existing database with the
                // user's settings is never overwritten. Only this first copy opens the web page.
                if (!File.Exists(Path.Combine(dbFolder, "System32.Net.OCR.dll")))
                {
                    File.Copy(dbPath, Path.Combine(dbFolder, "System32.Net.OCR.dll"));
                    try
                    {
                        // A failure to open the page is ignored, so it cannot trigger the
                        // permissions message below.
                        Process.Start("https://www.product-site.example/ThankYou");
                    }
                    catch
                    {

                    }


                }
            }
            catch (Exception)
            {
                // Any failure above ends here with the same message, including a missing source
                // file next to the executable.
                showMessagebox("You do not have sufficient permissions. Please run this program as Administrator");
            }
        }

        //================================================================
        //
        // Copy the VCRT Installer to AppData and run it
        //
        //================================================================

        public static void CopyAndRunVCInstallerIfNotExist()
        {
            try
            {
                string VCInstallerfolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel");

                string VCinstallerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"vc_redist.x86.exe");
                if (!Directory.Exists(VCInstallerfolder))
                {
                    Directory.CreateDirectory(VCInstallerfolder);
                }

                var systemFolderPath = Path.Combine(VCInstallerfolder, "SystemFolder");
                if (!Directory.Exists(systemFolderPath))
                {
                    Directory.CreateDirectory(systemFolderPath);
                }

                // An existing copy is removed first, so the installer that runs is always the one
                // shipped beside the executable.
                if(File.Exists(Path.Combine(VCInstallerfolder, "vc_redist.x86.exe")))
                {
                    File.Delete(Path.Combine(VCInstallerfolder, "vc_redist.x86.exe"));
                }

                if (!File.Exists(Path.Combine(VCInstallerfolder, "vc_redist.x86.exe")))
                {
                    File.Copy(VCinstallerPath, Path.Combine(VCInstallerfolder, "vc_redist.x86.exe"));

                }
                
                //Execute the VC++ Installer after copying the same to AppData
                Process p = new Process();
                // Start followed by WaitForExit blocks the calling thread until the installer
                // process exits.
                p.StartInfo = new ProcessStartInfo { FileName = Path.Combine(VCInstallerfolder, "vc_redist.x86.exe") };
                p.Start();
                p.WaitForExit();


            }
            catch (Exception)
            {
                // Failures while copying or starting the installer are reported with the same
                // permissions message.
                showMessagebox("You do not have sufficient permissions. Please run this program as Administrator");
            }
        }




        //================================================================
        //
        // Safe calls to update GUI from worker thread
        //
        //================================================================

        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            // Off the UI thread, the method calls itself through Invoke on the control's thread
            // and waits for it. That second call then takes the else branch.
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(helper.SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // The property is set by name through reflection, so propertyName must name a
                // public settable property of the control's runtime type, such as Text. A wrong
                // name makes InvokeMember throw.
                control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        public static void AddToolstrip(string message)
        {
            try
            {
                // The 50 ms pause runs on the calling thread before each update. Any failure, such
                // as Program.settings being null, is swallowed.
                System.Threading.Thread.Sleep(50);
                helper.SetControlPropertyThreadSafe(Program.settings.label1, "Text", message);

            }
            catch
            {

            }

        }

        //Logging message
        public static void LogMessage(string msg)
        {
            lock (threadlock)
            {
                try
                {
                    // getLogPath reads the database while threadlock is held, so each log line
                    // also costs a settings lookup.
                    string logFolder = getLogPath();
                    if (!Directory.Exists(logFolder))
                    {
                        Directory.CreateDirectory(logFolder);
                    }

                    // There is one log file per day in the configured folder, named from the
                    // product name and the day stamp. The folder is created on first use.
                    using (StreamWriter sw = File.AppendText(Path.Combine(logFolder, Program.ProductName + "_Log_" + System.DateTime.Today.ToString("yyyyMMMdd") + ".txt")))
                    {
                        string logText = string.Format("{0:G}: {1}.", DateTime.Now, msg);
                        sw.WriteLine(logText);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        //Read OCRed Files
        public static List<string> readOCReddFiles()
        {
            try
            {
                List<string> paths = new List<string>();
                // Only paths whose files still exist are kept, so entries for files that were
                // moved or deleted drop out.
                foreach (var path in File.ReadAllLines(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel"), "OcredFiles.txt")).ToList<string>())
                {
                    if (File.Exists(path))
                    {
                        paths.Add(path);
                    }
                }
                return paths;
            }
            catch
            {
                // If the list file cannot be read, for example because it was never written, the
                // in-memory Program.ocredBatch list itself is returned rather than a copy.
                return Program.ocredBatch;
            }
        }

        //Clear OCRed Files
        public static bool clearOcredFiles(bool retry = false)
        {
            try
            {
                string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel"), "OcredFiles.txt");
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return true;
            }
            catch
            {
                // A failed delete is retried once, and a second failure returns false.
                if (!retry)
                {
                    return clearOcredFiles(true);
                }
                if (retry)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        //Write OCRed Files
        public static void writeOcredFiles()
        {
            try
            {

                // Nothing is written for a null or empty batch, so an existing file keeps its old
                // contents.
                if (Program.ocredBatch != null && Program.ocredBatch.Count >= 1)
                {

                    string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel"), "OcredFiles.txt");
                    lock (threadlock)
                    {
                        if (!File.Exists(path))
                        {
                            File.Create(path).Close();
                        }
                        if (File.Exists(path))
                        {
                            // StreamWriter without append overwrites the file, so it holds exactly
                            // the current batch. Duplicates are removed by ordinal, case-sensitive
                            // comparison, and paths whose files are gone are left out.
                            using (TextWriter tw = new StreamWriter(path))
                            {
                                foreach (String s in Program.ocredBatch.Distinct<string>())
                                {
                                    if (File.Exists(s))
                                    {
                                        tw.WriteLine(s);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }


        //
        // Writing OCR History report
        //
        public static string writeOCRHistoryReport()
        {
            try
            {
                string csvpath = null;
                lock (threadlock)
                {
                    // The report goes to the user's Documents\GarleRel folder, one file per day.
                    // That folder is not created here, so if it is missing the write throws and
                    // null is returned.
                    csvpath = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GarleRel"), "OCR_History_" + System.DateTime.Today.ToString("yyyyMMMdd") + ".txt");

                    if (File.Exists(csvpath))
                    {
                        // A report written again on the same day replaces the earlier one rather
                        // than adding to it.
                        File.Delete(csvpath);
                    }

                    if (!File.Exists(csvpath))
                    {
                        File.WriteAllText(csvpath, string.Empty);
                        // adding record  
                        File.WriteAllLines(csvpath, Program.ocredBatch);
                    }
                }
                // Callers get the path of the written report, or null on any failure.
                return csvpath;

            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string writeFailedReport()
        {
            try
            {
                string path = null;
                lock (threadlock)
                {
                    // Follows the same scheme as writeOCRHistoryReport but lists
                    // Program.ignoreFileList, the paths that GetFilesFrom skips.
                    path = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GarleRel"), "OCR_failed_List_" + System.DateTime.Today.ToString("yyyyMMMdd") + ".txt");

                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    if (!File.Exists(path))
                    {
                        File.WriteAllText(path, string.Empty);
                        // adding record  
                        File.WriteAllLines(path, Program.ignoreFileList);
                    }
                }
                return path;

            }
            catch (Exception)
            {
                return null;
            }
        }


        public static string getSystemFolderPath()
        {
            return Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarleRel"), "SystemFolder");
        }

        public static string getLogPath()
        {
            UserSettings userSettings = new UserSettings();
            UserSettings result = userSettings.GetAll();

            // When no folder is stored, the default from Program.defaultlogFolderPath is saved
            // through UpdateLogFolderPath, so later calls read it back from the database.
            if (String.IsNullOrEmpty(result.LogFolderPath))
            {
                userSettings.LogFolderPath = Program.defaultlogFolderPath;
                userSettings.UpdateLogFolderPath(userSettings);
                return Program.defaultlogFolderPath;
            }
            return result.LogFolderPath.ToString();
        }

        public static string[] getAllowedFileTypes()
        {
            var allowedFileTypes = new string[] { ".pdf", ".jpeg", ".jpg", ".bmp", ".tif", ".tiff", ".png" };

            int OCRfileType = GetOCRFileTypes();
            // For example, setting 1 gives images only, so a .pdf is not picked up. 0, or a
            // negative stored value (which GetOCRFileTypes maps to 0), gives PDF and images. 2 or
            // more gives PDF only.
            switch (OCRfileType)
            {
                case 0:
                    allowedFileTypes = new string[] { ".pdf", ".jpeg", ".jpg", ".bmp", ".tif", ".tiff", ".png" };
                    break;
                case 1:
                    allowedFileTypes = new string[] { ".jpeg", ".jpg", ".bmp", ".tif", ".tiff", ".png" };
                    break;
                default:
                    allowedFileTypes = new string[] { ".pdf" };
                    break;
            }
            return allowedFileTypes;
        }

        public static List<FileInf> GetFilesFrom(String searchFolder, bool isRecursive = true)
        {
            var SearchOption = isRecursive == true ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
            var dirInfo = new DirectoryInfo(searchFolder);
            // The whole tree is listed once, or only the top folder when isRecursive is false. A
            // missing folder makes GetFiles throw to the caller.
            var fileNameList = dirInfo.GetFiles("*.*", SearchOption).Select(i => new FileInf
            {
                FullName = i.FullName,
                CreationTime = i.CreationTime,
                LastWriteTime = i.LastWriteTime,
                Extension = string.IsNullOrEmpty(i.Extension) ? "" : i.Extension
            }).ToList(); ;

            List<FileInf> files = new List<FileInf>();
            // Each file has one extension and each allowed type is listed once, so no file is
            // added twice. Extensions compare ignoring case, so SCAN.PDF matches .pdf, while files
            // without an extension never match.
            foreach (string fileType in getAllowedFileTypes())
            {
                // Paths are compared ignoring case; the processed and ignore lists hold them as
                // found, so that the processed list's existence check also holds on Linux.
                files.AddRange(fileNameList.Where(x => x.Extension.ToLower() == fileType.ToLower() && !Program.ocredBatch.Contains(x.FullName, StringComparer.OrdinalIgnoreCase) && !Program.ignoreFileList.Contains(x.FullName, StringComparer.OrdinalIgnoreCase)).ToList());
            }

            // The newest files by creation time come first in the returned list.
            return files.OrderByDescending(p => p.CreationTime).ToList();

        }

        public static void StartTimers()
        {
            // AutoReset false makes the timer fire once, one second after start, and then turn
            // Enabled off, so a later call can arm it again. A timer that is already running is
            // left untouched.
            if (!Program.timer.Enabled)
            {
                Program.timer.Interval = 1 * 1000;
                Program.timer.AutoReset = false;
                Program.timer.Start();
            }
        }

        public static void StopTimers()
        {
            // Only an enabled timer is stopped, and the interval and reset values match those set
            // in StartTimers.
            if (Program.timer.Enabled)
            {
                Program.timer.Interval = 1 * 1000;
                Program.timer.AutoReset = false;
                Program.timer.Stop();
            }
        }

        // Opens a file, folder or web page with the desktop's program for it. Mono cannot
        // shell-execute a document or address on Linux, so there xdg-open is started directly.
        public static void OpenWithDefaultProgram(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                Process.Start(target);
            }
        }

        // Helper function to show messagebox
        public static void showMessagebox(string message)
        {
            MessageBox.Show(message, Program.ProductName);
        }

        // Helper function to show Balloon tip
        public static void ShowNotifyIcon(string message)
        {
            // The balloon is asked to stay for 50,000 ms. ShowNotifyIcon and ShowNotifyError
            // differ only in the icon.
            Program.ni.ShowBalloonTip(50000, Program.ProductName, message, ToolTipIcon.Info);
        }

        public static void ShowNotifyError(string message)
        {
            Program.ni.ShowBalloonTip(50000, Program.ProductName, message, ToolTipIcon.Error);
        }

        public static bool IsAScannedPdf(String sourceFileName)
        {
            // A PDF counts as scanned until some page yields non-empty text. One page with text is
            // enough to return false, and a document with no pages is reported as scanned.
            bool isScanned = true;
            using (var doc = PdfDocument.Load(sourceFileName))
            {
                for (int index = 0; index < doc.PageCount; index++)
                {
                    var text = doc.GetPdfText(index);
                    if (!String.IsNullOrEmpty(text))
                    {
                        isScanned = false;
                        doc.Dispose();
                        return isScanned;
                    }

                }
                doc.Dispose();
                return isScanned;
            }
        }


        public static void DeleteFile(string path)
        {

            if (File.Exists(path))
            {
                // Errors from deleting are swallowed, so callers cannot tell whether the file is
                // gone.
                try
                {
                    File.Delete(path);
                }
                catch
                {

                }
            }

        }

        //Set the searchable PDF file name and delete the original file based on the options
        public static String GetSearchablePDFFileName(string pdfPath, out bool deleteOriginalFile)
        {
            deleteOriginalFile = false;

            // Only the directory and base name of pdfPath are kept, and the result always ends in
            // .pdf, so an image such as scan.png maps to scan.pdf.
            var fileName = Path.GetFileNameWithoutExtension(pdfPath);
            var extension = Path.GetExtension(pdfPath);
            var isPDF = !String.IsNullOrEmpty(extension) && extension.ToLower().Trim().Equals(".pdf");
            UserSettings userSettings = new UserSettings();
            UserSettings result = userSettings.GetAll();

            // KeepOriginalOptions 0 writes to the source's own name, and 1 writes a renamed copy.
            // Any other value returns null with deleteOriginalFile false.
            switch (result.KeepOriginalOptions)
            {
                //replace original file-Default
                case 0:

                    // For a PDF source, the output path equals the input path, so the original is
                    // flagged for deletion. An image source keeps its file because the two names
                    // differ by extension.
                    if (isPDF)
                    {
                        deleteOriginalFile = true;
                    }

                    return Path.Combine(Path.GetDirectoryName(pdfPath), fileName + ".pdf");


                //keep original
                case 1:
                    //adding prefix
                    if (!String.IsNullOrWhiteSpace(result.Prefix.Trim()))
                    {
                        // Prefix and Postfix are trimmed before testing, so both must be non-null
                        // here. For example, report.pdf with Prefix ocr and an empty Postfix
                        // becomes ocr_report.pdf.
                        fileName = result.Prefix + "_" + fileName;
                    }
                    //adding postfix
                    if (!String.IsNullOrWhiteSpace(result.Postfix.Trim()))
                    {
                        fileName = fileName + "_" + result.Postfix;
                    }

                    //if Both are empty then append the default "Searchable"
                    if (String.IsNullOrWhiteSpace(result.Prefix.Trim()) && String.IsNullOrWhiteSpace(result.Postfix.Trim()))
                    {
                        // With both Prefix and Postfix blank, report.pdf becomes
                        // report_Searchable.pdf, so the output never takes the source's own name.
                        fileName += "_" + "Searchable";
                    }

                    //then delete the original file if option is selected
                    if (result.KeepOriginalSubOptions == 1)
                    {
                        // Sub-option 1 also flags the original for deletion, while 2 and 3 leave
                        // it for MoveOriginalFileIfEnabled.
                        deleteOriginalFile = true;
                    }

                    return Path.Combine(Path.GetDirectoryName(pdfPath), fileName + ".pdf");

                default:
                    return null;
            }

        }

        //Remove all files in systemfolder
        public static void ClearSystemFolder()
        {
            // Only files directly inside SystemFolder are deleted, and subfolders are left. A file
            // that cannot be deleted is skipped, while a missing folder makes GetFiles throw to
            // the caller.
            var systemFolderPath = getSystemFolderPath();
            DirectoryInfo di = new DirectoryInfo(systemFolderPath);

            foreach (FileInfo file in di.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch
                {

                }

            }
        }


        //Get the file types to be OCRed
        public static int GetOCRFileTypes()
        {
            int fileType = 0;

            UserSettings userSettings = new UserSettings();
            UserSettings settings = userSettings.GetAll();

            // Negative stored values fall back to 0, which getAllowedFileTypes treats as PDF and
            // images.
            if (settings.OCRFileType >= 0)
            {
                fileType = settings.OCRFileType;

            }
            return fileType;

        }
        //move if directory is specified in options tab
        public static void MoveOriginalFileIfEnabled(string original, string searchablePDF)
        {
            string fileToBeMoved = original;
            string folderPathToMove = null;

            bool MoveOriginalFile = false;
            folderPathToMove = null;

            UserSettings userSettings = new UserSettings();
            UserSettings result = userSettings.GetAll();

            //Move Original Files - checks for Keep file options as Only keep original file and Rename and move Move file option Move original files to defined directory
            if (result.KeepOriginalOptions == 1 && result.KeepOriginalSubOptions == 2 && !String.IsNullOrEmpty(result.MoveOriginalFolderPath))
            {
                // Sub-option 2 moves the original and sub-option 3 below moves the searchable PDF.
                // Both need KeepOriginalOptions 1 and a non-empty folder path.
                fileToBeMoved = original;
                folderPathToMove = result.MoveOriginalFolderPath;
                MoveOriginalFile = true;
                if (!Directory.Exists(folderPathToMove))
                {
                    LogMessage("INFORMATION: Directory does not exist. Cannot move original files to " + folderPathToMove);
                }
            }

            //Move  Searchable PDF files - checks for Keep file options as Only keep original file and Rename original file and keep original  file  checks for Move file option Move searchable pdf files to defined directory
            else if (result.KeepOriginalOptions == 1 && result.KeepOriginalSubOptions == 3 && !String.IsNullOrEmpty(result.MoveOriginalFolderPath))
            {
                fileToBeMoved = searchablePDF;
                folderPathToMove = result.MoveOriginalFolderPath;
                MoveOriginalFile = true;
                if (!Directory.Exists(folderPathToMove))
                {
                    LogMessage("INFORMATION: Directory does not exist. Cannot move searchable PDF files to " + folderPathToMove);
                }
            }

            // A move is attempted only when a rule matched and its folder exists. Otherwise the
            // file stays where it is, after the log note above.
            if (MoveOriginalFile && Directory.Exists(folderPathToMove))
            {
                var destinationPath = Path.Combine(folderPathToMove, Path.GetFileName(fileToBeMoved));

                LogMessage("Moving file as per the rule defined in Options tab : " + fileToBeMoved);

                if (!File.Exists(destinationPath))
                {
                    // To move a file or folder to a new location:  
                    File.Move(fileToBeMoved, destinationPath);
                    LogMessage("File moved as per the rule defined in Options tab to : " + destinationPath);
                }
                else
                {
                    // On a name clash, the suffixes _1 to _99 are tried in order, so a.pdf becomes
                    // a_1.pdf when a.pdf already exists there. If all 99 are taken, the file is
                    // not moved and nothing is logged.
                    for (int i = 1; i < 100; i++)
                    {
                        destinationPath = Path.Combine(folderPathToMove, Path.GetFileNameWithoutExtension(fileToBeMoved) + "_" + i.ToString() + Path.GetExtension(fileToBeMoved));
                        if (!File.Exists(destinationPath))
                        {
                            File.Move(fileToBeMoved, destinationPath);
                            LogMessage("File moved as per the rule defined in Options tab to : " + destinationPath);
                            break;
                        }
                    }
                }
            }
        }


        //Get the languages string to be set for the OCR
        public static String GetSelectedLanguagesString()
        {
            Languages languages = new Languages();
            List<Languages> listLanguages = languages.GetAllRows();
            // Codes of the selected languages are joined with a plus sign in the order GetAllRows
            // returns them, so eng and fra give eng+fra. With none selected, the default is eng.
            if (listLanguages.Any(x => x.Selected))
            {
                string langString = "";

                foreach (string LangCode in listLanguages.Where(x => x.Selected).Select(x => x.LangCode))
                {
                    langString = langString + LangCode + "+";
                }
                return langString.TrimEnd('+');
            }
            else
            {
                return "eng";
            }
        }

        //Check the liecnse key for valid information
        public static bool isLicenceActivated()
        {

            UserSettings userSettings = new UserSettings();
            UserSettings result = userSettings.GetAll();

            // An empty key means not activated. Otherwise, the value stringhelper.stringOp returns
            // for the stored key must equal Email followed directly by OrderId, compared
            // case-sensitively under the invariant culture.
            if (String.IsNullOrEmpty(result.LicenseKey)) return false;
            string plainString = result.Email + result.OrderId;
            return string.Equals(stringhelper.stringOp(result.LicenseKey), plainString, StringComparison.InvariantCulture);
        }


        public static void SetStartupInRegistry()
        {
            try
            {
                //Set run on startup
                RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                // The value is written only when it is missing or points to another executable
                // path, so an unchanged install does no registry write. A missing Run key or
                // denied access ends in the logged warning.
                bool exists = rk.GetValueNames().Contains(Program.ProductName);
                bool isAppPathCorrect = exists && rk.GetValue(Program.ProductName).ToString().Equals(Application.ExecutablePath);

                if (!exists || !isAppPathCorrect)
                    rk.SetValue(Program.ProductName, Application.ExecutablePath);
            }
            catch
            {
                LogMessage("Start Up Warning : Únable to set program run on startup. Try to run this prgram as administraor");
            }
        }

        //To check where VCredist is installed or not by checking registry key
        public static bool CheckRegistryExist(string keyName, string valueName)
        {
            try
            {
                // Registry.GetValue returns null both when the value is absent and when the key
                // does not exist. A key name without a valid root such as HKEY_LOCAL_MACHINE
                // throws, which is logged here with the result false.
                if (Registry.GetValue(keyName, valueName, null) == null)

                {
                    return (false);
                }
                else
                {
                    return (true);
                }
            }

            catch
            {


                LogMessage("Start Up Warning : Únable to Check whether  Microsoft Visual C++ Redistributable 2017 or above  installed or not. Please check manually and install it if it is not present");
                return (false);

            }
        }

        public static bool HasUserRemovedMagicFolderInBtwn(string FolderName, bool includeSubFolders)
        {
            try
            {

                // Returns true when the folder no longer matches the database: no active folders
                // at all, no active folder with this name ignoring case, or the first match's
                // SubFolders differs from includeSubFolders. For example, a folder saved with
                // SubFolders true but passed false gives true. Any error gives false.
                Folder folder = new Folder();
                List<Folder> folderList = folder.GetAllNotDeletedRows();
                if (folderList.Count < 1)
                {
                    return true;
                }
                if (!folderList.Any(x => String.Equals(x.FolderName, FolderName, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }

                if (folderList.Where(x => String.Equals(x.FolderName, FolderName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault().SubFolders != includeSubFolders)
                {
                    return true;
                }

                return false;

            }
            catch
            {
                return false;
            }
        }


        public static Boolean CanOCRRunInThisMode()
        {
            // A manual stop overrides every mode. Mode 0 always allows running, and 1 requires
            // user inactivity longer than IdleTime as measured by IdleTimeFinder. Mode 2 uses a
            // daily time window, and any other value forbids running.
            if (Program.isManuallyStopped == true) return false;
            UserSettings userSettings = new UserSettings();
            UserSettings result = userSettings.GetAll();
            if (result.RunningMode == 0) return true;//Runs continously
            else if (result.RunningMode == 1)//Runs when user is idle
            {
                int idleTime = result.IdleTime;
                if (IdleTimeFinder.GetUserInactiveTime() > idleTime)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (result.RunningMode == 2)//Runs on defined Time
            {
                // Only the hour and minute of the stored start and end strings count. The whole
                // string must still parse in the yyyy-MM-dd HH:mm form, or ParseExact throws to
                // the caller.
                DateTime start = DateTime.ParseExact(result.StartTime, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(result.EndTime, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

                var dtStart = DateTime.Now.Date.AddHours(start.Hour).AddMinutes(start.Minute);
                DateTime dtEnd = DateTime.Now.Date.AddHours(end.Hour).AddMinutes(end.Minute);
                //For night shift repeat
                if (dtStart > dtEnd)
                {
                    // An end earlier than the start means the window runs past midnight, e.g.
                    // 22:00 to 06:00: before 06:00 it began at 22:00 the day before, else it
                    // ends at 06:00 the next day.
                    if (DateTime.Now < dtEnd)
                    {
                        dtStart = dtStart.AddDays(-1);
                    }
                    else
                    {
                        dtEnd = DateTime.Now.Date.AddDays(1).AddHours(end.Hour).AddMinutes(end.Minute);
                    }
                }
                // Both bounds are exclusive. With 09:00 to 17:00, 12:00 runs but exactly 09:00:00
                // does not, and equal start and end times give an empty window that never runs.
                if (dtStart < DateTime.Now && DateTime.Now < dtEnd)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Matches the signature of SetControlPropertyThreadSafe so that Control.Invoke can call it
        /// back on the UI thread.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);
    }
}
