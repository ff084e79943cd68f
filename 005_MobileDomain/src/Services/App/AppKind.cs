using System;

namespace Mobile.Domain.Services.App
{
    public enum AppKind
    {
        FundsManagement,
        Chat,
        Blotter,
        Invite,
        Trade,
        Copy,
        Automate,
        CopyTrading,
        Algo,
        Main,
        Watchlist,
        Portfolio,
        Chart,
        Menu,
        TradeApp,
        ReferPartner,
        Compete,
        Ib,
        Quotes,
        AlgoTrading,
        Deposit,
    }
}
