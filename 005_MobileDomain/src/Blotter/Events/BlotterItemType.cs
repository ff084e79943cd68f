using System;

namespace Mobile.Domain.Blotter.Events
{
    public enum BlotterItemType
    {
        EconomicCalendarItem,
        AutochartistMessage,
        TradingCentralMessage,
        ArticleWithoutImage,
        ArticleWithImage,
        CryptoArticleWithImage,
        CryptoArticleWithoutImage,
        LoginItem,
        AccountRegistration,
        DepositRequest,
        WithdrawalRequest,
        ManagerProfitDeposit,
        ManagerFeeWithdrawal,
        OrderFilledItem,
        PendingOrderFilledItem,
        PositionModifiedItem,
        PositionClosedItem,
        PendingOrderRejectedItem,
        TradingCentral,
        Autochartist,
        Deposit,
        PaymentWithdrawal,
        Unknown,
    }
}
