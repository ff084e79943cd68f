namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>Who may see a provider's open positions.</summary>
    public enum Visibility
    {
        Public,
        Hidden,
        Special
    }
}
