/*
 * Supplies the header texts of a BBSP target: a fixed chart type, a symbol title and an empty
 * date. It subscribes to the target context's TargetChanged and refreshes the symbol title there.
 * Subclasses extend the change handler and Dispose through the virtual members.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Shared
{
    /// <summary>
    /// Header of a Bbsp target: provider, symbol and publish time. The target data carry no
    /// publish time, so DateTimeString stays empty.
    /// </summary>
    public class BbspTargetHeaderViewModel : ViewModel, IBbspTargetHeaderViewModel
    {
        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Protected so that the sheet header subclasses can read the current target for their
        /// command checks.
        /// </summary>
        protected readonly ITargetContext<IBbspTarget> TargetContext;

        public BbspTargetHeaderViewModel(ISymbolContext symbolContext, ITargetContext<IBbspTarget> targetContext)
        {
            _symbolContext = symbolContext;
            TargetContext = targetContext;
            TargetContext.TargetChanged += OnTargetChanged;
        }

        public string ChartType => "BBSP";

        /// <summary>
        /// The symbol name comes first. The target's symbol alias is used when there is no symbol,
        /// and an empty string when there is neither.
        /// </summary>
        public string SymbolTitle => _symbolContext?.Value?.Name ?? TargetContext.Target?.SymbolAlias ?? string.Empty;

        public string DateTimeString => string.Empty;

        /// <summary>
        /// Overrides must call this base version so that the title is still refreshed.
        /// </summary>
        protected virtual void OnTargetChanged()
        {
            RaisePropertyChanged(nameof(SymbolTitle));
        }

        public virtual void Dispose()
        {
            TargetContext.TargetChanged -= OnTargetChanged;
        }
    }
}
