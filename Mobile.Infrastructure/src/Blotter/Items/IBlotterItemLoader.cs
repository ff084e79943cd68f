/*
 * Loads blotter items in pages. LoadNewest fetches the latest array, LoadMore continues from a
 * given oldest id, IsLoadingMore exposes paging state, and AddedOrUpdated pushes single item
 * changes.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	public interface IBlotterItemLoader : IReadyStatusProviderExtended
	{
		bool IsLoadingMore { get; }

		Task<IBlotterItem[]> LoadNewest(IPublicCancellationToken token);

		Task<IBlotterItem[]> LoadMore(long oldestId, IPublicCancellationToken token);

		/// <summary>
		/// Shall be called on UI thread
		/// </summary>
		event Action<IBlotterItem> AddedOrUpdated;
	}
}
