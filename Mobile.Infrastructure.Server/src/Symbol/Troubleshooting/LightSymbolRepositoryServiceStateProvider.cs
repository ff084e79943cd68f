/*
 * Reports the light symbol repository's troubleshooting state. Each GetState call reads the
 * repository's readiness flag and current symbols and passes them to a LightSymbolRepositoryState,
 * which copies the symbols into an array at that moment.
 */
using Mobile.Domain.Application;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Symbol.Troubleshooting
{
	public class LightSymbolRepositoryServiceStateProvider : ITroubleshootingServiceStateProvider
	{
		private readonly ILazyLightSymbolRepository _lazyLightSymbolRepository;

		public LightSymbolRepositoryServiceStateProvider(ILazyLightSymbolRepository lazyLightSymbolRepository)
		{
			_lazyLightSymbolRepository = lazyLightSymbolRepository;
		}

		public IServiceState GetState()
		{
			return new LightSymbolRepositoryState(_lazyLightSymbolRepository.IsReady, _lazyLightSymbolRepository.Symbols);
		}
	}
}
