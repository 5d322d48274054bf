/*
 * Adds editing to a user list model. Initialize loads the customers, sorted by name, and the users
 * in the background. Edit fetches the selected user's details and customer permissions and turns
 * them, with the customer list, into a tree of permission view models. Save flattens that tree
 * back into the customers that hold any permission and sends the user. NewUser creates a user for
 * a customer chosen in a dialog and opens it; DeleteUser confirms, then removes the user and
 * clears the editor if that user was open. Server calls run on pool threads under IsLoading.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The user management dialog: the users the current user manages, and for the user being
    /// edited, the customers tree with the permissions on each customer and vessel. New users are
    /// created for a customer; changes are saved with the user.
    /// </summary>
    internal class UserManagementModel : UserListModel
    {
        private UserDetailsViewModel _editedUser;
        private List<CustomerPermissionsViewModel> _customers;
        private IList<CustomerViewModel> _customerList;
        private bool _isLoading;

        public UserManagementModel()
        {
            EditCommand = new DelegateCommand(Edit);
            SaveCommand = new DelegateCommand(Save);
            NewUserCommand = new DelegateCommand(NewUser);
            DeleteUserCommand = new DelegateCommand(DeleteUser);
        }

        public ICommand EditCommand { get; }

        public ICommand SaveCommand { get; }

        public ICommand NewUserCommand { get; }

        public ICommand DeleteUserCommand { get; }

        /// <summary>
        /// The user whose permissions are shown in the tree; null until one is opened for editing.
        /// </summary>
        public UserDetailsViewModel EditedUser
        {
            get { return _editedUser; }
            private set
            {
                _editedUser = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The roots of the customers tree of the edited user.
        /// </summary>
        public List<CustomerPermissionsViewModel> Customers
        {
            get { return _customers; }
            private set
            {
                _customers = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The customers a new user can be created for.
        /// </summary>
        public IList<CustomerViewModel> CustomerList
        {
            get { return _customerList; }
            private set
            {
                _customerList = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Reads the users and the customers in the background.
        /// </summary>
        public void Initialize()
        {
            IsLoading = true;
            Task.Run(() =>
            {
                // Sorted by name for the new-user dialog; a null answer leaves the list null.
                CustomerList = UserConfigurationManager.Instance.GetCustomers()?.OrderBy(c => c.Name).ToList();
                var users = UserConfigurationManager.Instance.GetUserList();
                // A null user list becomes an empty collection.
                Users = new ObservableCollection<UserBaseViewModel>(users ?? new List<UserBaseViewModel>());
                IsLoading = false;
            });
        }

        /// <summary>
        /// The customers tree of a user: every customer that can be managed, with the user's
        /// permissions on it (none where the user has none), as the server gives them; the
        /// customers seen place them under their parents, and the grants of a customer are passed
        /// on to its sub-customers and vessels.
        /// </summary>
        public static List<CustomerPermissionsViewModel> BuildCustomersTree(IList<CustomerViewModel> customers, IList<CustomerPermissionViewModel> userPermissions)
        {
            // Null inputs become empty lists.
            var permissions = (userPermissions ?? new List<CustomerPermissionViewModel>()).ToArray();
            var tree = CustomersTree.ConstructTree((customers ?? new List<CustomerViewModel>()).ToList(), permissions);
            // The top-level customers are the children of the tree's RootNode; each level is
            // sorted by customer name and starts at level 0 with no parent.
            return tree.RootNode.Children.OrderBy(n => n.CustomerPermission.CustomerName).Select(n => CreateCustomerViewModel(n, 0, null)).ToList();
        }

        private static CustomerPermissionsViewModel CreateCustomerViewModel(CustomersTree.TreeNode node, int level, CustomerPermissionsViewModel parent)
        {
            // Sub-customers and this customer's vessels both sit one level deeper than it.
            var viewModel = new CustomerPermissionsViewModel(node.CustomerPermission, level, true) { Parent = parent };
            viewModel.Children.AddRange(node.Children.OrderBy(n => n.CustomerPermission.CustomerName).Select(n => CreateCustomerViewModel(n, level + 1, viewModel)));
            if (node.CustomerPermission.VesselPermissions != null)
            {
                viewModel.VesselElements.AddRange(node.CustomerPermission.VesselPermissions.Select(v => new VesselPermissionsViewModel(v, level + 1) { Parent = viewModel }));
            }

            // Called last, once Children and VesselElements are filled.
            viewModel.AddPropertyChange();
            return viewModel;
        }

        private void Edit(object parameter)
        {
            var user = SelectedUser;
            // A missing selection or id does nothing.
            if (user?.Id == null)
            {
                return;
            }

            IsLoading = true;
            Task.Run(() =>
            {
                var details = UserConfigurationManager.Instance.GetUserDetail(user.Id.Value);
                var permissions = UserConfigurationManager.Instance.GetUserCustomerPermissions(user.Id.Value);
                // Cleared before the check, so loading also ends when reading fails.
                IsLoading = false;
                if (details == null)
                {
                    ShowMessage("Failed to read the user", true);
                    return;
                }

                // Built from CustomerList loaded by Initialize; if that list is null, the tree has
                // no customers. The tree is set before EditedUser.
                Customers = BuildCustomersTree(CustomerList, permissions);
                EditedUser = details;
            });
        }

        private void Save(object parameter)
        {
            var user = EditedUser;
            var customers = Customers;
            if (user == null || customers == null)
            {
                return;
            }

            // Keeps a customer that has its own permissions or any vessel with permissions. For
            // example, a customer with none of its own but one vessel holding one permission is
            // kept, while one with no permissions anywhere is dropped.
            user.CustomerPermissions = Flatten(customers).Where(p => p.Permissions != null && p.Permissions.Count > 0 ||
                                                                     p.VesselPermissions != null && p.VesselPermissions.Any(v => v.Permissions != null && v.Permissions.Count > 0)).ToList();
            IsLoading = true;
            Task.Run(() =>
            {
                // The returned flag picks a success or error message.
                var isSaved = UserConfigurationManager.Instance.UpdateUser(user);
                IsLoading = false;
                ShowMessage(isSaved ? "The user has been saved" : "Failed to save the user", !isSaved);
            });
        }

        private static IEnumerable<CustomerPermissionViewModel> Flatten(IEnumerable<CustomerPermissionsViewModel> customers)
        {
            // Walks the tree depth first, each customer before its sub-customers, and yields the
            // underlying permission models rather than the view models.
            return customers.SelectMany(c => new[] { c.CustomerPermission }.Concat(Flatten(c.Children)));
        }

        private void NewUser(object parameter)
        {
            // The dialog is bound to this model, so it can offer CustomerList.
            var dialog = new UserManagementNewUserDialog { DataContext = this };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            if (dialog.Customer?.Id == null)
            {
                ShowMessage("Choose the customer of the new user", true);
                return;
            }

            IsLoading = true;
            // The user is created with no id; the created user comes back in result.User.
            var newUser = new UserBaseViewModel(null, dialog.EMail, dialog.FullName);
            var customerId = dialog.Customer.Id.Value;
            Task.Run(() =>
            {
                var result = UserConfigurationManager.Instance.CreateUser(newUser, customerId);
                IsLoading = false;
                if (result?.User == null)
                {
                    ShowMessage(string.IsNullOrEmpty(result?.ErrorMessage) ? "Failed to create the user" : result.ErrorMessage, true);
                    return;
                }

                // Back on the UI thread, the new user is added, selected and opened with Edit,
                // which reads it by the selected user's id.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Users.Add(result.User);
                    SelectedUser = result.User;
                    Edit(null);
                }));
            });
        }

        private void DeleteUser(object parameter)
        {
            var user = SelectedUser;
            if (user?.Id == null)
            {
                return;
            }

            // The callback gets the pressed button; only Yes goes on to delete.
            MessageBoxEx.ShowDialog($"Do you really want to delete the user {user.EMail}?", "Please confirm",
                MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm,
                button =>
                {
                    if (button != MessageBoxEx.Buttons.Yes)
                    {
                        return;
                    }

                    Task.Run(() =>
                    {
                        // Id was checked for null before the dialog.
                        if (!UserConfigurationManager.Instance.DeleteUser(user.Id.Value))
                        {
                            ShowMessage("Failed to delete the user", true);
                            return;
                        }

                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Users.Remove(user);
                            // Matched by id, because EditedUser is the details object rather than
                            // the list item.
                            if (EditedUser?.Id == user.Id)
                            {
                                EditedUser = null;
                                Customers = null;
                            }
                        }));
                    });
                });
        }

        /// <summary>
        /// The flag chooses both the title and the icon.
        /// </summary>
        private static void ShowMessage(string message, bool isError)
        {
            MessageBoxEx.ShowDialog(message, isError ? "Error" : "User management", MessageBoxEx.MessageBoxExButton.Ok,
                isError ? MessageBoxEx.IconType.Error : MessageBoxEx.IconType.Info);
        }
    }
}
