/*
 * Holds one user's KYC profile: answers to questionnaire items, personal and address strings, a
 * required validity flag per item, a skip-documents option with its timestamp, and a repeated list
 * of documents. Nearly every field is marked required, so protobuf-net writes it even at its
 * default; only the strings, IsUsCitizenForTaxPurpose, SkipKYCDocumentsTimestamp and Documents can
 * be left off. Common-answer fields and the amount-of-trades question start as their not-specified
 * member instead of 0. ProtoCIDPellaroGetKycUserRes carries an instance as its Kyc field, and Log
 * hands every member to an IProtoLogBuilder.
 */
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    // The debugger text names every member except Documents, in the same alphabetical order Log
    // uses. A new member has to be added in both places to stay visible.
    [ProtoContract()]
    [DebuggerDisplay("AmountOfForexTradesLast12Months:{AmountOfForexTradesLast12Months};AmountOfForexTradesLast12MonthsValid:{AmountOfForexTradesLast12MonthsValid};AmountOfStocksTradesLast12MonthsValid:{AmountOfStocksTradesLast12MonthsValid};AmountOfTradesQuestion:{AmountOfTradesQuestion};AmountOfTradesValid:{AmountOfTradesValid};AnnualIncome:{AnnualIncome};AnnualIncomeValid:{AnnualIncomeValid};AreDerivativeProductsSuitable:{AreDerivativeProductsSuitable};AreDerivativeProductsSuitableValid:{AreDerivativeProductsSuitableValid};AverageValueSizePerTransactionValid:{AverageValueSizePerTransactionValid};City:{City};CityValid:{CityValid};Country:{Country};CountryValid:{CountryValid};CryptoExchangeQuestion:{CryptoExchangeQuestion};CryptoExchangeQuestionValid:{CryptoExchangeQuestionValid};CryptoExperience:{CryptoExperience};CryptoExperienceValid:{CryptoExperienceValid};CryptoUnitQuestion:{CryptoUnitQuestion};CryptoUnitQuestionValid:{CryptoUnitQuestionValid};DateOfBirth:{DateOfBirth};DateOfBirthValid:{DateOfBirthValid};DesiredAccountLeverageValid:{DesiredAccountLeverageValid};Email:{Email};EmailValid:{EmailValid};EmploymentArea:{EmploymentArea};EmploymentAreaDetailsValid:{EmploymentAreaDetailsValid};EmploymentAreaValid:{EmploymentAreaValid};EmploymentStatus:{EmploymentStatus};EmploymentStatusValid:{EmploymentStatusValid};ExpectedDepositQuestion:{ExpectedDepositQuestion};ExpectedDepositValid:{ExpectedDepositValid};ExperienceDeclaredValid:{ExperienceDeclaredValid};ExperienceInForexValid:{ExperienceInForexValid};FinancialCommitmentsQuestion:{FinancialCommitmentsQuestion};FinancialCommitmentsValid:{FinancialCommitmentsValid};FinancialExperienceDetailsValid:{FinancialExperienceDetailsValid};FinancialInstrumentExperience:{FinancialInstrumentExperience};FinancialInstrumentExperienceValid:{FinancialInstrumentExperienceValid};FirstName:{FirstName};FirstNameValid:{FirstNameValid};ForexExperienceInYears:{ForexExperienceInYears};ForexExperienceInYearsValid:{ForexExperienceInYearsValid};HoldInvestmentQuestion:{HoldInvestmentQuestion};HoldInvestmentValid:{HoldInvestmentValid};IsAppropriatenessTestPassed:{IsAppropriatenessTestPassed};IsAppropriatenessTestPassedValid:{IsAppropriatenessTestPassedValid};IsFinancialExperienceDeclaredValid:{IsFinancialExperienceDeclaredValid};IsForexExperienceDeclaredValid:{IsForexExperienceDeclaredValid};IsStocksExperienceDeclaredValid:{IsStocksExperienceDeclaredValid};IsUsCitizenForTaxPurpose:{IsUsCitizenForTaxPurpose};IsUsCitizenForTaxPurposeValid:{IsUsCitizenForTaxPurposeValid};LevelOfEducation:{LevelOfEducation};LevelOfEducationValid:{LevelOfEducationValid};LeverageQuestion:{LeverageQuestion};LeverageQuestionValid:{LeverageQuestionValid};MarginQuestion:{MarginQuestion};MarginQuestionValid:{MarginQuestionValid};MaritalStatusQuestion:{MaritalStatusQuestion};MaritalStatusValid:{MaritalStatusValid};MaximumVolumeQuestion:{MaximumVolumeQuestion};MaximumVolumeValid:{MaximumVolumeValid};ObjectiveValid:{ObjectiveValid};PeriodOfExecutionQuestion:{PeriodOfExecutionQuestion};PeriodOfExecutionValid:{PeriodOfExecutionValid};Phone:{Phone};PhoneValid:{PhoneValid};RegionId:{RegionId};RelevantEducationQuestion:{RelevantEducationQuestion};RelevantEducationValid:{RelevantEducationValid};RiskLosingQuestion:{RiskLosingQuestion};RiskLosingValid:{RiskLosingValid};RiskWarningAcknowledgedValid:{RiskWarningAcknowledgedValid};RiskWarningValid:{RiskWarningValid};SOQuestion:{SOQuestion};SOQuestionValid:{SOQuestionValid};SkipDocumentsIsAvailable:{SkipDocumentsIsAvailable};SkipKYCDocumentsTimestamp:{SkipKYCDocumentsTimestamp};SourceOfIncome:{SourceOfIncome};SourceOfIncomeValid:{SourceOfIncomeValid};Status:{Status};StocksExperienceInYearsValid:{StocksExperienceInYearsValid};StreetAddress:{StreetAddress};StreetAddressValid:{StreetAddressValid};Surname:{Surname};SurnameValid:{SurnameValid};TotalEstimatedNetWorth:{TotalEstimatedNetWorth};TotalEstimatedNetWorthValid:{TotalEstimatedNetWorthValid};TradingPurposeQuestion:{TradingPurposeQuestion};TradingPurposeValid:{TradingPurposeValid};UsTaxCode:{UsTaxCode};UsTaxCodeValid:{UsTaxCodeValid};UserAgreement:{UserAgreement};UserAgreementValid:{UserAgreementValid};Zip:{Zip};ZipValid:{ZipValid}")]
    public partial class ProtoCIDPellaroKyc : IExtensible, ILoggableProtoObject
    {
        // protobuf-net keeps fields with tags this class does not declare here and writes them
        // back on reserialization, so a read-modify-write pass does not drop them. The store is
        // created lazily, only when asked for with createIfMissing true.
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        // Required, and preset to ProtoCidctidAnswersNotSpecified, value 1. protobuf-net runs the
        // initializer before reading, so an input without field 1 reads as 1, and a fresh object
        // writes 1 rather than 0.
        [ProtoMember(1, Name = @"isAppropriatenessTestPassed", IsRequired = true)]
        public ProtoCIDPellaroCommonAnswers IsAppropriatenessTestPassed { get; set; } = ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;

        // Same pattern: new ProtoCIDPellaroKyc().AmountOfForexTradesLast12Months is
        // ProtoCidctidFtl12mAmountNotSpecified and goes on the wire as 1.
        [ProtoMember(2, Name = @"amountOfForexTradesLast12Months", IsRequired = true)]
        public ProtoCIDPellaroAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; } = ProtoCIDPellaroAmountOfForexTradesLast12Months.ProtoCidctidFtl12mAmountNotSpecified;

        // Starts at AnnualIncomeNotSpecified (1); the seven income bands are 2 to 8.
        [ProtoMember(3, Name = @"annualIncome", IsRequired = true)]
        public ProtoCIDPellaroAnnualIncome AnnualIncome { get; set; } = ProtoCIDPellaroAnnualIncome.AnnualIncomeNotSpecified;

        // AreDerivativeProductsSuitable uses the common answers and, like field 1, starts as not
        // specified.
        [ProtoMember(4, Name = @"areDerivativeProductsSuitable", IsRequired = true)]
        public ProtoCIDPellaroCommonAnswers AreDerivativeProductsSuitable { get; set; } = ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;

        // Each optional string uses a null test for presence. Null is not written and an absent
        // field reads back as null, while any non-null text is written as given.
        [ProtoMember(5, Name = @"city")]
        public string City { get; set; }
        // protobuf-net calls this before writing field 5; ResetCity sets City back to null, so the
        // field drops out again.
        public bool ShouldSerializeCity() => City != null;
        public void ResetCity() => City = null;

        // DateOfBirth is plain text; no format or range is checked here.
        [ProtoMember(6, Name = @"dateOfBirth")]
        public string DateOfBirth { get; set; }
        public bool ShouldSerializeDateOfBirth() => DateOfBirth != null;
        public void ResetDateOfBirth() => DateOfBirth = null;

        // Email is stored as given. No address format is checked here, and EmailValid at tag 74 is
        // set separately.
        [ProtoMember(7, Name = @"email")]
        public string Email { get; set; }
        public bool ShouldSerializeEmail() => Email != null;
        public void ResetEmail() => Email = null;

        // The EmploymentArea enum has no members and the property has no initializer, so unless a
        // caller sets it, the value is 0.
        [ProtoMember(8, Name = @"employmentArea", IsRequired = true)]
        public ProtoCIDPellaroEmploymentArea EmploymentArea { get; set; }

        // EmploymentStatus has the same member-less enum and no initializer, so it also holds 0
        // until set.
        [ProtoMember(9, Name = @"employmentStatus", IsRequired = true)]
        public ProtoCIDPellaroEmploymentStatus EmploymentStatus { get; set; }

        [ProtoMember(10, Name = @"firstName")]
        public string FirstName { get; set; }
        public bool ShouldSerializeFirstName() => FirstName != null;
        public void ResetFirstName() => FirstName = null;

        // ForexExperienceInYears likewise holds 0 until set.
        [ProtoMember(11, Name = @"forexExperienceInYears", IsRequired = true)]
        public ProtoCIDPellaroForexExperienceInYears ForexExperienceInYears { get; set; }

        // The only optional answer field: the nullable backing field tracks presence, so this
        // answer can be missing from the wire while the getter still returns
        // ProtoCidctidAnswersNotSpecified. Example: after reading a message without tag 12, the
        // getter gives ProtoCidctidAnswersNotSpecified and ShouldSerializeIsUsCitizenForTaxPurpose
        // is false; assigning that same value makes it true.
        [ProtoMember(12, Name = @"isUsCitizenForTaxPurpose")]
        [DefaultValue(ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified)]
        public ProtoCIDPellaroCommonAnswers IsUsCitizenForTaxPurpose { get => __pbn__IsUsCitizenForTaxPurpose ?? ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified; set => __pbn__IsUsCitizenForTaxPurpose = value; }
        // True once any value was set or read, even ProtoCidctidAnswersNotSpecified itself. Log
        // passes this flag with the value, and ResetIsUsCitizenForTaxPurpose clears it.
        public bool ShouldSerializeIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose != null;
        public void ResetIsUsCitizenForTaxPurpose() => __pbn__IsUsCitizenForTaxPurpose = null;
        private ProtoCIDPellaroCommonAnswers? __pbn__IsUsCitizenForTaxPurpose;

        // LevelOfEducation, SourceOfIncome, Status and TotalEstimatedNetWorth have no initializer,
        // so they start at their enum's 0 value unless set.
        [ProtoMember(13, Name = @"levelOfEducation", IsRequired = true)]
        public ProtoCIDPellaroLevelOfEducation LevelOfEducation { get; set; }

        // Phone is text, so leading zeros or a plus sign survive unchanged; PhoneValid at tag 69
        // is its flag.
        [ProtoMember(14, Name = @"phone")]
        public string Phone { get; set; }
        public bool ShouldSerializePhone() => Phone != null;
        public void ResetPhone() => Phone = null;

        [ProtoMember(15, Name = @"sourceOfIncome", IsRequired = true)]
        public ProtoCIDPellaroSourceOfIncome SourceOfIncome { get; set; }

        // Status is carried and logged like any other field. Nothing in this class changes it when
        // validity flags change.
        [ProtoMember(16, Name = @"status", IsRequired = true)]
        public ProtoCIDPellaroKycStatus Status { get; set; }

        // StreetAddress, Zip and City are separate optional strings; none depends on another being
        // present.
        [ProtoMember(17, Name = @"streetAddress")]
        public string StreetAddress { get; set; }
        public bool ShouldSerializeStreetAddress() => StreetAddress != null;
        public void ResetStreetAddress() => StreetAddress = null;

        [ProtoMember(18, Name = @"surname")]
        public string Surname { get; set; }
        public bool ShouldSerializeSurname() => Surname != null;
        public void ResetSurname() => Surname = null;

        [ProtoMember(19, Name = @"totalEstimatedNetWorth", IsRequired = true)]
        public ProtoCIDPellaroTotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        // UsTaxCode is optional text set independently of IsUsCitizenForTaxPurpose; this class
        // does not tie one to the other.
        [ProtoMember(20, Name = @"usTaxCode")]
        public string UsTaxCode { get; set; }
        public bool ShouldSerializeUsTaxCode() => UsTaxCode != null;
        public void ResetUsTaxCode() => UsTaxCode = null;

        // Zip is a string, so postcodes with letters or leading zeros pass through unchanged.
        [ProtoMember(21, Name = @"zip")]
        public string Zip { get; set; }
        public bool ShouldSerializeZip() => Zip != null;
        public void ResetZip() => Zip = null;

        // UserAgreement and the next flag are required bools, so false is written explicitly
        // instead of being left implied.
        [ProtoMember(22, Name = @"userAgreement", IsRequired = true)]
        public bool UserAgreement { get; set; }

        // SkipDocumentsIsAvailable and SkipKYCDocumentsTimestamp are separate fields. Nothing here
        // requires the stamp to be set when the flag is true.
        [ProtoMember(23, Name = @"skipDocumentsIsAvailable", IsRequired = true)]
        public bool SkipDocumentsIsAvailable { get; set; }

        // Optional: reads 0 when absent, so use ShouldSerializeSkipKYCDocumentsTimestamp to tell
        // an unset stamp from a stored 0. For example, after SkipKYCDocumentsTimestamp = 0 the
        // flag is true, while after ResetSkipKYCDocumentsTimestamp it is false, though both read
        // 0. Log hands that flag to TimestampProperty.
        [ProtoMember(24, Name = @"skipKYCDocumentsTimestamp")]
        public long SkipKYCDocumentsTimestamp { get => __pbn__SkipKYCDocumentsTimestamp.GetValueOrDefault(); set => __pbn__SkipKYCDocumentsTimestamp = value; }
        public bool ShouldSerializeSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp != null;
        // Nulls the backing field, so the getter returns 0 and the stamp is no longer written.
        public void ResetSkipKYCDocumentsTimestamp() => __pbn__SkipKYCDocumentsTimestamp = null;
        private long? __pbn__SkipKYCDocumentsTimestamp;

        // CryptoExchangeQuestion, LeverageQuestion and SOQuestion reuse the common answers and,
        // like field 1, start as not specified (1).
        [ProtoMember(25, Name = @"cryptoExchangeQuestion", IsRequired = true)]
        public ProtoCIDPellaroCommonAnswers CryptoExchangeQuestion { get; set; } = ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;

        // CryptoExperience and FinancialInstrumentExperience use member-less enums, so both hold 0
        // until set.
        [ProtoMember(26, Name = @"cryptoExperience", IsRequired = true)]
        public ProtoCIDPellaroCryptoExperience CryptoExperience { get; set; }

        // CryptoUnitQuestion, MarginQuestion, MaritalStatusQuestion and the question fields at
        // tags 34 to 41 have no initializer, so they start at their enum's 0 value.
        [ProtoMember(27, Name = @"cryptoUnitQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycCryptoUnitQuestion CryptoUnitQuestion { get; set; }

        [ProtoMember(28, Name = @"financialInstrumentExperience", IsRequired = true)]
        public ProtoCIDPellaroFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }

        [ProtoMember(29, Name = @"leverageQuestion", IsRequired = true)]
        public ProtoCIDPellaroCommonAnswers LeverageQuestion { get; set; } = ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;

        [ProtoMember(30, Name = @"marginQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycMarginQuestion MarginQuestion { get; set; }

        [ProtoMember(31, Name = @"sOQuestion", IsRequired = true)]
        public ProtoCIDPellaroCommonAnswers SOQuestion { get; set; } = ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;

        [ProtoMember(32, Name = @"maritalStatusQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycMaritalStatusQuestion MaritalStatusQuestion { get; set; }

        // The only question of a Kyc-specific enum type given an initializer: it starts at
        // ProtoCidctidKycAmountOfTradesQuestionNotSpecified instead of 0.
        [ProtoMember(33, Name = @"amountOfTradesQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycAmountOfTradesQuestion AmountOfTradesQuestion { get; set; } = ProtoCIDPellaroKycAmountOfTradesQuestion.ProtoCidctidKycAmountOfTradesQuestionNotSpecified;

        [ProtoMember(34, Name = @"periodOfExecutionQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }

        [ProtoMember(35, Name = @"relevantEducationQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycRelevantEducationQuestion RelevantEducationQuestion { get; set; }

        [ProtoMember(36, Name = @"maximumVolumeQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }

        [ProtoMember(37, Name = @"expectedDepositQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        [ProtoMember(38, Name = @"financialCommitmentsQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }

        [ProtoMember(39, Name = @"tradingPurposeQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycTradingPurposeQuestion TradingPurposeQuestion { get; set; }

        [ProtoMember(40, Name = @"riskLosingQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycRiskLosingQuestion RiskLosingQuestion { get; set; }

        [ProtoMember(41, Name = @"holdInvestmentQuestion", IsRequired = true)]
        public ProtoCIDPellaroKycHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        // RegionId is a required long, written even when 0; nothing here checks it against any
        // list of regions.
        [ProtoMember(42, Name = @"regionId", IsRequired = true)]
        public long RegionId { get; set; }

        // Country is free text, optional like the other strings.
        [ProtoMember(43, Name = @"country")]
        public string Country { get; set; }
        public bool ShouldSerializeCountry() => Country != null;
        public void ResetCountry() => Country = null;

        // From tag 44 to 96, each bool is a required validity flag that is always written, false
        // included. Nothing in this class derives them from the answers, so they change only when
        // set: a new object writes all 53 flags as false.
        [ProtoMember(44, Name = @"dateOfBirthValid", IsRequired = true)]
        public bool DateOfBirthValid { get; set; }

        [ProtoMember(45, Name = @"cityValid", IsRequired = true)]
        public bool CityValid { get; set; }

        // AmountOfStocksTradesLast12MonthsValid has no stocks answer field in this class; it is
        // carried and logged on its own.
        [ProtoMember(46, Name = @"amountOfStocksTradesLast12MonthsValid", IsRequired = true)]
        public bool AmountOfStocksTradesLast12MonthsValid { get; set; }

        [ProtoMember(47, Name = @"employmentAreaValid", IsRequired = true)]
        public bool EmploymentAreaValid { get; set; }

        [ProtoMember(48, Name = @"forexExperienceInYearsValid", IsRequired = true)]
        public bool ForexExperienceInYearsValid { get; set; }

        [ProtoMember(49, Name = @"employmentStatusValid", IsRequired = true)]
        public bool EmploymentStatusValid { get; set; }

        // A flag's tag differs from its answer's: CountryValid is 50 while Country is 43. Match
        // flags to answers by name, not by tag.
        [ProtoMember(50, Name = @"countryValid", IsRequired = true)]
        public bool CountryValid { get; set; }

        [ProtoMember(51, Name = @"firstNameValid", IsRequired = true)]
        public bool FirstNameValid { get; set; }

        // IsFinancialExperienceDeclaredValid, IsForexExperienceDeclaredValid and
        // IsStocksExperienceDeclaredValid have no matching answer field here either.
        [ProtoMember(52, Name = @"isFinancialExperienceDeclaredValid", IsRequired = true)]
        public bool IsFinancialExperienceDeclaredValid { get; set; }

        [ProtoMember(53, Name = @"isAppropriatenessTestPassedValid", IsRequired = true)]
        public bool IsAppropriatenessTestPassedValid { get; set; }

        [ProtoMember(54, Name = @"amountOfForexTradesLast12MonthsValid", IsRequired = true)]
        public bool AmountOfForexTradesLast12MonthsValid { get; set; }

        [ProtoMember(55, Name = @"zipValid", IsRequired = true)]
        public bool ZipValid { get; set; }

        [ProtoMember(56, Name = @"surnameValid", IsRequired = true)]
        public bool SurnameValid { get; set; }

        // RiskWarningValid, ObjectiveValid and RiskWarningAcknowledgedValid also stand without an
        // answer field in this class.
        [ProtoMember(57, Name = @"riskWarningValid", IsRequired = true)]
        public bool RiskWarningValid { get; set; }

        [ProtoMember(58, Name = @"isForexExperienceDeclaredValid", IsRequired = true)]
        public bool IsForexExperienceDeclaredValid { get; set; }

        [ProtoMember(59, Name = @"levelOfEducationValid", IsRequired = true)]
        public bool LevelOfEducationValid { get; set; }

        [ProtoMember(60, Name = @"objectiveValid", IsRequired = true)]
        public bool ObjectiveValid { get; set; }

        [ProtoMember(61, Name = @"riskWarningAcknowledgedValid", IsRequired = true)]
        public bool RiskWarningAcknowledgedValid { get; set; }

        [ProtoMember(62, Name = @"isStocksExperienceDeclaredValid", IsRequired = true)]
        public bool IsStocksExperienceDeclaredValid { get; set; }

        [ProtoMember(63, Name = @"streetAddressValid", IsRequired = true)]
        public bool StreetAddressValid { get; set; }

        // Required although its answer at tag 12 is optional, so this flag is always written, even
        // when IsUsCitizenForTaxPurpose is absent.
        [ProtoMember(64, Name = @"isUsCitizenForTaxPurposeValid", IsRequired = true)]
        public bool IsUsCitizenForTaxPurposeValid { get; set; }

        [ProtoMember(65, Name = @"annualIncomeValid", IsRequired = true)]
        public bool AnnualIncomeValid { get; set; }

        [ProtoMember(66, Name = @"sourceOfIncomeValid", IsRequired = true)]
        public bool SourceOfIncomeValid { get; set; }

        // AverageValueSizePerTransactionValid has no answer field here.
        [ProtoMember(67, Name = @"averageValueSizePerTransactionValid", IsRequired = true)]
        public bool AverageValueSizePerTransactionValid { get; set; }

        [ProtoMember(68, Name = @"areDerivativeProductsSuitableValid", IsRequired = true)]
        public bool AreDerivativeProductsSuitableValid { get; set; }

        [ProtoMember(69, Name = @"phoneValid", IsRequired = true)]
        public bool PhoneValid { get; set; }

        // Also written every time, whether or not UsTaxCode itself is present.
        [ProtoMember(70, Name = @"usTaxCodeValid", IsRequired = true)]
        public bool UsTaxCodeValid { get; set; }

        [ProtoMember(71, Name = @"stocksExperienceInYearsValid", IsRequired = true)]
        public bool StocksExperienceInYearsValid { get; set; }

        [ProtoMember(72, Name = @"userAgreementValid", IsRequired = true)]
        public bool UserAgreementValid { get; set; }

        // FinancialExperienceDetailsValid, EmploymentAreaDetailsValid,
        // DesiredAccountLeverageValid, ExperienceInForexValid and ExperienceDeclaredValid likewise
        // have no answer field in this class.
        [ProtoMember(73, Name = @"financialExperienceDetailsValid", IsRequired = true)]
        public bool FinancialExperienceDetailsValid { get; set; }

        [ProtoMember(74, Name = @"emailValid", IsRequired = true)]
        public bool EmailValid { get; set; }

        [ProtoMember(75, Name = @"totalEstimatedNetWorthValid", IsRequired = true)]
        public bool TotalEstimatedNetWorthValid { get; set; }

        [ProtoMember(76, Name = @"employmentAreaDetailsValid", IsRequired = true)]
        public bool EmploymentAreaDetailsValid { get; set; }

        [ProtoMember(77, Name = @"desiredAccountLeverageValid", IsRequired = true)]
        public bool DesiredAccountLeverageValid { get; set; }

        [ProtoMember(78, Name = @"experienceInForexValid", IsRequired = true)]
        public bool ExperienceInForexValid { get; set; }

        [ProtoMember(79, Name = @"experienceDeclaredValid", IsRequired = true)]
        public bool ExperienceDeclaredValid { get; set; }

        // Tags 80 to 86 follow the answers at tags 25 to 31 in the same order: crypto exchange,
        // crypto experience, crypto unit, financial instrument, leverage, margin and SO.
        [ProtoMember(80, Name = @"cryptoExchangeQuestionValid", IsRequired = true)]
        public bool CryptoExchangeQuestionValid { get; set; }

        [ProtoMember(81, Name = @"cryptoExperienceValid", IsRequired = true)]
        public bool CryptoExperienceValid { get; set; }

        [ProtoMember(82, Name = @"cryptoUnitQuestionValid", IsRequired = true)]
        public bool CryptoUnitQuestionValid { get; set; }

        [ProtoMember(83, Name = @"financialInstrumentExperienceValid", IsRequired = true)]
        public bool FinancialInstrumentExperienceValid { get; set; }

        [ProtoMember(84, Name = @"leverageQuestionValid", IsRequired = true)]
        public bool LeverageQuestionValid { get; set; }

        [ProtoMember(85, Name = @"marginQuestionValid", IsRequired = true)]
        public bool MarginQuestionValid { get; set; }

        [ProtoMember(86, Name = @"sOQuestionValid", IsRequired = true)]
        public bool SOQuestionValid { get; set; }

        // From here on, flags drop the Question suffix of their answers, so MaritalStatusValid
        // goes with MaritalStatusQuestion and HoldInvestmentValid with HoldInvestmentQuestion.
        [ProtoMember(87, Name = @"maritalStatusValid", IsRequired = true)]
        public bool MaritalStatusValid { get; set; }

        [ProtoMember(88, Name = @"relevantEducationValid", IsRequired = true)]
        public bool RelevantEducationValid { get; set; }

        [ProtoMember(89, Name = @"maximumVolumeValid", IsRequired = true)]
        public bool MaximumVolumeValid { get; set; }

        [ProtoMember(90, Name = @"expectedDepositValid", IsRequired = true)]
        public bool ExpectedDepositValid { get; set; }

        [ProtoMember(91, Name = @"financialCommitmentsValid", IsRequired = true)]
        public bool FinancialCommitmentsValid { get; set; }

        [ProtoMember(92, Name = @"tradingPurposeValid", IsRequired = true)]
        public bool TradingPurposeValid { get; set; }

        [ProtoMember(93, Name = @"riskLosingValid", IsRequired = true)]
        public bool RiskLosingValid { get; set; }

        [ProtoMember(94, Name = @"holdInvestmentValid", IsRequired = true)]
        public bool HoldInvestmentValid { get; set; }

        // AmountOfTradesValid and PeriodOfExecutionValid come last although their answers are at
        // tags 33 and 34. Tag numbers identify fields on the wire, so none of these can be
        // renumbered without breaking existing readers.
        [ProtoMember(95, Name = @"amountOfTradesValid", IsRequired = true)]
        public bool AmountOfTradesValid { get; set; }

        [ProtoMember(96, Name = @"periodOfExecutionValid", IsRequired = true)]
        public bool PeriodOfExecutionValid { get; set; }

        // Get-only and created with the object, so it is never null. protobuf-net adds each tag 97
        // entry it reads to this list, and callers add to it rather than replace it. For example,
        // reading two entries into a fresh object leaves Count at 2, and an empty list writes
        // nothing.
        [ProtoMember(97, Name = @"documents")]
        public System.Collections.Generic.List<ProtoCIDPellaroKycDocument> Documents { get; } = new System.Collections.Generic.List<ProtoCIDPellaroKycDocument>();

        // Writes every member in alphabetical order, one call each. Documents goes through
        // ListProperty, and the two nullable-backed members pass their ShouldSerialize result, so
        // the builder gets presence as well as value. Strings get no flag, so a null City still
        // reaches the builder as a City entry. A member added to the class appears in the log only
        // once it is added here.
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AmountOfForexTradesLast12Months, nameof(AmountOfForexTradesLast12Months))
                .Property(AmountOfForexTradesLast12MonthsValid, nameof(AmountOfForexTradesLast12MonthsValid))
                .Property(AmountOfStocksTradesLast12MonthsValid, nameof(AmountOfStocksTradesLast12MonthsValid))
                .Property(AmountOfTradesQuestion, nameof(AmountOfTradesQuestion))
                .Property(AmountOfTradesValid, nameof(AmountOfTradesValid))
                .Property(AnnualIncome, nameof(AnnualIncome))
                .Property(AnnualIncomeValid, nameof(AnnualIncomeValid))
                .Property(AreDerivativeProductsSuitable, nameof(AreDerivativeProductsSuitable))
                .Property(AreDerivativeProductsSuitableValid, nameof(AreDerivativeProductsSuitableValid))
                .Property(AverageValueSizePerTransactionValid, nameof(AverageValueSizePerTransactionValid))
                .Property(City, nameof(City))
                .Property(CityValid, nameof(CityValid))
                .Property(Country, nameof(Country))
                .Property(CountryValid, nameof(CountryValid))
                .Property(CryptoExchangeQuestion, nameof(CryptoExchangeQuestion))
                .Property(CryptoExchangeQuestionValid, nameof(CryptoExchangeQuestionValid))
                .Property(CryptoExperience, nameof(CryptoExperience))
                .Property(CryptoExperienceValid, nameof(CryptoExperienceValid))
                .Property(CryptoUnitQuestion, nameof(CryptoUnitQuestion))
                .Property(CryptoUnitQuestionValid, nameof(CryptoUnitQuestionValid))
                .Property(DateOfBirth, nameof(DateOfBirth))
                .Property(DateOfBirthValid, nameof(DateOfBirthValid))
                .Property(DesiredAccountLeverageValid, nameof(DesiredAccountLeverageValid))
                .ListProperty(Documents, nameof(Documents))
                .Property(Email, nameof(Email))
                .Property(EmailValid, nameof(EmailValid))
                .Property(EmploymentArea, nameof(EmploymentArea))
                .Property(EmploymentAreaDetailsValid, nameof(EmploymentAreaDetailsValid))
                .Property(EmploymentAreaValid, nameof(EmploymentAreaValid))
                .Property(EmploymentStatus, nameof(EmploymentStatus))
                .Property(EmploymentStatusValid, nameof(EmploymentStatusValid))
                .Property(ExpectedDepositQuestion, nameof(ExpectedDepositQuestion))
                .Property(ExpectedDepositValid, nameof(ExpectedDepositValid))
                .Property(ExperienceDeclaredValid, nameof(ExperienceDeclaredValid))
                .Property(ExperienceInForexValid, nameof(ExperienceInForexValid))
                .Property(FinancialCommitmentsQuestion, nameof(FinancialCommitmentsQuestion))
                .Property(FinancialCommitmentsValid, nameof(FinancialCommitmentsValid))
                .Property(FinancialExperienceDetailsValid, nameof(FinancialExperienceDetailsValid))
                .Property(FinancialInstrumentExperience, nameof(FinancialInstrumentExperience))
                .Property(FinancialInstrumentExperienceValid, nameof(FinancialInstrumentExperienceValid))
                .Property(FirstName, nameof(FirstName))
                .Property(FirstNameValid, nameof(FirstNameValid))
                .Property(ForexExperienceInYears, nameof(ForexExperienceInYears))
                .Property(ForexExperienceInYearsValid, nameof(ForexExperienceInYearsValid))
                .Property(HoldInvestmentQuestion, nameof(HoldInvestmentQuestion))
                .Property(HoldInvestmentValid, nameof(HoldInvestmentValid))
                .Property(IsAppropriatenessTestPassed, nameof(IsAppropriatenessTestPassed))
                .Property(IsAppropriatenessTestPassedValid, nameof(IsAppropriatenessTestPassedValid))
                .Property(IsFinancialExperienceDeclaredValid, nameof(IsFinancialExperienceDeclaredValid))
                .Property(IsForexExperienceDeclaredValid, nameof(IsForexExperienceDeclaredValid))
                .Property(IsStocksExperienceDeclaredValid, nameof(IsStocksExperienceDeclaredValid))
                .Property(IsUsCitizenForTaxPurpose, ShouldSerializeIsUsCitizenForTaxPurpose(), nameof(IsUsCitizenForTaxPurpose))
                .Property(IsUsCitizenForTaxPurposeValid, nameof(IsUsCitizenForTaxPurposeValid))
                .Property(LevelOfEducation, nameof(LevelOfEducation))
                .Property(LevelOfEducationValid, nameof(LevelOfEducationValid))
                .Property(LeverageQuestion, nameof(LeverageQuestion))
                .Property(LeverageQuestionValid, nameof(LeverageQuestionValid))
                .Property(MarginQuestion, nameof(MarginQuestion))
                .Property(MarginQuestionValid, nameof(MarginQuestionValid))
                .Property(MaritalStatusQuestion, nameof(MaritalStatusQuestion))
                .Property(MaritalStatusValid, nameof(MaritalStatusValid))
                .Property(MaximumVolumeQuestion, nameof(MaximumVolumeQuestion))
                .Property(MaximumVolumeValid, nameof(MaximumVolumeValid))
                .Property(ObjectiveValid, nameof(ObjectiveValid))
                .Property(PeriodOfExecutionQuestion, nameof(PeriodOfExecutionQuestion))
                .Property(PeriodOfExecutionValid, nameof(PeriodOfExecutionValid))
                .Property(Phone, nameof(Phone))
                .Property(PhoneValid, nameof(PhoneValid))
                .Property(RegionId, nameof(RegionId))
                .Property(RelevantEducationQuestion, nameof(RelevantEducationQuestion))
                .Property(RelevantEducationValid, nameof(RelevantEducationValid))
                .Property(RiskLosingQuestion, nameof(RiskLosingQuestion))
                .Property(RiskLosingValid, nameof(RiskLosingValid))
                .Property(RiskWarningAcknowledgedValid, nameof(RiskWarningAcknowledgedValid))
                .Property(RiskWarningValid, nameof(RiskWarningValid))
                .Property(SOQuestion, nameof(SOQuestion))
                .Property(SOQuestionValid, nameof(SOQuestionValid))
                .Property(SkipDocumentsIsAvailable, nameof(SkipDocumentsIsAvailable))
                .TimestampProperty(SkipKYCDocumentsTimestamp, ShouldSerializeSkipKYCDocumentsTimestamp(), nameof(SkipKYCDocumentsTimestamp))
                .Property(SourceOfIncome, nameof(SourceOfIncome))
                .Property(SourceOfIncomeValid, nameof(SourceOfIncomeValid))
                .Property(Status, nameof(Status))
                .Property(StocksExperienceInYearsValid, nameof(StocksExperienceInYearsValid))
                .Property(StreetAddress, nameof(StreetAddress))
                .Property(StreetAddressValid, nameof(StreetAddressValid))
                .Property(Surname, nameof(Surname))
                .Property(SurnameValid, nameof(SurnameValid))
                .Property(TotalEstimatedNetWorth, nameof(TotalEstimatedNetWorth))
                .Property(TotalEstimatedNetWorthValid, nameof(TotalEstimatedNetWorthValid))
                .Property(TradingPurposeQuestion, nameof(TradingPurposeQuestion))
                .Property(TradingPurposeValid, nameof(TradingPurposeValid))
                .Property(UsTaxCode, nameof(UsTaxCode))
                .Property(UsTaxCodeValid, nameof(UsTaxCodeValid))
                .Property(UserAgreement, nameof(UserAgreement))
                .Property(UserAgreementValid, nameof(UserAgreementValid))
                .Property(Zip, nameof(Zip))
                .Property(ZipValid, nameof(ZipValid));
        }
    }
}
