/*
 * Mirrors one distance source with its sign flipped and passes on its invalidations. Dispose
 * detaches the handler first, then disposes the inner source and finally the base.
 */
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    /// <summary>
    /// A minimal distance turned against the trade, as stop-loss pips are; owns and disposes the source.
    /// </summary>
    internal sealed class NegatedDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly IValueSourcePerDependency<decimal?> _distanceValueSource;

        public NegatedDistanceValueSource(IValueSourcePerDependency<decimal?> distanceValueSource)
            : base(ThreadKind.Main)
        {
            _distanceValueSource = distanceValueSource;
            // Every invalidation of the inner distance also invalidates this source, which keeps
            // the negation in step with it.
            _distanceValueSource.Invalidated += Invalidate;
        }

        protected override decimal? CalculateValue()
        {
            // Null stays null, and a distance of 5 gives -5.
            return -_distanceValueSource.Value;
        }

        public override void Dispose()
        {
            _distanceValueSource.Invalidated -= Invalidate;
            _distanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
