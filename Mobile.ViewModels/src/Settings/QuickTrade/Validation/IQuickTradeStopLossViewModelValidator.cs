/*
 * Validator contract for the quick trade stop loss that adds nothing to IAbstractValidator.
 */
namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    public interface IQuickTradeStopLossViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
