/*
 * Validates the history filter. A single rule, attached to FromDate, reports an error when a
 * custom period starts after it ends. ToDate is registered as a dependent property because the
 * rule also reads it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trade.History;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    [Export(InstanceKind.InstancePerResolve, typeof(IHistoryFilterViewModelValidator))]
    public class HistoryFilterViewModelValidator : MobileValidatorBase<IHistoryFilterViewModel>, IHistoryFilterViewModelValidator
    {
        public HistoryFilterViewModelValidator()
        {
            AddRule(nameof(IHistoryFilterViewModel.FromDate), Validate);

            AddDependentProperty(nameof(IHistoryFilterViewModel.ToDate));
        }

        /// <summary>
        /// Returns the error text or null. Example: Custom from 10 May to 5 May gives an error;
        /// equal dates pass, since the comparison is strict. With any non-Custom period, the same
        /// dates give null.
        /// </summary>
        private static String? Validate(IHistoryFilterViewModel viewModel)
        {
            if (viewModel.Period == HistoryFilterPeriod.Custom &&
                viewModel.FromDate > viewModel.ToDate)
            {
                return MobileStrings.DateFromShouldBeLessThanToDate;
            }

            return null;
        }
    }
}
