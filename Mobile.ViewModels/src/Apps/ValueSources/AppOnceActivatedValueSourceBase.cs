/*
 * A one-way latch that turns true once the app of the given kind has been selected and then stays
 * true. It checks the current app at construction and on each change of the current app. It stops
 * listening after the first match.
 */
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.ValueSources
{
	public abstract class AppOnceActivatedValueSourceBase : ValueSource<bool>
	{
		private readonly ICurrentAppService _currentAppService;
		private readonly AppKind _desiredAppKind;
		private bool _desiredAppHasEverBeenSelected;
		protected AppOnceActivatedValueSourceBase(
			AppKind desiredAppKind,
			ICurrentAppService currentAppService)
			: base(ThreadKind.Main)
		{
			_desiredAppKind = desiredAppKind;
			_currentAppService = currentAppService;


			CheckCurrentApp();


			// The handler is attached only while the latch is still false; if the app is already
			// selected, none is attached.
			if (!_desiredAppHasEverBeenSelected)
			{
				_currentAppService.Changed += OnCurrentAppChanged;
			}
		}

		private void OnCurrentAppChanged()
		{
			CheckCurrentApp();

			if (!_desiredAppHasEverBeenSelected)
			{
				return;
			}


			Invalidate();

			_currentAppService.Changed -= OnCurrentAppChanged;
		}

		private void CheckCurrentApp()
		{
			if (_currentAppService.SelectedApp == _desiredAppKind)
			{
				_desiredAppHasEverBeenSelected = true;
			}
		}

		protected override bool CalculateValue() => _desiredAppHasEverBeenSelected;

		public void Dispose()
		{
			_currentAppService.Changed -= OnCurrentAppChanged;
		}
	}
}
