/*
 * Tests, using xUnit, how Configuration picks an object-type relationship for a layer and how
 * Helper lists properties and writes log entries. Each configuration test wraps a relationships
 * JSON array in an objectTypeRelationships object and deserializes it with Newtonsoft.Json. The
 * log tests rely on the event log throwing, so a caught ArgumentException is the sign that an
 * entry was attempted.
 */
using System;
using System.Diagnostics;
using CommonHelper;
using Newtonsoft.Json;
using Xunit;

namespace CommonHelper.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Two serialized relationship entries. The lookup must return exactly these strings, so
        /// their field order and spacing must match what the serializer writes.
        /// </summary>
        private const string Default = "{\"externalType\":\"M-Files.default\",\"webmapId\":\"d\",\"viewId\":0}";
        private const string Parcels = "{\"externalType\":\"Parcels\",\"webmapId\":\"p\",\"viewId\":101}";

        private static Configuration Read(string relationships)
        {
            return JsonConvert.DeserializeObject<Configuration>("{\"objectTypeRelationships\":" + relationships + "}");
        }

        /// <summary>
        /// Both orders run, so a layer's own entry must win whether the default entry comes first
        /// or last.
        /// </summary>
        [Theory]
        [InlineData("[" + Default + "," + Parcels + "]")]
        [InlineData("[" + Parcels + "," + Default + "]")]
        public void LayerGetsItsOwnRelationshipWhereverTheDefaultStands(string relationships)
        {
            object jsonObject;
            Assert.Equal(Parcels, Read(relationships).GetRelationshipAsString("Parcels", out jsonObject));
            Assert.Equal("p", ((Relationship)jsonObject).webmapId);
        }

        /// <summary>
        /// Pipes has no entry of its own, so the lookup must fall back to the default entry, here
        /// placed last.
        /// </summary>
        [Fact]
        public void LayerWithoutRelationshipGetsTheDefault()
        {
            object jsonObject;
            Assert.Equal(Default, Read("[" + Parcels + "," + Default + "]").GetRelationshipAsString("Pipes", out jsonObject));
            Assert.Equal("M-Files.default", ((Relationship)jsonObject).externalType);
        }

        /// <summary>
        /// A null list and an empty list must both give an empty string and leave the out value
        /// null.
        /// </summary>
        [Theory]
        [InlineData("null")]
        [InlineData("[]")]
        public void NoRelationshipsGiveEmptyStringAndNull(string relationships)
        {
            object jsonObject;
            Assert.Equal("", Read(relationships).GetRelationshipAsString("Parcels", out jsonObject));
            Assert.Null(jsonObject);
        }
    }

    public class HelperTests
    {
        [Fact]
        public void PropertiesAreListedAsNameAndValue()
        {
            Configuration configuration = JsonConvert.DeserializeObject<Configuration>("{\"portalUrl\":\"https://portal\"}");
            string text = Helper.GetPropertiesAsString(configuration);
            Assert.StartsWith("Object properties: ", text);
            Assert.Contains("portalUrl : https://portal" + Environment.NewLine, text);
            // A property with no value still gets its own line, with nothing after the separator.
            Assert.Contains("defaultWebMapId : " + Environment.NewLine, text);
        }

        [Fact]
        public void InformationWithoutFullLoggingWritesNothing()
        {
            // The test passes as long as no exception is thrown.
            Helper.WriteToApplicationLog("message", EventLogEntryType.Information, false);
        }

        // Mono's EventLog refuses instance ids above 65535, so each written entry is seen by its id.
        [Theory]
        [InlineData(EventLogEntryType.Error, false, "3221487619")]
        [InlineData(EventLogEntryType.Warning, false, "2147745797")]
        [InlineData(EventLogEntryType.Information, true, "262148")]
        public void EntriesAreWrittenWithTheirInstanceIds(EventLogEntryType type, bool fullLogging, string id)
        {
            // ThrowsAny also accepts subclasses of ArgumentException. The message must contain the
            // entry's instance id.
            ArgumentException e = Assert.ThrowsAny<ArgumentException>(() => Helper.WriteToApplicationLog("message", type, fullLogging));
            Assert.Contains(id, e.Message);
        }
    }
}
