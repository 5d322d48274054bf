/*
 * Manages users through a customer tree that can be searched by name. Editing the search text
 * restarts the search from the top. Return, F3 or the search button continue from the last hit,
 * which is kept in SearchboxCustomer.Tag. LoopTreeview finds the hit among the view models, and
 * GetTreeViewItem creates its container so that selecting and expanding it shows it.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
	public partial class UserManagmentDialog : Window
	{
		public UserManagmentDialog()
		{
			InitializeComponent();
			Owner = Application.Current.MainWindow;

			PreviewKeyDown += HandleEsc;
		}

		private void CancelButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		/// <summary>
		/// Return and F3 run the commands bound to EditButton and FindNextButton. With no command
		/// bound, the key does nothing.
		/// </summary>
		private void OnSearchBoxKeyUp(object sender, KeyEventArgs e)
		{
			if (Key.Return == e.Key)
			{
				if (EditButton.Command != null)
					EditButton.Command.Execute(null);
			}
			else if (Key.F3 == e.Key)
			{
				if (FindNextButton.Command != null)
					FindNextButton.Command.Execute(null);
			}
		}

		private void HandleEsc(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				Close();
			}
		}

		#region Customers search

		private void OnSearchVesselTextBoxKeyUp(object sender, KeyEventArgs e)
		{
			if (Key.F3 == e.Key)
				Search(SearchboxCustomer.Tag);

			if (Key.Return == e.Key)
				Search(SearchboxCustomer.Tag);
		}

		private void OnSearchButton(object sender, RoutedEventArgs e)
		{
			Search(SearchboxCustomer.Tag);
		}

		/// <summary>
		/// Clearing the old hit and the Tag lets Search(null) pick the first match of the new text.
		/// </summary>
		private void OnSearchTextChanged(object sender, RoutedEventArgs e)
		{
			PermissionsViewModelBase pm = SearchboxCustomer.Tag as PermissionsViewModelBase;
			if (pm != null)
			{
				pm.IsSelected = false;
				pm.IsExpanded = false;
				SearchboxCustomer.Tag = null;
			}
			Search(null);
		}

		/// <summary>
		/// Matches up to and including currentItem are passed over and the next one wins, or the
		/// search wraps to the first match. With matches A, B and C in tree order and currentItem
		/// B, A becomes firstFoundItem, B clears currentItem and C becomes newFoundItem. With
		/// currentItem C, newFoundItem stays null and A is chosen.
		/// </summary>
		private void Search(object currentItem)
		{
			string content = SearchboxCustomer.Text;

			if (string.IsNullOrWhiteSpace(content) || content.Length < 3)
				return;

			// Only the children of the first top-level container are searched. If that container
			// is not generated yet, nothing happens.
			TreeViewItem itemContainer = DataTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
			if (itemContainer == null)
				return;

			object firstFoundItem = null;
			object newFoundItem = null;
			LoopTreeview(itemContainer.Items.OfType<object>().ToList(), content, ref currentItem, ref firstFoundItem, ref newFoundItem);
			PermissionsViewModelBase item = newFoundItem == null ? firstFoundItem as PermissionsViewModelBase : newFoundItem as PermissionsViewModelBase;
			if (item != null)
			{
				// Called only so the hit's container is generated and scrolled into view. Its
				// result is unused.
				GetTreeViewItem(item);
				item.IsSelected = true;
				item.IsExpanded = true;
				SearchboxCustomer.Tag = item;
			}
		}

		/// <summary>
		/// Each item is tested before its SubItems. Once newFoundItem is set, every level of the
		/// recursion returns.
		/// </summary>
		private void LoopTreeview(List<object> items, string text, ref object currentItem, ref object firstFoundItem, ref object newFoundItem)
		{
			foreach (object child in items)
			{
				if (child != null)
				{
					PermissionsViewModelBase model = child as PermissionsViewModelBase;
					if (model == null)
						return;
					if (0 <= model.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase))
					{
						if (firstFoundItem == null)
							firstFoundItem = child;

						if (currentItem == null)
						{
							newFoundItem = child;
							return;
						}
						else if (currentItem == child) // skip this item ... next one should be the one
							currentItem = null;
					}

					CustomerPermissionsViewModel customerModel = child as CustomerPermissionsViewModel;
					if (customerModel != null)
					{
						LoopTreeview(customerModel.SubItems, text, ref currentItem, ref firstFoundItem, ref newFoundItem);
					}

					// found 
					if (newFoundItem != null)
						return;
				}
			}
		}

		/// <summary>
		/// A level-0 item comes from DataTreeView's generator. Otherwise the parent's container is
		/// found recursively, and the item's index in it is scrolled into view on the parent's
		/// virtualizing panel so a container exists. Null is returned if any step fails.
		/// </summary>
		private TreeViewItem GetTreeViewItem(PermissionsViewModelBase modelBase)
		{
			if (modelBase == null)
				return null;

			if (modelBase.Level == 0)
				return DataTreeView.ItemContainerGenerator.ContainerFromItem(modelBase) as TreeViewItem;

			if (modelBase.Parent == null)
				return null;

			TreeViewItem item = GetTreeViewItem(modelBase.Parent) as TreeViewItem;
			if (item == null)
				return null;

			int i = 0;
			for (; i < item.Items.Count; i++)
			{
				if (modelBase == item.Items[i])
					break;
			}

			if (item.Items.Count <= i)
				return null;

			VirtualizingPanel itemspanel = GetItemsHost(item) as VirtualizingPanel;

			if (itemspanel == null)
				return null;

			itemspanel.BringIndexIntoViewPublic(i);
			itemspanel.BringIndexIntoViewPublic(i);
			TreeViewItem itemContainer = item.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem;

			return itemContainer;
		}

		/// <summary>
		/// ItemsHost is a non-public ItemsControl property, so it is read by reflection, and the
		/// lookup is done once.
		/// </summary>
		private static readonly PropertyInfo ItemsHostPropertyInfo =
			typeof(ItemsControl).GetProperty(
				"ItemsHost",
				BindingFlags.Instance | BindingFlags.NonPublic);

		private static Panel GetItemsHost(ItemsControl itemsControl)
		{
			return ItemsHostPropertyInfo.GetValue(itemsControl, null) as Panel;
		}
		#endregion
	}
}
