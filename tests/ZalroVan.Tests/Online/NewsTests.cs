using Xunit;
using ZalroVan.Configurations;

namespace ZalroVan.Tests.Online
{
    [Collection(OnlineCollection.Name)]
    public class NewsTests
    {
        /// <summary>
        /// The news banner's notice as NewsModel.GetLatestNews takes it from
        /// UserConfigurationManager.GetNews (the NewsAddress setting, the back-end stand-in's file
        /// of the seed's news): "text;url", two parts. The model itself reads CurrentConfiguration,
        /// which the test host can't build.
        /// </summary>
        [Fact]
        public void NewsIsReadAsTextAndUrl()
        {
            Assert.Equal(new[] { "Weekly ENC updates are now published on Thursdays", "https://navtracker.example/news/enc-updates" },
                UserConfigurationManager.Instance.GetNews().Split(';'));
        }
    }
}
