/*
 * Keeps a list of users and the selected user for binding. Setting SearchText, or running
 * FindNextCommand, asks SearchHelper for the next match after the current selection, matching
 * against the full name and e-mail joined by a space, and selects it. Users is set only by derived
 * classes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;

namespace ZalroVan.BL
{
    /// <summary>
    /// A dialog's list of users with the selected one: the search text selects the next user
    /// whose name or e-mail holds it.
    /// </summary>
    internal abstract class UserListModel : INotifyPropertyChanged
    {
        private IList<UserBaseViewModel> _users;
        private UserBaseViewModel _selectedUser;
        private string _searchText;

        public event PropertyChangedEventHandler PropertyChanged;

        protected UserListModel()
        {
            // The command ignores its parameter and searches with the current SearchText.
            FindNextCommand = new DelegateCommand(FindNext);
        }

        public ICommand FindNextCommand { get; }

        public IList<UserBaseViewModel> Users
        {
            get { return _users; }
            protected set
            {
                _users = value;
                RaisePropertyChanged();
            }
        }

        public UserBaseViewModel SelectedUser
        {
            get { return _selectedUser; }
            set
            {
                _selectedUser = value;
                RaisePropertyChanged();
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged();
                // The search runs on every change of the text, so the selection follows typing.
                FindNext(null);
            }
        }

        private void FindNext(object parameter)
        {
            // Because the search starts from SelectedUser, repeated runs can step from one match
            // to the next; "FullName EMail" lets a search hit either part.
            var found = SearchHelper<UserBaseViewModel>.FindNextItemByName(Users, SelectedUser, u => $"{u.FullName} {u.EMail}", SearchText);
            // When nothing matches, the current selection is kept.
            if (found != null)
            {
                SelectedUser = found;
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
