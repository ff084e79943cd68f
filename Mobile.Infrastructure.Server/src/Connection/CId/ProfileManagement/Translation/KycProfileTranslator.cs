/*
 * Converts KYC profiles field by field between the server's protobuf message and the domain model,
 * in both directions. Each questionnaire answer goes through its own injected translator, and the
 * birth date goes through the profile date serializer. Gaps in incoming data are filled from the
 * default values provider. Reading is async only because the country may have to come from the
 * user-country provider when the repository cannot match the message's alpha-2 code. Writing is
 * synchronous and sends the country back as that alpha-2 code.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    using System.Threading.Tasks;

    using Core.Container.Attributes;
    using Core.Protobuf.CId.Messages;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Time;

    using Domain.Repositories.Countries;

    using Infrastructure.Server.ProfileManagement;
    using Infrastructure.Server.ProfileManagement.Translation;
    using Infrastructure.Server.ProfileManagement.Translation.Extensions;

    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.CId.Geo;
    using Mobile.Domain.CId.ProfileManagement;
    using Mobile.Domain.Extensions;
    using Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues;

    /// <summary>
    /// Registered as one shared instance under the ProfileManagement name. It keeps no mutable
    /// state of its own, only the readonly dependencies set in the constructor, so each call works
    /// from its arguments and those services alone.
    /// </summary>
    [Export(InstanceKind.Singleton, "ProfileManagement", typeof(IKycProfileTranslator))]
    public class KycProfileTranslator : IKycProfileTranslator
    {
        private readonly IAmountOfForexTradesLast12MonthsTranslator _amountOfForexTradesLast12MonthsTranslator;
        private readonly IAmountOfTradesQuestionTranslator _amountOfTradesQuestionTranslator;
        private readonly IAnnualIncomeTranslator _annualIncomeTranslator;
        private readonly IAreDerivativeProductsSuitableTranslator _areDerivativeProductsSuitableTranslator;
        /// <summary>
        /// First step of country resolution in DetectCountryAsync, keyed by the message's alpha-2
        /// code.
        /// </summary>
        private readonly ICountryRepository _countryRepository;
        private readonly ICryptoExchangeQuestionTranslator _cryptoExchangeQuestionTranslator;
        private readonly ICryptoExperienceTranslator _cryptoExperienceTranslator;
        private readonly ICryptoUnitQuestionTranslator _cryptoUnitQuestionTranslator;
        private readonly IDefaultKycProfileValuesProvider _defaultKycValuesProvider;
        private readonly IEmploymentAreaTranslator _employmentAreaTranslator;
        private readonly IEmploymentStatusTranslator _employmentStatusTranslator;
        private readonly IExpectedDepositQuestionTranslator _expectedDepositQuestionTranslator;
        private readonly IFinancialCommitmentsQuestionTranslator _financialCommitmentsQuestionTranslator;
        private readonly IFinancialInstrumentExperienceTranslator _financialInstrumentExperienceTranslator;
        private readonly IForexExperienceInYearsTranslator _forexExperienceInYearsTranslator;
        private readonly IHoldInvestmentQuestionTranslator _holdInvestmentQuestionTranslator;
        private readonly ILevelOfEducationTranslator _levelOfEducationTranslator;
        private readonly ILeverageQuestionTranslator _leverageQuestionTranslator;
        private readonly IMarginQuestionTranslator _marginQuestionTranslator;
        private readonly IMaritalStatusQuestionTranslator _maritalStatusQuestionTranslator;
        private readonly IMaximumVolumeQuestionTranslator _maximumVolumeQuestionTranslator;
        private readonly IPeriodOfExecutionQuestionTranslator _periodOfExecutionQuestionTranslator;
        private readonly IProfileDateSerializer _profileDateSerializer;
        private readonly IRelevantEducationQuestionTranslator _relevantEducationQuestionTranslator;
        private readonly IRiskLosingQuestionTranslator _riskLosingQuestionTranslator;
        /// <summary>
        /// Maps the domain StopOutQuestion to and from the message field named SOQuestion.
        /// </summary>
        private readonly IStopOutQuestionTranslator _stopOutQuestionTranslator;
        private readonly ITotalEstimatedNetWorthTranslator _totalEstimatedNetWorthTranslator;
        private readonly ITradingPurposeQuestionTranslator _tradingPurposeQuestionTranslator;
        /// <summary>
        /// Second country source, awaited only when the repository returns no country.
        /// </summary>
        private readonly IUserCountryProvider _userCountryProvider;

        /// <summary>
        /// Only stores its dependencies, with no null checks, so a missing one shows up as a
        /// NullReferenceException when a conversion first calls it; fallback-only services fail
        /// only when a fallback is taken.
        /// </summary>
        public KycProfileTranslator(
            ICountryRepository countryRepository,
            IProfileDateSerializer profileDateSerializer,
            IDefaultKycProfileValuesProvider defaultKycValuesProvider,
            ILevelOfEducationTranslator levelOfEducationTranslator,
            IEmploymentAreaTranslator employmentAreaTranslator,
            IAmountOfForexTradesLast12MonthsTranslator amountOfForexTradesLast12MonthsTranslator,
            IAreDerivativeProductsSuitableTranslator areDerivativeProductsSuitableTranslator,
            ICryptoExchangeQuestionTranslator cryptoExchangeQuestionTranslator,
            ICryptoExperienceTranslator cryptoExperienceTranslator,
            ICryptoUnitQuestionTranslator cryptoUnitQuestionTranslator,
            IFinancialInstrumentExperienceTranslator financialInstrumentExperienceTranslator,
            IForexExperienceInYearsTranslator forexExperienceInYearsTranslator,
            ILeverageQuestionTranslator leverageQuestionTranslator,
            IMarginQuestionTranslator marginQuestionTranslator,
            IStopOutQuestionTranslator stopOutQuestionTranslator,
            IUserCountryProvider userCountryProvider,
            IMaritalStatusQuestionTranslator maritalStatusQuestionTranslator,
            IAmountOfTradesQuestionTranslator amountOfTradesQuestionTranslator,
            IPeriodOfExecutionQuestionTranslator periodOfExecutionQuestionTranslator,
            IRelevantEducationQuestionTranslator relevantEducationQuestionTranslator,
            IMaximumVolumeQuestionTranslator maximumVolumeQuestionTranslator,
            IExpectedDepositQuestionTranslator expectedDepositQuestionTranslator,
            IFinancialCommitmentsQuestionTranslator financialCommitmentsQuestionTranslator,
            ITradingPurposeQuestionTranslator tradingPurposeQuestionTranslator,
            IRiskLosingQuestionTranslator riskLosingQuestionTranslator,
            IHoldInvestmentQuestionTranslator holdInvestmentQuestionTranslator,
            IEmploymentStatusTranslator employmentStatusTranslator,
            ITotalEstimatedNetWorthTranslator totalEstimatedNetWorthTranslator,
            IAnnualIncomeTranslator annualIncomeTranslator)
        {
            _countryRepository = countryRepository;
            _profileDateSerializer = profileDateSerializer;
            _defaultKycValuesProvider = defaultKycValuesProvider;
            _levelOfEducationTranslator = levelOfEducationTranslator;
            _employmentAreaTranslator = employmentAreaTranslator;
            _amountOfForexTradesLast12MonthsTranslator = amountOfForexTradesLast12MonthsTranslator;
            _areDerivativeProductsSuitableTranslator = areDerivativeProductsSuitableTranslator;
            _cryptoExchangeQuestionTranslator = cryptoExchangeQuestionTranslator;
            _cryptoExperienceTranslator = cryptoExperienceTranslator;
            _cryptoUnitQuestionTranslator = cryptoUnitQuestionTranslator;
            _financialInstrumentExperienceTranslator = financialInstrumentExperienceTranslator;
            _forexExperienceInYearsTranslator = forexExperienceInYearsTranslator;
            _leverageQuestionTranslator = leverageQuestionTranslator;
            _marginQuestionTranslator = marginQuestionTranslator;
            _stopOutQuestionTranslator = stopOutQuestionTranslator;
            _userCountryProvider = userCountryProvider;
            _maritalStatusQuestionTranslator = maritalStatusQuestionTranslator;
            _amountOfTradesQuestionTranslator = amountOfTradesQuestionTranslator;
            _periodOfExecutionQuestionTranslator = periodOfExecutionQuestionTranslator;
            _relevantEducationQuestionTranslator = relevantEducationQuestionTranslator;
            _maximumVolumeQuestionTranslator = maximumVolumeQuestionTranslator;
            _expectedDepositQuestionTranslator = expectedDepositQuestionTranslator;
            _financialCommitmentsQuestionTranslator = financialCommitmentsQuestionTranslator;
            _tradingPurposeQuestionTranslator = tradingPurposeQuestionTranslator;
            _riskLosingQuestionTranslator = riskLosingQuestionTranslator;
            _holdInvestmentQuestionTranslator = holdInvestmentQuestionTranslator;
            _employmentStatusTranslator = employmentStatusTranslator;
            _totalEstimatedNetWorthTranslator = totalEstimatedNetWorthTranslator;
            _annualIncomeTranslator = annualIncomeTranslator;
        }

        /// <summary>
        /// Fills every field except Country in a single initializer. Plain text fields such as
        /// names, address, phone, tax code, zip and region are copied as they are. Enum-like
        /// answers go through their translators, while SourceOfIncome and Status use extension
        /// conversions instead of injected translators.
        /// </summary>
        public async Task<IKycProfile> ToDomainAsync(ProtoCIDPellaroKyc proto, IPublicCancellationToken cancellationToken)
        {
            // Three fields have fallbacks. DateOfBirth takes the provider's date when
            // TryDeserialize returns null. Email takes the logged-in user's email when
            // proto.Email.IsNullOrEmpty() is true. IsUsCitizenForTaxPurpose takes the provider's
            // value (false in DefaultKycProfileValuesProvider) when
            // ShouldSerializeIsUsCitizenForTaxPurpose reports the field unset. The skip timestamp
            // helper gets the raw milliseconds together with that same kind of set flag, so it can
            // tell an unset field from a zero value.
            var kycProfile = new KycProfile
            {
                AmountOfForexTradesLast12Months = _amountOfForexTradesLast12MonthsTranslator.ToDomain(
                    proto.AmountOfForexTradesLast12Months),
                AnnualIncome = _annualIncomeTranslator.ToDomain(proto.AnnualIncome),
                AreDerivativeProductsSuitable = _areDerivativeProductsSuitableTranslator.ToDomain(
                    proto.AreDerivativeProductsSuitable),
                City = proto.City,
                DateOfBirth = _profileDateSerializer.TryDeserialize(proto.DateOfBirth)
                              ?? _defaultKycValuesProvider.DateOfBirth,
                Email = proto.Email.IsNullOrEmpty() ? _defaultKycValuesProvider.DefaultEmail : proto.Email,
                EmploymentArea = _employmentAreaTranslator.ToDomain(proto.EmploymentArea),
                EmploymentStatus = _employmentStatusTranslator.ToDomain(proto.EmploymentStatus),
                FirstName = proto.FirstName,
                ForexExperienceInYears = _forexExperienceInYearsTranslator.ToDomain(proto.ForexExperienceInYears),
                IsUsCitizenForTaxPurpose = proto.ShouldSerializeIsUsCitizenForTaxPurpose()
                                               ? proto.IsUsCitizenForTaxPurpose.ToNullableBoolean()
                                               : _defaultKycValuesProvider.IsUsCitizenForTaxPurpose,
                LevelOfEducation = _levelOfEducationTranslator.ToDomain(proto.LevelOfEducation),
                Phone = proto.Phone,
                SourceOfIncome = proto.SourceOfIncome.ToDomain(),
                Status = proto.Status.ToDomain(),
                StreetAddress = proto.StreetAddress,
                Surname = proto.Surname,
                TotalEstimatedNetWorth = _totalEstimatedNetWorthTranslator.ToDomain(proto.TotalEstimatedNetWorth),
                UsTaxCode = proto.UsTaxCode,
                Zip = proto.Zip,
                UserAgreement = proto.UserAgreement,
                SkipDocumentsIsAvailable = proto.SkipDocumentsIsAvailable,
                SkipKycDocumentsTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(
                    proto.SkipKYCDocumentsTimestamp,
                    proto.ShouldSerializeSkipKYCDocumentsTimestamp()),
                CryptoExchangeQuestion = _cryptoExchangeQuestionTranslator.ToDomain(proto.CryptoExchangeQuestion),
                CryptoExperience = _cryptoExperienceTranslator.ToDomain(proto.CryptoExperience),
                CryptoUnitQuestion = _cryptoUnitQuestionTranslator.ToDomain(proto.CryptoUnitQuestion),
                FinancialInstrumentExperience = _financialInstrumentExperienceTranslator.ToDomain(
                    proto.FinancialInstrumentExperience),
                LeverageQuestion = _leverageQuestionTranslator.ToDomain(proto.LeverageQuestion),
                MarginQuestion = _marginQuestionTranslator.ToDomain(proto.MarginQuestion),
                StopOutQuestion = _stopOutQuestionTranslator.ToDomain(proto.SOQuestion),
                MaritalStatusQuestion = _maritalStatusQuestionTranslator.ToDomain(proto.MaritalStatusQuestion),
                AmountOfTradesQuestion = _amountOfTradesQuestionTranslator.ToDomain(proto.AmountOfTradesQuestion),
                PeriodOfExecutionQuestion = _periodOfExecutionQuestionTranslator.ToDomain(proto.PeriodOfExecutionQuestion),
                RelevantEducationQuestion = _relevantEducationQuestionTranslator.ToDomain(proto.RelevantEducationQuestion),
                MaximumVolumeQuestion = _maximumVolumeQuestionTranslator.ToDomain(proto.MaximumVolumeQuestion),
                ExpectedDepositQuestion = _expectedDepositQuestionTranslator.ToDomain(proto.ExpectedDepositQuestion),
                FinancialCommitmentsQuestion = _financialCommitmentsQuestionTranslator.ToDomain(proto.FinancialCommitmentsQuestion),
                TradingPurposeQuestion = _tradingPurposeQuestionTranslator.ToDomain(proto.TradingPurposeQuestion),
                RiskLosingQuestion = _riskLosingQuestionTranslator.ToDomain(proto.RiskLosingQuestion),
                HoldInvestmentQuestion = _holdInvestmentQuestionTranslator.ToDomain(proto.HoldInvestmentQuestion),
                RegionId = proto.RegionId
            };

            // Country is resolved last, after all other fields are filled; if this await throws or
            // is cancelled, the built profile is discarded and nothing is returned.
            kycProfile.Country = await DetectCountryAsync(proto, cancellationToken);
            return kycProfile;
        }

        public ProtoCIDPellaroKyc ToProto(KycProfile kycProfile)
        {
            var kycProto = new ProtoCIDPellaroKyc
            {
                Email = kycProfile.Email,
                AmountOfForexTradesLast12Months =
                    _amountOfForexTradesLast12MonthsTranslator.ToProto(kycProfile.AmountOfForexTradesLast12Months),
                FirstName = kycProfile.FirstName,
                Surname = kycProfile.Surname,
                DateOfBirth = kycProfile.DateOfBirth != null
                                  ? _profileDateSerializer.Serialize(kycProfile.DateOfBirth.Value)
                                  : null,
                StreetAddress = kycProfile.StreetAddress,
                City = kycProfile.City,
                Country = kycProfile.Country?.Alpha2,
                Phone = kycProfile.Phone,
                Zip = kycProfile.Zip,
                UsTaxCode = kycProfile.UsTaxCode,
                UserAgreement = kycProfile.UserAgreement,
                AnnualIncome = _annualIncomeTranslator.ToProto(kycProfile.AnnualIncome),
                ForexExperienceInYears = _forexExperienceInYearsTranslator.ToProto(kycProfile.ForexExperienceInYears),
                IsUsCitizenForTaxPurpose = kycProfile.IsUsCitizenForTaxPurpose.ToProtoCommonAnswers(),
                LevelOfEducation = _levelOfEducationTranslator.ToProto(kycProfile.LevelOfEducation),
                TotalEstimatedNetWorth = _totalEstimatedNetWorthTranslator.ToProto(kycProfile.TotalEstimatedNetWorth),
                EmploymentStatus = _employmentStatusTranslator.ToProto(kycProfile.EmploymentStatus),
                AreDerivativeProductsSuitable = _areDerivativeProductsSuitableTranslator.ToProto(
                    kycProfile.AreDerivativeProductsSuitable),
                SourceOfIncome = kycProfile.SourceOfIncome.ToProto(),
                EmploymentArea = _employmentAreaTranslator.ToProto(kycProfile.EmploymentArea),
                SkipDocumentsIsAvailable = kycProfile.SkipDocumentsIsAvailable,
                CryptoExchangeQuestion = _cryptoExchangeQuestionTranslator.ToProto(kycProfile.CryptoExchangeQuestion),
                CryptoExperience = _cryptoExperienceTranslator.ToProto(kycProfile.CryptoExperience),
                CryptoUnitQuestion = _cryptoUnitQuestionTranslator.ToProto(kycProfile.CryptoUnitQuestion),
                FinancialInstrumentExperience = _financialInstrumentExperienceTranslator.ToProto(
                    kycProfile.FinancialInstrumentExperience),
                LeverageQuestion = _leverageQuestionTranslator.ToProto(kycProfile.LeverageQuestion),
                MarginQuestion = _marginQuestionTranslator.ToProto(kycProfile.MarginQuestion),
                SOQuestion = _stopOutQuestionTranslator.ToProto(kycProfile.StopOutQuestion),
                MaritalStatusQuestion = _maritalStatusQuestionTranslator.ToProto(kycProfile.MaritalStatusQuestion),
                AmountOfTradesQuestion = _amountOfTradesQuestionTranslator.ToProto(kycProfile.AmountOfTradesQuestion),
                PeriodOfExecutionQuestion = _periodOfExecutionQuestionTranslator.ToProto(kycProfile.PeriodOfExecutionQuestion),
                RelevantEducationQuestion = _relevantEducationQuestionTranslator.ToProto(kycProfile.RelevantEducationQuestion),
                MaximumVolumeQuestion = _maximumVolumeQuestionTranslator.ToProto(kycProfile.MaximumVolumeQuestion),
                ExpectedDepositQuestion = _expectedDepositQuestionTranslator.ToProto(kycProfile.ExpectedDepositQuestion),
                FinancialCommitmentsQuestion = _financialCommitmentsQuestionTranslator.ToProto(kycProfile.FinancialCommitmentsQuestion),
                TradingPurposeQuestion = _tradingPurposeQuestionTranslator.ToProto(kycProfile.TradingPurposeQuestion),
                RiskLosingQuestion = _riskLosingQuestionTranslator.ToProto(kycProfile.RiskLosingQuestion),
                HoldInvestmentQuestion = _holdInvestmentQuestionTranslator.ToProto(kycProfile.HoldInvestmentQuestion),
                RegionId = kycProfile.RegionId
            };

            // The timestamp is only assigned when the profile has one, so a profile without it
            // leaves the message's default in place instead of converting a missing value.
            if (kycProfile.SkipKycDocumentsTimestamp != null)
            {
                kycProto.SkipKYCDocumentsTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(
                    kycProfile.SkipKycDocumentsTimestamp.Value);
            }

            return kycProto;
        }

        /// <summary>
        /// Resolves the country in two steps: a repository lookup by the message's code, then, only
        /// if that returns null, the country held by the user-country provider.
        /// </summary>
        private async Task<ICountry> DetectCountryAsync(ProtoCIDPellaroKyc proto, IPublicCancellationToken cancellationToken)
        {
            // proto.Country carries the alpha-2 code that ToProto writes from Country.Alpha2.
            var country = _countryRepository.GetCountryByAlpha2(proto.Country);

            if (country != null)
            {
                return country;
            }

            // The provider has to be ready before its Country is read, so the await comes first,
            // and the caller's cancellation token is passed through to this wait.
            await _userCountryProvider.ReadyAsync(cancellationToken);
            return _userCountryProvider.Country;
        }
    }
}
