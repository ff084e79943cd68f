/*
 * Narrows a list of symbol names to those kept for the tutorial, asynchronously and cancellably.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial
{
    public interface IFilterWatchlistForTutorialService
    {
        Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken publicCancellationToken);
    }
}
