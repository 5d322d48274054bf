using System;
using System.Globalization;
using System.Windows.Data;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Converters
{
    /// <summary>
    /// Hands a module's Activate or Deactivate to a ToggleButtonEx, whichever delegate type the
    /// bound property has, so a tab button switches its module on and off.
    /// </summary>
    internal class ModuleActivatorDeactivatorToDelegateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var module = value as ModuleActivatorDeactivator;
            if (module == null)
                return null;

            if (targetType == typeof(ToggleButtonEx.DeactivateDelegate))
                return new ToggleButtonEx.DeactivateDelegate(module.Deactivate);

            return new ToggleButtonEx.ActivateDelegate(module.Activate);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
