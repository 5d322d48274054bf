// Stand-in for Syncfusion's PDF parser (Syncfusion.Pdf.Parsing.PdfLoadedDocument), which no registry
// serves: the members the program calls (page count, page rendered to a bitmap), done by Docnet.Core
// (PDFium).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>
    /// A PDF document read from its bytes. An unreadable document throws from the constructor.
    /// </summary>
    public class PdfLoadedDocument : IDisposable
    {
        // PDF user space has 72 units to the inch.
        private const double PointsPerInch = 72.0;

        private readonly byte[] _data;
        private readonly IDocReader _reader;

        public PdfLoadedDocument(byte[] file)
        {
            _data = file ?? throw new ArgumentNullException(nameof(file));
            _reader = DocLib.Instance.GetDocReader(_data, new PageDimensions(1.0));
            Pages = new PdfLoadedPageCollection(_reader.GetPageCount());
        }

        public PdfLoadedPageCollection Pages { get; }

        /// <summary>
        /// The page (zero-based) drawn on white at the given resolution: a page of 8.27 x 11.69
        /// inches at 300 dpi gives 2481 x 3507 pixels.
        /// </summary>
        public Bitmap ExportAsImage(int pageIndex, float dpiX, float dpiY)
        {
            using (var reader = DocLib.Instance.GetDocReader(_data, new PageDimensions(dpiX / PointsPerInch)))
            using (var page = reader.GetPageReader(pageIndex))
            {
                int width = page.GetPageWidth(), height = page.GetPageHeight();
                // PDFium draws on a transparent bitmap (BGRA, as Format32bppArgb lays it out).
                using (var drawn = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    var bits = drawn.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    Marshal.Copy(page.GetImage(), 0, bits.Scan0, width * height * 4);
                    drawn.UnlockBits(bits);
                    drawn.SetResolution(dpiX, dpiY);

                    var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                    result.SetResolution(dpiX, dpiY);
                    using (var graphics = Graphics.FromImage(result))
                    {
                        graphics.Clear(Color.White);
                        graphics.DrawImageUnscaled(drawn, 0, 0);
                    }
                    return result;
                }
            }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }

    public class PdfLoadedPageCollection
    {
        internal PdfLoadedPageCollection(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
