/*
 * Checks PrintUtility's lookup helpers against the server's seeded data and its conversion of
 * amounts into Chinese capital-numeral text. For an unknown id, a lookup returns an entity whose
 * name field holds a not-found message rather than null. The second test shows that once an entry
 * has been found, later lookups of it do not pick up changes made on the server, even after a
 * lookup that misses.
 */
using System.Linq;
using TorvoBex.Framework.Utility;
using Xunit;

namespace TorvoBex.Tests
{
    [Collection("server")]
    public class PrintUtilityTests
    {
        public PrintUtilityTests()
        {
            Server.LoginAs();
        }

        [Fact]
        public void Lookups_FetchFromTheServerAndGiveTheirNotFoundValue()
        {
            Assert.Equal("演示用户", PrintUtility.GetUserInfo(2).UserName);
            Assert.Equal("用户不存在!", PrintUtility.GetUserInfo(999).UserName);
            Assert.Equal("王建国", PrintUtility.GetIntentCustomerInfo(10001).CustomerName);
            Assert.Equal("客户不存在！", PrintUtility.GetIntentCustomerInfo(99999).CustomerName);
            Assert.Equal("演示用户", PrintUtility.GetDistributeInfo(10001, "SJS").UserName);
            // For this role code the name comes back null rather than as a not-found text.
            Assert.Null(PrintUtility.GetDistributeInfo(10001, "XMJL").UserName);
            Assert.Equal("周女士", PrintUtility.GetSaleCustomerInfo(701).SaleCustomerName);
            Assert.Equal("客户不存在！", PrintUtility.GetSaleCustomerInfo(999).SaleCustomerName);
            Assert.Equal(0.03m, PrintUtility.GetFormulaVariableValue("管理费率", 10001, ""));
            // Formula variables are found either by id with an empty code, or by code with id 0.
            Assert.Equal(0.06m, PrintUtility.GetFormulaVariableValue("税率", 0, "ZX01"));
        }

        [Fact]
        public void Lookups_KeepTheLastFoundEntry()
        {
            // Edits the server's in-memory store directly; the finally block restores the name so
            // other tests see the original data.
            var supply = TorvoBexServer.Store.Data.Supplies.Single(s => s.SupplyId == 501);
            Assert.Equal("东方建材有限公司", PrintUtility.GetSupplyInfo(501).SupplyName);
            supply.SupplyName = "改名后的供应商";
            try
            {
                Assert.Equal("东方建材有限公司", PrintUtility.GetSupplyInfo(501).SupplyName);
                Assert.Equal("供应商不存在！", PrintUtility.GetSupplyInfo(999).SupplyName);
                Assert.Equal("东方建材有限公司", PrintUtility.GetSupplyInfo(501).SupplyName);
            }
            finally
            {
                supply.SupplyName = "东方建材有限公司";
            }
        }

        [Theory]
        [InlineData("1200", "壹仟贰佰元")]
        [InlineData("1234.56", "壹仟贰佰叁拾肆元伍角陆分")]
        [InlineData("100005.08", "壹拾万零伍元零捌分")]
        [InlineData("0", "")]
        [InlineData("-35.5", "负叁拾伍元伍角")]
        public void CmycurD_WritesTheAmountInChinese(string amount, string expected)
        {
            Assert.Equal(expected, PrintUtility.CmycurD(decimal.Parse(amount)));
        }
    }
}
