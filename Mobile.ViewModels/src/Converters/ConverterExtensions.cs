/*
 * Lets a binding fix a converter's parameter in advance by wrapping the converter in
 * ConverterWrapper.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public static class ConverterExtensions
	{
		public static IValueConverter WithParameter(this IValueConverter converter, object parameter) =>
			new ConverterWrapper(converter, parameter);
	}
}
