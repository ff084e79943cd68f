/*
 * Validates integer parameters by checking that Value lies within MinValue and MaxValue,
 * inclusive, where a null bound means int.MinValue or int.MaxValue.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Settings
{
    [Export]
    public class IntegerParameterViewModelValidator : MobileValidatorBase<INumberParameterViewModel<int>>
    {
        public IntegerParameterViewModelValidator()
        {
            AddRule(nameof(INumberParameterViewModel<int>.Value), ValidateValue);
        }

        /// <summary>
        /// This returns null when the value is valid. Example: Min 1, Max 10, Value 12 gives the
        /// message formatted with the name, 1 and 10. With Min null, int.MinValue is shown instead.
        /// </summary>
        private string ValidateValue(INumberParameterViewModel<int> viewmodel)
        {
            if (viewmodel.Value <= (viewmodel.MaxValue ?? int.MaxValue)
                && viewmodel.Value >= (viewmodel.MinValue ?? int.MinValue))
            {
                return null;
            }

            return String.Format(MobileStrings.PleaseSet_0_Between_1_And_2,
                                 viewmodel.Name,
                                 viewmodel.MinValue ?? int.MinValue,
                                 viewmodel.MaxValue ?? int.MaxValue);
        }
    }
}
