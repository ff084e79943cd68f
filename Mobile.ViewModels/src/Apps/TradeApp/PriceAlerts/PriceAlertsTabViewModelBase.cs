/*
 * Tab wrapper around one price alert list. The list is created by the factory, and the tab passes
 * on its action button and toolbar items. The list's count becomes a badge text that is null when
 * the list is empty. A shared-account notice is shown only when the account is known to be shared
 * with the user and the list is not loading. The notice is recomputed on culture changes, on
 * shared-flag invalidation and on list loading changes. Dispose removes the culture listener and
 * the handlers, then disposes the list.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
	public class PriceAlertsTabViewModelBase: ViewModel, IPriceAlertsTabViewModel, ICurrentCultureChangedListener
	{
		private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ICalculatedField<string> _isSharedWithMeAccountMessageField;
		private readonly IMobileThreadSafeField<string> _priceAlertsCount;

		protected PriceAlertsTabViewModelBase(IPriceAlertListViewModelFactory priceAlertListViewModelFactory,
				IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
				ICurrentCultureService currentCultureService)
		{
			_currentCultureService = currentCultureService;
			ListViewModel = priceAlertListViewModelFactory.Create();
			ListViewModel.CountChanged += ListOnCountChanged;

			_currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
			_currentAccountIsSharedWithMeValueSource.Invalidated += OnSharedWithMeChanged;
			_isSharedWithMeAccountMessageField = this.CreateCalculatedField("TabInfoMessage",
				GetSharedWithMeMessage);

			// Must come after ListViewModel is assigned, because CalculateBadgeText reads its
			// Count.
			_priceAlertsCount = this.CreateMutable(CalculateBadgeText());

			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
			ListViewModel.LoadingStatusViewModel.IsLoadingChanged += IsLoadingChanged;
		}

		public void OnCurrentCultureChanged() => _isSharedWithMeAccountMessageField.Refresh();

		public string AnalyticScreenId => "PriceAlerts";

		public string BadgeText
		{
			get => _priceAlertsCount.Get();
			private set => _priceAlertsCount.Set(value);
		}

		public string Title => MobileStrings.PriceAlerts;

		public IActionButtonCommand ActionButtonCommand => ListViewModel.ActionCommand;

		public string TabInfoMessage => _isSharedWithMeAccountMessageField.Value;

		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
			ListViewModel.ToolbarItems;

		public IPriceAlertsListViewModel ListViewModel { get; }

		/// <summary>
		/// An empty list gives null, so no badge is shown; a count of 3 gives "3".
		/// </summary>
		[CanBeNull]
		private string CalculateBadgeText()
		{
			if (ListViewModel.Count == 0)
			{
				return null;
			}

			return ListViewModel.Count.ToString();
		}

		private void ListOnCountChanged() => BadgeText = CalculateBadgeText();

		private void OnSharedWithMeChanged() => _isSharedWithMeAccountMessageField.Refresh();

		private void IsLoadingChanged() => _isSharedWithMeAccountMessageField.Refresh();

		/// <summary>
		/// The shared flag being null gives null, true while loading gives null, and true after
		/// loading gives the notice.
		/// </summary>
		[CanBeNull]
		private string GetSharedWithMeMessage()
		{
			var isShared = _currentAccountIsSharedWithMeValueSource.Value;
            return !isShared.HasValue || !isShared.GetValueOrDefault() 
                || ListViewModel.LoadingStatusViewModel.IsLoading ?
                       null : MobileStrings.YouCantEditPriceAlertsForSharedAccount;
		}

		/// <summary>
		/// Listeners and handlers are removed before ListViewModel is disposed, since both its
		/// events and the value source are watched here.
		/// </summary>
		public virtual void Dispose()
		{
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
			_currentAccountIsSharedWithMeValueSource.Invalidated -= OnSharedWithMeChanged;
			_currentAccountIsSharedWithMeValueSource.Dispose();
			_priceAlertsCount.Dispose();
			ListViewModel.CountChanged -= ListOnCountChanged;
			ListViewModel.LoadingStatusViewModel.IsLoadingChanged -= IsLoadingChanged;
			ListViewModel.Dispose();
		}
	}
}
