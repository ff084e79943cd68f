/*
 * Checks a quick-trade take-profit pips value against a fixed range from 0.1 to 500000, both ends
 * allowed. It returns the broken limit's message, or an empty string when the value is valid.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
    [Export(InstanceKind.Singleton, typeof(IQuickTradeTakeProfitPipsRangeValidator))]
    public class QuickTradeTakeProfitPipsRangeValidator : IQuickTradeTakeProfitPipsRangeValidator
    {
        public string GetErrorFor(IProtectionViewModel viewModel)
        {
            if (viewModel.PipsValue > 500000M)
            {
                return string.Format(MobileStrings.TheMaximumValueIs_0, 500000M);
            }

            // Example: 0 and 0.05 fail here, while 0.1 passes.
            if (viewModel.PipsValue < 0.1M)
            {
                return string.Format(MobileStrings.TheMinimumValueIs_0, 0.1M);
            }

            return string.Empty;
        }
    }
}
