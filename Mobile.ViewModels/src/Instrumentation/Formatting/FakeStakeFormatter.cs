/*
 * Turns a size into text with the shared quantity helper and passes through whether a postfix is
 * wanted. Sizes whose kind is quantity throw an argument exception before formatting.
 */
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using System;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    [Export(InstanceKind.Instance, typeof(IFakeStakeFormatter))]
    public class FakeStakeFormatter : IFakeStakeFormatter
    {
        public string Format(Size size, bool includePostfix)
        {
            if (size.Kind == DomainSizeKind.Quantity)
                throw new ArgumentException("Size should have volume or quantity kind");

            return SizeFormatHelper.QuantityToString(size.Quantity, includePostfix);
        }
    }    
}
