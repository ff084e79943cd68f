using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IInvertedRateAvailabilityService))]
  public class InvertedRateAvailabilityService : IInvertedRateAvailabilityService
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IIsForexSymbolService _isForexSymbolService;

    public InvertedRateAvailabilityService(IBuildConfiguration buildConfiguration, IIsForexSymbolService isForexSymbolService)
    {
      _buildConfiguration = buildConfiguration;
      _isForexSymbolService = isForexSymbolService;
    }

    /// <summary>
    /// Inverted rates are offered only for forex symbols, and never when the build is configured
    /// for the IsElronexBroker broker.
    /// </summary>
    public bool IsInvertedRateAvailable(ISymbol symbol)
    {
      return !_buildConfiguration.IsElronexBroker && _isForexSymbolService.IsForexSymbol(symbol);
    }
  }
}
