using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.BL.UserObjects;

namespace ZalroVan.UI.Models.UserObjects
{
    /// <summary>
    /// A category of the user objects tree: its objects, its subcategories, whether they are shown
    /// on the map (true, false, or null when only some are) and which objects the search leaves in
    /// the tree.
    /// </summary>
    internal class UserObjectCategoryViewModel : INotifyPropertyChanged
    {
        private string _filterText;
        private bool _isExpanded;
        private List<object> _items;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserObjectCategoryViewModel(UserObjectCategoryModel model)
        {
            UserObjectCategory = model;
            UserObjects = new BindingList<UserObjectViewModel>(model.UserObjects.Select(o => new UserObjectViewModel(o)).ToList());
            if (model.SubCategoryModels != null)
            {
                SubCategories = new BindingList<UserObjectCategoryViewModel>(model.SubCategoryModels.Select(c => new UserObjectCategoryViewModel(c)).ToList());
                foreach (var subCategory in SubCategories)
                {
                    subCategory.PropertyChanged += OnChildPropertyChanged;
                }
            }

            foreach (var userObject in UserObjects)
            {
                userObject.PropertyChanged += OnChildPropertyChanged;
            }

            UpdateItems();
        }

        public UserObjectCategoryModel UserObjectCategory { get; }

        public BindingList<UserObjectViewModel> UserObjects { get; }

        public BindingList<UserObjectCategoryViewModel> SubCategories { get; }

        /// <summary>
        /// The objects that match the search text.
        /// </summary>
        public IEnumerable<UserObjectViewModel> VisibleUserObjects
        {
            get { return _items.OfType<UserObjectViewModel>(); }
        }

        /// <summary>
        /// What the tree shows under the category: its subcategories, then the objects that match
        /// the search text.
        /// </summary>
        public IList<object> Items
        {
            get { return _items; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The tree's rows follow their view model's IsSelected; only objects are selected, so a
        /// category's row never is.
        /// </summary>
        public bool IsSelected => false;

        /// <summary>
        /// True when every object below the category is shown, false when none is. Setting true or
        /// false shows or hides all of them.
        /// </summary>
        public bool? IsVisible
        {
            get
            {
                var states = UserObjects.Select(o => (bool?)o.IsVisible)
                    .Concat(SubCategories?.Select(c => c.IsVisible) ?? Enumerable.Empty<bool?>())
                    .Distinct().ToList();
                return states.Count == 1 ? states[0] : (states.Count == 0 ? false : (bool?)null);
            }
            set
            {
                if (!value.HasValue)
                {
                    return;
                }

                foreach (var userObject in UserObjects)
                {
                    userObject.IsVisible = value.Value;
                }

                if (SubCategories != null)
                {
                    foreach (var subCategory in SubCategories)
                    {
                        subCategory.IsVisible = value;
                    }
                }
            }
        }

        public void ClearSelection()
        {
            foreach (var userObject in UserObjects)
            {
                userObject.IsSelected = false;
            }

            if (SubCategories != null)
            {
                foreach (var subCategory in SubCategories)
                {
                    subCategory.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Adds an unsaved object (Id 0) to the category for the user to draw.
        /// </summary>
        public UserObjectViewModel CreateTempUserObject()
        {
            var userObject = new UserObjectViewModel(new UserObjectModel { CategoryId = UserObjectCategory.Id, IsEditable = true });
            userObject.PropertyChanged += OnChildPropertyChanged;
            UserObjects.Add(userObject);
            UpdateItems();
            return userObject;
        }

        public void DeleteTempUserObject()
        {
            foreach (var userObject in UserObjects.Where(o => o.UserObject.Id == 0).ToList())
            {
                userObject.PropertyChanged -= OnChildPropertyChanged;
                UserObjects.Remove(userObject);
            }

            UpdateItems();
        }

        /// <summary>
        /// Leaves in the tree the objects whose name holds the text (any case), here and in the
        /// subcategories, and opens the categories that have such objects. An empty text leaves all.
        /// </summary>
        public void Filter(string searchText)
        {
            _filterText = searchText;
            if (SubCategories != null)
            {
                foreach (var subCategory in SubCategories)
                {
                    subCategory.Filter(searchText);
                }
            }

            UpdateItems();
            if (!string.IsNullOrWhiteSpace(searchText) && (VisibleUserObjects.Any() || (SubCategories?.Any(c => c.IsExpanded) ?? false)))
            {
                IsExpanded = true;
            }
        }

        public UserObjectCategoryViewModel FindCategoryViewModel(int categoryId)
        {
            if (UserObjectCategory.Id == categoryId)
            {
                return this;
            }

            return SubCategories?.Select(c => c.FindCategoryViewModel(categoryId)).FirstOrDefault(c => c != null);
        }

        private void UpdateItems()
        {
            var objects = string.IsNullOrWhiteSpace(_filterText)
                ? UserObjects
                : UserObjects.Where(o => o.UserObject.Name != null && o.UserObject.Name.IndexOf(_filterText, StringComparison.InvariantCultureIgnoreCase) >= 0);
            _items = ((IEnumerable<object>)SubCategories ?? Enumerable.Empty<object>()).Concat(objects).ToList();
            RaisePropertyChanged(nameof(Items));
        }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsVisible))
            {
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
