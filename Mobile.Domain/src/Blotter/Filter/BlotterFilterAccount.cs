namespace Mobile.Domain.Blotter.Filter
{
    /// <summary>A trading account named in the blotter filter, as the server keeps it.</summary>
    public class BlotterFilterAccount
    {
        public BlotterFilterAccount(long traderLogin, string brokerName, string environment)
        {
            TraderLogin = traderLogin;
            BrokerName = brokerName;
            Environment = environment;
        }

        public long TraderLogin { get; }

        public string BrokerName { get; }

        public string Environment { get; }
    }
}
