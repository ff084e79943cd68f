namespace Mobile.Domain.Symbols.Exchangers.States
{
    /// <summary>
    /// A step in getting an exchanger: each event returns the state to move to (itself when nothing changes).
    /// </summary>
    public interface IDeferExchangerState
    {
        bool CanExchange { get; }

        bool IsFaulted { get; }

        decimal? ExchangeRate { get; }

        decimal Exchange(decimal value);

        void Activate();

        void Deactivate();

        IDeferExchangerState RequestExchanger();

        IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger);

        IDeferExchangerState Fail();

        IDeferExchangerState Disconnect();

        IDeferExchangerState HandleDispose();
    }
}
