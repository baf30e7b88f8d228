/*
 * Unit tests of the string conversions, the paper size check, the request helper and the INI map
 * in the VALRETEC namespace.
 */
using System.IO;
using System.Linq;
using VALRETEC;
using Xunit;

namespace VALRETEC.Tests
{
    public class ConvertExtTests
    {
        [Fact]
        public void NumbersAndEnumsParseOrGiveNull()
        {
            // Parsing trims spaces and gives null, not an exception, for text that is not a
            // number. ToDecimal2 rounds to two places, 3.456 to 3.46, and falls back to 0.
            Assert.Equal(12, " 12 ".ToInt32());
            Assert.Null("12a".ToInt32());
            Assert.Null(ConvertExt.ToInt32(null));
            Assert.Equal(1.5m, "1.5".ToDecimal());
            Assert.Equal(3.46m, ConvertExt.ToDecimal2("3.456"));
            Assert.Equal(0m, ConvertExt.ToDecimal2("x"));
            // Only True and False parse as booleans. Enum names match in any case, and the
            // overload with a default returns that default for unknown names.
            Assert.True("True".ToBoolean());
            Assert.Null("yes".ToBoolean());
            Assert.Equal(System.DayOfWeek.Friday, "friday".ToEnum<System.DayOfWeek>());
            Assert.Null("someday".ToEnum<System.DayOfWeek>());
            Assert.Equal(System.DayOfWeek.Monday, "someday".ToEnum(System.DayOfWeek.Monday));
        }

        [Fact]
        public void SplitsOnBothCommasByDefaultAndDropsEmptyParts()
        {
            // By default both the ASCII and the full-width comma separate. Parts are trimmed and
            // empty ones dropped, null gives an empty result, and SplitToInt32 skips parts that
            // are not numbers.
            Assert.Equal(new[] { "US", "GB", "DE" }, " US，GB,, DE ".SplitToArray());
            Assert.Equal(new[] { "a b", "c" }, "a b;c".SplitToArray(';'));
            Assert.Empty(((string)null).SplitToArray());
            Assert.Equal(new[] { 1, 42 }, "1,x,42".SplitToInt32().ToArray());
            Assert.Empty(((string)null).SplitToInt32());
        }
    }

    public class GlobalHelperTests
    {
        [Fact]
        public void PaperSizeIsVerifiedInAnyCase()
        {
            // 10x10 and A4 pass in any case, but 10x15 is not accepted.
            Assert.True(GlobalHelper.VerifyPaperSize("10x10"));
            Assert.True(GlobalHelper.VerifyPaperSize("a4"));
            Assert.False(GlobalHelper.VerifyPaperSize("10x15"));
        }

        [Fact]
        public void ARequestWithoutAnAnswerKeepsItsError()
        {
            // Nothing listens on port 9, so the connection error reaches the caller as a
            // WebException.
            Assert.Throws<System.Net.WebException>(() => WebUtility.UploadString("http://127.0.0.1:9/", "{}"));
        }
    }

    public class IniStringMapTests
    {
        [Fact]
        public void ReadsKeysAndValuesUpperCasedSkippingSectionsAndComments()
        {
            var file = Path.GetTempFileName();
            // Section headers, ; comments and lines without = are skipped. Keys and values are
            // trimmed and upper-cased, and the later GB line replaces the earlier gb, leaving two
            // entries.
            File.WriteAllLines(file, new[] { "[Country]", "; comment", "us = United States", "gb=uk", "no separator", "GB=Britain" });
            var map = new IniStringMap(file);
            Assert.Equal("UNITED STATES", map["US"]);
            Assert.Equal("BRITAIN", map["GB"]);
            Assert.Equal(2, map.Count);
        }

        [Fact]
        public void CountryMapComesFromTheMapFolder()
        {
            // CountryMap maps the code US to 美国.
            Assert.True(IniStringMap.CountryMap.TryGetValue("US", out var countryCn));
            Assert.Equal("美国", countryCn);
        }
    }
}
