using System.Collections.Generic;

namespace Mobile.Domain.Partner
{
    public interface IPartner
    {
        IEnumerable<ITraderRank> AllRanks { get; }

        /// <summary>
        /// The rank list and the current rank are ITraderRank values, which raise Updated.
        /// </summary>
        ITraderRank CurrentRank { get; }

        /// <summary>
        /// The total monthly volume of this IB and its downline IBs
        /// </summary>
        decimal CurrentMonthVolumeInUsd { get; }
    }
}
