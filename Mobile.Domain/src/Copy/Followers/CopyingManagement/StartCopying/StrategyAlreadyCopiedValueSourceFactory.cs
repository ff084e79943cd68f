/*
 * A class that implements its interface and declares no members of its own.
 */
namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public class StrategyAlreadyCopiedValueSourceFactory : IStrategyAlreadyCopiedValueSourceFactory
    {
    }
}
