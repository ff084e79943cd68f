/*
 * Checks a slippage value in pips and returns a localized error message, or null if the value is
 * valid. The checks run in order: the value must not be negative; then, if a price is known, it
 * must not exceed the price expressed in pips; it must also fit within int range once converted to
 * points; and finally it must pass the point-size validator built for the symbol.
 */
using Mobile.Domain.Symbols;
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    [Export(InstanceKind.PerResolve, typeof(ISlippageInPipsValidator))]
    public class SlippageInPipsValidator : ISlippageInPipsValidator
    {
        private readonly IPointSizeValidator _pointSizeValidator;

        public SlippageInPipsValidator(ISymbolContext symbolContext,
                                       IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidatorFactory)
        {
            _pointSizeValidator = pointSizeValidatorFactory.Create(symbolContext);
        }

        public string SlippageInPipsIsValid(decimal rangeInPips, decimal? price, Domain.Symbols.DigitsInfo digitsInfo)
        {
            var valueInPips = rangeInPips;

            // A negative value is rejected even when no price is known.
            if (valueInPips < 0)
            {
                return String.Format(MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0, 0);
            }

            // Without a price only the sign check applies, and digitsInfo is never read.
            if (price == null)
            {
                return null;
            }

            // Example: price 1.2345 with PipPosition 4 gives a limit of 12345 pips, so 12346 is
            // rejected while 12345 passes.
            var maxValueInPips = price.Value * (decimal)Math.Pow(10, digitsInfo.PipPosition);
            var maxValueInPipsStringValue = maxValueInPips.ToString("####");

            if (maxValueInPips < valueInPips)
            {
                return String.Format(MobileStrings.RangeValidationMessage_PleaseInputValueLessThanOrEqualTo_0,
                                     maxValueInPipsStringValue);
            }

            var rangeInPoints = valueInPips.ToMarketRangePoints(digitsInfo);
            var maxValueInPoints = int.MaxValue;
            // The limit shown to the user is int.MaxValue scaled down by 10^PointDigits and
            // formatted with no decimals.
            var maxValueInPointsValue = (maxValueInPoints) / (decimal)Math.Pow(10, digitsInfo.PointDigits);
            var maxValueInPointsStringValue = maxValueInPointsValue.ToString("####");

            if (maxValueInPoints < rangeInPoints)
            {
                return String.Format(MobileStrings.RangeValidationMessage_PleaseInputValueLessThan_0,
                                     maxValueInPointsStringValue);
            }

            // Runs last, so its message appears only after every range check has passed.
            if (_pointSizeValidator.HasError(valueInPips))
            {
                return _pointSizeValidator.ErrorMessage;
            }

            return null;
        }
    }
}
