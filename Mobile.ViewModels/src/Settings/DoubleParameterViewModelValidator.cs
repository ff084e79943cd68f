/*
 * Checks that a number parameter's double value lies within its optional bounds, returning null
 * when it does and otherwise a localized message naming the parameter and both bounds.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Settings
{
    [Export]
    public class DoubleParameterViewModelValidator : MobileValidatorBase<INumberParameterViewModel<double>>
    {
        public DoubleParameterViewModelValidator()
        {
            AddRule(nameof(INumberParameterViewModel<double>.Value), ValidateValue);
        }

        private string ValidateValue(INumberParameterViewModel<double> viewmodel)
        {
            // Both bounds are inclusive, and a null bound falls back to the double limit on that
            // side so it rejects nothing. With MinValue 1 and no MaxValue, 0.5 fails and 1 passes.
            // A NaN value fails both comparisons and gets the message.
            if (viewmodel.Value <= (viewmodel.MaxValue ?? double.MaxValue)
                && viewmodel.Value >= (viewmodel.MinValue ?? double.MinValue))
            {
                return null;
            }

            // A missing bound is shown in the message as the double limit on that side.
            return String.Format(MobileStrings.PleaseSet_0_Between_1_And_2,
                                 viewmodel.Name,
                                 viewmodel.MinValue ?? double.MinValue,
                                 viewmodel.MaxValue ?? double.MaxValue);
        }
    }
}
