using System.Windows;

namespace ZalroVan.Auxiliary
{
    internal static class DialogInitializatorHelper
    {
        /// <summary>
        /// Owns the dialog by the given window, or the main window, and centres it there. Its size
        /// is sizeRatio of the owner's: a fixed size, or with isSizeToContent the most it may grow
        /// to while it fits its content.
        /// </summary>
        public static void InitializeWindow(Window window, Window owner, double sizeRatio, bool isSizeToContent)
        {
            owner = owner ?? Application.Current.MainWindow;
            if (owner != null && !ReferenceEquals(owner, window))
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            var width = (owner != null && owner.ActualWidth > 0 ? owner.ActualWidth : SystemParameters.WorkArea.Width) * sizeRatio;
            var height = (owner != null && owner.ActualHeight > 0 ? owner.ActualHeight : SystemParameters.WorkArea.Height) * sizeRatio;

            if (isSizeToContent)
            {
                window.MaxWidth = width;
                window.MaxHeight = height;
                window.SizeToContent = SizeToContent.WidthAndHeight;
            }
            else
            {
                window.Width = width;
                window.Height = height;
            }
        }
    }
}
