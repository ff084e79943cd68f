/*
 * Validator contract for the market range that adds nothing to IAbstractValidator.
 */
namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    public interface IMarketRangeViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
