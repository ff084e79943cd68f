/*
 * Gets a symbol name for the tutorial, asynchronously and with cancellation.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface ISymbolNameForTutorialProvider
    {
        Task<string> Get(IPublicCancellationToken publicCancellationToken);
    }
}
