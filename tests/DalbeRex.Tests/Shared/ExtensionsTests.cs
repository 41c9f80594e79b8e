/*
 * Checks the string extensions for customer and license numbers in both directions, including the
 * error codes returned for bad input.
 */
using Quavilor.Shared;
using Xunit;

namespace DalbeRex.Tests.Shared
{
    public class ExtensionsTests
    {
        [Fact]
        public void CustomerNumberRoundTripsAndParentZeroShowsDashes()
        {
            // X followed by the value zero-padded to nine digits, so 42 becomes X000000042; a
            // parent of 0 shows dashes instead.
            Assert.Equal("X000000042", 42.ToCustomerNumber());
            Assert.Equal(42, "X000000042".FromCustomerNumber());
            Assert.Equal("---", 0.ToParentNumber());
            Assert.Equal("X000000007", 7.ToParentNumber());
        }

        [Theory]
        [InlineData(null, -1)]
        [InlineData("X00000042", -1)]
        [InlineData("X0000000A2", -2)]
        public void CustomerNumberErrors(string number, int expected)
        {
            // Null and wrong-length input give -1, while the right length with a non-digit gives
            // -2, so callers can tell the two failures apart.
            Assert.Equal(expected, number.FromCustomerNumber());
        }

        [Fact]
        public void LicenseNumberRoundTripsAndWrongLengthGivesMinusOne()
        {
            var dashed = "abcde12345fghij67890klmno".ToLicenseNumber();
            // Twenty-five characters are upper-cased and split into five groups of five. The
            // reverse strips the dashes and lower-cases, and any other length gives the string -1.
            Assert.Equal("ABCDE-12345-FGHIJ-67890-KLMNO", dashed);
            Assert.Equal("abcde12345fghij67890klmno", dashed.FromLicenseNumber());
            Assert.Equal("-1", "abc".ToLicenseNumber());
            Assert.Equal("-1", "ABCDE-12345".FromLicenseNumber());
        }
    }
}
