/*
 * Publishes the KYC form sections as observable item collections: a fixed list of personal-details
 * fields, a questionnaire list and a final list of document steps. The last two depend on
 * per-country flags in the KYC GUI settings. They are rebuilt once at construction and again
 * whenever the settings provider signals Ready. Each rebuild waits asynchronously for the
 * settings, then clears and refills both collections. A newer rebuild cancels the wait of an older
 * one, and Dispose cancels any wait still pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Kyc;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Kyc
{
	[Export(typeof(IKycPropertiesRepository))]
	public class KycPropertiesRepository : IKycPropertiesRepository
	{
		/// <summary>
		/// Created for the main thread; outside code reaches these collections only through the
		/// IRepositoryItems properties below.
		/// </summary>
		private readonly RepositoryItemsCollection<KycDetailsSectionsProperty> _kycDetailsSectionProperties
			= new RepositoryItemsCollection<KycDetailsSectionsProperty>(ThreadKind.MainThread);

		private readonly RepositoryItemsCollection<KycFinalSectionProperty> _kycFinalSectionProperties =
			new RepositoryItemsCollection<KycFinalSectionProperty>(ThreadKind.MainThread);

		private readonly Core.Tools.Cancellation.IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly RepositoryItemsCollection<KycQuestionnaireSectionProperty> _profileManagementQuestionnaireSectionProperties
			= new RepositoryItemsCollection<KycQuestionnaireSectionProperty>(ThreadKind.MainThread);

		private readonly IKycSettingsProvider _settingsProvider;

		/// <summary>
		/// Token of the latest settings wait; it is replaced on each rebuild so that an earlier
		/// rebuild is cancelled rather than finishing after a newer one.
		/// </summary>
		private IPrivateCancellationToken _cancellationToken;

		public KycPropertiesRepository(
			IKycSettingsProvider settingsProvider,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			// Details fields do not depend on settings, so they are filled once here; the field
			// initializers have already created the collection.
			_kycDetailsSectionProperties.AddRange(GetKycDetailsProperties());
			_settingsProvider = settingsProvider;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;

			// Subscribing before the first attempt means a later Ready starts another rebuild,
			// which cancels the attempt below if it is still waiting.
			_settingsProvider.Ready += SettingsProviderOnReady;

			TryUpdateProperties();
		}

		public IRepositoryItems<KycQuestionnaireSectionProperty> QuestionnaireSectionProperties =>
			_profileManagementQuestionnaireSectionProperties;
		public IRepositoryItems<KycFinalSectionProperty> FinalSectionProperties => _kycFinalSectionProperties;
		public IRepositoryItems<KycDetailsSectionsProperty> DetailsSectionProperties => _kycDetailsSectionProperties;

		/// <summary>
		/// Yields document steps in a fixed order (ID or passport, proof of address, additional
		/// documents), each only when its per-country flag is on. With all three flags off it
		/// yields nothing.
		/// </summary>
		public IEnumerable<KycFinalSectionProperty> GetKycFinalSectionDocumentsProperties(KycGuiSettings kycGuiSettings)
		{
			if (kycGuiSettings.KycPerCountrySettingsSection.IsIDOrPassportEnabled)
				yield return KycFinalSectionProperty.IdDocument;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsProofOfAddressEnabled)
				yield return KycFinalSectionProperty.AddressDocument;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsAdditionalDocumentsEnabled)
				yield return KycFinalSectionProperty.AdditionalDocument;
		}

		private static IEnumerable<KycDetailsSectionsProperty> GetKycDetailsProperties()
		{
			yield return KycDetailsSectionsProperty.FirstName;
			yield return KycDetailsSectionsProperty.LastName;
			yield return KycDetailsSectionsProperty.DateOfBirth;
			yield return KycDetailsSectionsProperty.Country;
			yield return KycDetailsSectionsProperty.Phone;
			yield return KycDetailsSectionsProperty.StreetAddress;
			yield return KycDetailsSectionsProperty.City;
			yield return KycDetailsSectionsProperty.Zip;
		}

		private void SettingsProviderOnReady()
		{
			TryUpdateProperties();
		}

		/// <summary>
		/// Declared async void, so the constructor and the Ready handler start it without awaiting.
		/// Cancelling the previous token first makes an earlier call still waiting end in the
		/// swallowed OperationCanceledException, without touching the collections. Other exceptions
		/// are not caught.
		/// </summary>
		private async void TryUpdateProperties()
		{
			try
			{
				_cancellationToken?.Cancel();
				_cancellationToken = _privateCancellationTokenFactory.Create();
				var settings = await GetKycSettings(_cancellationToken.PublicToken);
				UpdateQuestionnaireSectionProperties(settings);
				UpdateFinalSectionProperties(settings);
			}
			catch (OperationCanceledException)
			{ }
		}

		private void UpdateQuestionnaireSectionProperties(KycGuiSettings settings)
		{
			// Sorting by enum value makes the questionnaire order follow the declaration order of
			// KycQuestionnaireSectionProperty, not the order of the yields below.
			var items = GetProfileQuestionnaireProperties(settings).OrderBy(x => x);
			// Clear followed by AddRange replaces the whole set, so a flag switched off in new
			// settings drops its entry.
			_profileManagementQuestionnaireSectionProperties.Clear();
			_profileManagementQuestionnaireSectionProperties.AddRange(items);
		}

		private void UpdateFinalSectionProperties(KycGuiSettings settings)
		{
			var items = GetFinalSectionProperties(settings).ToArray();
			_kycFinalSectionProperties.Clear();
			_kycFinalSectionProperties.AddRange(items);
		}

		private async Task<KycGuiSettings> GetKycSettings(IPublicCancellationToken cancellationToken)
		{
			// Settings are read only after ReadyAsync has completed for the given token.
			await _settingsProvider.ReadyAsync(cancellationToken);
			return _settingsProvider.Settings;
		}

		/// <summary>
		/// The final steps are the enabled document steps followed by UserAgreement, which is
		/// always present and always last. For example, with only proof of address enabled the list
		/// is AddressDocument, then UserAgreement.
		/// </summary>
		private IEnumerable<KycFinalSectionProperty> GetFinalSectionProperties(KycGuiSettings kycGuiSettings)
		{
			foreach (var property in GetKycFinalSectionDocumentsProperties(kycGuiSettings))
			{
				yield return property;
			}
			yield return KycFinalSectionProperty.UserAgreement;
		}

		/// <summary>
		/// US tax citizenship is always asked. Every other question is included only when its
		/// per-country flag is on, so with every flag off the section has that single entry.
		/// </summary>
		private IEnumerable<KycQuestionnaireSectionProperty> GetProfileQuestionnaireProperties(KycGuiSettings kycGuiSettings)
		{
			yield return KycQuestionnaireSectionProperty.IsUsCitizenForTaxPurpose;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsLevelOfEducationEnabled)
				yield return KycQuestionnaireSectionProperty.LevelOfEducation;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsAnnualIncomeEnabled)
				yield return KycQuestionnaireSectionProperty.AnnualIncome;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsSourceOfIncomeEnabled)
				yield return KycQuestionnaireSectionProperty.SourceOfIncome;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsTotalEstimatedNetWorthEnabled)
				yield return KycQuestionnaireSectionProperty.TotalEstimatedNetWorth;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsEmploymentStatusEnabled)
				yield return KycQuestionnaireSectionProperty.EmploymentStatus;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsEmploymentAreaEnabled)
				yield return KycQuestionnaireSectionProperty.EmploymentArea;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsMarginQuestionEnabled)
				yield return KycQuestionnaireSectionProperty.MarginQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsStopOutQuestionEnabled)
				yield return KycQuestionnaireSectionProperty.StopOutQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsLeverageQuestionEnabled)
				yield return KycQuestionnaireSectionProperty.LeverageQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsMaritalStatusEnabled)
				yield return KycQuestionnaireSectionProperty.MaritalStatusQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsAmountOfTradesEnabled)
				yield return KycQuestionnaireSectionProperty.AmountOfTradesQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsPeriodOfExecutionEnabled)
				yield return KycQuestionnaireSectionProperty.PeriodOfExecutionQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsRelevantEducationEnabled)
				yield return KycQuestionnaireSectionProperty.RelevantEducationQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsMaximumVolumeEnabled)
				yield return KycQuestionnaireSectionProperty.MaximumVolumeQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsExpectedDepositEnabled)
				yield return KycQuestionnaireSectionProperty.ExpectedDepositQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsFinancialCommitmentsEnabled)
				yield return KycQuestionnaireSectionProperty.FinancialCommitmentsQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsTradingPurposeEnabled)
				yield return KycQuestionnaireSectionProperty.TradingPurposeQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsRiskLosingEnabled)
				yield return KycQuestionnaireSectionProperty.RiskLosingQuestion;

			if (kycGuiSettings.KycPerCountrySettingsSection.IsHoldInvestmentEnabled)
				yield return KycQuestionnaireSectionProperty.HoldInvestmentQuestion;
		}

		/// <summary>
		/// Unsubscribes from Ready and cancels any settings wait still pending, so a rebuild that
		/// is still waiting stops there.
		/// </summary>
		public void Dispose()
		{
			_settingsProvider.Ready -= SettingsProviderOnReady;
			_cancellationToken?.Cancel();
		}
	}
}
