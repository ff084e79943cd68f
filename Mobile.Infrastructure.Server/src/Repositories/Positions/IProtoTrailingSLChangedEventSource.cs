/*
 * Declares no members; an implementing class owes it no code.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    public interface IProtoTrailingSLChangedEventSource
    {
    }
}
