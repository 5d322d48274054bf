using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ZalroVan.UI.Helpers
{
    /// <summary>
    /// Tree view whose control and item containers report no automation peer, so UI Automation sees
    /// neither.
    /// </summary>
    internal class NoAutomationTreeView : TreeView
    {
        protected override AutomationPeer OnCreateAutomationPeer ()
        {
            return null;
        }

        /// <summary>
        /// Item containers must also be overridden, or the generated items would still create
        /// peers.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride ()
        {
            return new NoAutomationTreeViewItem ();
        }
    }

    internal class NoAutomationTreeViewItem : TreeViewItem
    {
        protected override AutomationPeer OnCreateAutomationPeer ()
        {
            return null;
        }

        /// <summary>
        /// Nested nodes are of this type too, so they make no peers either and take the tree's
        /// item container style.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride ()
        {
            return new NoAutomationTreeViewItem ();
        }
    }
}
