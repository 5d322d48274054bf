/*
 * Two interfaces: one exposes a plain DataUpdated event, the other a go-to and a completion
 * command.
 */
using System;
using System.Windows.Input;

namespace ZalroVan.UI.Models.Notifications
{
    public interface INotifyDataUpdated
    {
        event EventHandler DataUpdated;
    }
}

namespace ZalroVan.UI.Models.Notifications
{
    public interface ITransition
    {
        ICommand GoToCommand { get; }

        ICommand CompleteCommand { get; }
    }
}
