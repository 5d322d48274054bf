using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// Locks the main window against input, with the wait cursor, while the program does something
    /// the user must wait for. Locks nest: the window is unlocked when the last lock is released.
    /// </summary>
    internal class UILocker
    {
        private int _lockCount;

        public static UILocker Instance { get; } = new UILocker();

        public void LockUI()
        {
            if (_lockCount++ == 0)
            {
                SetLocked(true);
            }
        }

        public void UnlockUI()
        {
            if (_lockCount > 0 && --_lockCount == 0)
            {
                SetLocked(false);
            }
        }

        private static void SetLocked(bool isLocked)
        {
            var mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null)
            {
                mainWindow.IsEnabled = !isLocked;
            }

            Mouse.OverrideCursor = isLocked ? Cursors.Wait : null;
        }
    }
}
