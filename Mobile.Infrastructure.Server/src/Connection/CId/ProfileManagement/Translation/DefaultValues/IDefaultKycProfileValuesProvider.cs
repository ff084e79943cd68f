/*
 * Supplies default KYC field values: leverage, tax citizenship flag, an optional birth date and an
 * email.
 */
using System;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation.DefaultValues
{
    public interface IDefaultKycProfileValuesProvider
    {
        string DesiredAccountLeverage { get; }
        bool IsUsCitizenForTaxPurpose { get; }
        DateTime? DateOfBirth { get; }
        string DefaultEmail { get; }
    }
}
