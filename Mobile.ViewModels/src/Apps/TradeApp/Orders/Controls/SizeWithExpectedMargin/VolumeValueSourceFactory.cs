/*
 * Shared factory that builds a volume value source for each size and symbol context pair.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.SharedInCompositionContainer, typeof(IVolumeValueSourceFactory))]
    public sealed class VolumeValueSourceFactory : IVolumeValueSourceFactory
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public VolumeValueSourceFactory(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// Returns a new, uncached instance on each call. All instances use the one injected money
        /// formatter.
        /// </summary>
        public IVolumeValueSource Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new VolumeValueSource(sizeContext, symbolContext, _moneyFormatter);
        }
    }
}
