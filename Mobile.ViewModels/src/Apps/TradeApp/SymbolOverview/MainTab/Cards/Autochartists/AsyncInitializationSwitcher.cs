/*
 * Swaps the current autochartist view model for a new one only after the new one's Initialization
 * task has finished, raising SwitchStarted, Switched and Discarded along the way. SwitchTo records
 * the pending value in NextValue, and SwitchInternal promotes it to CurrentValue once
 * initialization ends. A new SwitchTo call made while another switch is pending cancels the
 * earlier token and discards the pending value, so a superseded request never becomes current.
 * Dispose discards both the pending value and the current value.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
	public sealed class AsyncInitializationSwitcher : IAsyncInitializationSwitcher
	{
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private IPrivateCancellationToken _switchCancellationToken;

		public AsyncInitializationSwitcher(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <inheritdoc />
		public IAutochartistViewModel CurrentValue { get; private set; }

		/// <inheritdoc />
		public IAutochartistViewModel NextValue { get; private set; }

		/// <inheritdoc />
		public async Task SwitchTo(IAutochartistViewModel nextValue)
		{
			DiscardNextIfNeeded();
			NextValue = nextValue;
			SwitchStarted.Raise(nextValue);

			_switchCancellationToken = _privateCancellationTokenFactory.Create();
			await SwitchInternal(nextValue, _switchCancellationToken.PublicToken);
		}

		/// <inheritdoc />
		public event Action<IAutochartistViewModel> Discarded;

		/// <inheritdoc />
		public event Action<IAutochartistViewModel> Switched;

		/// <inheritdoc />
		public event Action<IAutochartistViewModel> SwitchStarted;

		private void DiscardNextIfNeeded()
		{
			if (NextValue == null) return;

			_switchCancellationToken.Cancel();
			Discarded.Raise(NextValue);
		}

		private async Task SwitchInternal(IAutochartistViewModel nextValue, IPublicCancellationToken cancellationToken)
		{
			await nextValue.Initialization;
			// A superseded switch still waits for its initialization, but it stops here and leaves
			// the newer request's NextValue untouched.
			if (cancellationToken.IsCanceled) return;

			DiscardCurrentIfNeeded();

			CurrentValue = nextValue;
			NextValue = null;
			Switched.Raise(CurrentValue);
		}

		private void DiscardCurrentIfNeeded()
		{
			if (CurrentValue != null) Discarded.Raise(CurrentValue);
		}

		/// <inheritdoc />
		public void Dispose()
		{
			DiscardNextIfNeeded();
			DiscardCurrentIfNeeded();
		}
	}
}
