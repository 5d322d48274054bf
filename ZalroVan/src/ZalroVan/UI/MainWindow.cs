using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using ZalroVan.Configurations;
using Screen = System.Windows.Forms.Screen;

namespace ZalroVan.UI
{
    /// <summary>
    /// The program's window. It hosts the start, login and map pages, and it keeps its position
    /// between runs.
    /// </summary>
    internal class MainWindow : NavigationWindow
    {
        public MainWindow()
        {
            Title = "NavTracker";
            ShowsNavigationUI = false;

            LastWindowPositionInfo position = CommonSettingsStorage.Instance.LastWindowPositionInfo;
            // A position on a screen that is no longer there falls back to the primary screen.
            if (position.ScreenIndex < Screen.AllScreens.Length)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Top = position.Top;
                Left = position.Left;
            }
            Width = position.Width;
            Height = position.Height;
            WindowState = position.WindowState == WindowState.Minimized ? WindowState.Normal : position.WindowState;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            Rect bounds = WindowState == WindowState.Normal ? new Rect(Left, Top, Width, Height) : RestoreBounds;
            var screen = Screen.FromPoint(new System.Drawing.Point((int)bounds.Left, (int)bounds.Top));
            CommonSettingsStorage.Instance.LastWindowPositionInfo = new LastWindowPositionInfo
            {
                ScreenIndex = Array.IndexOf(Screen.AllScreens, screen),
                Top = (int)bounds.Top,
                Left = (int)bounds.Left,
                Width = (int)bounds.Width,
                Height = (int)bounds.Height,
                WindowState = WindowState
            };
        }
    }
}
