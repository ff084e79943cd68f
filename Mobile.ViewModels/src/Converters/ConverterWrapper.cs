/*
 * Adapts any converter so that it receives the parameter captured at construction, in both
 * directions, and ignores whatever parameter the binding passes.
 */
using Core.Binding.Converters;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class ConverterWrapper : ValueConverter<object, object>
	{
		/// <summary>
		/// The wrapped converter does all the converting; this class only swaps in the stored
		/// parameter.
		/// </summary>
		private readonly IValueConverter _converter;
		private readonly object _parameter;

		public ConverterWrapper(IValueConverter converter, object parameter)
		{
			_converter = converter;
			_parameter = parameter;
		}

		protected override object TypedConvert(object value, object parameter) =>
			_converter.Convert(value, _parameter);

		protected override object TypedConvertBack(object value, object parameter) =>
			_converter.ConvertBack(value, _parameter).NotNull();
	}
}
