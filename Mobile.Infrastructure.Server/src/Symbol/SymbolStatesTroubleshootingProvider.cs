/*
 * Supplies the troubleshooting state of subscribed symbols. Each GetState call reads the current
 * subscribed symbol states from the injected provider and wraps them in a SymbolsListState.
 */
using Mobile.Domain.Application;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	public class SymbolStatesTroubleshootingProvider : ITroubleshootingServiceStateProvider
	{
		private readonly ISubscribedSymbolStatesProvider _subscribedSymbolStatesProvider;

		public SymbolStatesTroubleshootingProvider(ISubscribedSymbolStatesProvider subscribedSymbolStatesProvider)
		{
			_subscribedSymbolStatesProvider = subscribedSymbolStatesProvider;
		}

		public IServiceState GetState()
		{
			return new SymbolsListState(_subscribedSymbolStatesProvider.GetSubscribedSymbolStates());
		}
	}
}
