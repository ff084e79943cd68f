/*
 * Lists the follower's open copied positions. A loader keyed by the follower's trader login and
 * plant id owns the raw items. A view model collection maps each item to a row view model, and
 * Positions exposes that collection for the UI thread. Loader events drive the IsReady
 * notification and a fresh check of whether LoadMoreCommand may run.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Copy.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Positions
{
	/// <summary>
	/// Open positions of the follower's copy account, paged in by the loader; LoadMoreCommand asks
	/// for the next page while the loader has one.
	/// </summary>
	public class CopyPositionsTabViewModel : ViewModel, ICopyPositionsTabViewModel
	{
		private readonly ICopyPositionLoader _loader;
		private readonly IViewModelCollection<ICIdPositionViewModel> _positionViewModels;

		public CopyPositionsTabViewModel(IFollowerContext followerContext,
			ICopyFollowerPositionLoaderFactory copyFollowerPositionLoaderFactory,
			IFactory<ICIdPosition, ICIdPositionViewModel> positionViewModelFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			var follower = followerContext.Follower;
			_loader = copyFollowerPositionLoaderFactory.Create(follower.TraderLogin, follower.PlantId);
			_positionViewModels = viewModelCollectionFactory.Create(_loader.Items, positionViewModelFactory.Create);
			Positions = _positionViewModels.AsUIThreadCollection();
			// CanExecute reads CanLoadMore on each query, so the button state changes only when
			// OnReadyToLoadMore calls RaiseCanExecuteChanged.
			LoadMoreCommand = mobileRelayCommandFactory.Create(_loader.LoadMore, () => _loader.CanLoadMore);

			_loader.IsReadyChanged += OnLoaderIsReadyChanged;
			_loader.ReadyToLoadMore += OnReadyToLoadMore;
		}

		public IUIThreadCollection<ICIdPositionViewModel> Positions { get; }

		public bool IsReady => _loader.IsReady;

		public IMobileCommand LoadMoreCommand { get; }

		public string Title => MobileStrings.Positions;

		public string AnalyticScreenId => "CopyPositions";

		public string TabInfoMessage => null;

		/// <summary>
		/// The tab has no toolbar items and no info message.
		/// </summary>
		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => Array.Empty<IToolbarItemViewModel>();

		private void OnLoaderIsReadyChanged() => RaisePropertyChanged(nameof(IsReady));

		private void OnReadyToLoadMore() => LoadMoreCommand.RaiseCanExecuteChanged();

		/// <summary>
		/// Teardown works from the outside in. Handlers come off first so no loader event reaches a
		/// half-disposed object, then the command goes. The UI-thread wrapper is released before
		/// the collection it wraps, and the loader goes last because the collection was built over
		/// its Items.
		/// </summary>
		public void Dispose()
		{
			_loader.IsReadyChanged -= OnLoaderIsReadyChanged;
			_loader.ReadyToLoadMore -= OnReadyToLoadMore;
			LoadMoreCommand.Dispose();
			Positions.Dispose();
			_positionViewModels.Dispose();
			_loader.Dispose();
		}
	}
}
