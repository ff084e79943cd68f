/*
 * Typed read access to the fields of one push payload, created by IPushParserFactory; most values
 * are strings, so number and date formatting is left to callers.
 */
using Mobile.Domain.Trade;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPushParser
    {
        /// <summary>
        /// AccountLogin is nullable, but PositionId and DealId further down are plain longs.
        /// </summary>
        int? AccountLogin { get; }
        bool IsLive { get; }

        string AccountType { get; }
        string AccountCurrency { get; }

        string TradeSide { get; }

        string SymbolName { get; }

        /// <summary>
        /// Volumes and prices are strings, not decimals, so callers parse them or show them as they
        /// are.
        /// </summary>
        string ExecutedVolume { get; }
        string ClosePrice { get; }
        string SymbolMeasurementUnits { get; }

        string EntryPrice { get; }
        string LimitPrice { get; }
        string StopPrice { get; }

        /// <summary>
        /// OrderType is a non-nullable enum, so IsOrderTypeReceived is the separate flag paired
        /// with it; the other Is...Received members pair with their values in the same way.
        /// </summary>
        bool IsOrderTypeReceived { get; }
        OrderType OrderType { get; }

        string CallName { get; }
        string MarginLevelThreshold { get; }
        string ReachedTime { get; }

        bool IsAlertMessageReceived { get; }
        string AlertMessage { get; }

        string QuoteType { get; }
        string Price { get; }
        string AlertTime { get; }

        string DepositWithdrawalType { get; }
        string DepositAssetName { get; }
        string Amount { get; }
        string NonWithdrawableBonusAmount { get; }
        bool IsDepositType { get; }

        string MixpanelMessage { get; }

        bool IsMixpanelTitleReceived { get; }
        string MixpanelTitle { get; }

        bool IsMixpanelRelativeLinkReceived { get; }
        string MixpanelRelativeLink { get; }

        long PositionId { get; }

        long DealId { get; }

        string ImageUrl { get; }

        string MessageTitle { get; }
        string MessageBody { get; }

        string DeepLinkAction { get; }

        string ShortBrokerTitle { get; }

        string InvitedNickname { get; }
        string AccountOwnerNickname { get; }
        string AccountManagerNickname { get; }

        string PlantId { get; }

        string Currency { get; }
        string Equity { get; }
        string FreeMargin { get; }

        bool IsMarginLevelPercentReceived { get; }
        string MarginLevelPercent { get; }
    }
}
