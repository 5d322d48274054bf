/*
 * Builds a display model for an order's delivery details. The constructor takes
 * DeliveryInformation and FieldsChanges from the full order view model, formats the address once
 * into Address, and wires CloseCommand to the command passed in. The visibility flags are
 * recomputed from DeliveryInfo on every read, but Address is a snapshot taken at construction.
 */
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace ZalroVan.UI.Models.Ordering
{
    internal class DeliveryInformationView
    {
        private readonly ICommand _completeActionCommand;

        public OrderFieldsChangesViewModel FieldsChanges { get; }

        public DeliveryInformationView(OrderInformationFullViewModel orderInfo, ICommand completeActionCommand)
        {
            DeliveryInfo = orderInfo?.DeliveryInformation;
            FieldsChanges = orderInfo?.FieldsChanges;

            // DeliveryInfo must already be assigned here. GetAddressString needs DeliveryInfo, its
            // Address and its Country to be non-null, or it throws.
            Address = GetAddressString();

            _completeActionCommand = completeActionCommand;
            CloseCommand = new DelegateCommand(Close);
        }

        public DeliveryInformationViewModel DeliveryInfo { get; }

        public string Address { get; set; }

        public ICommand CloseCommand { get; }

        public bool IsAddressAttentionVisible { get { return !string.IsNullOrEmpty(DeliveryInfo.AddressAttention); } }

        public bool IsTelephoneNumberVisible { get { return !string.IsNullOrEmpty(DeliveryInfo.TelephoneNumber); } }

        public bool IsEmailVisible { get { return !string.IsNullOrEmpty(DeliveryInfo.Email); } }

        private string GetAddressString()
        {
            // Each address line split on "\r\n" is followed by the same zip, city and country
            // text, and entries are separated by " \n". The last entry drops only its newline. For
            // lines "Quay 4" and "Dock B", zip "1000", city "Port" and country "Norway", the
            // result is "Quay 4, 1000 Port, Norway \nDock B, 1000 Port, Norway ".
            string[] address = DeliveryInfo.Address.Split(new string[]{"\r\n"}, StringSplitOptions.None);
            string cityZipCountry = DeliveryInfo.ZipCode + " " + DeliveryInfo.City + ", " + DeliveryInfo.Country.Name + " \n";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < address.Length; i++)
            {
                string res = address[i] + ", " + cityZipCountry;
                if (i == address.Length - 1)
                    res =  res.Remove(res.Length - 1, 1);
                sb.Append(res);
            }
            return sb.ToString();
        }

        private void Close(object parameter)
        {
            // Passes false to the completion command and ignores the parameter. Nothing happens
            // when no command was supplied.
            if (_completeActionCommand != null)
                _completeActionCommand.Execute(false);
        }
    }
}
