/*
 * Exposes the digits info of the current symbol as a value source. Both the ValueChanged and
 * Updated events of the symbol context call the inherited Invalidate, and CalculateValue reads
 * DigitsInfo from the context's current Value. Dispose detaches both handlers before the base
 * cleanup.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Base
{
    [Export(typeof(IDigitsInfoValueSource), InstanceKind.AlwaysSingle)]
    public class DigitsInfoValueSource : ValueSourcePerDependency<DigitsInfo>, IDigitsInfoValueSource
    {
        private readonly ISymbolContext _symbolContext;

        public DigitsInfoValueSource(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.Updated += Invalidate;
        }

        public override void Dispose()
        {
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.Updated -= Invalidate;
            base.Dispose();
        }

        protected override DigitsInfo CalculateValue()
        {
            return _symbolContext.Value.DigitsInfo;
        }
    }
}
