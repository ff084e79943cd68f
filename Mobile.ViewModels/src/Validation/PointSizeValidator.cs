/*
 * Checks that a decimal has no more fractional digits than the current symbol allows, and supplies
 * the matching localized message.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation
{
    [Export(InstanceKind.DependencyPerChain, typeof(IPointSizeValidator))]
    public class PointSizeValidator:IPointSizeValidator
    {
        private readonly ISymbolContext _symbolContext;

        public PointSizeValidator(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
        }

        public bool HasError(decimal value)
        {
            // With PointDigits 2 the step is 0.01: 1.234 leaves a remainder of 0.004 and fails,
            // while 1.23 leaves zero and passes.
            var pointDemica = (decimal)Math.Pow(10, -_symbolContext.Value.DigitsInfo.PointDigits);
            return value %pointDemica != decimal.Zero;
        }

        /// <summary>
        /// The localized text serves as the format string, with PointDigits filled into its
        /// placeholder.
        /// </summary>
        public string ErrorMessage =>
            string.Format(
                $"{MobileStrings.Max_0_DecimalDigitsIsAllowed}",
                _symbolContext.Value.DigitsInfo.PointDigits);
    }
}
