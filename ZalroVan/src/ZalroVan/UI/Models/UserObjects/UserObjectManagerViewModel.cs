/*
 * Keeps the tree of user object categories shown in the manager panel in step with
 * UserObjectsManager, and drives selection, search, editing, saving and deleting of the objects in
 * it. When the manager reports new categories, the tree is rebuilt from category view models,
 * every category and object in it is subscribed to, and the stored set of visible categories and
 * objects is applied from configuration. After that, each visibility change starts a five-second
 * timer whose tick writes the visible ids back to configuration. Saves and deletes are confirmed
 * by a dialog, run on a background task, and then return to the dispatcher to reselect objects and
 * reapply the filter.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Threading;
using ZalroVan.BL.UserObjects;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System.Windows;
using ZalroVan.Configurations;
using System.Collections.Generic;
using System;
using ZalroVan.Auxiliary;
using System.Threading.Tasks;

namespace ZalroVan.UI.Models.UserObjects
{
    /// <summary>
    /// Exposes commands for binding. The class keeps at most one selected object, tracked in
    /// _selectedUserObject and changed only through SelectObject.
    /// </summary>
    internal class UserObjectManagerViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Optional command supplied by the owner. GoToUserObject passes the object to it after
        /// making the object visible and selecting it, and skips it when it is null.
        /// </summary>
        private readonly ICommand _goToObjectExternalCommand;

        private BindingList<UserObjectCategoryViewModel> _userObjectCategories;
        /// <summary>
        /// The single object currently marked IsSelected. SelectObject clears the old one before it
        /// sets a new one.
        /// </summary>
        private UserObjectViewModel _selectedUserObject;
        /// <summary>
        /// Object whose editor is open, or null when no editor is open. EditUserObject sets it and
        /// CancelObjectEditing clears it.
        /// </summary>
        private UserObjectViewModel _editedUserObject;
        /// <summary>
        /// Busy flags. Each is raised while a delete or save runs on a background task and lowered
        /// when the manager call returns.
        /// </summary>
        private bool _isDeletingUserObject;
        private bool _isSavingUserObject;
        /// <summary>
        /// Filter text that OnSearchTextChanged applies to every top-level category and that
        /// FindNextObject matches against.
        /// </summary>
        private string _searchText;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Debounces saving of visibility. UserObjectPropertyChanged starts the timer and the tick
        /// stops it before saving, so changes made before the tick are written by one save.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = new TimeSpan(0,0,5) };

        public UserObjectManagerViewModel(UserObjectsManager userObjectsManager, ICommand goToObjectExternalCommand)
        {
            Manager = userObjectsManager;
            // Only changes to the manager's UserObjectCategories property are acted on; see
            // OnUserObjectManagerPropertyChanged.
            Manager.PropertyChanged += OnUserObjectManagerPropertyChanged;

            GoToUserObjectCommand = new DelegateCommand(GoToUserObject);
            AddUserObjectCommand = new DelegateCommand(AddUserObject);
            EditUserObjectCommand = new DelegateCommand(EditUserObject);
            CancelObjectEditingCommand = new DelegateCommand(CancelObjectEditing);
            SaveEditedObjectCommand = new DelegateCommand(SaveEditedObject);
            DeleteUserObjectCommand = new DelegateCommand(DeleteUserObject);
            FindNextObjectCommand = new DelegateCommand(FindNextObject);

            _goToObjectExternalCommand = goToObjectExternalCommand;

            _timer.Tick += (sender, args) =>
            {
                // Stopping first means each start leads to a single tick and a single save.
                _timer.Stop();
                SaveUserObjectVisualState();
            };
        }

        public UserObjectsManager Manager { get; private set; }

        public ICommand GoToUserObjectCommand { get; private set; }

        public ICommand AddUserObjectCommand { get; private set; }

        public ICommand EditUserObjectCommand { get; private set; }

        public ICommand CancelObjectEditingCommand { get; private set; }

        public ICommand SaveEditedObjectCommand { get; private set; }

        public ICommand DeleteUserObjectCommand { get; private set; }

        public ICommand FindNextObjectCommand { get; private set; }

        /// <summary>
        /// Read straight from the current user in configuration, with no change notification, so
        /// bindings see a new value only when they read it again.
        /// </summary>
        public string ObjectPublicityGroupName
        {
            get { return CurrentConfiguration.Instance.CurrentUser.CurrentUserCustomerName; }
        }

        public BindingList<UserObjectCategoryViewModel> UserObjectCategories
        {
            get { return _userObjectCategories; }
            set
            {
                // Assigning the same list again is ignored, so the tree is never subscribed twice.
                if (_userObjectCategories == value)
                {
                    return;
                }

                // The old tree is detached first, so its categories and objects stop starting the
                // save timer once they are replaced.
                if (_userObjectCategories != null)
                {
                    foreach (var userObjectCategoryViewModel in _userObjectCategories)
                    {
                        UnsubscribeCategoryViewModelFromPropertyChangedEvent(userObjectCategoryViewModel);
                    }
                }

                _userObjectCategories = value;

                // A null list leaves no subscriptions. Otherwise every category, subcategory and
                // object of the new tree is subscribed.
                if (_userObjectCategories != null)
                {
                    foreach (var userObjectCategoryViewModel in _userObjectCategories)
                    {
                        SubscribeCategoryViewModelToPropertyChangedEvent(userObjectCategoryViewModel);
                    }
                }

                RaisePropertyChanged();
            }
        }

        public UserObjectViewModel EditedUserObject
        {
            get { return _editedUserObject; }
            set
            {
                // There is no equality check, so setting the same object or null again still
                // raises the notification.
                _editedUserObject = value; 
                RaisePropertyChanged();
            }
        }

        public bool IsDeletingUserObject
        {
            get { return _isDeletingUserObject; }
            set
            {
                if (_isDeletingUserObject != value)
                {
                    _isDeletingUserObject = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsSavingUserObject
        {
            get { return _isSavingUserObject; }
            set
            {
                if (_isSavingUserObject != value)
                {
                    _isSavingUserObject = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // The comparison ignores case. A change only in letter case, such as from "abc" to
                // "ABC", returns here, so the stored text keeps its old casing and no refilter
                // runs.
                if (String.Compare(_searchText, value, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return;
                }

                _searchText = value;
                // Filtering runs before the notification, so listeners see a tree that is already
                // filtered.
                OnSearchTextChanged();
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Asks each top-level category view model to clear its own selection. It does not reset
        /// _selectedUserObject.
        /// </summary>
        public void ClearSelection()
        {
            if (UserObjectCategories == null)
            {
                return;
            }

            foreach (var cvm in UserObjectCategories)
            {
                cvm?.ClearSelection();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Rebuilds the tree whenever the manager replaces its category models. Each model is
        /// wrapped in a new UserObjectCategoryViewModel, the setter moves the subscriptions to the
        /// new tree, and then the stored visual state is applied. A null model list clears the tree
        /// and skips the restore.
        /// </summary>
        private void OnUserObjectManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(UserObjectsManager.UserObjectCategories))
            {
                return;
            }

            // Any exception while building or restoring is caught and discarded, which leaves the
            // tree in whatever state it had reached.
            try
            {
                var models = Manager.UserObjectCategories;

                if (models == null)
                {
                    UserObjectCategories = null;
                    return;
                }

                UserObjectCategories = new BindingList<UserObjectCategoryViewModel>(models.Select(c => new UserObjectCategoryViewModel(c)).ToList());
                // The restore runs after the assignment, so the objects it makes visible are
                // already subscribed and start the save timer again.
                RestoreUserObjectVisualState();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Hooks UserObjectPropertyChanged onto a category, onto each of its direct objects and,
        /// recursively, onto each subcategory. A null category is skipped. Unsubscribing walks the
        /// same path with -=, so the two methods must stay in step.
        /// </summary>
        private void SubscribeCategoryViewModelToPropertyChangedEvent(UserObjectCategoryViewModel userObjectCategoryViewModel)
        {
            if (userObjectCategoryViewModel == null)
            {
                return;
            }

            userObjectCategoryViewModel.PropertyChanged += UserObjectPropertyChanged;
            foreach (var objectViewModel in userObjectCategoryViewModel.UserObjects)
            {
                objectViewModel.PropertyChanged += UserObjectPropertyChanged;
            }

            if (userObjectCategoryViewModel.SubCategories == null)
            {
                return;
            }

            foreach (var subCategory in userObjectCategoryViewModel.SubCategories)
            {
                SubscribeCategoryViewModelToPropertyChangedEvent(subCategory);
            }
        }

        /// <summary>
        /// Detaches exactly what the subscribe method attached, walking the same path through
        /// categories, objects and subcategories.
        /// </summary>
        private void UnsubscribeCategoryViewModelFromPropertyChangedEvent(UserObjectCategoryViewModel userObjectCategoryViewModel)
        {
            if (userObjectCategoryViewModel == null)
            {
                return;
            }

            userObjectCategoryViewModel.PropertyChanged -= UserObjectPropertyChanged;
            foreach (var objectViewModel in userObjectCategoryViewModel.UserObjects)
            {
                objectViewModel.PropertyChanged -= UserObjectPropertyChanged;
            }

            if (userObjectCategoryViewModel.SubCategories == null)
            {
                return;
            }

            foreach (var subCategory in userObjectCategoryViewModel.SubCategories)
            {
                UnsubscribeCategoryViewModelFromPropertyChangedEvent(subCategory);
            }
        }

        /// <summary>
        /// Applies the stored visible ids to the whole tree. When no visual state is stored,
        /// nothing changes.
        /// </summary>
        private void RestoreUserObjectVisualState()
        {
            if (CurrentConfiguration.Instance.UserObjectsVisualStateInformation == null)
            {
                return;
            }

            // Missing or empty id arrays are replaced by empty arrays, so the recursive walk gets
            // arrays with nothing to match.
            var visibleCategoryIds = CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleCategoryIds == null ||
                CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleCategoryIds.Length < 1 ? 
                    new int[0] : 
                    CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleCategoryIds;

            var visibleObjectIds = CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleObjectIds == null ||
                CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleObjectIds.Length < 1 ?
                    new int[0] :
                    CurrentConfiguration.Instance.UserObjectsVisualStateInformation.VisibleObjectIds;

            // UserObjectCategories is non-null here because the only caller runs this right after
            // assigning a non-null list.
            foreach (var userObjectCategory in UserObjectCategories)
            {
                RestoreCategoryVisualState(userObjectCategory, visibleCategoryIds, visibleObjectIds);
            }
        }

        /// <summary>
        /// Command handler for going to an object. The object is made visible, which can start
        /// geography loading and the save timer, then selected, then passed to the external
        /// command. Arguments of other types are ignored.
        /// </summary>
        private void GoToUserObject(object obj)
        {
            var userObjectViewModel = obj as UserObjectViewModel;
            if (userObjectViewModel == null)
            {
                return;
            }

            userObjectViewModel.IsVisible = true;

            SelectObject(userObjectViewModel);

            _goToObjectExternalCommand?.Execute(userObjectViewModel);
        }

        /// <summary>
        /// Creates a temporary object in the given category and opens it in the editor.
        /// CancelObjectEditing later removes that object while its Id is still 0.
        /// </summary>
        private void AddUserObject(object obj)
        {
            var userObjectCategoryViewModel = obj as UserObjectCategoryViewModel;
            if (userObjectCategoryViewModel == null)
            {
                return;
            }

            var tempUserObjectViewModel = userObjectCategoryViewModel.CreateTempUserObject();

            EditUserObject(tempUserObjectViewModel);
        }

        /// <summary>
        /// Opens the editor. The current selection is cleared, the object is hidden while it is
        /// edited, and its edit copies are prepared before EditedUserObject is set and raised.
        /// </summary>
        private void EditUserObject(object obj)
        {
            var userObjectViewModel = obj as UserObjectViewModel;
            if (userObjectViewModel == null)
            {
                return;
            }

            SelectObject(null);

            userObjectViewModel.IsVisible = false;
            userObjectViewModel.InitializeEditing();

            EditedUserObject = userObjectViewModel;
        }

        /// <summary>
        /// Any IsVisible change on a subscribed object or category starts the save timer, and other
        /// properties are ignored. The check compares the property name as a string, so category
        /// view models raising "IsVisible" count too.
        /// </summary>
        private void UserObjectPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!String.Equals(propertyChangedEventArgs.PropertyName, nameof(UserObjectViewModel.IsVisible)))
            {
                return;
            }

            _timer.Start();
        }

        /// <summary>
        /// Collects the visible ids from the tree and replaces the stored info in configuration. An
        /// empty or null tree stores two empty arrays.
        /// </summary>
        private void SaveUserObjectVisualState()
        {
            var visibleCategoryIds = new List<int>();
            var visibleObjectIds = new List<int>();

            if (UserObjectCategories != null && UserObjectCategories.Count > 0)
            {
                foreach (var userObjectCategory in UserObjectCategories)
                {
                    FillVisualStatesForStorage(userObjectCategory, visibleCategoryIds, visibleObjectIds);
                }
            }

            var info = new UserObjectsVisualStateInfo
            {
                VisibleCategoryIds = visibleCategoryIds.ToArray(),
                VisibleObjectIds = visibleObjectIds.ToArray()
            };

            CurrentConfiguration.Instance.UserObjectsVisualStateInformation = info;
        }

        /// <summary>
        /// Records the visibility of one category subtree in compact form. IsVisible is nullable:
        /// false stores nothing for the subtree, true stores only the category id and skips its
        /// contents, and null stores the ids of its visible direct objects and recurses into
        /// subcategories. Example: a hidden category 2 adds nothing, a fully shown category 3 adds
        /// 3, and a mixed category 4 with object 40 shown and 41 hidden adds 40.
        /// </summary>
        private void FillVisualStatesForStorage(UserObjectCategoryViewModel categoryViewModel, List<int> categoryIds, List<int> objectIds)
        {
            if (categoryViewModel.IsVisible.HasValue && categoryViewModel.IsVisible.Value == false)
            {
                return;
            }

            if (categoryViewModel.IsVisible.HasValue && categoryViewModel.IsVisible.Value == true)
            {
                categoryIds.Add(categoryViewModel.UserObjectCategory.Id);
                return;
            }

            foreach (var userObjectViewModel in categoryViewModel.UserObjects)
            {
                if (userObjectViewModel.IsVisible)
                {
                    objectIds.Add(userObjectViewModel.UserObject.Id);
                }
            }

            if (categoryViewModel.SubCategories != null)
            {
                foreach (var subCategoryViewModel in categoryViewModel.SubCategories)
                {
                    FillVisualStatesForStorage(subCategoryViewModel, categoryIds, objectIds);
                }
            }
        }

        /// <summary>
        /// Reverses FillVisualStatesForStorage. A listed category is shown as a whole and its
        /// subtree is not visited. Otherwise, each stored object id that matches a direct object
        /// shows that object, and subcategories are handled the same way. Objects that are not
        /// listed are left as they are, not hidden. Example: with category ids {3} and object ids
        /// {40}, category 3 is shown, and so is object 40 if it sits outside category 3.
        /// </summary>
        private void RestoreCategoryVisualState(UserObjectCategoryViewModel categoryViewModel, int[] categoryIds, int[] objectIds)
        {
            if (categoryIds != null && categoryIds.Contains(categoryViewModel.UserObjectCategory.Id))
            {
                categoryViewModel.IsVisible = true;

                return;
            }

            if (objectIds != null)
            {
                foreach (var objectId in objectIds)
                {
                    var uvm = categoryViewModel.UserObjects.FirstOrDefault(x => x.UserObject.Id == objectId);

                    if (uvm != null)
                    {
                        uvm.IsVisible = true;
                    }
                }
            }

            if (categoryViewModel.SubCategories != null)
            {
                foreach (var subCategoryViewModel in categoryViewModel.SubCategories)
                {
                    RestoreCategoryVisualState(subCategoryViewModel, categoryIds, objectIds);
                }
            }
        }

        /// <summary>
        /// Closes the editor. The edit copies are cleared first. An object with Id 0 was never
        /// saved, so its temporary entry is removed from the category found by CategoryId, while a
        /// saved object is selected again. The filter is then reapplied, which can move the
        /// selection to the next match.
        /// </summary>
        private void CancelObjectEditing(object obj)
        {
            if (EditedUserObject != null)
            {
                EditedUserObject.ClearEditedValues();

                if (EditedUserObject.UserObject.Id == 0)
                {
                    var categoryId = EditedUserObject.UserObject.CategoryId;
                    // Searches each top-level category tree and takes the first category view
                    // model found for the id.
                    var categoryViewModel = UserObjectCategories.Select(c => c?.FindCategoryViewModel(categoryId)).FirstOrDefault(c => c != null);
                    categoryViewModel?.DeleteTempUserObject();
                }
                else
                {
                    SelectObject(EditedUserObject);
                }
            }

            EditedUserObject = null;

            OnSearchTextChanged();
        }

        /// <summary>
        /// Saves the edited object after a Yes confirmation. The save and any permission change run
        /// on a background task, and the tree update then runs on the dispatcher.
        /// </summary>
        private void SaveEditedObject(object obj)
        {
            if (EditedUserObject == null)
            {
                return;
            }

            MessageBoxEx.ShowDialog("Do you really want to save the changes?",
                "Please confirm",
                MessageBoxEx.MessageBoxExButton.YesNo,
                MessageBoxEx.IconType.Confirm, 
                b =>
                {
                    if (b != MessageBoxEx.Buttons.Yes)
                    {
                        return;
                    }

                    IsSavingUserObject = true;

                    Task.Run(() =>
                    {
                        int id;
                        // The manager returns the saved object's id through id. On failure the
                        // editor stays open with the edits.
                        if (!Manager.SaveUserObject(EditedUserObject.GetEditedObjectModel(), out id))
                        {
                            IsSavingUserObject = false;
                            MessageBoxEx.ShowDialog("Failed to save the item", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);

                            return;
                        }

                        var titleMessage = "Succeeded";
                        var contentMessage = "The item has been successfully saved";
                        // Permissions change only when the publicity toggle differs from the value
                        // read in InitializeEditing.
                        if (EditedUserObject.IsPubliclyAccessible != EditedUserObject.IsOriginalyPubliclyAccessible)
                        {
                            // Public means the current user's customer holds a grant on the
                            // object. Making it public grants that customer access with IsCanEdit
                            // false, and making it private deletes that customer's entry. The list
                            // that is not used is null.
                            bool addPermission = EditedUserObject.IsPubliclyAccessible;
                            var permissionsResult = Manager.SetUserObjectPermissions(id,
                                new PermissionsOnDataObject
                                {
                                    UsersCustomersPermissions = new PermissionsInfo
                                    {
                                        GrantedPermissions = addPermission ?
                                                    new List<GrantedPermissionItem>
                                                    {
                                                        new GrantedPermissionItem
                                                        {
                                                            Id = CurrentConfiguration.Instance.CurrentUser.CustomerId,
                                                            IsCanEdit = false
                                                        }
                                                    } : null,
                                        DeletedPermissions = !addPermission ?
                                                    new List<DeletedPermissionItem>
                                                    {
                                                        new DeletedPermissionItem
                                                        {
                                                            Id = CurrentConfiguration.Instance.CurrentUser.CustomerId,
                                                        }
                                                    } : null
                                    },
                                });

                            // A failed permission call keeps the save but changes the result
                            // message.
                            if (!permissionsResult)
                            {
                                titleMessage = "Partially succeeded";
                                contentMessage += ", but failed to set publicity of the item";
                            }
                        }

                        IsSavingUserObject = false;

                        // The tree is changed only on the UI thread. The category is found by the
                        // edited object's CategoryId, the object with the returned id is shown and
                        // selected, and then the editor is closed.
                        Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            UserObjectCategoryViewModel cvm = null;
                            foreach (var userObjectCategory in UserObjectCategories)
                            {
                                var found = userObjectCategory.FindCategoryViewModel(EditedUserObject.UserObject.CategoryId);
                                if (found == null)
                                {
                                    continue;
                                }

                                cvm = found;
                                break;
                            }

                            if (cvm != null)
                            {
                                var uvm = cvm.UserObjects.FirstOrDefault(o => o.UserObject.Id == id);
                                if (uvm != null)
                                {
                                    uvm.IsVisible = true;
                                    SelectObject(uvm);
                                }
                            }

                            // CancelObjectEditing clears the edit copies and refilters. If the
                            // edited model's Id is still 0, it also removes the temporary entry;
                            // otherwise it selects the edited view model, which replaces the
                            // selection made above.
                            CancelObjectEditing(null);
                        }));

                        // The result dialog is shown from the background task, and its timing is
                        // not tied to the dispatcher work queued above.
                        MessageBoxEx.ShowDialog(contentMessage, titleMessage, MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None);
                    });
                });
        }

        /// <summary>
        /// Deletes an object after a Yes confirmation. The manager call runs on a background task,
        /// the busy flag drops when the call returns, and the filter is reapplied on the dispatcher
        /// whatever the result.
        /// </summary>
        private void DeleteUserObject(object obj)
        {
            var objectViewModel = obj as UserObjectViewModel;
            if (objectViewModel == null)
            {
                return;
            }

            MessageBoxEx.ShowDialog($"Do you really want to delete item {objectViewModel.UserObject.Name}?",
                "Please confirm",
                MessageBoxEx.MessageBoxExButton.YesNo,
                MessageBoxEx.IconType.Confirm, 
                b =>
                {
                    if (b != MessageBoxEx.Buttons.Yes)
                    {
                        return;
                    }

                    IsDeletingUserObject = true;

                    Task.Run(() =>
                    {
                        var result = Manager.DeleteUserObject(objectViewModel.UserObject.Id);

                        IsDeletingUserObject = false;

                        if (!result)
                        {
                            MessageBoxEx.ShowDialog("Failed to delete the item", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        }
                        else
                        {
                            MessageBoxEx.ShowDialog("The item has been successfully deleted", "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None);
                        }

                        Application.Current.Dispatcher.BeginInvoke(new System.Action(OnSearchTextChanged));
                    });
                });
        }

        /// <summary>
        /// Keeps the single-selection rule. The previous object is always deselected first, and a
        /// null argument leaves nothing selected.
        /// </summary>
        private void SelectObject(UserObjectViewModel objectViewModel)
        {
            if (_selectedUserObject != null)
            {
                _selectedUserObject.IsSelected = false;
                _selectedUserObject = null;
            }

            if (objectViewModel == null)
            {
                return;
            }

            _selectedUserObject = objectViewModel;
            _selectedUserObject.IsSelected = true;
        }

        /// <summary>
        /// Filters each top-level category with the current text and then moves to a match. Nothing
        /// happens while the tree is null.
        /// </summary>
        private void OnSearchTextChanged()
        {
            if (_userObjectCategories != null)
            {
                foreach (var userObjectCategory in _userObjectCategories)
                {
                    userObjectCategory?.Filter(_searchText);
                }

                FindNextObject(null);
            }
        }

        /// <summary>
        /// Selects the next search match among the currently visible objects. Blank text or a
        /// missing tree returns without changing the selection.
        /// </summary>
        private void FindNextObject(object parameter)
        {
            if (String.IsNullOrWhiteSpace(_searchText) || _userObjectCategories == null)
            {
                return;
            }

            var objectViewModels = new List<UserObjectViewModel>();
            foreach (var userObjectCategoryViewModel in _userObjectCategories)
            {
                var viewModels = GetVisibleObjects(userObjectCategoryViewModel);
                if (viewModels != null && viewModels.Any())
                {
                    objectViewModels.AddRange(viewModels);
                }
            }

            var selectedItem = _selectedUserObject;
            // SearchHelper gets the flattened list, the current selection and a name selector.
            // Whatever it returns is selected, and a null result clears the selection.
            var foundItem = SearchHelper<UserObjectViewModel>.FindNextItemByName(objectViewModels,
                selectedItem, viewModel => viewModel?.UserObject?.Name, _searchText);

            SelectObject(foundItem);
        }

        /// <summary>
        /// Flattens a category subtree depth-first, putting each subcategory's visible objects
        /// before the category's own VisibleUserObjects. A null category gives an empty list.
        /// Example: category A with object a1 and subcategory B with object b1 gives [b1, a1].
        /// </summary>
        private List<UserObjectViewModel> GetVisibleObjects(UserObjectCategoryViewModel categoryViewModel)
        {
            var objectViewModels = new List<UserObjectViewModel>();
            if (categoryViewModel?.SubCategories != null)
            {
                foreach (var subcategoryViewModel in categoryViewModel.SubCategories)
                {
                    var foundObjects = GetVisibleObjects(subcategoryViewModel);
                    if (foundObjects != null && foundObjects.Any())
                    {
                        objectViewModels.AddRange(foundObjects);
                    }
                }
            }

            if (categoryViewModel?.VisibleUserObjects != null)
            {
                if (categoryViewModel.VisibleUserObjects.Any())
                {
                    objectViewModels.AddRange(categoryViewModel.VisibleUserObjects);
                }
            }

            return objectViewModels;
        }
    }
}
