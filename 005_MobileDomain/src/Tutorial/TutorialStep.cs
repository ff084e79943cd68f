namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Values run from 0 to 40 without gaps. Declaration order is not necessarily flow order, since
    /// EndOfTutorial is 29 and further steps follow it.
    /// </summary>
    public enum TutorialStep
    {
        EnjoyTradingExperience = 0,
        NotNow = 1,
        Start = 2,
        OpenDemoAccount = 3,
        LogIntoYourDemoAccount = 4,
        ListOfSymbols = 5,
        CloserLookAtSymbol = 6,
        PriceChangeChart = 7,
        TradeButtons = 8,
        BuyTradeButton = 9,
        SellTradeButton = 10,
        PlacingOrder = 11,
        PositionIsNowOpen = 12,
        NetProfitLossColumn = 13,
        RealizeProfitOrLoss = 14,
        PositionBecomesProfitable = 15,
        WaitForProfit = 16,
        LetsRealizeProfit = 17,
        RealizeOurLoss = 18,
        TapXToClosePosition = 19,
        ClosingPosition = 20,
        ProfitLossAddedToBalance = 21,
        CongratulationsOnFirstTrade = 22,
        NeedOpenLiveAccount = 23,
        ChooseCurrency = 24,
        TransitionFromChooseCurrency = 25,
        YouHaveToActivateAccount = 26,
        ThankYouForFillingKyc = 27,
        OneStepAwayFromTradingLive = 28,
        EndOfTutorial = 29,
        FillInKycQuestionnaire = 30,
        MenuThenActivateAccount = 31,
        ActivateLiveOrGoBackToDemo = 32,
        DepositOptions = 33,
        ActivateAccountAndTopUp = 34,
        TopUpTheBalance = 35,
        LetsSwitchToLiveAccount = 36,
        SwitchToLiveByTappingHighlightedArea = 37,
        FreeToStartTrading = 38,
        /// <summary>
        /// Distinct from EndOfTutorial. Services named for moving to the finished state refer to
        /// this step.
        /// </summary>
        Finished = 39,
        FinancialMarketIsNowClosed = 40,
        TapOnTradingAccounts_CreateLiveAccountViewModel = 41,
        NoStep = -1,
        StepAfterWelcome = Start,
        OpenSymbolOverview = CloserLookAtSymbol,
        CloseOpenPosition = TapXToClosePosition
    }
}
