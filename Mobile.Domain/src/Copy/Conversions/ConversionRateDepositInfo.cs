namespace Mobile.Domain.Copy.Conversions
{
    /// <summary>
    /// The deposit currency of an account with the account's address on the server, which a
    /// conversion rate request needs.
    /// </summary>
    public sealed class ConversionRateDepositInfo
    {
        public ConversionRateDepositInfo(string currency, string plantId, long traderLogin, string environment)
        {
            Currency = currency;
            PlantId = plantId;
            TraderLogin = traderLogin;
            Environment = environment;
        }

        public string Currency { get; }

        public string PlantId { get; }

        public long TraderLogin { get; }

        public string Environment { get; }
    }
}
