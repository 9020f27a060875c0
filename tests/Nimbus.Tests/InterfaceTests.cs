using System;
using System.Collections.Generic;
using System.Linq;
using InternalInterface;
using Valbeza.Nimbus.ClientServices.DataContract.Messaging;
using Xunit;

namespace Nimbus.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void SystemParameterNamesMapToAttributeIndexesAndUnknownToTheEnd()
        {
            Assert.Equal(PDMAttrIndex.Path, PDMSystemParameterNameHelper.getPDMAttrIndex(PDMSystemParameterName.VALBEZA_PP_LOCATION));
            Assert.Equal(PDMAttrIndex.TimeStamp, PDMSystemParameterNameHelper.getPDMAttrIndex(PDMSystemParameterName.VALBEZA_PP_MODIFIED_ON));
            Assert.Equal(PDMAttrIndex.Site, PDMSystemParameterNameHelper.getPDMAttrIndex(PDMSystemParameterName.VALBEZA_PP_SITE));
            // 99 is not a named parameter, so it falls through to EndServerParameters.
            Assert.Equal(PDMAttrIndex.EndServerParameters, PDMSystemParameterNameHelper.getPDMAttrIndex((PDMSystemParameterName)99));
        }

        [Fact]
        public void LocalNameSplitsPathNameAndExtensionAndComparesByNameExt()
        {
            // Backslashes become forward slashes and the path gets a slash at both ends. Only the
            // last dot splits off the extension, so "c.v.txt" gives name "c.v" and extension
            // "txt".
            var file = new BaseLocalName(@"a\b\c.v.txt");
            Assert.Equal("/a/b/", file.Path);
            Assert.Equal("c.v", file.Name);
            Assert.Equal("txt", file.Ext);
            Assert.False(file.IsFolder);
            // Equality looks only at name and extension, so a different folder still compares
            // equal.
            Assert.Equal(file, new BaseLocalName("/other/c.v.txt"));

            var folder = new BaseLocalName("/docs/");
            Assert.True(folder.IsFolder);
            // For a folder, NameExt is the whole path including its trailing slash.
            Assert.Equal("/docs/", folder.NameExt);
            Assert.True(new BaseLocalName("/").IsRoot);
        }

        [Fact]
        public void ServerInfoEqualityIgnoresATrailingSlashOnly()
        {
            var server = new PDMServerInfo("s", "http://host/PDM1", "ctx");
            // Name and context are ignored, and a trailing slash on the URL does not matter. The
            // URL comparison is case-sensitive, so "HOST" differs from "host".
            Assert.True(server.Equals(new PDMServerInfo("t", "http://host/PDM1/", "other")));
            Assert.False(server.Equals(new PDMServerInfo("s", "http://HOST/PDM1", "ctx")));
            // AreSame accepts null name and context, and is false when either side is null.
            Assert.True(PDMServerInfo.AreSame(server, new PDMServerInfo(null, "http://host/PDM1/", null)));
            Assert.False(PDMServerInfo.AreSame(server, null));
        }

        [Fact]
        public void ErrorTypeNamesAreDistinctValues()
        {
            var values = Enum.GetValues(typeof(ErrorType)).Cast<int>();
            // Enum.GetValues returns one entry per name. Two names sharing a value would make the
            // distinct count smaller than the name count.
            Assert.Equal(Enum.GetNames(typeof(ErrorType)).Length, values.Distinct().Count());
        }

        [Fact]
        public void TeamMessageTextListsSenderEventsAndItemsAndIsCachedUntilRefreshed()
        {
            var session = Guid.NewGuid();
            var item = new TMItem(ItemType.PI);
            item.ItemIds.Add(new TMItemId(42L, "long", "pi"));
            var message = new TeamMessage
            {
                Sender = new TMAddress("Ann", "ann@example.com", "App", "1.0", "pc", session),
                Events = new List<TMEventInfo> { new TMEventInfo(EventAction.Lock), new TMEventInfo(EventAction.Released) },
                Items = new List<TMItem> { item }
            };

            string text = message.ToString();
            // Events are listed by action name and items by their id; the counts come in brackets.
            Assert.Contains(", by:Ann, from:App {" + session + "}, for events[2]: {Lock,Released}, items[1]: {42}", text);

            // ToString is cached, so clearing the events leaves the text unchanged until
            // refreshStringRep is called.
            message.Events.Clear();
            Assert.Equal(text, message.ToString());
            message.refreshStringRep();
            Assert.Contains("for events[0]: {}", message.ToString());
        }

        [Fact]
        public void EnvelopeRejectsAnObserverOfAnotherType()
        {
            IObservable envelope = new EnvelopedMessage<EmptyHeader, string>(EmptyHeader.Value, "hi");
            // An observer of the wrong type is rejected. The message names its type and ParamName
            // is "observer".
            var ex = Assert.Throws<ArgumentException>(() => envelope.Notify(new object()));
            Assert.Contains("System.Object", ex.Message);
            Assert.Equal("observer", ex.ParamName);
        }
    }
}
