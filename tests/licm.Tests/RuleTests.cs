/*
 * Checks helpers that need no window, server or database. These cover oAuthBase's HMAC-SHA1
 * signing and percent-encoding, the text helpers in clsUtils, and how the XML reply classes handle
 * missing elements. Expected values are fixed strings, so any change to encoding, parameter order
 * or trimming shows up as a mismatch.
 */
using System;
using LICMBase.Data;
using Xunit;

namespace licm.Tests
{
    public class RuleTests
    {
        [Fact]
        public void OAuthSignatureMatchesTheRfc5849Examples()
        {
            oAuthBase oauth = new oAuthBase();
            string url, parameters;
            // RFC 5849 section 1.2: the request for the protected resource.
            Assert.Equal("MdpQcU8iPSUjWoN/UDMsK2sui9I=", oauth.GenerateSignature(new Uri("http://photos.example.net/photos?file=vacation.jpg&size=original"),
                "dpf43f3p2l4k3l03", "kd94hf93k423kf44", "nnpp935s01sl7vtp", "pfkkdhi9sl3r4s00", "GET", "137131202", "chapoH", null, out url, out parameters));
            // The normalized URL drops the query. Its parameters are merged with the oauth ones,
            // sorted by name and joined as key=value pairs with &.
            Assert.Equal("http://photos.example.net/photos", url);
            Assert.Equal("file=vacation.jpg&oauth_consumer_key=dpf43f3p2l4k3l03&oauth_nonce=chapoH&oauth_signature_method=HMAC-SHA1&oauth_timestamp=137131202&oauth_token=nnpp935s01sl7vtp&size=original", parameters);
            // The temporary credentials request, signed with the callback and without a token.
            Assert.Equal("74KNZJeDHnMBp0EMJ9ZHt/XKycU=", oauth.GenerateSignature(new Uri("https://photos.example.net/initiate"),
                "dpf43f3p2l4k3l03", "kd94hf93k423kf44", "", "", "POST", "137131200", "wIjqoS", "http://printer.example.com/ready", out url, out parameters));
            // The callback appears among the parameters percent-encoded, with ':' and '/' escaped.
            Assert.Contains("oauth_callback=http%3A%2F%2Fprinter.example.com%2Fready", parameters);
            // Space becomes %20 rather than +, & is escaped, ~ stays as it is, and a non-ASCII
            // letter is encoded as its UTF-8 bytes.
            Assert.Equal("a%20b%26c~%C3%A9", oauth.UrlEncode("a b&c~\u00e9"));
        }

        [Fact]
        public void ParseWordFindsTheTextBetweenMarkersAfterTheStart()
        {
            // Returns the text between "key=" and the next "&"; a later repeat of the same value
            // doesn't matter.
            Assert.Equal("12", clsUtils.ParseWord("view?id=12&key=12&trk=api", "key=", "&"));
            // Spaces around the found text are trimmed.
            Assert.Equal("Noa", clsUtils.ParseWord("<person><first-name> Noa </first-name>", "first-name>", "<"));
            // A start marker at index 0 is not matched, so the result is empty.
            Assert.Equal("", clsUtils.ParseWord("key=12&trk=api", "key=", "&"));
            // With no end marker after the value, the result is empty.
            Assert.Equal("", clsUtils.ParseWord("view?key=12", "key=", "&"));
            // Null input gives an empty string rather than an exception.
            Assert.Equal("", clsUtils.ParseWord(null, "key=", "&"));
        }

        [Fact]
        public void IsNumericAcceptsOnlyDigits()
        {
            // Only plain digits count: a trailing symbol, a sign, an empty string or null all give
            // false.
            Assert.True(clsUtils.IsNumeric("500"));
            Assert.False(clsUtils.IsNumeric("500+"));
            Assert.False(clsUtils.IsNumeric("-1"));
            Assert.False(clsUtils.IsNumeric(""));
            Assert.False(clsUtils.IsNumeric(null));
        }

        [Fact]
        public void ContactNameIsTheFirstWordUnlessItStartsWithA()
        {
            // A space or a comma ends the first word, so "Smith,Bob" gives "Smith". A one-word
            // name is returned whole, and a name starting with "A" comes back unchanged.
            Assert.Equal("Bob", clsUtils.getContactName("Bob Smith"));
            Assert.Equal("Dana", clsUtils.getContactName("Dana Levi"));
            Assert.Equal("Smith", clsUtils.getContactName("Smith,Bob"));
            Assert.Equal("Eli", clsUtils.getContactName("Eli"));
            Assert.Equal("Ann Cohen", clsUtils.getContactName("Ann Cohen"));
        }

        [Fact]
        public void ClearNameKeepsTheLetterBeforeABracketOrColon()
        {
            // Text from a bracket through the following space is dropped, which joins the words.
            // Text from a colon onward is dropped.
            Assert.Equal("AnnLee", clsUtils.ClearName("Ann(Sales) Lee"));
            Assert.Equal("Ann Lee", clsUtils.ClearName("Ann Lee: CTO"));
        }

        [Fact]
        public void RepliesWithMissingElementsReadAsEmpty()
        {
            // A reply holding only an id still gives non-null nested objects: strings read as
            // empty, lists as empty and the phone total as null, so callers can read deep paths
            // without null checks.
            person p = person.Deserialize("<person><id>Ab3Cd4</id></person>");
            Assert.Equal("Ab3Cd4", p.id);
            Assert.Equal("", p.location.name);
            Assert.Equal("", p.location.country.code);
            Assert.Equal("", p.sitestandardprofilerequest.url);
            Assert.Empty(p.positions.position);
            Assert.Null(p.phonenumbers.total);
            Assert.Empty(p.relationtoviewer.connections.connection);

            // Elements missing from a profile read as empty strings.
            personProfile profile = personProfile.Deserialize("<person><id>x</id><distance>2</distance><relation-to-viewer><num-related-connections>3</num-related-connections></relation-to-viewer></person>");
            Assert.Equal("2", profile.distance);
            Assert.Equal("3", profile.relationtoviewer.numrelatedconnections);
            Assert.Equal("", profile.numconnections);

            // The inner phone-number element, which shares its parent's name, is read into the
            // nested list.
            connections list = connections.Deserialize("<connections total=\"1\"><person><phone-numbers total=\"1\"><phone-number><phone-type>home</phone-type><phone-number>555</phone-number></phone-number></phone-numbers></person></connections>");
            Assert.Equal("555", list.person[0].phonenumbers.phonenumber[0].phonenumber);

            // total is kept as a string, and an update with no content gives an empty list.
            updates u = updates.Deserialize("<updates total=\"1\"><update><update-type>CONN</update-type></update></updates>");
            Assert.Equal("1", u.total);
            Assert.Empty(u.update[0].updatecontent);
        }
    }
}
