using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalroVan.UI.Helpers
{
    internal static class VisualTreeHelperUtils
    {
        /// <summary>
        /// Finds a ancestor of the given element.
        /// </summary>
        /// <typeparam name="T">The type of the ancestor.</typeparam>
        /// <param name="obj">The initial element.</param>
        /// <returns>The found ancestor.</returns>
        public static T FindParent<T>(this DependencyObject obj) where T : class
        {
            try
            {
                if (obj is T)
                {
                    return obj as T;
                }

                do
                {
                    obj = VisualTreeHelper.GetParent(obj);
                    if (obj is T)
                    {
                        return obj as T;
                    }
                } while (obj != null);

                return default(T);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Finds a child of the given element.
        /// </summary>
        /// <typeparam name="T">The type of the child.</typeparam>
        /// <param name="obj">The initial element.</param>
        /// <returns>The found child.</returns>
        public static T FindChild<T>(DependencyObject obj) where T : class
        {
            try
            {
                if (obj is T)
                {
                    return obj as T;
                }

                int count = VisualTreeHelper.GetChildrenCount(obj);

                for (int i = 0; i < count; i++)
                {
                    var child = FindChild<T>(VisualTreeHelper.GetChild(obj, i)) as DependencyObject;
                    if (child is T)
                    {
                        return child as T;
                    }
                }

                return default(T);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
