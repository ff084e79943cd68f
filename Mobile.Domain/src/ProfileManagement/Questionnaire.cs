/*
 * Carries the questionnaire answers as a data contract whose serialized member names are fixed by
 * the Name arguments, so renaming a property does not change the wire form. Ranges are
 * IntegerRange values, and employment area, education and objective are plain strings.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement
{
    [DataContract]
    [KnownType(typeof(IntegerRange))]
    [KnownType(typeof(Employment))]
    public class Questionnaire
    {
        [DataMember(Name = "AnnualIncome")]
        public IntegerRange AnnualIncome { get; set; }
        [DataMember(Name = "TotalEstimateNetWorth")]
        public IntegerRange TotalEstimateNetWorth { get; set; }
        [DataMember(Name = "AmountOfTradesLast12Months")]
        public IntegerRange AmountOfTradesLast12Months { get; set; }
        [DataMember(Name = "AverageValueSizePerTransaction")]
        public IntegerRange AverageValueSizePerTransaction { get; set; }
        /// <summary>
        /// Employment is nullable, and with EmitDefaultValue left at its default an unanswered
        /// value is written out as null.
        /// </summary>
        [DataMember(Name = "Employment")]
        public Employment? Employment { get; set; }
        [DataMember(Name = "EmploymentArea")]
        public string EmploymentArea { get; set; }
        [DataMember(Name = "LevelOfEducation")]
        public string LevelOfEducation { get; set; }
        [DataMember(Name = "Objective")]
        public string Objective { get; set; }
        [DataMember(Name = "AreDerivativeProductsSuitable")]
        public bool? AreDerivativeProductsSuitable { get; set; }
        [DataMember(Name = "IsExperienceDeclared")]
        public bool? IsExperienceDeclared { get; set; }
        /// <summary>
        /// These last three members are left out of the output when they hold their default, which
        /// is null for the nullable ones and false for IsRiskWarningAcknowledged, so an
        /// unacknowledged warning is never written and reads back as false.
        /// </summary>
        [DataMember(Name = "HasExperienceInForex", IsRequired = false, EmitDefaultValue = false)]
        public bool? HasExperienceInForex { get; set; }
        [DataMember(Name = "IsRiskWarningAcknowledged", IsRequired = false, EmitDefaultValue = false)]
        public bool IsRiskWarningAcknowledged { get; set; }
        [DataMember(Name = "IsUsCitizenForTaxPurpose", IsRequired = false, EmitDefaultValue = false)]
        public bool? IsUsCitizenForTaxPurpose { get; set; }
    }
}
