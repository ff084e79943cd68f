/*
 * Checks that a broker configuration set in JSON is turned into configurations and errors by a
 * service that chains a deserializer with a translator. An entry's Android block overrides its
 * top-level values only when Translate is asked for Android. Each call builds its own service, so
 * nothing carries over between the two platform reads.
 */
using System.Linq;
using Core.BrokerConfiguration;
using Xunit;

namespace Mobile.Tests.GuiSettings
{
	public class BrokerConfigurationSetTests
	{
		private const string Set = @"[
  { ""ImmutableSimplifiedName"": ""alpha"", ""Name"": ""Alpha"", ""PlantId"": ""p1"", ""IsCopyEnabled"": true, ""SortingNumber"": 2,
    ""Android"": { ""IsCopyEnabled"": false, ""AccountCreationUrl"": ""https://example.com/a"" } },
  { ""ImmutableSimplifiedName"": ""beta"", ""PlantId"": ""p2"", ""IsSuspended"": true }
]";

		private static DeserializeAndTranslateBrokerConfigurationJsonService CreateService()
		{
			return new DeserializeAndTranslateBrokerConfigurationJsonService(new DeserializeBrokerConfigurationJsonService(), new BrokerConfigurationTranslator());
		}

		[Fact]
		public void ReadsTheSetWithTheAndroidValuesOnlyForAndroid()
		{
			// The second argument selects Android, so alpha's copy flag must come from its Android
			// block (false), while the other read keeps the top-level true.
			var (android, androidErrors) = CreateService().Translate(Set, true);
			var (other, otherErrors) = CreateService().Translate(Set, false);

			Assert.Empty(androidErrors);
			Assert.Empty(otherErrors);
			var alpha = android.Single(c => c.ImmutableSimplifiedName == "alpha");
			Assert.False(alpha.IsCopyEnabled);
			Assert.Equal("https://example.com/a", alpha.AccountCreationUrl);
			Assert.Equal(2, alpha.SortingNumber);
			Assert.True(other.Single(c => c.ImmutableSimplifiedName == "alpha").IsCopyEnabled);
			Assert.True(android.Single(c => c.ImmutableSimplifiedName == "beta").IsSuspended);
			// The last configuration must come out equal whether or not Android values are
			// applied.
			Assert.Equal(other.Last(), android.Last());
		}

		/// <summary>
		/// Each input must produce errors: a repeated name, an entry without a name, an object
		/// where an array is expected, and text where SortingNumber expects a number.
		/// </summary>
		[Theory]
		[InlineData(@"[ { ""ImmutableSimplifiedName"": ""a"" }, { ""ImmutableSimplifiedName"": ""a"" } ]")]
		[InlineData(@"[ { ""Name"": ""no key"" } ]")]
		[InlineData(@"{ ""ImmutableSimplifiedName"": ""a"" }")]
		[InlineData(@"[ { ""ImmutableSimplifiedName"": ""a"", ""SortingNumber"": ""first"" } ]")]
		public void ReportsASetThatCannotBeKeyedByName(string json)
		{
			var (_, errors) = CreateService().Translate(json, false);

			Assert.NotEmpty(errors);
		}
	}
}
