/*
 * Wires the blotter loader to the writable repository. Initialize subscribes to loader and
 * repository events and loads the newest page at once if the loader is already ready; Dispose
 * unsubscribes and cancels any load in flight. All loads share one cancellation token: a
 * newest-page load replaces it, while a history load reuses the current one, so a refresh or loss
 * of readiness also stops history loads. LoadAsync wraps every load in the repository's loading
 * flag and logs failures instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Keeps the blotter repository filled from the loader: the newest page whenever the loader
	/// becomes ready or a refresh is asked, older pages on request, live items as pending updates.
	/// A page shorter than the configured size means there is no more history.
	/// </summary>
	[Export(InstanceKind.CreateNew, typeof(IBlotterItemController))]
	public class BlotterItemController : IBlotterItemController, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterItemController));
		private readonly IBlotterItemLoader _blotterItemLoader;
		private readonly IWritableBlotterItemRepository _blotterItemRepository;
		private readonly int _itemsPerRequest;
		/// <summary>
		/// Replaced by each newest-page load after the previous token is canceled, so earlier
		/// results are discarded.
		/// </summary>
		private PrivateCancellationToken _loadCancellationToken = new PrivateCancellationToken();

		public BlotterItemController(IBlotterItemLoader blotterItemLoader, IWritableBlotterItemRepository blotterItemRepository,
			IBuildConfiguration buildConfiguration)
		{
			_blotterItemLoader = blotterItemLoader;
			_blotterItemRepository = blotterItemRepository;
			_itemsPerRequest = buildConfiguration.BlotterItemsPerRequest;
		}

		public void Initialize()
		{
			// Nothing reaches the repository until Initialize runs, since the constructor only
			// stores dependencies.
			_blotterItemLoader.AddedOrUpdated += OnAddedOrUpdated;
			_blotterItemLoader.IsReadyChanged += OnLoaderIsReadyChanged;
			_blotterItemRepository.UpdatesRequested += OnUpdatesRequested;
			_blotterItemRepository.MoreHistoryRequested += OnMoreHistoryRequested;
			_blotterItemRepository.RefreshRequested += OnRefreshRequested;

			// Covers a loader that became ready before these subscriptions existed, when
			// IsReadyChanged will not fire for it again.
			if (_blotterItemLoader.IsReady)
			{
				LoadNewest();
			}
		}

		public void Dispose()
		{
			_blotterItemLoader.AddedOrUpdated -= OnAddedOrUpdated;
			_blotterItemLoader.IsReadyChanged -= OnLoaderIsReadyChanged;
			_blotterItemRepository.UpdatesRequested -= OnUpdatesRequested;
			_blotterItemRepository.MoreHistoryRequested -= OnMoreHistoryRequested;
			_blotterItemRepository.RefreshRequested -= OnRefreshRequested;
			_loadCancellationToken.Cancel();
		}

		private void OnAddedOrUpdated(IBlotterItem item)
		{
			_blotterItemRepository.AddUpdate(item);
		}

		private void OnLoaderIsReadyChanged()
		{
			if (_blotterItemLoader.IsReady)
			{
				LoadNewest();
			}
			else
			{
				// Losing readiness cancels the running load and clears the repository, including
				// its ready flag, until the next ready change loads again.
				_loadCancellationToken.Cancel();
				_blotterItemRepository.Reset();
			}
		}

		private void OnUpdatesRequested()
		{
			_blotterItemRepository.ApplyUpdates();
		}

		private void OnRefreshRequested()
		{
			LoadNewest();
		}

		private async void LoadNewest()
		{
			// Canceling before replacing makes any earlier newest or history load drop its result
			// at its IsCanceled check.
			_loadCancellationToken.Cancel();
			_loadCancellationToken = new PrivateCancellationToken();
			var cancellationToken = _loadCancellationToken.PublicToken;

			await LoadAsync(async () =>
			{
				var items = await _blotterItemLoader.LoadNewest(cancellationToken);
				// A superseded load returns here without touching the repository.
				if (cancellationToken.IsCanceled)
					return;

				// Reset then AddHistory replaces the list and also drops pending updates. With a
				// page size of 20, a page of 20 items keeps more history available, while 19 ends
				// it.
				_blotterItemRepository.Reset();
				_blotterItemRepository.AddHistory(items);
				_blotterItemRepository.SetHasMoreHistory(items.Length >= _itemsPerRequest);
				_blotterItemRepository.SetIsReady(true);
			});
		}

		private async void OnMoreHistoryRequested(long oldestKnownId)
		{
			// Only one history load runs at a time; a request arriving while the loader is loading
			// more is ignored, not queued.
			if (_blotterItemLoader.IsLoadingMore)
				return;

			// Reads the current token without replacing it, so a history load never cancels the
			// newest-page load.
			var cancellationToken = _loadCancellationToken.PublicToken;
			await LoadAsync(async () =>
			{
				var items = await _blotterItemLoader.LoadMore(oldestKnownId, cancellationToken);
				if (cancellationToken.IsCanceled)
					return;

				_blotterItemRepository.AddHistory(items);
				_blotterItemRepository.SetHasMoreHistory(items.Length >= _itemsPerRequest);
			});
		}

		private async Task LoadAsync(Func<Task> load)
		{
			// The loading flag is set before the load and cleared in finally, whatever the
			// outcome.
			_blotterItemRepository.SetIsLoading(true);
			try
			{
				await load();
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception ex)
			{
				// Failures are logged as warnings and swallowed, since the callers are async void
				// and nothing above them would observe an exception.
				_logger.Warn($"Loading blotter items failed: {ex.Message}");
			}
			finally
			{
				_blotterItemRepository.SetIsLoading(false);
			}
		}
	}
}
