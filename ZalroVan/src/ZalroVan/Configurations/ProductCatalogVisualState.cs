using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// How the chart catalog shows on the map: which product groups and types are visible, the
    /// filters and legend of the module that shows it (none: nothing is drawn), and the commands
    /// that a click on a product runs.
    /// </summary>
    internal class ProductCatalogVisualState : INotifyPropertyChanged, ICloneable
    {
        private ProductCatalogFilters _productFilters;

        public event PropertyChangedEventHandler PropertyChanged;

        public ProductCatalogVisualState()
        {
            Groups = new List<GroupVisualState>();
            ProductsEventsManager = new ProductsEventsManager();
        }

        public List<GroupVisualState> Groups { get; private set; }

        public ProductCatalogFilters ProductFilters
        {
            get { return _productFilters; }
            set
            {
                _productFilters = value;
                RaisePropertyChanged();
            }
        }

        public ProductsEventsManager ProductsEventsManager { get; private set; }

        /// <summary>
        /// Adds a visible state for each group and type of the catalog that has none yet; states
        /// already there keep their settings.
        /// </summary>
        public void UpdateGroups(global::ProductCatalog.ProductCatalog catalog)
        {
            foreach (var group in catalog.CatalogGroups)
            {
                var groupState = Groups.FirstOrDefault(g => string.CompareOrdinal(g.Code, group.Code) == 0);
                if (groupState == null)
                {
                    groupState = new GroupVisualState(group.Code, new List<TypeVisualState>());
                    Groups.Add(groupState);
                }

                foreach (var type in group.ProductTypes)
                {
                    if (groupState.Types.All(t => string.CompareOrdinal(t.Code, type.Code) != 0))
                        groupState.AddType(new TypeVisualState(type.Code) { IsVisible = true });
                }
            }
            RaisePropertyChanged(nameof(Groups));
        }

        /// <summary>
        /// Within the group, gives the property the value on the type named and the opposite value
        /// on its other types, e.g. only the vessel's ENC database visible.
        /// </summary>
        public void SetPropertyToOnlyType(string groupCode, string typeCode, string propertyName, bool value)
        {
            var property = typeof(TypeVisualState).GetProperty(propertyName);
            var group = Groups.FirstOrDefault(g => string.CompareOrdinal(g.Code, groupCode) == 0);
            if (property == null || group == null)
                return;

            foreach (var type in group.Types)
            {
                property.SetValue(type, string.Compare(type.Code, typeCode, StringComparison.OrdinalIgnoreCase) == 0 ? value : !value);
            }
            RaisePropertyChanged(nameof(Groups));
        }

        public object Clone()
        {
            var clone = new ProductCatalogVisualState { _productFilters = _productFilters, ProductsEventsManager = ProductsEventsManager };
            clone.Groups.AddRange(Groups.Select(g => g.Clone()));
            return clone;
        }

        /// <summary>
        /// Takes back the groups, types and filters of a state kept with Clone.
        /// </summary>
        public void Reinitialize(ProductCatalogVisualState state)
        {
            Groups = state.Groups.Select(g => g.Clone()).ToList();
            RaisePropertyChanged(nameof(Groups));
            ProductFilters = state.ProductFilters;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The commands run when a product of the catalog is clicked on the map, with the product as
    /// parameter; the module that lets the user pick products sets them.
    /// </summary>
    internal class ProductsEventsManager : INotifyPropertyChanged
    {
        private ICommand _productLeftButtonClickCommand;
        private ICommand _productRightButtonClickCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand ProductLeftButtonClickCommand
        {
            get { return _productLeftButtonClickCommand; }
            set
            {
                _productLeftButtonClickCommand = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ProductLeftButtonClickCommand)));
            }
        }

        public ICommand ProductRightButtonClickCommand
        {
            get { return _productRightButtonClickCommand; }
            set
            {
                _productRightButtonClickCommand = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ProductRightButtonClickCommand)));
            }
        }
    }

    /// <summary>
    /// One line of a map legend: the colour of a feature and what it means.
    /// </summary>
    public class MapLegendItem
    {
        public MapLegendItem(FeatureType featureType, string description)
        {
            FeatureType = featureType;
            Description = description;
        }

        public FeatureType FeatureType { get; private set; }

        public string Description { get; private set; }
    }
}

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// A check box over a list of types: setting it sets every type; a type changed alone makes
    /// it true when all are visible, false when none is, and null when some are.
    /// </summary>
    internal class GroupVisualState : INotifyPropertyChanged
    {
        private bool? _isVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public GroupVisualState(string code, List<TypeVisualState> types)
        {
            Code = code;
            Types = new List<TypeVisualState>();
            types?.ForEach(AddType);
        }

        public string Code { get; private set; }

        public List<TypeVisualState> Types { get; private set; }

        public bool? IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                if (value.HasValue)
                    Types.ForEach(t => t.IsVisible = value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        public void AddType(TypeVisualState type)
        {
            Types.Add(type);
            type.PropertyChanged += OnTypePropertyChanged;
            UpdateIsVisible();
        }

        public GroupVisualState Clone()
        {
            return new GroupVisualState(Code, Types.Select(t => t.Clone()).ToList()) { _isVisible = _isVisible };
        }

        private void OnTypePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(TypeVisualState.IsVisible))
                UpdateIsVisible();
        }

        private void UpdateIsVisible()
        {
            var visible = Types.Count(t => t.IsVisible == true);
            var isVisible = visible == Types.Count ? true : visible == 0 ? false : (bool?)null;
            if (_isVisible == isVisible)
                return;
            _isVisible = isVisible;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
        }
    }

    internal class TypeVisualState : INotifyPropertyChanged
    {
        private bool? _isVisible = false;
        private bool _isEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public TypeVisualState(string code)
        {
            Code = code;
            States = new List<StateVisualState>();
        }

        public string Code { get; private set; }

        /// <summary>
        /// The product states shown ("Is" + Name flags); none means products of every state.
        /// </summary>
        public List<StateVisualState> States { get; private set; }

        public bool? IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value)
                    return;
                _isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }

        public TypeVisualState Clone()
        {
            var clone = new TypeVisualState(Code) { _isVisible = _isVisible, _isEnabled = _isEnabled };
            clone.States.AddRange(States.Select(s => new StateVisualState { Name = s.Name, IsVisible = s.IsVisible }));
            return clone;
        }
    }

    internal class StateVisualState
    {
        public string Name { get; set; }

        public bool IsVisible { get; set; }
    }
}
