/*
 * Registers how the cached CId trading-account data is mapped for persistence.
 * CidTraderAccountsMementoMap stores the account list as one named collection, and
 * CIdTraderAccountMementoMap describes each list element property by property. Every Map call
 * pairs a getter with a setter, so the mapper can read a value out of a memento and also write it
 * into a fresh memento when loading.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Mappings
{
    /// <summary>
    /// Maps the root memento. Its single TraderAccounts list is registered under the explicit key
    /// TraderAccounts, and the contents of each element come from the per-account map below.
    /// </summary>
    public class CidTraderAccountsMementoMap : ClassMap<CidTraderAccountsMemento>
    {
        public CidTraderAccountsMementoMap()
        {
            // The setter replaces the whole list, so on load the memento's default empty list is
            // swapped for the stored one.
            MapAsCollection("TraderAccounts", memento => memento.TraderAccounts, (memento, value) => memento.TraderAccounts = value);
        }
    }

    /// <summary>
    /// Per-account map with one Map call for each of the 31 properties of CIdTraderAccountMemento,
    /// in declaration order. A new memento property therefore also needs its own line here to be
    /// registered.
    /// </summary>
    public class CIdTraderAccountMementoMap : ClassMap<CIdTraderAccountMemento>
    {
        public CIdTraderAccountMementoMap()
        {
            Map(memento => memento.PellaroTraderAccountId, (memento, value) => memento.PellaroTraderAccountId = value);
            Map(memento => memento.TraderLogin, (memento, value) => memento.TraderLogin = value);
            Map(memento => memento.AccountName, (memento, value) => memento.AccountName = value);
            Map(memento => memento.PlantId, (memento, value) => memento.PlantId = value);
            Map(memento => memento.Environment, (memento, value) => memento.Environment = value);
            // Balance is a nullable decimal on the memento, so an account with no known balance is
            // carried as null rather than as zero.
            Map(memento => memento.Balance, (memento, value) => memento.Balance = value);
            Map(memento => memento.IsOnline, (memento, value) => memento.IsOnline = value);
            Map(memento => memento.BrokerName, (memento, value) => memento.BrokerName = value);
            Map(memento => memento.BrokerTitle, (memento, value) => memento.BrokerTitle = value);
            Map(memento => memento.DepositCurrency, (memento, value) => memento.DepositCurrency = value);
            Map(memento => memento.DepositCurrencyDigits, (memento, value) => memento.DepositCurrencyDigits = value);
            Map(memento => memento.Leverage, (memento, value) => memento.Leverage = value);
            Map(memento => memento.IsLive, (memento, value) => memento.IsLive = value);
            Map(memento => memento.TraderRegistrationTimestamp, (memento, value) => memento.TraderRegistrationTimestamp = value);
            // AccountType, AccountStatus and AccountAccessRights are mapped as the plain ints the
            // memento holds. The translator converts them to and from the domain enums.
            Map(memento => memento.AccountType, (memento, value) => memento.AccountType = value);
            Map(memento => memento.AccountStatus, (memento, value) => memento.AccountStatus = value);
            Map(memento => memento.AccountAccessRights, (memento, value) => memento.AccountAccessRights = value);
            Map(memento => memento.IsSwapFree, (memento, value) => memento.IsSwapFree = value);
            Map(memento => memento.IsLimitedRisk, (memento, value) => memento.IsLimitedRisk = value);
            // ParentAccountId and TraderId are nullable longs, so a missing id stays distinct from
            // zero.
            Map(memento => memento.ParentAccountId, (memento, value) => memento.ParentAccountId = value);
            Map(memento => memento.TraderId, (memento, value) => memento.TraderId = value);
            Map(memento => memento.IsGroupEnabled, (memento, value) => memento.IsGroupEnabled = value);
            Map(memento => memento.IsFollowingEnabledInGroup, (memento, value) => memento.IsFollowingEnabledInGroup = value);
            Map(memento => memento.IsHidden, (memento, value) => memento.IsHidden = value);
            Map(memento => memento.IsFakeSpreadBetting, (memento, value) => memento.IsFakeSpreadBetting = value);
            Map(memento => memento.SharedWith, (memento, value) => memento.SharedWith = value);
            Map(memento => memento.OwnerNicknameOrEmail, (memento, value) => memento.OwnerNicknameOrEmail = value);
            Map(memento => memento.TemporaryUnavailable, (memento, value) => memento.TemporaryUnavailable = value);
            Map(memento => memento.IsOAuthBroker, (memento, value) => memento.IsOAuthBroker = value);
            Map(memento => memento.UtcCreateTimestamp, (memento, value) => memento.UtcCreateTimestamp = value);
            Map(memento => memento.TraderToken, (memento, value) => memento.TraderToken = value);
        }
    }
}
