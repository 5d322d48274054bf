using System;
using System.Threading.Tasks;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Helpers
{
    internal static class PdfReportHelper
    {
        /// <summary>
        /// Gets a PDF report in the background and opens it from a new file in the temp folder,
        /// named name_{guid}.pdf; the user is told when there is no report or it fails to open.
        /// </summary>
        public static void ShowReport(Func<byte[]> getReport, string name, string logSource)
        {
            Task.Run(() =>
            {
                try
                {
                    var data = getReport();
                    if (data == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    var path = System.IO.Path.Combine(UserConfigurationManager.Instance.GetTempFolderPath(), name + "_" + Guid.NewGuid().ToString("N") + ".pdf");
                    System.IO.File.WriteAllBytes(path, data);
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, logSource, string.Empty, e);
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
            });
        }
    }
}
