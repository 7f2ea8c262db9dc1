/*
 * Tests AddressStream with xUnit facts, each built from one address string. Parse runs before any
 * part property is read. The parse helper bundles both steps, and facts that check Parse's
 * returned text or a ParseType build the stream themselves.
 */
using System;
using Xunit;

namespace PELDEBEX.Library.AddressParser.Tests
{
    public class AddressStreamTests
    {
        private static AddressStream parse(string lsAddress)
        {
            AddressStream oAddress = new AddressStream(lsAddress);
            oAddress.Parse();
            return oAddress;
        }

        [Fact]
        public void StreetAddressIsBrokenIntoParts()
        {
            AddressStream oAddress = new AddressStream("4500 Elm  Avenue SW Apartment 4");

            // Parse returns the text upper-cased with the double space collapsed. The parts come
            // back in title case, and the suffix is shortened from "Avenue" to "Ave".
            Assert.Equal("4500 ELM AVENUE SW APARTMENT 4", oAddress.Parse());
            Assert.Equal("4500", oAddress.StreetNumber);
            Assert.Equal("Elm", oAddress.StreetName);
            Assert.Equal("Ave", oAddress.StreetSuffix);
            Assert.Equal("Sw", oAddress.PostDirectional);
            Assert.Equal("Apartment", oAddress.SecondaryUnitDesignator);
            Assert.Equal("4", oAddress.SecondaryUnit);
        }

        [Fact]
        public void POBoxGivesDesignatorAndBoxNumber()
        {
            AddressStream oAddress = parse("P.O. 007");

            // The periods in "P.O." are dropped, and the leading zeros of 007 are lost, giving
            // unit 7. "Pond" starts with the same letters but stays a street name.
            Assert.Equal("PO", oAddress.POBox);
            Assert.Equal("Po", oAddress.SecondaryUnitDesignator);
            Assert.Equal("7", oAddress.SecondaryUnit);

            Assert.Equal("12", parse("PO BOX 12").SecondaryUnit);
            Assert.Equal("Pond", parse("12 Pond Rd").StreetName);
        }

        [Fact]
        public void ParseTypeChoosesTheCase()
        {
            AddressStream oUpper = new AddressStream("12 north main st", ParseType.AllUpperCase);
            AddressStream oLower = new AddressStream("12 NORTH MAIN ST", ParseType.AllLowerCase);
            oUpper.Parse();
            oLower.Parse();

            // ParseType overrides the default case of the parts. The last line shows that
            // mixed-case input comes back in title case by default.
            Assert.Equal("NORTH MAIN ST", oUpper.PreDirectional + " " + oUpper.StreetName + " " + oUpper.StreetSuffix);
            Assert.Equal("north main st", oLower.PreDirectional + " " + oLower.StreetName + " " + oLower.StreetSuffix);
            Assert.Equal("Main", parse("12 north MAIN st").StreetName);
        }

        [Fact]
        public void NullAddressIsRefused()
        {
            // A null address gets past the constructor and fails only in Parse, with this fixed
            // message.
            AddressParseException oError = Assert.Throws<AddressParseException>(() => new AddressStream(null).Parse());

            Assert.Equal("Member addressString is null", oError.Message);
        }

        [Fact]
        public void HouseNumberIsAPositiveNumberWithAnOptionalLetter()
        {
            // Zero and a decimal are refused as house numbers, leaving StreetNumber empty. A
            // single letter after the digits joins the number with a space.
            Assert.Equal("", parse("0 Main St").StreetNumber);
            Assert.Equal("", parse("1.5 Main St").StreetNumber);

            AddressStream oAddress = parse("12 B Oak Rd");
            Assert.Equal("12 B", oAddress.StreetNumber);
            Assert.Equal("Oak", oAddress.StreetName);
        }

        [Fact]
        public void DirectionalIsPreOrPostByPosition()
        {
            Assert.Equal("North", parse("North Oak Rd").PreDirectional);
            Assert.Equal("Nw", parse("12 NW Oak Rd").PreDirectional);

            AddressStream oAddress = parse("12 Oak Rd Southeast");
            // With no directional before the name, PreDirectional stays null rather than empty.
            Assert.Null(oAddress.PreDirectional);
            Assert.Equal("Southeast", oAddress.PostDirectional);
        }

        [Fact]
        public void SuffixIsReportedAsStandardAbbreviation()
        {
            // Variant suffixes map to one abbreviation. Every word between the number and the
            // suffix, here two, forms the name.
            Assert.Equal("Ter", parse("12 Oak Terrace").StreetSuffix);
            Assert.Equal("Blvd", parse("12 Oak Boulv").StreetSuffix);
            Assert.Equal("Lake Shore", parse("12 Lake Shore Dr").StreetName);

            foreach (string lsAddress in new string[] { "100 Park Ave", "100 Park Avenue" })
            {
                AddressStream oAddress = parse(lsAddress);
                Assert.Equal("Park", oAddress.StreetName);
                Assert.Equal("Ave", oAddress.StreetSuffix);
            }
        }

        [Fact]
        public void WordsAfterTheSuffixAreUnitOrSecondPart()
        {
            AddressStream oAddress = parse("12 Elm St Number 4");
            Assert.Equal("Number", oAddress.SecondaryUnitDesignator);
            Assert.Equal("4", oAddress.SecondaryUnit);
            // A recognised designator leaves SecondPart null. Trailing words that are not
            // recognised go to SecondPart with an empty designator, and TrimEnd makes the check
            // ignore trailing spaces.
            Assert.Null(oAddress.SecondPart);

            oAddress = parse("12 Elm St Rear Lot");
            Assert.Equal("", oAddress.SecondaryUnitDesignator);
            Assert.Equal("Rear Lot", oAddress.SecondPart.TrimEnd());
        }

        [Fact]
        public void POBoxNumberMustBeANumber()
        {
            // Leading zeros of a box number are dropped and the street after it is still parsed. A
            // box number without digits makes Parse throw.
            AddressStream oAddress = parse("PO 0012 Main St");
            Assert.Equal("12", oAddress.SecondaryUnit);
            Assert.Equal("Main", oAddress.StreetName);

            Assert.Throws<FormatException>(() => new AddressStream("PO ABC").Parse());
        }

        [Fact]
        public void EmptyAddressGivesEmptyParts()
        {
            AddressStream oAddress = new AddressStream("");

            // Empty input gives empty strings, not null, for the text and these parts.
            Assert.Equal("", oAddress.Parse());
            Assert.Equal("", oAddress.StreetNumber);
            Assert.Equal("", oAddress.StreetName);
            Assert.Equal("", oAddress.StreetSuffix);
        }
    }
}
