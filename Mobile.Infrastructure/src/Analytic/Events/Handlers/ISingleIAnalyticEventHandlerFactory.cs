/*
 * Creates a handler with no arguments, unlike the Type-taking IAnalyticEventHandlersFactory.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public interface ISingleIAnalyticEventHandlerFactory
    {
        IAnalyticEventHandler Create();
    }
}
