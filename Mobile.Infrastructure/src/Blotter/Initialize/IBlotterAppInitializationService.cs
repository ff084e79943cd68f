/*
 * App initialization service contract that adds no members.
 */
namespace Mobile.Infrastructure.Blotter.Initialize
{
    public interface IBlotterAppInitializationService : IAppInitializationService
    {
    }
}
