/*
 * Declares an interface with no members; implementing it adds no behaviour.
 */
using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public interface IStrategyAlreadyCopiedValueSourceFactory
    {
    }
}
