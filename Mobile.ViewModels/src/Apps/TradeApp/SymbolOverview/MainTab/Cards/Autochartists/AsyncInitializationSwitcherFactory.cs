/*
 * Each Create call returns a new AsyncInitializationSwitcher built with the cancellation token
 * factory injected here. All switchers share that factory but keep their own current value,
 * pending value and token.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
	[Export(InstanceKind.FactorySingleInstance, typeof(IAsyncInitializationSwitcherFactory))]
	public sealed class AsyncInitializationSwitcherFactory : IAsyncInitializationSwitcherFactory
	{
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		public AsyncInitializationSwitcherFactory(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <inheritdoc />
		public IAsyncInitializationSwitcher Create() =>
			new AsyncInitializationSwitcher(_privateCancellationTokenFactory);
	}
}
