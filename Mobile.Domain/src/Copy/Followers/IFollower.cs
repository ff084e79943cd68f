using System;
using Mobile.Domain.Repositories;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers
{
    public interface IFollower : IRepositoryItemWithId
    {
        string PlantId { get; }

        long TraderLogin { get; }
        bool SendOwnStatement { get; }

        string Environment { get; }

        bool IsCollateralOver { get; }

        /// <summary>Null when no equity stop loss is set.</summary>
        decimal? EquityStopLossThreshold { get; }

        FollowerStatus FollowerStatus { get; }

        IStrategyProvider StrategyProvider { get; }

        /// <summary>Null until the account the follower copies from is known.</summary>
        ParentAccountParameters? ParentAccountParameters { get; set; }
    }
}
