/*
 * Tests that run the timer handler directly on sample scans copied into a Magic folder. The
 * searchable PDFs it writes are read back through PdfDocument, alongside the status report, the
 * stored processed list and Program's lists. Further tests cover the helper rules the handler and
 * OCR.DoOCR use: which files are picked and in what order, how the output is named, and where the
 * original goes.
 */
using System;
using System.IO;
using System.Linq;
using GarleRel.DAL;
using GarleRel.Helpers;
using GarleRel.Timers;
using PdfiumViewer;
using Xunit;

namespace GarleRel.Tests
{
    public class OcrTests : TestBase
    {
        private static string Text(string pdf)
        {
            // Only the first page's text is read, since every sample scan is checked on page 0.
            using (PdfDocument doc = PdfDocument.Load(pdf))
            {
                return doc.GetPdfText(0);
            }
        }

        private static System.Drawing.Size PageSize(string pdf)
        {
            using (PdfDocument doc = PdfDocument.Load(pdf))
            using (System.Drawing.Image page = doc.Render(0, 72, 72, true))
            {
                return page.Size;
            }
        }

        private static string Report()
        {
            // Single fails unless exactly one status report was written into Magic.
            return File.ReadAllText(Directory.GetFiles(Magic, "GarleRel_Status_Report_*.txt").Single());
        }

        private static void Tick()
        {
            // The handler is called synchronously with null sender and arguments, so it must not
            // use them.
            TimerHandler.TimerElapsed(null, null);
        }

        [Fact]
        public void Tick_TurnsScansInAMagicFolderIntoSearchablePdfs()
        {
            // A name in capitals is kept on the processed list as found.
            File.Copy(Data("hello.png"), Path.Combine(Magic, "Hello.png"));
            File.Copy(Data("scanned.pdf"), Path.Combine(Magic, "scanned.pdf"));
            new Folder().saveNewRow(new Folder { FolderName = Magic });

            // With the default options, scanned.pdf is replaced in place by its searchable PDF
            // (the original is deleted), and Hello.png gets Hello.pdf beside it and is kept.
            Tick();

            // The searchable PDF keeps the scan's page size.
            System.Drawing.Size scanned = PageSize(Data("scanned.pdf")), searchable = PageSize(Path.Combine(Magic, "scanned.pdf"));
            // A 2-point margin allows for rounding between the rendered scan and the PDF that
            // Tesseract writes.
            Assert.InRange(searchable.Width, scanned.Width - 2, scanned.Width + 2);
            Assert.InRange(searchable.Height, scanned.Height - 2, scanned.Height + 2);

            Assert.Contains("Magic", Text(Path.Combine(Magic, "Hello.pdf")));
            Assert.Contains("Invoice", Text(Path.Combine(Magic, "scanned.pdf")));
            Assert.True(File.Exists(Path.Combine(Magic, "Hello.png")));
            // One OCR SUCCESS line is written for each of the two files.
            Assert.Equal(2, Report().Split('\n').Count(line => line.Contains("OCR SUCCESS")));
            string[] processed = File.ReadAllLines(Path.Combine(AppData, "OcredFiles.txt"));
            Assert.Contains(Path.Combine(Magic, "Hello.pdf"), processed);
            Assert.Contains(Path.Combine(Magic, "scanned.pdf"), processed);

            // A later tick finds nothing new.
            DateTime written = File.GetLastWriteTime(Path.Combine(Magic, "scanned.pdf")), image = File.GetLastWriteTime(Path.Combine(Magic, "Hello.pdf"));
            Tick();
            // Both outputs keep their write times, so the second tick wrote nothing.
            Assert.Equal(written, File.GetLastWriteTime(Path.Combine(Magic, "scanned.pdf")));
            Assert.Equal(image, File.GetLastWriteTime(Path.Combine(Magic, "Hello.pdf")));

            // Once the history is cleared the image is OCRed again, replacing its searchable PDF.
            Program.ocredBatch.Clear();
            // Both the in-memory batch and OcredFiles.txt must be cleared, or the image would
            // still count as done.
            helper.clearOcredFiles();
            Tick();
            // The old Hello.pdf is deleted before the new one is moved in, so the replacement does
            // not fail.
            Assert.Empty(Program.ignoreFileList);
            Assert.Contains("Magic", Text(Path.Combine(Magic, "Hello.pdf")));
        }

        [Fact]
        public void Tick_KeepsRenamesAndMovesOriginals_SkipsTextPdfs_AndListsFailures()
        {
            string moved = Path.Combine(Root, "moved");
            Directory.CreateDirectory(moved);
            // Option 1 with sub-option 2 keeps the original, moves it into the moved folder, and
            // puts the prefix on the output name.
            Store(s => { s.KeepOriginalOptions = 1; s.KeepOriginalSubOptions = 2; s.Prefix = "ocr"; s.MoveOriginalFolderPath = moved; });
            File.Copy(Data("hello.png"), Path.Combine(Magic, "hello.png"));
            File.Copy(Data("text.pdf"), Path.Combine(Magic, "text.pdf"));
            File.WriteAllText(Path.Combine(Magic, "broken.pdf"), "not a pdf");
            new Folder().saveNewRow(new Folder { FolderName = Magic });

            Tick();

            // With a prefix and no postfix the output is prefix_name.pdf.
            Assert.Contains("Magic", Text(Path.Combine(Magic, "ocr_hello.pdf")));
            Assert.False(File.Exists(Path.Combine(Magic, "hello.png")));
            Assert.True(File.Exists(Path.Combine(moved, "hello.png")));

            // text.pdf already has text, so it is not OCRed. broken.pdf produces no output and is
            // left in place.
            Assert.Equal(new[] { "broken.pdf", "ocr_hello.pdf", "text.pdf" }, Directory.GetFiles(Magic, "*.pdf").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Contains(Path.Combine(Magic, "text.pdf"), Program.ocredBatch);

            // The broken file lands on the ignore list, and the tick still finishes the other
            // files.
            Assert.Equal(new[] { Path.Combine(Magic, "broken.pdf") }, Program.ignoreFileList);
            Assert.Contains("OCR FAILURE : " + Path.Combine(Magic, "broken.pdf"), Report());
        }

        [Fact]
        public void Tick_LeavesLockedFilesForALaterTick_AndBacksOffWhileAPassRuns()
        {
            File.Copy(Data("hello.png"), Path.Combine(Magic, "hello.png"));
            new Folder().saveNewRow(new Folder { FolderName = Magic });

            // The file is held open while the tick runs, so it cannot be taken then.
            using (File.Open(Path.Combine(Magic, "hello.png"), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Tick();
            }
            // The locked file yields no PDF, and it is not put on the ignore list either, since a
            // later tick OCRs it.
            Assert.False(File.Exists(Path.Combine(Magic, "hello.pdf")));

            // A tick during a running pass leaves that pass's flag set, so the next tick backs off too.
            Program.isTimerRunning = true;
            Tick();
            Assert.True(Program.isTimerRunning);
            Program.isTimerRunning = false;

            // Once the flag is cleared, a tick processes the file that was locked earlier.
            Tick();
            Assert.True(File.Exists(Path.Combine(Magic, "hello.pdf")));
        }

        [Fact]
        public void GetFilesFrom_FollowsTheTypeSettingAndSubFolders_NewestFirst_SkippingKnownFiles()
        {
            Directory.CreateDirectory(Path.Combine(Magic, "sub"));
            string[] names = { "old.pdf", "new.png", "notes.txt", "done.jpg", "failed.tif", "sub/deep.bmp" };
            for (int i = 0; i < names.Length; i++)
            {
                string path = Path.Combine(Magic, names[i]);
                File.WriteAllText(path, "");
                // The last-write ages are old -10, new -9, notes -8, done -7, failed -6 and deep
                // -5 days; old is then set to -20.
                File.SetLastWriteTime(path, DateTime.Now.AddDays(-10 + i));
            }
            File.SetLastWriteTime(Path.Combine(Magic, "old.pdf"), DateTime.Now.AddDays(-20));
            Program.ocredBatch.Add(Path.Combine(Magic, "done.jpg"));
            Program.ignoreFileList.Add(Path.Combine(Magic, "failed.tif"));

            // Substring removes the Magic path and its separator, leaving relative names.
            Func<bool, string[]> found = recursive => helper.GetFilesFrom(Magic, recursive).Select(f => f.FullName.Substring(Magic.Length + 1)).ToArray();

            // The .txt is skipped, as are done.jpg (already in the batch) and failed.tif
            // (ignored). Newest first gives new then old, and deep is added only when sub-folders
            // are searched.
            Assert.Equal(new[] { "new.png", "old.pdf" }, found(false));
            Assert.Equal(new[] { "sub/deep.bmp", "new.png", "old.pdf" }, found(true));
            Store(s => s.OCRFileType = 1);
            // File type 1 keeps only images and type 2 only PDFs; type 0 keeps both.
            Assert.Equal(new[] { "sub/deep.bmp", "new.png" }, found(true));
            Store(s => s.OCRFileType = 2);
            Assert.Equal(new[] { "old.pdf" }, found(true));
        }

        [Fact]
        public void GetSearchablePDFFileName_FollowsTheKeepOriginalOptions()
        {
            bool delete;
            // By default a PDF is replaced by its searchable copy and deleted, while an image
            // keeps its file and gets a .pdf of the same base name.
            Assert.Equal("/scans/a.pdf", helper.GetSearchablePDFFileName("/scans/a.pdf", out delete));
            Assert.True(delete);
            Assert.Equal("/scans/b.pdf", helper.GetSearchablePDFFileName("/scans/b.png", out delete));
            Assert.False(delete);

            Store(s => s.KeepOriginalOptions = 1);
            // Keep option 1 with sub-option 0 adds _Searchable and keeps the original.
            Assert.Equal("/scans/a_Searchable.pdf", helper.GetSearchablePDFFileName("/scans/a.pdf", out delete));
            Assert.False(delete);

            Store(s => { s.Prefix = "pre"; s.Postfix = "post"; s.KeepOriginalSubOptions = 1; });
            // Sub-option 1 joins the prefix and postfix with underscores and deletes the original.
            Assert.Equal("/scans/pre_a_post.pdf", helper.GetSearchablePDFFileName("/scans/a.pdf", out delete));
            Assert.True(delete);

            Store(s => s.KeepOriginalOptions = 2);
            // Option 2 gives null, which makes DoOCR throw.
            Assert.Null(helper.GetSearchablePDFFileName("/scans/a.pdf", out delete));
        }

        [Fact]
        public void MoveOriginalFileIfEnabled_MovesOriginalOrOutput_WithNumberedNamesOnAClash()
        {
            string target = Path.Combine(Root, "moved");
            Directory.CreateDirectory(target);
            // The target is emptied so the clash numbering below starts from a.png.
            foreach (string file in Directory.GetFiles(target))
            {
                File.Delete(file);
            }
            string original = Path.Combine(Magic, "a.png");
            string output = Path.Combine(Magic, "a.pdf");

            // Sub-option 0 moves nothing.
            File.WriteAllText(original, "");
            File.WriteAllText(output, "");
            Store(s => { s.KeepOriginalOptions = 1; s.MoveOriginalFolderPath = target; });
            helper.MoveOriginalFileIfEnabled(original, output);
            Assert.True(File.Exists(original));

            Store(s => s.KeepOriginalSubOptions = 2);
            helper.MoveOriginalFileIfEnabled(original, output);
            File.WriteAllText(original, "");
            // The second move finds a.png already there, so the file is saved as a_1.png.
            helper.MoveOriginalFileIfEnabled(original, output);
            Assert.Equal(new[] { "a.png", "a_1.png" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));

            Store(s => s.KeepOriginalSubOptions = 3);
            // Sub-option 3 moves the output instead of the original.
            helper.MoveOriginalFileIfEnabled(original, output);
            Assert.True(File.Exists(Path.Combine(target, "a.pdf")));

            // A folder that does not exist leaves the file where it is.
            File.WriteAllText(output, "");
            Store(s => s.MoveOriginalFolderPath = Path.Combine(Root, "nowhere"));
            helper.MoveOriginalFileIfEnabled(original, output);
            // With the target folder missing the output stays where it is.
            Assert.True(File.Exists(output));
        }
    }
}
