/*
 * Produces display text for a size on a copy-trading symbol, using ICopySizeFormatter. The size
 * and symbol are fixed at construction. Only a culture change invalidates the text, and the next
 * calculation formats the same inputs again. The base is given ThreadKind.MainThread. Dispose must
 * run to detach the listener from the culture service.
 */
using Core.Tools.Threading;
using Mobile.Domain.Copy;
using Mobile.Domain.Localization;
using Mobile.Domain.Listeners;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.ValueSources
{
    public class CopyFormattedSizeValueSource : ValueSourcePerDependency<string>, ICurrentCultureChangedListener
    {
        private readonly ICopySizeFormatter _copySizeFormatter;

        private readonly ICurrentCultureService _currentCultureService;

        private readonly Size _size;
        private readonly ICIdSymbolInfo _symbol;


        public CopyFormattedSizeValueSource(ICIdSymbolInfo symbol, Size size, ICopySizeFormatter copySizeFormatter, ICurrentCultureService currentCultureService)
            : base(ThreadKind.MainThread)
        {
            _symbol = symbol;
            _size = size;
            _copySizeFormatter = copySizeFormatter;
            _currentCultureService = currentCultureService;

            // Registering in the constructor means a culture switch at any point in this object's
            // life leads to new formatting.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public void OnCurrentCultureChanged()
        {
            // Culture affects separators and wording, so the old text is marked stale rather than
            // patched.
            Invalidate();
        }

        protected override string CalculateValue()
        {
            return _copySizeFormatter.Format(_size, _symbol);
        }

        public override void Dispose()
        {
            // The listener is removed before the base is disposed, so the culture event stops
            // calling into this object.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
