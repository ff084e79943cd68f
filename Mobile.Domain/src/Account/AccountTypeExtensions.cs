/*
 * Extension methods that translate account-type enums. One turns the domain AccountType into a
 * localized display string. The other turns the GUI-settings allowed type into the list of
 * arrangement types it permits. Two different enums named AccountType are in use here, told apart
 * by the aliases below.
 */
using System;
using System.Collections.Generic;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.LocalizedStrings;
using AccountType = Mobile.Domain.Account.AccountType;
using AllowedAccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace Mobile.Domain.Account
{
    public static class AccountTypeExtensions
    {
        /// <summary>
        /// Only Hedged, Netted and SpreadBetting have strings. Any other value throws
        /// ArgumentOutOfRangeException, which carries the value it was given.
        /// </summary>
        public static string ToLocalizedString(this AccountType accountType)
        {
            switch (accountType)
            {
                case AccountType.Hedged:
                    return MobileStrings.Hedging;
                case AccountType.Netted:
                    return MobileStrings.Netting;
                case AccountType.SpreadBetting:
                    return MobileStrings.TraderCredentials_SpreadBetting;
                default:
                    throw new ArgumentOutOfRangeException(nameof(accountType), accountType, null);
            }
        }

        /// <summary>
        /// Expands a settings value into concrete arrangements: Hedge gives [Hedging], Netting
        /// gives [Netting], and Both gives [Hedging, Netting] in that order. Any other value throws
        /// ArgumentException. The list is built eagerly, so the throw happens at call time rather
        /// than on enumeration.
        /// </summary>
        public static IEnumerable<AccountArrangementType> ToAccountArrangementTypes(this AllowedAccountType accountType)
        {
            List<AccountArrangementType> allowedAccountArrangementTypes = new List<AccountArrangementType>();

            switch (accountType)
            {
                case AllowedAccountType.Hedge:
                    allowedAccountArrangementTypes.Add(AccountArrangementType.Hedging);
                    break;
                case AllowedAccountType.Netting:
                    allowedAccountArrangementTypes.Add(AccountArrangementType.Netting);
                    break;
                case AllowedAccountType.Both:
                    allowedAccountArrangementTypes.Add(AccountArrangementType.Hedging);
                    allowedAccountArrangementTypes.Add(AccountArrangementType.Netting);
                    break;
                default:
                    throw new ArgumentException();
            }

            return allowedAccountArrangementTypes;
        }
    }
}
