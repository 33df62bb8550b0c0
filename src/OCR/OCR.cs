using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GarleRel.Helpers;
using PdfiumViewer;
using Tesseract;

namespace GarleRel.OCR
{
    /// <summary>
    /// Turns one scanned PDF or image into a searchable PDF with Tesseract.
    /// </summary>
    public static class OCR
    {
        public static void DoOCR(string path)
        {
            try
            {
                bool isPDF = Path.GetExtension(path).ToLower() == ".pdf";

                // A PDF that already has text needs no OCR; it is only recorded as processed.
                if (isPDF && !helper.IsAScannedPdf(path))
                {
                    Program.ocredBatch.Add(path);
                    return;
                }

                bool deleteOriginal;
                string output = helper.GetSearchablePDFFileName(path, out deleteOriginal);
                if (output == null)
                {
                    throw new InvalidOperationException("Unknown option for keeping the original file");
                }

                helper.AddToolstrip("OCR in progress: " + path);
                string systemFolder = helper.getSystemFolderPath();

                // A PDF is rendered page by page into the system folder; an image is read as it is.
                List<string> pages = new List<string>();
                if (isPDF)
                {
                    using (PdfDocument doc = PdfDocument.Load(path))
                    {
                        for (int index = 0; index < doc.PageCount; index++)
                        {
                            string pagePath = Path.Combine(systemFolder, Path.GetFileNameWithoutExtension(path) + "_" + index + ".png");
                            using (Image image = doc.Render(index, 300, 300, true))
                            {
                                image.Save(pagePath, System.Drawing.Imaging.ImageFormat.Png);
                            }
                            pages.Add(pagePath);
                        }
                    }
                }
                else
                {
                    pages.Add(path);
                }

                // The searchable PDF is written into the system folder first, since the output
                // may take the original's name.
                string tessdata = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tessdata");
                string outputBase = Path.Combine(systemFolder, Path.GetFileNameWithoutExtension(output));
                bool cannotDetectText = true;
                using (TesseractEngine engine = new TesseractEngine(tessdata, helper.GetSelectedLanguagesString(), EngineMode.Default))
                using (IResultRenderer renderer = ResultRenderer.CreatePdfRenderer(outputBase, tessdata, false))
                using (renderer.BeginDocument(Path.GetFileName(path)))
                {
                    foreach (string pagePath in pages)
                    {
                        using (Pix pix = Pix.LoadFromFile(pagePath))
                        {
                            // A rendered PDF page takes the resolution it was rendered at, which
                            // Mono does not write into the PNG; an image keeps its own.
                            if (isPDF)
                            {
                                pix.XRes = 300;
                                pix.YRes = 300;
                            }
                            using (Page page = engine.Process(pix))
                            {
                                if (!String.IsNullOrWhiteSpace(page.GetText()))
                                {
                                    cannotDetectText = false;
                                }
                                renderer.AddPage(page);
                            }
                        }
                    }
                }

                if (deleteOriginal)
                {
                    helper.DeleteFile(path);
                }
                // A searchable PDF made earlier, before the history was cleared, is replaced.
                helper.DeleteFile(output);
                File.Move(outputBase + ".pdf", output);
                helper.MoveOriginalFileIfEnabled(path, output);

                helper.WriteOCRReport(path, true, cannotDetectText);
                Program.ocredBatch.Add(output);
                Program.ocredBatch.Add(path);
                helper.AddToolstrip("OCR completed: " + path);
                helper.LogMessage("OCR completed : " + path + " -> " + output);
            }
            catch (Exception)
            {
                // A failed file is not tried again until the user presses Retry Failed.
                Program.ignoreFileList.Add(path);
                helper.WriteOCRReport(path, false);
                throw;
            }
        }
    }
}
