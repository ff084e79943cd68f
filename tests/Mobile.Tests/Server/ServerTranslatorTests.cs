/*
 * Unit tests for the translators between server protobuf values and domain values. They cover enum
 * mappings, delta-encoded ticks, prices scaled from integer quote units, error code names,
 * external sign-in results, trader accounts, email alerts and close position details. Each test
 * builds one value, translates it and compares fields.
 */
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Mobile.Infrastructure.Server.Ticks;
using Mobile.Infrastructure.Server.Translators;
using Xunit;

namespace Mobile.Tests.Server
{
    public class ServerTranslatorTests
    {
        [Fact]
        public void CommissionTypeFromServerKeepsAtOnceAndSeparateApart()
        {
            // The two commission kinds must stay distinct: AT_ONCE maps to OpenAndClose and
            // SEPARATE maps to OpenAndCloseIndividually.
            Assert.Equal(CommissionType.OpenAndClose, ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_AT_ONCE.ToCommissionType());
            Assert.Equal(CommissionType.OpenAndCloseIndividually, ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_SEPARATE.ToCommissionType());
        }

        [Fact]
        public void DeltaEncodedTicksBecomeAbsolute()
        {
            // The first tick is absolute. Each later one holds deltas from the tick before it once
            // that tick is corrected.
            var ticks = new[]
            {
                new ProtoTickData { Timestamp = 10_000, Tick = 120_000 },
                new ProtoTickData { Timestamp = -400, Tick = 15 },
                new ProtoTickData { Timestamp = -600, Tick = -5 }
            };

            new TickDataDeltaCorrector().Correct(ticks);

            // Timestamps: 10 000, then 10 000 − 400 = 9 600, then 9 600 − 600 = 9 000.
            Assert.Equal(new[] { 10_000L, 9_600L, 9_000L }, new[] { ticks[0].Timestamp, ticks[1].Timestamp, ticks[2].Timestamp });
            // Ticks: 120 000, then 120 000 + 15 = 120 015, then 120 015 − 5 = 120 010.
            Assert.Equal(new[] { 120_000L, 120_015L, 120_010L }, new[] { ticks[0].Tick, ticks[1].Tick, ticks[2].Tick });
        }

        [Fact]
        public void SpotEventPricesAreScaledAndAbsentPricesStayNull()
        {
            // The Bid 123450 in units of 1/100 000 becomes 1.2345. Ask and High were never set,
            // and they come back null rather than 0.
            var quote = (SpotQuote)new ProtoSpotEventToSpotQuoteTranslator().Translate(
                new ProtoSpotEvent { SymbolId = 7, Bid = 123450, Timestamp = 99 });

            Assert.Equal(7, quote.SymbolId);
            Assert.Equal(1.2345m, quote.Bid);
            Assert.Null(quote.Ask);
            Assert.Null(quote.High);
            // The Timestamp is carried over unchanged.
            Assert.Equal(99, quote.Timestamp);
        }

        [Fact]
        public void KycCommonAnswerYesAndNoBecomeBooleansAndBackAsPositiveOrNegative()
        {
            // Yes gives true, Negative gives false and NotSpecified gives null. The last line
            // checks that false maps back to Negative.
            Assert.True(ProtoCIDPellaroCommonAnswers.Yes.ToNullableBoolean());
            Assert.False(ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative.ToNullableBoolean());
            Assert.Null(ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified.ToNullableBoolean());
            Assert.Equal(ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative, ((bool?)false).ToProtoCommonAnswers());
        }

        [Fact]
        public void ServerErrorCodeMapsByNameAndUnknownCodeIsUnknownError()
        {
            // The code string is matched by name. An unmatched name gives UnknownError instead of
            // throwing.
            Assert.Equal(ErrorCode.InsufficientFunds, "INSUFFICIENT_FUNDS".TranslateToDomain());
            Assert.Equal(ErrorCode.UnknownError, "NO_SUCH_CODE".TranslateToDomain());
        }

        [Fact]
        public void ExternalTokenSignInKeepsProviderAndNewAccountFlag()
        {
            // With null and true in the result and the Apple token type, the translation gives the
            // Apple method, IsFirstAuthentication true and a null OneTimeAuthToken.
            var args = new CIdAuthEventTranslator().ToDomain(new CIdExternalTokenAuthenticationResult(null, true), ExternalTokenType.Apple);

            Assert.Equal(CIdAuthMethod.Apple, args.AuthMethod);
            Assert.True(args.IsFirstAuthentication);
            Assert.Null(args.OneTimeAuthToken);
        }

        [Fact]
        public void TraderAccountStatusAndAccessRightsComeFromTheServerMessage()
        {
            var account = new CIdTraderAccountTranslator().ToDomain(
                new ProtoCHPellaroTraderAccount { AccountStatus = ProtoCHTraderAccountStatus.Blocked, AccountAccessRights = ProtoCHAccessRights.CloseOnly });
            // This message sets no access rights and no balance. They come back as None and null
            // rather than failing.
            var unset = new CIdTraderAccountTranslator().ToDomain(new ProtoCHPellaroTraderAccount { AccountStatus = ProtoCHTraderAccountStatus.Active });

            Assert.Equal(AccountStatus.Blocked, account.AccountStatus);
            Assert.Equal(AccountAccessRights.CloseOnly, account.AccountAccessRights);
            Assert.Equal(AccountAccessRights.None, unset.AccountAccessRights);
            Assert.Null(unset.Balance);
        }

        [Fact]
        public void EmailAlertTypeSurvivesServerRoundTrip()
        {
            var translator = new CIdEmailAlertTranslator();
            // PendingOrderFilled is read into the domain and translated back to the proto, so both
            // directions are covered.
            var alert = translator.ToDomain(new ProtoCHNotification { NotificationType = ProtoCHNotificationType.PendingOrderFilled, SendPush = true });

            Assert.Equal(EmailAlertType.PendingOrderFilled, alert.NotificationType);
            Assert.True(alert.SendPush);
            Assert.Equal(ProtoCHNotificationType.PendingOrderFilled, translator.ToProto(alert).NotificationType);
        }

        [Fact]
        public void DealCloseDetailAmountsComeFromCentsAndPriceFromQuoteUnits()
        {
            // EntryPrice 123450 / 100 000 = 1.2345. Money is in cents: −1050 → −10.5, −20 → −0.2,
            // −300 → −3. ClosedVolume 1 000 000 / 100 = 10 000, and divided by the lot size 100
            // 000 that gives 0.1.
            var details = new LightClosePositionDetailsTranslator().Translate(
                new ProtoClosePositionDetail { EntryPrice = 123450, GrossProfit = -1050, Swap = -20, Commission = -300, ClosedVolume = 1_000_000 },
                100_000m);

            Assert.Equal(1.2345m, details.EntryPrice);
            Assert.Equal(-10.5m, details.GrossProfit);
            Assert.Equal(-0.2m, details.Swap);
            Assert.Equal(-3m, details.Commission);
            Assert.Equal(0.1m, details.ClosedSize.Quantity);
            // A null detail gives null instead of an exception.
            Assert.Null(new LightClosePositionDetailsTranslator().Translate(null, 100_000m));
        }
    }
}
