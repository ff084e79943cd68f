/*
 * Negates a bool for the view; only the forward direction is overridden here.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class InvertedBooleanConverter : ValueConverter<bool, bool>
	{
		public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();

		private InvertedBooleanConverter()
		{
		}

		protected override bool TypedConvert(bool value, object parameter) => !value;
	}
}
