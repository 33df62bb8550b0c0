// Stand-in for PdfiumViewer's PdfDocument (the library is not served): only the members that
// GarleRel calls, handed on to Docnet.Core, which bundles pdfium.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private readonly string path;
        private IDocReader reader;

        private PdfDocument(string path)
        {
            this.path = path;
            reader = DocLib.Instance.GetDocReader(path, new PageDimensions(1.0));
        }

        public static PdfDocument Load(string path)
        {
            return new PdfDocument(path);
        }

        public int PageCount
        {
            get { return reader.GetPageCount(); }
        }

        public string GetPdfText(int page)
        {
            using (IPageReader pageReader = reader.GetPageReader(page))
            {
                return pageReader.GetText();
            }
        }

        // Renders a page at the given resolution (72 DPI is the PDF's own size) on a white
        // background, since pdfium leaves it transparent.
        public Image Render(int page, float dpiX, float dpiY, bool forPrinting)
        {
            // The forPrinting argument is ignored in this stub, whereas PdfiumViewer hands it to
            // pdfium as the printing render flag; each call also opens the file again from its
            // path, at the scale that dpiX divided by 72 gives.
            using (IDocReader scaled = DocLib.Instance.GetDocReader(path, new PageDimensions(dpiX / 72.0)))
            using (IPageReader pageReader = scaled.GetPageReader(page))
            {
                int width = pageReader.GetPageWidth();
                int height = pageReader.GetPageHeight();
                byte[] bgra = pageReader.GetImage();
                using (Bitmap page32 = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    BitmapData data = page32.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int row = 0; row < height; row++)
                    {
                        Marshal.Copy(bgra, row * width * 4, data.Scan0 + row * data.Stride, width * 4);
                    }
                    page32.UnlockBits(data);

                    Bitmap image = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                    image.SetResolution(dpiX, dpiY);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(page32, 0, 0, width, height);
                    }
                    return image;
                }
            }
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
