/*
 * Exposes a settable value with min and max bounds, an availability flag, an enabled switch and
 * validation.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public interface IMarketRangeViewModel : IViewModelWithValidation
    {
        bool IsAvailable { get; }
        decimal MaxValue { get; }
        decimal MinValue { get; }
        decimal Value { get; set; }
        bool IsEnabled { get; set; }
    }
}
