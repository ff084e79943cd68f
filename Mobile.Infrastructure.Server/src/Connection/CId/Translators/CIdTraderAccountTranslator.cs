/*
 * Flattens the protobuf trader account message into the domain trader account. Each field is read
 * into a local and then passed positionally to one constructor call. Most values copy across
 * unchanged; enums go through conversion extensions, timestamps come from Unix milliseconds, and
 * optional numbers become null when the message does not carry them.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common.Extensions;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Translators;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdTraderAccountTranslator))]
    public class CIdTraderAccountTranslator : ICIdTraderAccountTranslator
    {
        public ICIdTraderAccount ToDomain(ProtoCHPellaroTraderAccount protoObject)
        {
            long pellaroTraderAccountId = protoObject.PellaroTraderAccountId;
            long traderLogin = protoObject.TraderLogin;
            string accountName = protoObject.AccountName;
            string plantId = protoObject.PlantId;
            string environment = protoObject.Environment;
            // The helper gets both the raw balance and whether that field was set in the message,
            // and yields a nullable decimal.
            decimal? balance = protoObject.ToMoneyWithPrecisionIfSpecified(protoObject.Balance, protoObject.ShouldSerializeBalance());
            bool isOnline = protoObject.Online;
            string brokerName = protoObject.BrokerName;
            string brokerTitle = protoObject.BrokerTitle;
            string depositCurrency = protoObject.DepositCurrency;
            uint depositCurrencyDigits = protoObject.DepositCurrencyDigits;
            int maxLeverage = protoObject.Leverage;
            bool isLive = protoObject.Live;
            DateTime registrationDateUnspecifiedKind = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.TraderRegistrationTimestamp);
            AccountType accountType = protoObject.TraderAccountType.ToAccountType();
            AccountStatus accountStatus = protoObject.AccountStatus.ToAccountStatus();
            AccountAccessRights accessRights = protoObject.AccountAccessRights.ToAccountAccessRights();
            bool isSwapFree = protoObject.SwapFree;
            bool limitedRisk = protoObject.LimitedRisk;
            // ShouldSerialize is false when the field is absent, which maps to null instead of the
            // proto default of zero; traderId below works the same way.
            long? subaccountOf = protoObject.ShouldSerializeSubaccountOf() ? protoObject.SubaccountOf : (long?) null;
            long? traderId = protoObject.ShouldSerializeTraderId() ? protoObject.TraderId : (long?) null;
            bool groupingEnabled = protoObject.GroupEnabled;
            // The message carries a disabled flag while the domain keeps an enabled flag, hence
            // the negation: true in the message gives false here.
            bool isFollowingEnabledInGroup = !protoObject.IsFollowingDisabledInGroup;
            bool isHidden = protoObject.IsHidden;
            bool isFakeSpreadBetting = protoObject.IsFakeSpreadBetting;
            string sharedWith = protoObject.SharedWith;
            string ownerNickname = protoObject.OwnerNickname;
            bool oAuthBroker = protoObject.OAuthBroker;
            bool temporaryUnavailable = protoObject.TemporaryUnavailable;
            DateTime createDateTimeUtcTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.UtcCreateTimestamp);

            // Order matters: the constructor takes temporaryUnavailable before oAuthBroker, unlike
            // the order they are read above, and the trader token is passed straight from the
            // message as the last argument.
            return new CIdTraderAccount(pellaroTraderAccountId, traderLogin, accountName, plantId, environment, balance, isOnline, brokerName, brokerTitle, depositCurrency, depositCurrencyDigits, maxLeverage, isLive, registrationDateUnspecifiedKind, accountType, accountStatus, accessRights, isSwapFree, limitedRisk, subaccountOf, traderId, groupingEnabled, isFollowingEnabledInGroup, isHidden, isFakeSpreadBetting,
                sharedWith, ownerNickname, temporaryUnavailable, oAuthBroker, createDateTimeUtcTimestamp, protoObject.TraderToken);
        }
    }
}
