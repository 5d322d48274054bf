namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Module for troubleshooting issues in application
    /// </summary>
    internal class TroubleshootingHelper
    {
        private static void OpenSocket()
        {
        }
    }
}
