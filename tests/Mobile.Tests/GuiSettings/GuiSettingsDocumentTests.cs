/*
 * Reads a sample settings document with the serializer settings the program uses and checks that
 * each section lands in its typed property. The checks cover sections whose JSON key differs from
 * the property name, members left out of the JSON, and enums written as text. A second test reads
 * the KYC settings wrapper and a full KYC settings object on their own.
 */
using Core.GuiSettings.Kyc;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.PELLARO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Xunit;

namespace Mobile.Tests.GuiSettings
{
	public class GuiSettingsDocumentTests
	{
		/// <summary>
		/// The settings the program's JSON serialization service reads settings documents with.
		/// </summary>
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Formatting = Formatting.Indented,
			Converters = { new StringEnumConverter() }
		};

		/// <summary>
		/// Several sections are left out on purpose, such as DepositWireTransfer and a demo deposit
		/// currency section, so the test can show that an absent section reads as null.
		/// </summary>
		private const string Document = @"{
  ""Format"": 1,
  ""ImmutableSimplifiedBrokerName"": ""Broker"",
  ""CreateDemoAccount"": {
    ""AllowCreationOfAdditionalDemoAccounts"": true,
    ""DemoAccountCreationMethod"": ""InApp"",
    ""AllowedAccountTypes"": ""Both"",
    ""DefaultLeverage"": 500,
    ""DefaultDeposit"": 10000,
    ""TutorialWeekdaySymbolId"": 1,
    ""TutorialWeekendSymbolId"": 22395
  },
  ""CreateLiveAccount"": { ""LiveAccountCreationMethod"": ""ExternalUrl"", ""CreateAccountUrl"": ""https://example.com/live"", ""AllowedAccountTypes"": ""Hedging"" },
  ""Charts"": { ""DefaultChartSettings"": { ""ShowAskPriceLine"": true, ""ShowGrid"": true } },
  ""FundsManagement"": { ""DemoDepositWithdrawal"": { ""OpenWebPage"": true, ""DepositUrl"": ""https://example.com/deposit"" }, ""RequestWithdrawal"": { ""Url"": ""https://example.com/withdraw"" } },
  ""PELLARO"": { ""CreateFirstDemoAccountUrl"": ""https://example.com/demo"", ""FirstAccountCreationMethod"": ""Webview"" },
  ""Leverages"": { ""AllowedLeverages"": [ 1, 50, 500 ] },
  ""DepositCurrencies"": { ""AllowedDepositCurrencies"": [ ""USD"", ""EUR"" ], ""DefaultDepositCurrency"": ""USD"", ""CurrencyPerCountryIsoRules"": { ""DE"": ""EUR"" } },
  ""LiveDepositCurrencies"": { ""AllowedDepositCurrencies"": [ ""GBP"" ], ""DefaultDepositCurrency"": ""GBP"" },
  ""Language"": { ""AutomaticallyDetectCulture"": true, ""CultureName"": ""de-DE"" },
  ""ProfileManagement"": { ""IsEnabled"": true, ""IsFluidOnboardingEnabled"": true },
  ""Partners"": { ""EnablePartnerCenter"": true, ""PartnerAgreementUrl"": ""https://example.com/ib"" },
  ""ContactInformation"": { ""ContactEmail"": ""support@example.com"" },
  ""BrokerOAuth"": { ""FirstAccountType"": ""Live"", ""FirstDemoAccountCreationMethod"": ""AccountCreationPage"", ""InAppDemoAccountDefaultLeverage"": 100 }
}";

		[Fact]
		public void ReadsTheSectionsOfASettingsDocument()
		{
			// StringEnumConverter lets enum members arrive as their names, so values such as
			// "InApp" or "Both" need no numeric form.
			var settings = JsonConvert.DeserializeObject<GUISettings>(Document, Settings);

			Assert.Equal(1, settings.Format);
			Assert.Equal("Broker", settings.ImmutableSimplifiedBrokerName);
			Assert.Equal(AccountCreationMethod.InApp, settings.CreateDemoAccount.DemoAccountCreationMethod);
			Assert.Equal(AccountType.Both, settings.CreateDemoAccount.AllowedAccountTypes);
			Assert.Equal(22395, settings.CreateDemoAccount.TutorialWeekendSymbolId);
			// The whole number 10000 in the JSON reads into a decimal property as 10000m.
			Assert.Equal(10000m, settings.CreateDemoAccount.DefaultDeposit);
			// The JSON carries "Hedging" yet the member is Hedge, so this passes only if the
			// enum's serialized name differs from its C# name.
			Assert.Equal(AccountType.Hedge, settings.CreateLiveAccount.AllowedAccountTypes);
			Assert.Equal(AccountCreationMethod.ExternalUrl, settings.CreateLiveAccount.LiveAccountCreationMethod);
			Assert.True(settings.Charts.DefaultChartSettings.ShowGrid);
			// ShowOrders is absent from the chart settings and keeps its default, false.
			Assert.False(settings.Charts.DefaultChartSettings.ShowOrders);
			Assert.True(settings.FundsManagement.DemoDepositWithdrawal.OpenWebPage);
			Assert.Equal("https://example.com/withdraw", settings.FundsManagement.RequestWithdrawal.Url);
			Assert.Null(settings.FundsManagement.DepositWireTransfer);
			Assert.Equal(FirstAccountCreationMethod.Webview, settings.PELLARO.FirstAccountCreationMethod);
			Assert.Equal(new[] { 1, 50, 500 }, settings.Leverages.AllowedLeverages);
			Assert.Equal("EUR", settings.DepositCurrencies.CurrencyPerCountryIsoRules["DE"]);
			// The JSON key is LiveDepositCurrencies while the property has a longer name, so the
			// property must be bound to that key.
			Assert.Equal("GBP", settings.LiveDepositCurrenciesSettingsSection.DefaultDepositCurrency);
			// No demo deposit currency key appears in the document, so this property stays null.
			Assert.Null(settings.DemoDepositCurrenciesSettingsSection);
			Assert.Equal("de-DE", settings.Language.CultureName);
			Assert.True(settings.ProfileManagement.IsFluidOnboardingEnabled);
			// The Partners section of the JSON fills the IntroducingBrokers property.
			Assert.True(settings.IntroducingBrokers.EnablePartnerCenter);
			Assert.Equal("support@example.com", settings.ContactInformation.ContactEmail);
			Assert.Equal(EnvironmentType.Live, settings.BrokerOAuth.FirstAccountType);
			Assert.Equal(100, settings.BrokerOAuth.InAppDemoAccountDefaultLeverage);
		}

		[Fact]
		public void KycSettingsWithoutPerCountrySectionReadAsAllStepsOff()
		{
			var info = JsonConvert.DeserializeObject<KycGuiSettingsInfo>(@"{ ""Version"": ""7"", ""Settings"": { } }", Settings);
			var full = JsonConvert.DeserializeObject<KycGuiSettings>(@"{ ""KycPerCountrySettingsSection"": { ""IsIDOrPassportEnabled"": true, ""IsDepositWhenStatusSubmittedEnabled"": true } }", Settings);

			Assert.Equal("7", info.Version);
			// An empty Settings object must still give a non-null per-country section with every
			// step off.
			Assert.False(info.Settings.KycPerCountrySettingsSection.IsIDOrPassportEnabled);
			Assert.True(full.KycPerCountrySettingsSection.IsIDOrPassportEnabled);
			Assert.True(full.KycPerCountrySettingsSection.IsDepositWhenStatusSubmittedEnabled);
		}
	}
}
