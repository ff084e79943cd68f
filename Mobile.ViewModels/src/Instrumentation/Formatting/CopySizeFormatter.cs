/*
 * Formats a size for a copy view and rejects sizes of quantity kind. When the size has a lot size,
 * the injected lot formatter produces the text without its extra option. Otherwise the shared
 * helper formats the size's volume for the symbol.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Copy;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    [Export(InstanceKind.Instance, typeof(ICopySizeFormatter))]
    public class CopySizeFormatter : ICopySizeFormatter
    {
        private readonly ILotFormatter _lotFormatter;

        public CopySizeFormatter(ILotFormatter lotFormatter)
        {
            _lotFormatter = lotFormatter;
        }

        public string Format(Size size, ICIdSymbolInfo symbol)
        {
            if (size.Kind == DomainSizeKind.Quantity)
                throw new ArgumentOutOfRangeException();

            return IsTradeInLots(size, symbol) ?
                _lotFormatter.Format(size, false) :
                SizeFormatHelper.GetShortVolume(size.Volume, symbol);
        }

        public bool IsTradeInLots(Size size, ICIdSymbolInfo symbol)
        {
            // Any nonzero lot size counts as trading in lots, so a lot size of 0 sends Format to
            // the volume branch.
            var isLotSizeCalculated = size.LotSize != 0;
            return isLotSizeCalculated;
        }
    }
}
