using System;
using System.IO;
using Syncfusion.Pdf.Parsing;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.PortalService
{
    /// <summary>
    /// One page of a paper product correction file: the whole PDF in RawData and the zero-based
    /// page to show. The page is drawn to a PNG on the first read of ImageData and kept in Image,
    /// so the list can be cached (serialised) with the pages already drawn.
    /// </summary>
    [Serializable]
    public class PaperChartCorrectionImage
    {
        // WPF lays out in units of 1/96 inch: an ImageScale of 3.125 draws the page at 300 dpi.
        private const float LayoutDpi = 96f;

        [NonSerialized]
        private object _renderLock = new object();

        public CorrectionPageTypeEnum CorrectionPageType { get; set; }

        public byte[] RawData { get; set; }

        public int Page { get; set; }

        /// <summary>
        /// Pixels of the drawn page per layout unit.
        /// </summary>
        public float ImageScale { get; set; }

        /// <summary>
        /// The drawn page as PNG, null until ImageData was read.
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// The drawn page as PNG; draws it from RawData on the first read.
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                if (Image != null)
                {
                    return Image;
                }

                lock (_renderLock ?? (_renderLock = new object()))
                {
                    if (Image == null)
                    {
                        var dpi = LayoutDpi * ImageScale;
                        using (var document = new PdfLoadedDocument(RawData))
                        using (var bitmap = document.ExportAsImage(Page, dpi, dpi))
                        using (var memoryStream = new MemoryStream())
                        {
                            bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                            Image = memoryStream.ToArray();
                        }
                    }

                    return Image;
                }
            }
        }
    }
}
