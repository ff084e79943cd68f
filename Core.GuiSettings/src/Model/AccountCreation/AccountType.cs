namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// Account arrangement types a broker allows for new accounts.
    /// </summary>
    public enum AccountType
    {
        Hedge,
        Netting,
        Both,
        /// <summary>
        /// Same value as Hedge; both names are read from callers and documents.
        /// </summary>
        Hedging = Hedge
    }
}
