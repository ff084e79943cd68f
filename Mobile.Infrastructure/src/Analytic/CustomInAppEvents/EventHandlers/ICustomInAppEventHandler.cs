/*
 * Declares no members; implementations share only this interface type.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    public interface ICustomInAppEventHandler
    {
    }
}
