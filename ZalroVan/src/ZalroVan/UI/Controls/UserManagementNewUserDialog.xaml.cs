/*
 * Collects an e-mail address, full name and customer for a new user. The continue button copies
 * the two text boxes and the combo selection into the read-only properties and sets DialogResult
 * to true, so callers read them only after ShowDialog returns true.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
	public partial class UserManagementNewUserDialog : Window
	{
		public UserManagementNewUserDialog()
		{
			InitializeComponent();
			Owner = Application.Current.MainWindow;

			PreviewKeyDown += HandleEsc;
		}

		public string EMail { get; private set; }

		public string FullName { get; private set; }

		public CustomerViewModel Customer { get; private set; }

		private void CancelButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DragMove();
		}

		private void ContinueButtonClick(object sender, RoutedEventArgs e)
		{
			EMail = Email.Text;
			FullName = Fullname.Text;
			// Null when nothing is selected or the selection is not a CustomerViewModel.
			Customer = CustomerCombo.SelectedItem as CustomerViewModel;

			DialogResult = true;
		}

		private void HandleEsc(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				Close();
			}
		}
	}
}
