/*
 * Checks that PriceParameterViewModel.Value lies within MinValue and MaxValue, bounds included. It
 * returns null when the value is in range and otherwise a localized message naming the row and
 * both bounds. A null Value fails both lifted comparisons, so it also gets the message.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    [Export(InstanceKind.Shared, typeof(PriceParameterViewModelValidator))]
    public class PriceParameterViewModelValidator : MobileValidatorBase<PriceParameterViewModel>
    {
        public PriceParameterViewModelValidator()
        {
            AddRule(nameof(PriceParameterViewModel.Value), ValidateValue);
        }

        private string ValidateValue(PriceParameterViewModel viewModel)
        {
            if (viewModel.Value >= viewModel.MinValue && viewModel.Value <= viewModel.MaxValue)
            {
                return null;
            }

            return string.Format(MobileStrings.PleaseSet_0_Between_1_And_2, viewModel.Name, viewModel.MinValue, viewModel.MaxValue);
        }
    }
}
