using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalroVan.Extensions
{
    internal static class ItemsControlExtensions
    {
        /// <summary>
        /// Returns the container of an item of a tree or tree node, realising it first: the node
        /// is expanded and a virtualized item is brought into view so that its container exists.
        /// An item below the direct items is looked for in their subtrees. Null when item is not
        /// in container's subtree.
        /// </summary>
        public static TreeViewItem GetTreeViewItem(this ItemsControl container, object item)
        {
            if (container == null || item == null)
                return null;

            if (container.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem treeViewItem)
                return treeViewItem;

            var index = container.Items.IndexOf(item);
            if (index < 0)
                return FindInSubtrees(container, item);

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

        /// <summary>
        /// Depth first through the direct items' subtrees; a node opened for the search that does
        /// not hold the item is closed again.
        /// </summary>
        private static TreeViewItem FindInSubtrees(ItemsControl container, object item)
        {
            foreach (var child in container.Items)
            {
                var node = container.GetTreeViewItem(child);
                if (node == null || node.Items.Count == 0)
                    continue;

                var wasExpanded = node.IsExpanded;
                var found = node.GetTreeViewItem(item);
                if (found != null)
                    return found;

                if (!wasExpanded)
                    node.IsExpanded = false;
            }

            return null;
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
