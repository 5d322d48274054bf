using System.Windows;
using System.Windows.Input;
using ZalroVan.UI.Helpers;

namespace ZalroVan.Auxiliary
{
    internal static class WindowEx
    {
        /// <summary>
        /// A command that closes the dialog with its parameter as the result: true, false, or
        /// their names as strings from XAML.
        /// </summary>
        public static ICommand GetSetDialogResultCommand(this Window window)
        {
            return new DelegateCommand(parameter =>
            {
                window.DialogResult = parameter is string text ? bool.Parse(text) : (bool?)parameter;
            });
        }
    }
}
