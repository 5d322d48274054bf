/*
 * Represents a customer node in the fleet tree, holding child customers and vessels and exposing
 * selection and expansion state through property change notifications. A node wraps either a given
 * customer or, from the parameterless constructor, a root named My Fleet with Id 0. Callers fill
 * SubCustomers, Vessels and Parent, then call FixSubItems for the full child list or
 * FilterSubItems for the list to display. SubItems and VisibleSubItems stay null until those calls
 * run.
 */
using System.ComponentModel;
using System.Collections.Generic;

using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Models
{
    internal class FleetCustomerViewModel : INotifyPropertyChanged
    {
        private bool _isSelected, _isExpanded;

        private readonly CustomerViewModel _customer;

        public event PropertyChangedEventHandler PropertyChanged;

        public FleetCustomerViewModel()
        {
            _customer = new CustomerViewModel()
            {
                Name = "My Fleet",
                Id = 0,
                ParentId = 0,
                CanEditUsers = false
            };

            SubCustomers = new List<FleetCustomerViewModel>();
            Vessels = new List<FleetVesselViewModel>();
        }

        public FleetCustomerViewModel(CustomerViewModel customer)
        {
            _customer = customer;

            SubCustomers = new List<FleetCustomerViewModel>();
            Vessels = new List<FleetVesselViewModel>();
        }

        /// <summary>
        /// A null Id yields 0, the same as the root node.
        /// </summary>
        public int CustomerId { get { return _customer.Id.GetValueOrDefault(); } }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }

            set
            {
                if (value != _isExpanded)
                {
                    _isExpanded = value;

                    NotifyPropertyChanged("IsExpanded");
                }
                // This sits outside the change check, so setting true again still walks up the
                // Parent links and expands every ancestor.
                if (_isExpanded && Parent != null)
                {
                    Parent.IsExpanded = true;
                }
            }
        }

        public FleetCustomerViewModel Parent { get; set; }
        public List<FleetCustomerViewModel> SubCustomers { get; private set; }
        public List<FleetVesselViewModel> Vessels { get; private set; }
        public List<object> SubItems { get; private set; }
        public List<object> VisibleSubItems { get; private set; }

        public string Name { get { return _customer.Name; } }

        public bool HasVessels { get; private set; }

        public void FixSubItems()
        {
            // Customers come first, then vessels; the list is a snapshot, so later changes to
            // either list need another call.
            var items = new List<object>(SubCustomers);
            items.AddRange(Vessels);
            SubItems = items;
        }

        /// <summary>
        /// Works bottom-up by recursion: each child is filtered first, so its HasVessels covers its
        /// whole subtree. Example with the flag false: A has child B with no vessels, and B has
        /// child C with one vessel. C is true, so B becomes true and is kept, and A is true. If C
        /// had no vessels, B would be dropped from A's list.
        /// </summary>
        public void FilterSubItems(bool isShowCustomersWithoutVessels = true)
        {
            var hasOwnVessels = Vessels != null && Vessels.Count > 0;
            HasVessels = hasOwnVessels;
            var items = new List<object>();
            foreach (var subCustomer in SubCustomers)
            {
                subCustomer.FilterSubItems(isShowCustomersWithoutVessels);
                HasVessels |= subCustomer.HasVessels;

                if (isShowCustomersWithoutVessels || subCustomer.HasVessels)
                {
                    items.Add(subCustomer);
                }
            }

            // Vessels follow the customers, in the same order as FixSubItems.
            if (hasOwnVessels)
            {
                items.AddRange(Vessels);
            }

            VisibleSubItems = items;
        }

        public void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
