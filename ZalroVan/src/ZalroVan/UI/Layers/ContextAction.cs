using System.Windows.Input;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// An item of a layer's context menu: the menu item shows Name and runs Action with Parameter.
    /// </summary>
    internal class ContextAction
    {
        public ContextAction(ICommand action, string name, object parameter)
        {
            Action = action;
            Name = name;
            Parameter = parameter;
        }

        public ICommand Action { get; }

        public string Name { get; }

        public object Parameter { get; }
    }
}
