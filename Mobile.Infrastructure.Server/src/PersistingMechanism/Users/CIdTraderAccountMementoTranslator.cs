/*
 * Converts between the persisted CIdTraderAccountMemento and the domain ICIdTraderAccount, field
 * by field, in both directions. Two Translate overloads, chosen by argument type, handle loading
 * and saving. Enum fields cross as ints, and the currency-digit count becomes a uint on the way
 * into the domain. The class is exported to the container under
 * ICIdTraderAccountMementoTranslator.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    [Export(typeof(ICIdTraderAccountMementoTranslator))]
    public class CIdTraderAccountMementoTranslator : ICIdTraderAccountMementoTranslator
    {
        /// <summary>
        /// Builds the domain account through its constructor, so the arguments are positional and
        /// must stay in the constructor's order. Swapping two neighbours of the same type, such as
        /// AccountName and PlantId, would still compile but mix the values. Enum ints are cast back
        /// with no range check: a stored 99 becomes AccountType 99 even if no member has that
        /// value.
        /// </summary>
        public ICIdTraderAccount Translate(CIdTraderAccountMemento memento)
        {
            return new CIdTraderAccount(memento.PellaroTraderAccountId, memento.TraderLogin, memento.AccountName, memento.PlantId,
                memento.Environment, memento.Balance, memento.IsOnline, memento.BrokerName, memento.BrokerTitle, memento.DepositCurrency,
                (uint)memento.DepositCurrencyDigits, memento.Leverage, memento.IsLive, memento.TraderRegistrationTimestamp,
                (AccountType)memento.AccountType, (AccountStatus)memento.AccountStatus, (AccountAccessRights)memento.AccountAccessRights,
                memento.IsSwapFree, memento.IsLimitedRisk, memento.ParentAccountId, memento.TraderId, memento.IsGroupEnabled,
                memento.IsFollowingEnabledInGroup, memento.IsHidden, memento.IsFakeSpreadBetting, memento.SharedWith,
                memento.OwnerNicknameOrEmail, memento.TemporaryUnavailable, memento.IsOAuthBroker, memento.UtcCreateTimestamp,
                memento.TraderToken);
        }

        /// <summary>
        /// In this direction the object initializer matches fields by name, so their order does not
        /// matter, and enums are stored through (int) casts. The nullable Balance, ParentAccountId
        /// and TraderId pass through unchanged, null included.
        /// </summary>
        public CIdTraderAccountMemento Translate(ICIdTraderAccount account)
        {
            return new CIdTraderAccountMemento
            {
                PellaroTraderAccountId = account.PellaroTraderAccountId,
                TraderLogin = account.TraderLogin,
                AccountName = account.AccountName,
                PlantId = account.PlantId,
                Environment = account.Environment,
                Balance = account.Balance,
                IsOnline = account.IsOnline,
                BrokerName = account.BrokerName,
                BrokerTitle = account.BrokerTitle,
                DepositCurrency = account.DepositCurrency,
                DepositCurrencyDigits = account.DepositCurrencyDigits,
                Leverage = account.Leverage,
                IsLive = account.IsLive,
                TraderRegistrationTimestamp = account.TraderRegistrationTimestamp,
                AccountType = (int)account.AccountType,
                AccountStatus = (int)account.AccountStatus,
                AccountAccessRights = (int)account.AccountAccessRights,
                IsSwapFree = account.IsSwapFree,
                IsLimitedRisk = account.IsLimitedRisk,
                ParentAccountId = account.ParentAccountId,
                TraderId = account.TraderId,
                IsGroupEnabled = account.IsGroupEnabled,
                IsFollowingEnabledInGroup = account.IsFollowingEnabledInGroup,
                IsHidden = account.IsHidden,
                IsFakeSpreadBetting = account.IsFakeSpreadBetting,
                SharedWith = account.SharedWith,
                OwnerNicknameOrEmail = account.OwnerNicknameOrEmail,
                TemporaryUnavailable = account.TemporaryUnavailable,
                IsOAuthBroker = account.IsOAuthBroker,
                UtcCreateTimestamp = account.UtcCreateTimestamp,
                TraderToken = account.TraderToken
            };
        }
    }
}
