/*
 * Keeps the category list behind a property that raises PropertyChanged on every assignment, and
 * hands saves, deletes and permission changes to UserConfigurationManager.Instance. Initialize
 * loads on a thread-pool task, while SaveUserObject and DeleteUserObject reload on the caller's
 * thread once the back end call succeeds, so the event can fire from either thread.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.UserObjects
{
    /// <summary>
    /// The user's object categories with their objects, read from the back end, and the changes to
    /// them: after a save or a delete the categories are read again.
    /// </summary>
    internal class UserObjectsManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until the first reload returns, so readers must allow for null.
        /// </summary>
        private List<UserObjectCategoryModel> _userObjectCategories;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<UserObjectCategoryModel> UserObjectCategories
        {
            get { return _userObjectCategories; }
            // Only reloads assign it, and they replace the whole list rather than change it in
            // place, so bound views learn of changes through the event.
            private set
            {
                _userObjectCategories = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Reads the categories in the background.
        /// </summary>
        public void Initialize()
        {
            Task.Run(() => ReloadUserObjects());
        }

        /// <summary>
        /// On failure no reload is done and the list keeps its previous contents; id is whatever
        /// the configuration manager gave back.
        /// </summary>
        public bool SaveUserObject(UserObjectModel userObjectModel, out int id)
        {
            if (!UserConfigurationManager.Instance.SaveUserObject(userObjectModel, out id))
            {
                return false;
            }

            ReloadUserObjects();
            return true;
        }

        public bool DeleteUserObject(int userObjectId)
        {
            if (!UserConfigurationManager.Instance.DeleteUserObject(userObjectId))
            {
                return false;
            }

            ReloadUserObjects();
            return true;
        }

        /// <summary>
        /// Unlike save and delete, no reload follows this call.
        /// </summary>
        public bool SetUserObjectPermissions(int userObjectId, PermissionsOnDataObject permissions)
        {
            return UserConfigurationManager.Instance.SetUserObjectPermissions(userObjectId, permissions);
        }

        private void ReloadUserObjects()
        {
            // The setter does not compare lists, so the event fires even when nothing changed.
            UserObjectCategories = UserConfigurationManager.Instance.GetUserObjects();
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
