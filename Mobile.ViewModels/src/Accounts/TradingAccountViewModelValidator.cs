/*
 * Registers one rule for AccountName. A name of 200 or more characters yields the localized error
 * formatted with 200, and a shorter name yields null, meaning no error.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.Singleton, typeof(ITradingAccountViewModelValidator))]
    public class TradingAccountViewModelValidator : MobileValidatorBase<ITradingAccountViewModel>, ITradingAccountViewModelValidator
    {
        public TradingAccountViewModelValidator()
        {
            AddRule(nameof(ITradingAccountViewModel.AccountName), Validate);
        }

        private static string Validate(ITradingAccountViewModel viewModel)
        {
            if (viewModel.AccountName.Length >= 200)
                return MobileStrings.AccountNameShouldContainLessThan_0_Symbols.Format(200);
            return null;
        }
    }
}
