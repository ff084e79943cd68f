/*
 * Singleton ITradeErrorProcessingService whose Report method accepts an error code string. Its
 * body is empty, so calls have no effect.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading;

namespace Mobile.Infrastructure.Trading
{
    [Export(InstanceKind.Singleton, typeof(ITradeErrorProcessingService))]
    public class TradeErrorProcessingService : ITradeErrorProcessingService
    {
        public void Report(string errorCode)
        {
            
        }
    }
}
