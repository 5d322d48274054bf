/*
 * Wraps a fixed set of Visual objects as visual children of a FrameworkElement, so a panel can
 * host DrawingVisuals. The overrides report the stored list to WPF, and Dispose detaches every
 * child.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace ZalroVan.UI.Helpers
{
    public class VisualHost : FrameworkElement, IDisposable
    {
        private readonly List<Visual> _elements;

        /// <summary>
        /// Keeps the given list itself rather than a copy, and registers each element as a visual
        /// child.
        /// </summary>
        public VisualHost(List<Visual> elements)
        {
            _elements = elements;

            foreach (var element in elements)
            {
                AddVisualChild(element);
            }
        }

        public VisualHost(Visual child)
        {
            _elements = new List<Visual> { child };

            AddVisualChild(child);
        }

        /// <summary>
        /// Detaches each child and empties the list, so the host then reports no children.
        /// </summary>
        public void Dispose()
        {
            foreach (var element in _elements)
            {
                RemoveVisualChild(element);
            }

            _elements.Clear();
        }

        protected override int VisualChildrenCount
        {
            get
            {
                if (_elements == null)
                {
                    return 0;
                }
                return _elements.Count;
            }
        }

        /// <summary>
        /// Indexes the stored list directly; an index outside the range throws.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return _elements[index];
        }
    }
}
