using Xunit;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Models;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.Tests.Ordering
{
    /// <summary>
    /// The order details of the ordering tab: the PO editor offers saving only for a changed PO,
    /// and the delivery view writes each address line with the city and country.
    /// </summary>
    public class OrderDetailsTests
    {
        [Theory]
        [InlineData(null, "", false)]
        [InlineData(null, "A1", true)]
        [InlineData("PO-1", "PO-1 ", true)]
        [InlineData("PO-1", "", true)]
        public void PoCanBeSavedOnlyWhenChanged(string po, string editedPo, bool isSavingAvailable)
        {
            var editor = new OrderPoViewModel(new OrderInformationFullViewModel { Po = po }, null, null);

            editor.EditedPo = editedPo;

            Assert.Equal(isSavingAvailable, editor.IsSavingAvailable);
        }

        [Fact]
        public void DeliveryAddressLinesEachGetTheCityAndCountry()
        {
            var order = new OrderInformationFullViewModel
            {
                DeliveryInformation = new DeliveryInformationViewModel(new CountryInformationViewModel("Netherlands"), "Rotterdam", "Quay 4\r\nGate 2", zipCode: "3011")
            };

            var delivery = new DeliveryInformationView(order, null);

            Assert.Equal("Quay 4, 3011 Rotterdam, Netherlands \nGate 2, 3011 Rotterdam, Netherlands ", delivery.Address);
        }
    }
}
