using System.Collections.Generic;

namespace Mobile.Domain.Partner
{
    /// <summary>The partner's ranks, the one it holds and its month's volume, as the server last sent them.</summary>
    public class Partner : IPartner
    {
        public Partner(IReadOnlyList<ITraderRank> allRanks, ITraderRank currentRank, decimal currentMonthVolumeInUsd)
        {
            AllRanks = allRanks;
            CurrentRank = currentRank;
            CurrentMonthVolumeInUsd = currentMonthVolumeInUsd;
        }

        public IEnumerable<ITraderRank> AllRanks { get; }

        public ITraderRank CurrentRank { get; }

        public decimal CurrentMonthVolumeInUsd { get; }
    }
}
