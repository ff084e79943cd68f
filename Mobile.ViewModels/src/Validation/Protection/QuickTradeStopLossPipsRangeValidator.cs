/*
 * Checks a quick-trade stop-loss pips value against a fixed range from -500000 to -0.1, both ends
 * allowed. It returns a formatted limit message, or an empty string when the value is valid.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Validation.Protection
{
    [Export(InstanceKind.Singleton, typeof(IQuickTradeStopLossPipsRangeValidator))]
    public class QuickTradeStopLossPipsRangeValidator : IQuickTradeStopLossPipsRangeValidator
    {
        public string GetErrorFor(IProtectionViewModel viewModel)
        {
            // Example: -0.05 is above -0.1 and gets the maximum message, while -0.1 itself passes.
            if (viewModel.PipsValue > -0.1M)
            {
                return string.Format(MobileStrings.TheMaximumValueIs_0, -0.1M);
            }

            if (viewModel.PipsValue < -500000M)
            {
                return string.Format(MobileStrings.TheMinimumValueIs_0, -500000M);
            }

            return string.Empty;

        }
    }
}
