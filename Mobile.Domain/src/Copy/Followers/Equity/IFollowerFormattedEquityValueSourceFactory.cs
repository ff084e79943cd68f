/*
 * Contract that creates the formatted equity value source for one follower; the result has a
 * Dispose method for its owner to call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerFormattedEquityValueSourceFactory
    {
        IFollowerFormattedEquityValueSource Create(IFollower follower);
    }
}
