/*
 * Creates a size context holding a symbol's starting order size and its default-size group. The
 * size comes from the symbol default size service: the tutorial default while the tutorial
 * availability source is true, otherwise the stored default for the group.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    [Export(InstanceKind.PerDependency, typeof(ISizeContextFactory))]
    public class SizeContextFactory : ISizeContextFactory
    {
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public SizeContextFactory(ISymbolDefaultSizeService symbolDefaultSizeService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _symbolDefaultSizeService = symbolDefaultSizeService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }

        public ISizeContext Create(
            ISymbol symbolModel,
            DefaultOrderSizeGroup group)
        {
            // The flag is read per call, so contexts created while the tutorial is available get
            // the tutorial size.
            var size = _tutorialAvailabilityValueSource.Value
                ? _symbolDefaultSizeService.GetDefaultSizeForTutorial(symbolModel)
                : _symbolDefaultSizeService.GetDefaultSize(symbolModel, group);

            // The group is stored even when the tutorial size was used, where it played no part in
            // choosing the size.
            var sizeContext = new SizeContext(size, group);

            return sizeContext;
        }
    }
}
