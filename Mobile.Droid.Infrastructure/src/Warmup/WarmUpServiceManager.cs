/*
 * Listens once to two startup signals. The first Loaded event from the asset loader unsubscribes
 * its handler and then runs the delayed initialization provider. The first received spot quote
 * only unsubscribes its own handler. Dispose removes both handlers, which is harmless after they
 * have removed themselves, since removing an absent delegate does nothing.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.Symbol.Quotes;

namespace Mobile.Droid.Infrastructure.Warmup
{
  public class WarmUpServiceManager : IDisposable
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WarmUpServiceManager));
    private readonly IAssetLoader _assetLoader;
    private readonly IDelayedInitializationProvider _delayedInitializationProvider;
    private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;

    public WarmUpServiceManager(ISpotQuoteReceiveClient spotQuoteReceiveClient, IAssetLoader assetLoader, IDelayedInitializationProvider delayedInitializationProvider)
    {
      _spotQuoteReceiveClient = spotQuoteReceiveClient;
      _assetLoader = assetLoader;
      _delayedInitializationProvider = delayedInitializationProvider;

      _assetLoader.Loaded += AssetLoaderOnLoaded;
      _spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
    }

    private void AssetLoaderOnLoaded(IEnumerable<IAsset> e)
    {
      // Unsubscribing before Initialize means a second Loaded event cannot run initialization
      // again.
      _assetLoader.Loaded -= AssetLoaderOnLoaded;

      _delayedInitializationProvider.Initialize();
    }

    private void OnQuoteReceived(ISpotQuote obj)
    {
      _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
    }

    public void Dispose()
    {
      _assetLoader.Loaded -= AssetLoaderOnLoaded;
      _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
    }
  }
}
