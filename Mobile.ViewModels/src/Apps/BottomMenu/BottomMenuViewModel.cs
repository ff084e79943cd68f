/*
 * Builds the bottom menu bar. The first MaxBottomItems enabled apps are copied into a local
 * collection, and a view model collection maps each entry to an item view model on the UI thread,
 * using a Chat or Invite specific factory where one exists. Visibility follows the value source
 * for the current screen's app collection. UpdateVisibleItems runs once in the constructor and
 * again on each enabled-apps invalidation, and it rebuilds the local list only when its length or
 * order differs. Every item shares one context, which is created here and disposed with the menu.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.BottomMenu
{
	[Export(InstanceKind.OwnedByContainer, typeof(IBottomMenuViewModel))]
	public sealed class BottomMenuViewModel : ViewModel, IBottomMenuViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BottomMenuViewModel");
		private readonly IAppCollectionVisibleOnCurrentScreenValueSource
			_appCollectionVisibleOnCurrentScreenValueSource;

		private readonly IFactory<AppKind, IBottomMenuContext, IBottomMenuAppItemViewModel>
			_bottomMenuAppItemViewModelFactory;
		private readonly IFactory<IBottomMenuContext, IBottomMenuChatAppItemViewModel>
			_bottomMenuChatAppItemViewModelFactory;
		private readonly IFactory<IBottomMenuContext, IBottomMenuInviteAppItemViewModel>
			_bottomMenuInviteAppItemViewModelFactory;
		/// <summary>
		/// Cap on menu entries; any enabled apps beyond the fifth are left out.
		/// </summary>
		public const int MaxBottomItems = 5;
		private readonly IBottomMenuContext _context;
		/// <summary>
		/// Local mirror of the visible app kinds; edits to it create or remove item view models
		/// through VisibleBottomItems.
		/// </summary>
		private readonly RepositoryItemsCollection<AppKind> _enabledApps;
		private readonly IEnabledAppsValueSource _enabledAppsValueSource;
		private readonly ICalculatedField<bool> _isVisible;

		public BottomMenuViewModel(
			IAppCollectionVisibleOnCurrentScreenValueSource appCollectionVisibleOnCurrentScreenValueSource,
			IEnabledAppsValueSource enabledAppsValueSource,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IFactory<IBottomMenuContext> bottomMenuContextFactory,
			IFactory<AppKind, IBottomMenuContext, IBottomMenuAppItemViewModel>
				bottomMenuAppItemViewModelFactory,
			IFactory<IBottomMenuContext, IBottomMenuChatAppItemViewModel>
				bottomMenuChatAppItemViewModelFactory,
			IFactory<IBottomMenuContext, IBottomMenuInviteAppItemViewModel>
				bottomMenuInviteAppItemViewModelFactory)
		{
			_appCollectionVisibleOnCurrentScreenValueSource = appCollectionVisibleOnCurrentScreenValueSource;
			_enabledAppsValueSource = enabledAppsValueSource;
			_bottomMenuAppItemViewModelFactory = bottomMenuAppItemViewModelFactory;
			_bottomMenuChatAppItemViewModelFactory = bottomMenuChatAppItemViewModelFactory;
			_bottomMenuInviteAppItemViewModelFactory = bottomMenuInviteAppItemViewModelFactory;
			_context = bottomMenuContextFactory.Create();
			_enabledApps = new RepositoryItemsCollection<AppKind>();
			// Built over the still-empty mirror; UpdateVisibleItems fills it just below.
			VisibleBottomItems = viewModelCollectionFactory.Create<AppKind, IBottomMenuItemViewModel>(_enabledApps, CreateAppViewModel).AsUIThreadCollection();

			_isVisible = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsVisible),
				() => _appCollectionVisibleOnCurrentScreenValueSource.Value);

			// The initial fill does not depend on an invalidation, so the menu has items before
			// any event arrives.
			UpdateVisibleItems();
			_appCollectionVisibleOnCurrentScreenValueSource.Invalidated += OnAppCollectionVisibilityChanged;
			_enabledAppsValueSource.Invalidated += UpdateVisibleItems;
		}

		public bool IsVisible => _isVisible.Value;
		public IUIThreadCollection<IBottomMenuItemViewModel> VisibleBottomItems { get; }

		/// <summary>
		/// Chat and Invite have their own item types; every other kind goes to the generic factory
		/// together with its kind.
		/// </summary>
		private IBottomMenuItemViewModel CreateAppViewModel(AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Chat:
					return _bottomMenuChatAppItemViewModelFactory.Create(_context);
				case AppKind.Invite:
					return _bottomMenuInviteAppItemViewModelFactory.Create(_context);
				default:
					return _bottomMenuAppItemViewModelFactory.Create(appKind, _context);
			}
		}

		private void OnAppCollectionVisibilityChanged()
		{
			_isVisible.Refresh();
		}

		/// <summary>
		/// Example: with enabled apps A to F, the visible list is A to E. If the mirror already
		/// holds A to E in that order, nothing changes. The same apps in another order differ at
		/// some index and trigger a full clear and re-add.
		/// </summary>
		private void UpdateVisibleItems()
		{
			var visibleApps = _enabledAppsValueSource.Value
				.Take(MaxBottomItems)
				.ToArray();

			var needsUpdate = visibleApps.Length != _enabledApps.Count;
			if (!needsUpdate)
			{
				// Both lengths match here, so GetByIndex(i) stays in range.
				needsUpdate = visibleApps
					.Where((t, i) => t != _enabledApps.GetByIndex(i))
					.Any();
			}

			if (needsUpdate)
			{
				// Logs the mirror as it was before the replacement.
				_logger.Info($"{nameof(UpdateVisibleItems)}:Count:{_enabledApps.Count}, Elements:{string.Join(", ", _enabledApps)}");
				_enabledApps.Clear();
				_enabledApps.AddRange(visibleApps);
			}
		}

		public void Dispose()
		{
			_appCollectionVisibleOnCurrentScreenValueSource.Invalidated -= OnAppCollectionVisibilityChanged;
			_enabledAppsValueSource.Invalidated -= UpdateVisibleItems;
			VisibleBottomItems.Dispose();
			// The shared context is disposed after the items that were built with it.
			_context.Dispose();
		}
	}
}
