using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ZalroVan.BL.Ordering;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The cart of the ordering tab: the products of an order sub-model (by route or an order
    /// being edited) by group, one tab per group, with their currency and cost.
    /// </summary>
    internal class OrderSubViewModel : INotifyPropertyChanged
    {
        private BindingList<GroupForOrderView> _groups;
        private string _currency;
        private int _selectedTabIndex;

        public event PropertyChangedEventHandler PropertyChanged;

        public OrderSubViewModel(OrderSubModel subModel, ICommand goToProductCommand)
        {
            SubModel = subModel;
            // Made first, so that it sees the groups and currency set below.
            CostInformation = new OrderCostInformationModel(this);
            Currency = subModel.Currency;
            Groups = new BindingList<GroupForOrderView>(
                (subModel.Products?.Select(g => new GroupForOrderView(g, goToProductCommand, null, NameDetailsFormat.Full, true)) ?? Enumerable.Empty<GroupForOrderView>()).ToList());
        }

        public OrderSubModel SubModel { get; private set; }

        public OrderCostInformationModel CostInformation { get; private set; }

        public BindingList<GroupForOrderView> Groups
        {
            get { return _groups; }
            private set
            {
                _groups = value;
                RaisePropertyChanged();
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                if (_currency == value)
                    return;
                _currency = value;
                RaisePropertyChanged();
            }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                if (_selectedTabIndex == value)
                    return;
                _selectedTabIndex = value;
                RaisePropertyChanged();
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
