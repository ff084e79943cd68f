/*
 * Presents the KYC profile held by an IKycProfileRepository under the IKycProfile interface,
 * exported for injection. The constructor reads the repository's profile once and keeps it. After
 * that, every property getter and setter and the add and remove of the Updated event go straight
 * to that profile object. Reads therefore reflect the profile's current values, and writes land in
 * it at once, with no buffering, validation or conversion in between. The repository must already
 * hold its profile when this object is built.
 */
namespace Mobile.Domain.CId.ProfileManagement
{
	using System;
	using Core.Container.Attributes;
	using Domain.Repositories.Countries;
	using Mobile.Domain.ProfileManagement;
	using Mobile.Domain.ProfileManagement.EnumWrappers;
	
	/// <summary>
	/// Forwarder of data fill info from repository
	/// </summary>
	[Export(typeof(IKycProfile))]
	[Obsolete("Use repository")]
	public sealed class KycProfileProvider : IKycProfile
	{
		/// <summary>
		/// The profile is read from the repository once, when this is constructed. If the
		/// repository later swaps its KycProfile instance, this forwarder keeps using the old one.
		/// </summary>
		private readonly IKycProfile _kycProfileImplementation;
		
		/// <summary>
		/// Marked obsolete in favour of the repository. Every member below only reads or writes
		/// through to the captured profile and holds no state of its own.
		/// </summary>
		public KycProfileProvider(IKycProfileRepository kycProfileImplementation)
		{
			// Nothing checks for null here. If the repository's KycProfile is null at this point,
			// every later property read, write or event subscription on this forwarder throws
			// NullReferenceException.
			_kycProfileImplementation = kycProfileImplementation.KycProfile;
		}
		
		/// <summary>
		/// Nullable, so an unanswered value stays null through both the getter and the setter. It
		/// is not turned into false.
		/// </summary>
		public bool? IsUsCitizenForTaxPurpose
		{
			get => _kycProfileImplementation.IsUsCitizenForTaxPurpose;
			// Each setter writes straight into the repository's profile. Anyone holding that
			// profile sees the change, and so does this forwarder.
			set => _kycProfileImplementation.IsUsCitizenForTaxPurpose = value;
		}
		
		/// <summary>
		/// From here down to HoldInvestmentQuestion, the getters hand back the same object
		/// reference the profile returns, with no copy or wrapper. The setters store the caller's
		/// object as given.
		/// </summary>
		public ILevelOfEducation LevelOfEducation
		{
			get => _kycProfileImplementation.LevelOfEducation;
			set => _kycProfileImplementation.LevelOfEducation = value;
		}
		
		public IAnnualIncome AnnualIncome
		{
			get => _kycProfileImplementation.AnnualIncome;
			set => _kycProfileImplementation.AnnualIncome = value;
		}
		
		/// <summary>
		/// Nullable like IsUsCitizenForTaxPurpose, so null is passed through unchanged in both
		/// directions.
		/// </summary>
		public Mobile.Domain.ProfileManagement.Enums.SourceOfIncome? SourceOfIncome
		{
			get => _kycProfileImplementation.SourceOfIncome;
			set => _kycProfileImplementation.SourceOfIncome = value;
		}
		
		public ITotalEstimatedNetWorth TotalEstimatedNetWorth
		{
			get => _kycProfileImplementation.TotalEstimatedNetWorth;
			set => _kycProfileImplementation.TotalEstimatedNetWorth = value;
		}
		
		public IEmploymentStatus EmploymentStatus
		{
			get => _kycProfileImplementation.EmploymentStatus;
			set => _kycProfileImplementation.EmploymentStatus = value;
		}
		
		public IEmploymentArea EmploymentArea
		{
			get => _kycProfileImplementation.EmploymentArea;
			set => _kycProfileImplementation.EmploymentArea = value;
		}
		
		public IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months
		{
			get => _kycProfileImplementation.AmountOfForexTradesLast12Months;
			set => _kycProfileImplementation.AmountOfForexTradesLast12Months = value;
		}
		
		public IAreDerivativeProductsSuitable AreDerivativeProductsSuitable
		{
			get => _kycProfileImplementation.AreDerivativeProductsSuitable;
			set => _kycProfileImplementation.AreDerivativeProductsSuitable = value;
		}
		
		public IForexExperienceInYears ForexExperienceInYears
		{
			get => _kycProfileImplementation.ForexExperienceInYears;
			set => _kycProfileImplementation.ForexExperienceInYears = value;
		}
		
		public IFinancialInstrumentExperience FinancialInstrumentExperience
		{
			get => _kycProfileImplementation.FinancialInstrumentExperience;
			set => _kycProfileImplementation.FinancialInstrumentExperience = value;
		}
		
		public IMarginQuestion MarginQuestion
		{
			get => _kycProfileImplementation.MarginQuestion;
			set => _kycProfileImplementation.MarginQuestion = value;
		}
		
		public IStopOutQuestion StopOutQuestion
		{
			get => _kycProfileImplementation.StopOutQuestion;
			set => _kycProfileImplementation.StopOutQuestion = value;
		}
		
		public ILeverageQuestion LeverageQuestion
		{
			get => _kycProfileImplementation.LeverageQuestion;
			set => _kycProfileImplementation.LeverageQuestion = value;
		}
		
		public ICryptoExperience CryptoExperience
		{
			get => _kycProfileImplementation.CryptoExperience;
			set => _kycProfileImplementation.CryptoExperience = value;
		}
		
		public ICryptoExchangeQuestion CryptoExchangeQuestion
		{
			get => _kycProfileImplementation.CryptoExchangeQuestion;
			set => _kycProfileImplementation.CryptoExchangeQuestion = value;
		}
		
		public ICryptoUnitQuestion CryptoUnitQuestion
		{
			get => _kycProfileImplementation.CryptoUnitQuestion;
			set => _kycProfileImplementation.CryptoUnitQuestion = value;
		}
		
		public IMaritalStatusQuestion MaritalStatusQuestion
		{
			get => _kycProfileImplementation.MaritalStatusQuestion;
			set => _kycProfileImplementation.MaritalStatusQuestion = value;
		}
		
		public IAmountOfTradesQuestion AmountOfTradesQuestion
		{
			get => _kycProfileImplementation.AmountOfTradesQuestion;
			set => _kycProfileImplementation.AmountOfTradesQuestion = value;
		}
		
		public IPeriodOfExecutionQuestion PeriodOfExecutionQuestion
		{
			get => _kycProfileImplementation.PeriodOfExecutionQuestion;
			set => _kycProfileImplementation.PeriodOfExecutionQuestion = value;
		}
		
		public IRelevantEducationQuestion RelevantEducationQuestion
		{
			get => _kycProfileImplementation.RelevantEducationQuestion;
			set => _kycProfileImplementation.RelevantEducationQuestion = value;
		}
		
		public IMaximumVolumeQuestion MaximumVolumeQuestion
		{
			get => _kycProfileImplementation.MaximumVolumeQuestion;
			set => _kycProfileImplementation.MaximumVolumeQuestion = value;
		}
		
		public IExpectedDepositQuestion ExpectedDepositQuestion
		{
			get => _kycProfileImplementation.ExpectedDepositQuestion;
			set => _kycProfileImplementation.ExpectedDepositQuestion = value;
		}
		
		public IFinancialCommitmentsQuestion FinancialCommitmentsQuestion
		{
			get => _kycProfileImplementation.FinancialCommitmentsQuestion;
			set => _kycProfileImplementation.FinancialCommitmentsQuestion = value;
		}
		
		public ITradingPurposeQuestion TradingPurposeQuestion
		{
			get => _kycProfileImplementation.TradingPurposeQuestion;
			set => _kycProfileImplementation.TradingPurposeQuestion = value;
		}
		
		public IRiskLosingQuestion RiskLosingQuestion
		{
			get => _kycProfileImplementation.RiskLosingQuestion;
			set => _kycProfileImplementation.RiskLosingQuestion = value;
		}
		
		public IHoldInvestmentQuestion HoldInvestmentQuestion
		{
			get => _kycProfileImplementation.HoldInvestmentQuestion;
			set => _kycProfileImplementation.HoldInvestmentQuestion = value;
		}
		
		/// <summary>
		/// Text fields such as this one are forwarded without trimming, length checks or format
		/// checks, so null and empty strings reach the profile exactly as given.
		/// </summary>
		public string City
		{
			get => _kycProfileImplementation.City;
			set => _kycProfileImplementation.City = value;
		}
		
		/// <summary>
		/// The country object is stored by reference. This forwarder does not look it up or check
		/// it against the countries repository.
		/// </summary>
		public ICountry Country
		{
			get => _kycProfileImplementation.Country;
			set => _kycProfileImplementation.Country = value;
		}
		
		/// <summary>
		/// No range check is done. Any DateTime, including a future one, is written through as
		/// given.
		/// </summary>
		public DateTime? DateOfBirth
		{
			get => _kycProfileImplementation.DateOfBirth;
			set => _kycProfileImplementation.DateOfBirth = value;
		}
		
		public string Email
		{
			get => _kycProfileImplementation.Email;
			set => _kycProfileImplementation.Email = value;
		}
		
		public string FirstName
		{
			get => _kycProfileImplementation.FirstName;
			set => _kycProfileImplementation.FirstName = value;
		}
		
		public string Phone
		{
			get => _kycProfileImplementation.Phone;
			set => _kycProfileImplementation.Phone = value;
		}
		
		/// <summary>
		/// Status has no setter here. It can only change inside the underlying profile.
		/// </summary>
		public Mobile.Domain.ProfileManagement.Enums.Status Status => _kycProfileImplementation.Status;
		
		public string StreetAddress
		{
			get => _kycProfileImplementation.StreetAddress;
			set => _kycProfileImplementation.StreetAddress = value;
		}
		
		public string Surname
		{
			get => _kycProfileImplementation.Surname;
			set => _kycProfileImplementation.Surname = value;
		}
		
		public bool UserAgreement
		{
			get => _kycProfileImplementation.UserAgreement;
			set => _kycProfileImplementation.UserAgreement = value;
		}
		
		public string Zip
		{
			get => _kycProfileImplementation.Zip;
			set => _kycProfileImplementation.Zip = value;
		}

		/// <summary>
		/// UsTaxCode and IsUsCitizenForTaxPurpose are set independently here. Setting one neither
		/// clears nor requires the other in this forwarder.
		/// </summary>
		public string UsTaxCode
		{
			get => _kycProfileImplementation.UsTaxCode;
			set => _kycProfileImplementation.UsTaxCode = value;
		}

		public bool SkipDocumentsIsAvailable
		{
			get => _kycProfileImplementation.SkipDocumentsIsAvailable;
			set => _kycProfileImplementation.SkipDocumentsIsAvailable = value;
		}

		/// <summary>
		/// SkipDocumentsIsAvailable and this timestamp are forwarded separately, so changing one
		/// through this forwarder leaves the other as it was.
		/// </summary>
		public DateTime? SkipKycDocumentsTimestamp
		{
			get =>_kycProfileImplementation.SkipKycDocumentsTimestamp;
			set =>_kycProfileImplementation.SkipKycDocumentsTimestamp = value;
		}
		
		/// <summary>
		/// Any long value, including zero or a negative number, is passed on unchecked.
		/// </summary>
		public long RegionId
		{
			get => _kycProfileImplementation.RegionId;
			set => _kycProfileImplementation.RegionId = value;
		}
		
		/// <summary>
		/// Handlers are attached to the underlying profile's event, not stored here. They fire
		/// whenever that profile raises Updated, including after changes made without this
		/// forwarder. They must be removed with the same delegate, or they stay attached to the
		/// profile.
		/// </summary>
		public event Action Updated
		{
			// The profile is fixed at construction, so a handler added here stays tied to that
			// same profile object even if the repository later holds a different one.
			add => _kycProfileImplementation.Updated += value;
			remove => _kycProfileImplementation.Updated -= value;
		}
	}
}
