using System;

namespace Mobile.Domain.Services.App
{
    /// <summary>
    /// The apps the user switches between; the trade app is the default. The code names some apps in more than one
    /// way (the bottom menu, the back handlers, the saved last app, the redirections and the view-model maps each
    /// use their own name): those names stand for the same app and are the same value.
    /// </summary>
    public enum AppKind
    {
        Trade,
        Copy,
        Blotter,
        Chat,
        FundsManagement,
        Automate,
        Invite,
        Compete,
        Ib,

        Main = Trade,
        TradeApp = Trade,
        Quotes = Trade,
        Watchlist = Trade,
        Chart = Trade,
        Menu = Trade,
        ReferPartner = Trade,
        CopyTrading = Copy,
        Algo = Automate,
        AlgoTrading = Automate,
        Deposit = FundsManagement,
        Portfolio = FundsManagement,
    }
}
