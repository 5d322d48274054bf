/*
 * Wraps one UserObjectModel for the tree and the editor, exposing display flags with change
 * notification and re-raising any model change as a change of UserObject. Making an object visible
 * starts loading its geography when the model has none. Editing works on separate copies of the
 * name, description and geography filled in by InitializeEditing, while publicity is read from the
 * object's permissions on a background task. GetEditedObjectModel turns the copies into a cloned
 * model for saving, and ClearEditedValues drops them.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZalroVan.BL.UserObjects;
using ZalroVan.UI.Controls;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Models.UserObjects
{
    /// <summary>
    /// Of the public properties, only IsExpanded and IsOriginalyPubliclyAccessible change without
    /// raising a notification.
    /// </summary>
    internal class UserObjectViewModel : INotifyPropertyChanged
    {
        private bool _isVisible;
        private bool _isHighlighted;
        private bool _isSelected;
        private string _editedName;
        private string _editedDescription;
        private bool _isPubliclyAccessible;
        /// <summary>
        /// True while the background permission lookup started by InitializeEditing is running.
        /// </summary>
        private bool _isEditingInitializing;
        private UserObjectGeography _editedGeography;

        public UserObjectViewModel(UserObjectModel model)
        {
            UserObject = model;
            // No member of this class removes this subscription.
            UserObject.PropertyChanged += OnUserObjectPropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsExpanded { get; set; }

        public UserObjectModel UserObject { get; private set; }

        public string EditedName
        {
            get { return _editedName; }
            set
            {
                // The comparison is ordinal, so a change only in letter case is stored and
                // notified, unlike the manager's search text.
                if (string.CompareOrdinal(_editedName, value) == 0)
                {
                    return;
                }
                _editedName = value; 
                RaisePropertyChanged();
            }
        }

        public string EditedDescription
        {
            get { return _editedDescription; }
            set
            {
                if (string.CompareOrdinal(_editedDescription, value) == 0)
                {
                    return;
                }
                _editedDescription = value; 
                RaisePropertyChanged();
            }
        }

        public UserObjectGeography EditedGeography
        {
            get { return _editedGeography; }
            set
            {
                if (_editedGeography == value)
                {
                    return;
                }
                _editedGeography = value; 
                RaisePropertyChanged();
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    // Geography loading starts before the notification is raised, and only when
                    // the object becomes visible.
                    LoadGeographyInfoIfNeeded();
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsHighlighted
        {
            get { return _isHighlighted; }
            set
            {
                if (_isHighlighted != value)
                {
                    _isHighlighted = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsEditingInitializing 
        {
            get { return _isEditingInitializing; }
            set
            {
                if (_isEditingInitializing != value)
                {
                    _isEditingInitializing = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsPubliclyAccessible
        {
            get { return _isPubliclyAccessible; }
            set
            {
                if (_isPubliclyAccessible != value)
                {
                    _isPubliclyAccessible = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Publicity as read from the permissions when editing began. The manager compares
        /// IsPubliclyAccessible with it to decide whether to change permissions.
        /// </summary>
        public bool IsOriginalyPubliclyAccessible { get; private set; }

        /// <summary>
        /// The name, description and a new geography copy are set synchronously, so the editor
        /// shows them at once, while publicity arrives later.
        /// </summary>
        public void InitializeEditing()
        {
            IsEditingInitializing = true;
            EditedName = UserObject.Name;
            EditedDescription = UserObject.Description;
            EditedGeography = new UserObjectGeography(UserObject.Geography);

            Task.Run(() =>
            {
                var permissions = UserObject.GetPermissions();

                // The object is public when some granted permission's Id equals the current user's
                // customer id. Null permissions or an empty grant list mean private.
                var isPubliclyAccessible = permissions?.UsersCustomersPermissions?.GrantedPermissions != null &&
                    permissions.UsersCustomersPermissions.GrantedPermissions.Count > 0 &&
                    permissions.UsersCustomersPermissions.GrantedPermissions.Any(i =>
                        i.Id.HasValue && i.Id.Value == CurrentConfiguration.Instance.CurrentUser.CustomerId);

                // Both values start equal, so a save changes permissions only if the user toggles
                // publicity.
                IsOriginalyPubliclyAccessible = isPubliclyAccessible;
                IsPubliclyAccessible = isPubliclyAccessible;

                IsEditingInitializing = false;
            });
        }

        public void ClearEditedValues()
        {
            EditedName = null;
            EditedDescription = null;
            EditedGeography = null;
        }

        /// <summary>
        /// Must run between InitializeEditing and ClearEditedValues, because it reads
        /// EditedGeography.Geography. The edits are applied to the object returned by Clone.
        /// </summary>
        public UserObjectModel GetEditedObjectModel()
        {
            var umodel = UserObject.Clone();

            umodel.Name = EditedName;
            umodel.Description = EditedDescription;
            umodel.Geography = EditedGeography.Geography;

            return umodel;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void LoadGeographyInfoIfNeeded()
        {
            // Skips hidden objects, a missing model and models whose geography is already set, so
            // a load is requested only while Geography is still null.
            if (!IsVisible || UserObject == null || UserObject.Geography != null)
            {
                return;
            }

            UserObject.LoadGeographyInfo(OnLoadingDataFailed);
        }

        private void OnLoadingDataFailed(string message)
        {
            // A load failure is reported in an error dialog showing the message passed in by the
            // model.
            MessageBoxEx.ShowDialog(string.Format(message), "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
        }

        private void OnUserObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the model is re-raised under the name UserObject, so bindings
            // that go through UserObject refresh.
            RaisePropertyChanged(nameof(UserObject));
        }
    }
}
