/*
 * Turns a strategy's candidate values into the list shown to the user. Candidates outside the
 * strategy's constraints are dropped. The list is then completed so that it never comes back empty
 * and reaches the constraints' maximum.
 */
using System.Linq;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public class PredefinedSizesFactory : IPredefinedSizesFactory
    {
        private readonly IPredefinedSizeFactoryStrategy _predefinedSizeFactoryStrategy;
        private readonly IFactory<ISizeConstraints, IPredefinedSizeValidator> _predefinedSizeValidatorFactory;

        public PredefinedSizesFactory(IPredefinedSizeFactoryStrategy predefinedSizeFactoryStrategy,
            IFactory<ISizeConstraints, IPredefinedSizeValidator> predefinedSizeValidatorFactory)
        {
            _predefinedSizeFactoryStrategy = predefinedSizeFactoryStrategy;
            _predefinedSizeValidatorFactory = predefinedSizeValidatorFactory;
        }

        public System.Collections.Generic.IEnumerable<SizeControlItem> Create(ISymbol symbolModel)
        {
            var items = _predefinedSizeFactoryStrategy.GetItems(symbolModel);
            var constraints = _predefinedSizeFactoryStrategy.GetConstraints(symbolModel);

            var validator = _predefinedSizeValidatorFactory.Create(constraints);

            // Materialised with ToList because an item may be appended below.
            var validItems = items.Where(value => validator.IsValid(value.DisplayValue)).ToList();

            if (validItems.IsEmpty())
            {
                // With no valid candidate the control still offers one choice, the smallest
                // allowed value.
                return new[] {_predefinedSizeFactoryStrategy.Create(constraints.Min, symbolModel)};
            }

            var maxDisplayValue = constraints.Max;
            var lastDisplayValue = validItems.Last().DisplayValue;
            // Example: valid items 1, 5, 10 with Max 50 give 1, 5, 10, 50; if the last item
            // already equals Max, nothing is added.
            if (lastDisplayValue < maxDisplayValue)
            {
                validItems.Add(_predefinedSizeFactoryStrategy.Create(maxDisplayValue, symbolModel));
            }

            return validItems;
        }
    }
}
