/*
 * Adds two attached command properties that turn a double click or a right-button release on a
 * ListBox into an ICommand call. The subclass also scrolls to newly selected items. Setting a
 * property runs its changed callback, which hooks or unhooks one shared static mouse handler. On a
 * click, that handler reads the command back from the list and passes it the Content of the
 * ContentPresenter found from the clicked element. The properties work on any ListBox, not only
 * this subclass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Helpers
{
    internal class ListBoxEx : ListBox
    {
        public static readonly DependencyProperty ListBoxDoubleClickProperty = DependencyProperty.RegisterAttached ("ListBoxDoubleClickCommand", typeof (ICommand), typeof (ListBoxEx), new PropertyMetadata (AttachOrRemoveListBoxDoubleClickEvent));
        public static readonly DependencyProperty ListBoxRightClickProperty = DependencyProperty.RegisterAttached ("ListBoxRightClickCommand", typeof (ICommand), typeof (ListBoxEx), new PropertyMetadata (AttachOrRemoveListBoxRightClickEvent));

        public ListBoxEx ()
        {
            SelectionChanged += OnSelectionChanged;
        }

        public static ICommand GetListBoxDoubleClickCommand (DependencyObject obj)
        {
            return (ICommand) obj.GetValue (ListBoxDoubleClickProperty);
        }

        public static void SetListBoxDoubleClickCommand (DependencyObject obj, ICommand value)
        {
            obj.SetValue (ListBoxDoubleClickProperty, value);
        }

        public static ICommand GetListBoxRightClickCommand (DependencyObject obj)
        {
            return (ICommand) obj.GetValue (ListBoxRightClickProperty);
        }

        public static void SetListBoxRightClickCommand (DependencyObject obj, ICommand value)
        {
            obj.SetValue (ListBoxRightClickProperty, value);
        }

        /// <summary>
        /// Subscribes only when the value goes from null to a command and unsubscribes only when it
        /// goes back to null. Swapping one command for another therefore keeps a single handler,
        /// which still uses the new command because it reads the property on each click. Objects
        /// that are not ListBox instances are ignored.
        /// </summary>
        public static void AttachOrRemoveListBoxDoubleClickEvent (DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var lb = obj as ListBox;
            if (lb != null)
            {
                if (args.OldValue == null && args.NewValue != null)
                {
                    lb.MouseDoubleClick += ExecuteListBoxDoubleClick;
                }
                else if (args.OldValue != null && args.NewValue == null)
                {
                    lb.MouseDoubleClick -= ExecuteListBoxDoubleClick;
                }
            }
        }

        /// <summary>
        /// Follows the same null-transition rule as the double-click callback, hooked to
        /// MouseRightButtonUp so the command fires on release.
        /// </summary>
        public static void AttachOrRemoveListBoxRightClickEvent (DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var lb = obj as ListBox;
            if (lb != null)
            {
                if (args.OldValue == null && args.NewValue != null)
                {
                    lb.MouseRightButtonUp += ExecuteListBoxRightClick;
                }
                else if (args.OldValue != null && args.NewValue == null)
                {
                    lb.MouseRightButtonUp -= ExecuteListBoxRightClick;
                }
            }
        }

        static void ExecuteListBoxDoubleClick (object sender, MouseButtonEventArgs args)
        {
            var target = sender as DependencyObject;
            if (target == null)
            {
                return;
            }

            // When no ContentPresenter is found, nothing runs; otherwise its Content becomes the
            // command parameter.
            var item = VisualTreeHelperUtils.FindParent<ContentPresenter> (args.OriginalSource as DependencyObject);
            if (item == null)
            {
                return;
            }

            // The command is read when the click happens rather than captured on subscribe, and
            // CanExecute is checked with the same parameter before Execute.
            var cmd = (ICommand) target.GetValue (ListBoxDoubleClickProperty);
            if (cmd != null)
            {
                if (cmd.CanExecute (item.Content))
                    cmd.Execute (item.Content);
            }
        }

        static void ExecuteListBoxRightClick (object sender, MouseButtonEventArgs args)
        {
            var target = sender as DependencyObject;
            if (target == null)
            {
                return;
            }

            var item = VisualTreeHelperUtils.FindParent<ContentPresenter> (args.OriginalSource as DependencyObject);
            if (item == null)
            {
                return;
            }

            var cmd = (ICommand) target.GetValue (ListBoxRightClickProperty);
            if (cmd != null)
            {
                if (cmd.CanExecute (item.Content))
                    cmd.Execute (item.Content);
            }
        }

        /// <summary>
        /// Scrolls to the last entry of AddedItems: if a multiple selection adds three items, the
        /// third is brought into view. A change that only removes items scrolls nothing.
        /// </summary>
        void OnSelectionChanged (object sender, SelectionChangedEventArgs e)
        {
            if ((e.AddedItems != null) && (0 < e.AddedItems.Count))
            {
                ScrollIntoView (e.AddedItems [e.AddedItems.Count - 1]);
            }
        }
    }
}
