using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalroVan.Extensions
{
    internal static class ItemsControlExtensions
    {
        /// <summary>
        /// Returns the container of a direct item of a tree or tree node, realising it first: the
        /// node is expanded and a virtualized item is brought into view so that its container
        /// exists. Null when item is not one of container's items.
        /// </summary>
        public static TreeViewItem GetTreeViewItem(this ItemsControl container, object item)
        {
            if (container == null || item == null)
                return null;

            if (container.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem treeViewItem)
                return treeViewItem;

            var index = container.Items.IndexOf(item);
            if (index < 0)
                return null;

            if (container is TreeViewItem node && !node.IsExpanded)
                node.IsExpanded = true;

            // A collapsed node has no items panel until its template is applied and laid out.
            container.ApplyTemplate();
            container.UpdateLayout();

            if (FindItemsHost(container) is VirtualizingPanel panel)
                panel.BringIndexIntoViewPublic(index);
            else
                container.UpdateLayout();

            return container.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
        }

        private static Panel FindItemsHost(DependencyObject parent)
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is Panel panel && panel.IsItemsHost)
                    return panel;

                // Nested item containers hold their own items panels; the search stays in this
                // control's template.
                if (child is TreeViewItem)
                    continue;

                var found = FindItemsHost(child);
                if (found != null)
                    return found;
            }

            return null;
        }
    }
}
