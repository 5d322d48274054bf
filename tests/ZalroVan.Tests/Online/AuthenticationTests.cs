using System;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZalroVan.OnlineTransport;
using ZalroVan.OnlineTransport.NavtrackerBackEnd;
using ZalroVan.Tests.Support;

namespace ZalroVan.Tests.Online
{
    [Collection(OnlineCollection.Name)]
    public class AuthenticationTests
    {
        private readonly BackEndFixture _backEnd;

        public AuthenticationTests(BackEndFixture backEnd)
        {
            _backEnd = backEnd;
        }

        /// <summary>
        /// The login's transport step (AuthenticationManager itself reads CurrentConfiguration,
        /// which the test host can't build): a wrong password is Unauthorized, which the manager
        /// reports as invalid credentials.
        /// </summary>
        [Theory]
        [InlineData(OnlineSession.AdminPassword, true)]
        [InlineData("not-the-password", false)]
        public void LoginAsksTheBackEndForAToken(string password, bool succeeds)
        {
            var transport = OnlineTransportManager.Instance.CurrentTransport;

            Assert.Equal(succeeds ? OnlineTransportInitializationResultEnum.Success : OnlineTransportInitializationResultEnum.Unauthorized,
                transport.Initialize(OnlineSession.AdminName, password).Status);
            Assert.Equal(1, transport.GetUserDetails(null).CustomerId);
        }

        /// <summary>
        /// Once the access token is near its expiry the provider gets a new one with the refresh
        /// token alone: here the password has changed at the back end meanwhile.
        /// </summary>
        [Fact]
        public void AnExpiredTokenIsRenewedWithTheRefreshToken()
        {
            var provider = new TokenProvider("office@baltic.test", "baltic-pass", out var first);
            Assert.Equal(ApiResponseStatusEnum.Success, first.Status);
            var refreshToken = typeof(TokenProviderBase).GetField("_refreshToken", BindingFlags.NonPublic | BindingFlags.Instance);
            var firstRefreshToken = refreshToken.GetValue(provider);

            var user = _backEnd.Store.UserByName("office@baltic.test");
            lock (_backEnd.Store) user["password"] = "changed-elsewhere";
            try
            {
                typeof(TokenProviderBase).GetField("_expiryTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, DateTime.MinValue);
                var header = provider.GetAuthenticationHeaderAsync(CancellationToken.None).Result;

                Assert.Equal("Bearer", header.Scheme);
                Assert.Equal(4, provider.GetTokenUserId());
                Assert.NotEqual(firstRefreshToken, refreshToken.GetValue(provider));
            }
            finally
            {
                lock (_backEnd.Store) user["password"] = "baltic-pass";
            }
        }

        /// <summary>
        /// An impersonated token that expires is fetched again over the admin's own provider; the
        /// two providers must not share one lock.
        /// </summary>
        [Fact]
        public void AnExpiredImpersonatedTokenIsFetchedAgain()
        {
            var admin = new TokenProvider(OnlineSession.AdminName, OnlineSession.AdminPassword, out _);
            var impersonated = new ImpersonateTokenProvider(2, admin, out var first);
            Assert.Equal(ApiResponseStatusEnum.Success, first.Status);

            typeof(TokenProviderBase).GetField("_expiryTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(impersonated, DateTime.MinValue);
            var header = impersonated.GetAuthenticationHeaderAsync(CancellationToken.None);

            Assert.True(header.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(2, impersonated.GetTokenUserId());
        }

        /// <summary>
        /// A request to the back end that fails on the way fails with its own error, which the
        /// transport reports as the message of the call.
        /// </summary>
        [Fact]
        public async Task AFailedRequestKeepsItsOwnError()
        {
            var invoker = new HttpMessageInvoker(new RestApiResponseHandler { InnerHandler = new HttpClientHandler() });

            var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:1/api/v1/diagnostic/check-connection");

            await Assert.ThrowsAsync<HttpRequestException>(() => invoker.SendAsync(request, CancellationToken.None));
        }
    }
}
