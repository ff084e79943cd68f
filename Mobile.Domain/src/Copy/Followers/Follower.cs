/*
 * Mutable follower record. Identity, account coordinates and copy start time are fixed at
 * construction. The collateral flag, stop-loss threshold, status, statement flag and strategy
 * provider change through Update, which copies them from another instance and then raises Updated.
 * ParentAccountParameters is set separately through its public setter, and Update never touches
 * it.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers
{
    public class Follower : IFollower
    {
        public Follower(long id, string plantId, long traderLogin, string environment, bool isCollateralOver,
            decimal? equityStopLossThreshold, FollowerStatus followerStatus, DateTime startCopyingTime,
            bool sendOwnStatement, IStrategyProvider strategyProvider)
        {
            Id = id;
            PlantId = plantId;
            TraderLogin = traderLogin;
            Environment = environment;
            IsCollateralOver = isCollateralOver;
            EquityStopLossThreshold = equityStopLossThreshold;
            FollowerStatus = followerStatus;
            StartCopyingTime = startCopyingTime;
            SendOwnStatement = sendOwnStatement;
            StrategyProvider = strategyProvider;
        }

        public long Id { get; }

        public string PlantId { get; }

        public long TraderLogin { get; }

        public string Environment { get; }

        public bool IsCollateralOver { get; private set; }

        public decimal? EquityStopLossThreshold { get; private set; }

        public FollowerStatus FollowerStatus { get; private set; }

        public DateTime StartCopyingTime { get; }

        public bool SendOwnStatement { get; private set; }

        public IStrategyProvider StrategyProvider { get; private set; }

        /// <summary>
        /// Null until it is set from outside; the parent checks treat null as having no parent and
        /// return false.
        /// </summary>
        public ParentAccountParameters? ParentAccountParameters { get; set; }

        public event Action Updated;

        /// <summary>Takes the changeable state of a newer copy of the same follower.</summary>
        public void Update(IFollower follower)
        {
            IsCollateralOver = follower.IsCollateralOver;
            EquityStopLossThreshold = follower.EquityStopLossThreshold;
            FollowerStatus = follower.FollowerStatus;
            StrategyProvider = follower.StrategyProvider;
            // SendOwnStatement is read only from a concrete Follower; for any other IFollower
            // implementation the current value is kept.
            if (follower is Follower other)
            {
                SendOwnStatement = other.SendOwnStatement;
            }

            // Raised once, after every field has been copied, so listeners see all the new values
            // together.
            Updated.Raise();
        }

        public override string ToString()
        {
            // With no strategy provider the name part is empty; for example, a closed follower 42
            // gives "42 Closed ".
            return $"{Id} {FollowerStatus} {StrategyProvider?.Name}";
        }
    }
}
