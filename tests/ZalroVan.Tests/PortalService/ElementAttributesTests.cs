/*
 * Checks that the portal's client-side wrappers take their values from the Attrubutes dictionary.
 * RouteLicensingGroupInfo reads each type's licensing state, given either as the enum or as its
 * number, and derives the group's state from them. ProductOnRoute reads its licensed flag, expiry
 * and price table.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZalroVan.PortalService;

namespace ZalroVan.Tests.PortalService
{
    /// <summary>
    /// The portal sends extra values of its elements in Attrubutes; the client-side wrappers take
    /// them into their own properties through InitializeProperties.
    /// </summary>
    public class ElementAttributesTests
    {
        /// <summary>
        /// The only attribute is the state, keyed by the enum member's name as a string.
        /// </summary>
        private static TypeInfo TypeWithState(string code, object state)
        {
            return new TypeInfo(code) { Attrubutes = new Dictionary<string, object> { { RouteLicensingPropertyNames.State.ToString(), state } } };
        }

        /// <summary>
        /// In each row the expected group state equals the second type's state, the later of the
        /// two in the order AllCellsLicensed, HasExpiringCells, HasUnlicensedCells.
        /// </summary>
        [Theory]
        [InlineData(RouteLicensingState.AllCellsLicensed, RouteLicensingState.AllCellsLicensed, RouteLicensingState.AllCellsLicensed)]
        [InlineData(RouteLicensingState.AllCellsLicensed, RouteLicensingState.HasExpiringCells, RouteLicensingState.HasExpiringCells)]
        [InlineData(RouteLicensingState.HasExpiringCells, RouteLicensingState.HasUnlicensedCells, RouteLicensingState.HasUnlicensedCells)]
        public void LicensingStateOfEachTypeReachesTheGroup(RouteLicensingState first, RouteLicensingState second, RouteLicensingState expected)
        {
            // The second state travels as its number, as a plain service value would.
            var group = new GroupInfo("ENC") { Types = new[] { TypeWithState("AVCS", first), TypeWithState("PRIMAR", (int)second) } };

            var licensingGroup = new RouteLicensingGroupInfo(group);

            Assert.Equal(first, licensingGroup.TypesInfo[0].State);
            Assert.Equal(second, licensingGroup.TypesInfo[1].State);
            Assert.Equal(expected, licensingGroup.State);
        }

        [Fact]
        public void ProductOnRouteTakesFlagsAndPricesFromAttributes()
        {
            var expiry = new DateTime(2030, 1, 31);
            var product = new ProductInformation("GB100001", null)
            {
                Attrubutes = new Dictionary<string, object>
                {
                    { ProductOnRoutePropertyNames.Licensed.ToString(), true },
                    { ProductOnRoutePropertyNames.Expiry.ToString(), expiry },
                    { ProductOnRoutePropertyNames.Price.ToString(), new Dictionary<int, double> { { 6, 40 }, { 12, 70 } } },
                }
            };

            var onRoute = new ProductOnRoute(product);
            // Only 6 and 12 months are priced, so a requested period of 3 is expected to settle on
            // 6, the shorter priced period.
            onRoute.InvalidateLicensingPeriod(3);

            Assert.True(onRoute.Licensed);
            // No attribute sets Excluded here, and it is expected to stay false.
            Assert.False(onRoute.Excluded);
            Assert.Equal(expiry, onRoute.Expiry);
            Assert.Equal(6, onRoute.LicensingPeriod);
        }
    }
}
