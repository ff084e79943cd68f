/*
 * Generic base that colors a deal by its status. Platform subclasses fix the color type and pass
 * the two colors to the protected constructor.
 */
using System;
using Core.Binding.Converters;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Converters
{
	public class DealStatusToColorConverterBase<TColor> : ValueConverter<DealStatus, TColor>
	{
		private readonly TColor _negativeColor;
		private readonly TColor _positiveColor;

		protected DealStatusToColorConverterBase(TColor positiveColor, TColor negativeColor)
		{
			_positiveColor = positiveColor;
			_negativeColor = negativeColor;
		}

		protected override TColor TypedConvert(DealStatus value, object parameter)
		{
			switch (value)
			{
				// Requested and accepted deals get the positive color; info, price, processed and
				// rejected deals get the negative color; any other status throws.
				case DealStatus.Requested:
				case DealStatus.Accepted:
					return _positiveColor;
				case DealStatus.Info:
				case DealStatus.Price:
				case DealStatus.Processed:
				case DealStatus.Rejected:
					return _negativeColor;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
