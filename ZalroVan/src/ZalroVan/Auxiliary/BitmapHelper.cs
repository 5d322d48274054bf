using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ZalroVan.Auxiliary
{
    internal static class BitmapHelper
    {
        /// <summary>
        /// Decodes image file bytes (PNG, JPEG, BMP, GIF, TIFF) into a frozen image, so it can be
        /// handed from a worker thread to the screen. Null or undecodable bytes give null.
        /// </summary>
        public static ImageSource LoadImage(byte[] imageData)
        {
            if (imageData == null || imageData.Length == 0)
                return null;

            try
            {
                var image = new BitmapImage();
                using (var stream = new MemoryStream(imageData))
                {
                    // OnLoad reads the whole stream before EndInit returns, so the stream can be
                    // closed at once.
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = stream;
                    image.EndInit();
                }
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies a WPF bitmap into a GDI+ bitmap through a PNG in memory, keeping transparency.
        /// </summary>
        public static System.Drawing.Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (var stream = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                encoder.Save(stream);
                // GDI+ needs its stream for the bitmap's lifetime, so a copy detached from the
                // stream is returned.
                using (var bitmap = new System.Drawing.Bitmap(stream))
                {
                    return new System.Drawing.Bitmap(bitmap);
                }
            }
        }
    }
}
