/*
 * Validator contract for the quick trade take profit that adds nothing to IAbstractValidator.
 */
namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    public interface IQuickTradeTakeProfitViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
