/*
 * Builds the user object map layers lazily. They are created either at startup, when saved visual
 * state lists visible categories or objects, or later, when the user object panel setting is
 * switched on. Initialize creates the display layer, creates a UserObjectsManager and its view
 * model if none exists, and binds the layer to the view model's categories. It then adds an
 * edited-object layer bound to the view model's edit and saving state. The controller also
 * subscribes weakly to logout and to settings changes. Switching the panel off only clears the
 * selection; layers already on the map stay there.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MapControl;
using JetBrains.Annotations;
using ZalroVan.BL.UserObjects;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models.UserObjects;

namespace ZalroVan.UI.Controllers
{
    internal class UserObjectController : INotifyPropertyChanged
    {
        private const int UserObjectLayerPriority = 5;
        private readonly Map _map;
        private UserObjectLayer _userObjectLayer;
        private EditedUserObjectMapLayer _editedUserObjectLayer;
        private UserObjectManagerViewModel _userObjectManagerViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserObjectController(Map map)
        {
            _map = map;

            //in case user settings contains user object layer state, initialize
            var userObject = ZalroVan.Configurations.CurrentConfiguration.Instance.UserObjectsVisualStateInformation;
            if (userObject != null)
            {
                // The null-conditional lengths make a null array compare false, so only a
                // non-empty list of visible categories or objects triggers early setup.
                if(userObject.VisibleCategoryIds?.Length > 0 || userObject.VisibleObjectIds?.Length > 0)
                {
                    Initialize();
                }
            }


            // The weak subscription keeps the authentication singleton from holding this
            // controller alive.
            System.Windows.WeakEventManager<AccountManagement.AuthenticationManager, EventArgs>.AddHandler(AccountManagement.AuthenticationManager.Instance, nameof(AccountManagement.AuthenticationManager.LoggingOut), OnLogOut);

            System.Windows.WeakEventManager<Configurations.SettingsToolsState, PropertyChangedEventArgs>
                .AddHandler(Configurations.CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", OnSettingsToolStateChanged);


        }

        public UserObjectManagerViewModel UserObjectManagerViewModel
        {
            get => _userObjectManagerViewModel;
            set
            {
                if(_userObjectManagerViewModel == value)
                    return;

                _userObjectManagerViewModel = value;
                RaisePropertyChanged();
            }
        }


        private void Initialize()
        {
            // The null checks make Initialize idempotent, so toggling the panel on repeatedly
            // never adds a second layer to the map.
            if (_userObjectLayer == null)
            {
                _userObjectLayer = new UserObjectLayer();

                if (UserObjectManagerViewModel == null)
                {
                    // The manager is initialized before it is handed to the view model.
                    var manager = new UserObjectsManager();
                    manager.Initialize();
                    // The view model receives the go-to command of the layer just created, so
                    // commands from the manager navigate that layer.
                    UserObjectManagerViewModel = new UserObjectManagerViewModel(manager, _userObjectLayer?.GoToUserObjectCommand);
                }

                // Both user object layers share priority 5, which places them below the AIS
                // overview layer at 6.
                Panel.SetZIndex(_userObjectLayer, UserObjectLayerPriority);
                _userObjectLayer.SetBinding(UserObjectLayer.UserObjectsProperty,
                    new System.Windows.Data.Binding("UserObjectCategories") { Source = UserObjectManagerViewModel });

                _map.Children.Add(_userObjectLayer);

            }

            if (_editedUserObjectLayer == null)
            {
                _editedUserObjectLayer = new EditedUserObjectMapLayer();
                Panel.SetZIndex(_editedUserObjectLayer, UserObjectLayerPriority);

                // The bindings and the map insertion for the edited layer depend on a view model
                // being present.
                if (UserObjectManagerViewModel != null)
                {
                    _editedUserObjectLayer.SetBinding(EditedUserObjectMapLayer.EditedUserObjectViewModelProperty,
                        new System.Windows.Data.Binding("EditedUserObject") { Source = UserObjectManagerViewModel });

                    _editedUserObjectLayer.SetBinding(EditedUserObjectMapLayer.IsSavingUserObjectProperty,
                        new Binding("IsSavingUserObject") { Source = UserObjectManagerViewModel});

                    _map.Children.Add(_editedUserObjectLayer);
                }
            }
        }


        private void OnLogOut(object sender, EventArgs e)
        {
            // Only this logout subscription is removed; the settings subscription made in the
            // constructor stays active.
            System.Windows.WeakEventManager<AccountManagement.AuthenticationManager, EventArgs>.RemoveHandler(AccountManagement.AuthenticationManager.Instance, nameof(AccountManagement.AuthenticationManager.LoggingOut), OnLogOut);
        }

        private void OnSettingsToolStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ordinal comparison ignores every settings change except the panel flag.
            if (string.CompareOrdinal("IsUserObjectsPanelOn", e.PropertyName) != 0)
                return;

            if(Configurations.CurrentConfiguration.Instance.SettingsToolsState.IsUserObjectsPanelOn)
            {
                Initialize();
            }
            else
            {
                // The null-conditional call covers the case where the panel is switched off before
                // any view model was created.
                UserObjectManagerViewModel?.ClearSelection();
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
