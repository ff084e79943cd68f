using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// Identifies the trading account a follower copies from: its server, environment and login.
    /// </summary>
    public readonly struct ParentAccountParameters
    {
        public ParentAccountParameters(string plantId, string environment, long traderLogin)
        {
            PlantId = plantId;
            Environment = environment;
            TraderLogin = traderLogin;
        }

        public string PlantId { get; }

        public string Environment { get; }

        public long TraderLogin { get; }
    }
}
