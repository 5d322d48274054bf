/*
 * Checks that an action's info is read as the derived class named by its "type" field and written
 * with that name again, and that an action's pop-up and acknowledged flags come out of its info.
 */
using Newtonsoft.Json;
using Xunit;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;

namespace ZalroVan.Tests.OnlineTransport
{
    public class ActionFullInfoConverterTests
    {
        [Fact]
        public void InfoReadsAsTheDerivedClassItsTypeNames()
        {
            // Four actions cover each case: two known type names, one name with no class behind
            // it, which falls back to the base ActionFullInfo, and one action with no info, whose
            // Info stays null and whose IsAcknowledged reads false.
            var type = JsonConvert.DeserializeObject<NotificationActionTypeInfoViewModel>(@"{""actionTypeId"":48,""actions"":[
                {""id"":1,""info"":{""type"":""OrderEventFullInfo"",""id"":1,""isPopUp"":true,""orderId"":77,""vesselName"":""Alpha""}},
                {""id"":2,""info"":{""type"":""NewsItemFullInfo"",""id"":2,""isAcknowledged"":true,""title"":""Notice"",""content"":""AQI=""}},
                {""id"":3,""info"":{""type"":""Unknown"",""id"":3}},
                {""id"":4}]}");

            var order = Assert.IsType<OrderEventFullInfo>(type.Actions[0].Info);
            Assert.Equal(77, order.OrderId);
            Assert.Equal("Alpha", order.VesselName);
            Assert.True(type.Actions[0].IsPopUp);
            var news = Assert.IsType<NewsItemFullInfo>(type.Actions[1].Info);
            // Json.NET reads a byte array from a base64 string, which is how the content arrives
            // as these bytes.
            Assert.Equal(new byte[] { 1, 2 }, news.Content);
            Assert.True(type.Actions[1].IsAcknowledged);
            Assert.IsType<ActionFullInfo>(type.Actions[2].Info);
            Assert.Null(type.Actions[3].Info);
            Assert.False(type.Actions[3].IsAcknowledged);
        }

        [Fact]
        public void InfoWrittenReadsBackAsTheSameClass()
        {
            var action = new ActionFullInfoViewModel(5, 16, 32, new NewsItemFullInfo { Id = 5, Title = "Notice", IsPopUp = true });

            var json = JsonConvert.SerializeObject(action);
            var read = JsonConvert.DeserializeObject<ActionFullInfoViewModel>(json);

            // The written JSON carries the class name under "type", the field the read above needs
            // in order to choose NewsItemFullInfo again.
            Assert.Contains("\"type\":\"NewsItemFullInfo\"", json);
            var news = Assert.IsType<NewsItemFullInfo>(read.Info);
            Assert.Equal("Notice", news.Title);
            Assert.True(read.IsPopUp);
            Assert.Equal(32, read.ActionTypeId);
        }
    }
}
