/*
 * Checks entity rules in memory, with no database: whether a ThirdPartyAccount matches an order's
 * condition, how the billing classes compute discounted amounts and commissions, and the string
 * and phone helpers. Every expected number is worked by hand from the values set in the test.
 */
using System;
using VALRETEC.Entity;
using Xunit;

namespace VALRETEC.Tests
{
    public class ThirdPartyAccountTests
    {
        /// <summary>
        /// Only weight, country, postcode and customer are set. The dimensions keep their defaults,
        /// which an account with Dimensions still accepts, as the test below shows.
        /// </summary>
        private static ThirdPartyCondition Condition(decimal weight, string country = "US", string postcode = "10001", int customerID = 1)
        {
            return new ThirdPartyCondition { Weight = weight, Country = country, Postcode = postcode, CustomerID = customerID };
        }

        [Fact]
        public void WeightBoundsAreInclusive()
        {
            // A weight equal to either bound matches. One unit outside either bound fails.
            var account = new ThirdPartyAccount { MinWeight = 100, MaxWeight = 500 };
            Assert.True(account.IsMatch(Condition(100)));
            Assert.True(account.IsMatch(Condition(500)));
            Assert.False(account.IsMatch(Condition(99)));
            Assert.False(account.IsMatch(Condition(501)));
        }

        [Fact]
        public void CountriesAndPostcodesRestrictAndUsPostcodesUseFiveDigits()
        {
            // Countries uses a full-width comma between entries and lower case, yet matches below.
            // Splitting therefore accepts that comma, and comparison ignores case.
            var account = new ThirdPartyAccount { Countries = "us，gb", Postcodes = "10001,A1" };
            // The country is trimmed, and the US postcode with a suffix is cut to its first five
            // digits, 10001, before lookup.
            Assert.True(account.IsMatch(Condition(1, " us ", "10001-1234")));
            Assert.False(account.IsMatch(Condition(1, "DE", "10001")));
            // A null country matches no entry of the country list.
            Assert.False(account.IsMatch(Condition(1, null, "10001")));
            Assert.False(account.IsMatch(Condition(1, "GB", "10002")));
            // The postcode list also applies to GB, and a1 matches A1 regardless of case.
            Assert.True(account.IsMatch(Condition(1, "GB", "a1")));
        }

        [Fact]
        public void CustomerListAndDimensionsBothRestrictAndDimensionsAreSortedThenExclusive()
        {
            // When both CustomerIDs and Dimensions are set, both must pass. Customer 7 is listed,
            // but a length of 50 exceeds 10.
            var listed = new ThirdPartyAccount { CustomerIDs = "5,7", Dimensions = "10*10*10" };
            var big = Condition(1, customerID: 7);
            big.Length = 50;
            Assert.False(listed.IsMatch(big));
            Assert.True(listed.IsMatch(Condition(1, customerID: 7)));
            // Customer 6 is not in the list.
            Assert.False(listed.IsMatch(Condition(1, customerID: 6)));

            var sized = new ThirdPartyAccount { Dimensions = "60*40*30" };
            var fits = Condition(1);
            // Both sets of sides are compared after sorting in descending order: 20, 59, 39
            // becomes 59, 39, 20, and each is under 60, 40 and 30.
            fits.Length = 20; fits.Width = 59; fits.Height = 39;
            Assert.True(sized.IsMatch(fits));
            var tooLong = Condition(1);
            // 10, 60, 5 sorts to 60, 10, 5. Since 60 is not under 60, the bounds are exclusive.
            tooLong.Length = 10; tooLong.Width = 60; tooLong.Height = 5;
            Assert.False(sized.IsMatch(tooLong));
            // IsMatch sorts the condition in place, so Length now holds the largest side.
            Assert.Equal(60, tooLong.Length);
        }

        [Fact]
        public void AccountViewsKeepEachFieldOnTheOwner()
        {
            // The view stores its fields on an owner account. Dimensions set through the view is
            // read back from Owner.
            var view = new QingChenAccount { SendPhone = "555-1234", SendCode = "C1", Dimensions = "60*40*30" };
            Assert.Equal("555-1234", view.SendPhone);
            Assert.Equal("60*40*30", view.Owner.Dimensions);
        }

        [Fact]
        public void LogisticsNoGetWayListsCustomersAndALoneZeroMeansAll()
        {
            // Unset, no customer qualifies. A lone "0" covers everyone, but once other IDs are
            // listed, only those IDs qualify: 42 passes and 43 fails.
            var account = new HallAccount();
            Assert.False(account.IsLogisticsNoGetWay(42));
            account.LogisticsNoGetWay = "0";
            Assert.True(account.IsLogisticsNoGetWay(42));
            account.LogisticsNoGetWay = "0,42";
            Assert.True(account.IsLogisticsNoGetWay(42));
            Assert.False(account.IsLogisticsNoGetWay(43));
        }
    }

    public class BillingRuleTests
    {
        [Fact]
        public void ChannelSettingDiscountsThenAddsFlatValues()
        {
            var setting = new BiChannelSetting { Discount = 0.9m, AddedValueA = 3, AddedValueC = 2 };
            // Applying 0.9 to 100 gives 90, and the flat 3 and 2 bring it to 95. The weight of 4
            // adds nothing here.
            Assert.Equal(95m, setting.CalcDiscount(100, 4));
            // Without a Discount the result is null, even when added values are set.
            Assert.Null(new BiChannelSetting { AddedValueA = 3 }.CalcDiscount(100, 4));
        }

        [Fact]
        public void ChannelDiscountAddsFixedOrPerKilogramValues()
        {
            var discount = new BiChannelDiscount
            {
                Discount = 0.8m,
                AddedValueA = 2, AddedModeA = AddedMode.Fixed,
                AddedValueB = 1.5m, AddedModeB = AddedMode.PreKilogram
            };
            // 0.8 × 100 = 80, plus A fixed at 2, plus B at 1.5 per kilogram × 4 = 6, gives 88.
            Assert.Equal(88m, discount.CalcDiscount(100, 4));
            Assert.Null(new BiChannelDiscount { AddedValueA = 2 }.CalcDiscount(100, 4));
            // The list is split on the full-width comma.
            Assert.Equal(new[] { "美国", "英国" }, new BiChannelDiscount { CountryCn = "美国，英国" }.CountryCnList);
        }

        [Fact]
        public void CustomerDiscountMatchesByDateCountryAndInclusiveWeight()
        {
            var discount = new BiCustomerDiscount
            {
                IsEffective = true,
                EffectiveDate = new DateTime(2024, 3, 7, 18, 0, 0),
                CountryCn = "美国,英国",
                MinWeight = 1,
                MaxWeight = 2
            };
            var record = new BiInvoiceRecord { RecordDate = new DateTime(2024, 3, 7), CountryCn = "英国", Weight = 2 };
            // Weight 2 equals MaxWeight, so the bound is inclusive. The record sits at midnight of
            // the effective day, before its 18:00, and still matches, so the check goes by day.
            Assert.True(discount.Match(record));
            record.Weight = 2.001m;
            Assert.False(discount.Match(record));
            record.Weight = 1;
            // A country missing from the list fails.
            record.CountryCn = "德国";
            Assert.False(discount.Match(record));
            record.CountryCn = "美国";
            // The day before the effective day fails.
            record.RecordDate = new DateTime(2024, 3, 6);
            Assert.False(discount.Match(record));
            // Once IsEffective is off, even a later record fails.
            discount.IsEffective = false;
            record.RecordDate = new DateTime(2024, 3, 8);
            Assert.False(discount.Match(record));
        }

        [Fact]
        public void CustomerDiscountCalcByUnitAndRoundsToCents()
        {
            var discount = new BiCustomerDiscount
            {
                BasicDiscount = 0.5m, BasicDiscountUnit = BiDiscountUnit.Proportion,
                OtherDiscount = 3, OtherDiscountUnit = BiDiscountUnit.Amount,
                AddedValueA = 0.333m, AddedModeA = AddedMode.PreKilogram
            };
            // The first 20 × 0.5 gives 10. The second 20 plus the Amount 3 gives 23. 0.333 per
            // kilogram × 2 = 0.666, rounded to 0.67.
            Assert.Equal(10m + 23m + 0.67m, discount.Calc(20, 20, 2));
            // With weight 0 the per-kilogram part vanishes, leaving 10 + 23 = 33.
            Assert.Equal(33m, discount.Calc(20, 20, 0));
        }

        [Fact]
        public void CommissionZoneRates()
        {
            // Only zone B has an item. B gets its rate, a defined zone without an item gets 0, and
            // an undefined enum value gets null.
            var commission = new BiCommission(new[] { new BiCommissionItem { Type = BiCommissionType.PickZoneB, Rate = 0.4m } });
            Assert.Equal(0.4m, commission.GetZone(BiCustomerZone.B));
            Assert.Equal(0m, commission.GetZone(BiCustomerZone.A));
            Assert.Null(commission.GetZone((BiCustomerZone)99));
        }
    }

    public class GlobalHelperStringTests
    {
        [Fact]
        public void VerifyStringCountsWideCharactersAsTwoBytes()
        {
            // abcd is four bytes, within 4, so the result is empty. The three wide characters
            // count as six bytes and exceed 4.
            Assert.Equal(string.Empty, "abcd".VerifyString("Name", 4));
            Assert.Equal("“Name”不能超过 4 个字节", "中文字".VerifyString("Name", 4));
            // The required flag rejects an empty string. Null without the flag passes.
            Assert.Equal("“Name”不能为空", "".VerifyString("Name", 4, true));
            Assert.Equal(string.Empty, ((string)null).VerifyString("Name", 4));
            // The minimum counts characters after trimming: " ab " becomes two characters, below
            // 3.
            Assert.Equal("“Name”不能少于 3 个字符", " ab ".VerifyString("Name", 10, true, 3));
        }

        [Fact]
        public void ErrorsJoinWithoutBlanksAndPhonesMergeDistinct()
        {
            // Empty and null entries are dropped and the rest joined with newlines. An all-null
            // list gives an empty string.
            Assert.Equal("a" + Environment.NewLine + "b", new[] { "a", "", null, "b" }.GetErrors());
            Assert.Equal(string.Empty, new string[] { null }.GetErrors());
            // Both numbers are trimmed and joined with a comma and space, the mobile first.
            Assert.Equal("13800138000, 555-1234", GlobalHelper.MergePhoneAndMobile(" 555-1234", "13800138000 "));
            // Equal numbers appear once.
            Assert.Equal("55512", GlobalHelper.MergePhoneAndMobile("55512", "55512"));
            Assert.Equal(string.Empty, GlobalHelper.MergePhoneAndMobile("1234", null));
        }

        [Fact]
        public void PhoneAndMobileSplitsOneText()
        {
            // Two numbers separated by a slash are split and trimmed. A single number fills both
            // Phone and Mobile.
            var both = new PhoneAndMobile("555-1234 / 13800138000");
            Assert.Equal("555-1234", both.Phone);
            Assert.Equal("13800138000", both.Mobile);
            var one = new PhoneAndMobile("13800138000");
            Assert.Equal("13800138000", one.Phone);
            Assert.Equal("13800138000", one.Mobile);
        }
    }
}
