/*
 * Contract that creates an equity value source for one follower.
 */
using System;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerEquityValueSourceFactory
    {
        IFollowerEquityValueSource Create(IFollower follower);
    }
}
