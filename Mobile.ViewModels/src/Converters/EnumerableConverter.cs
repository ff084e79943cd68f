/*
 * Lifts a converter for single items so it works on whole sequences, converting each element with
 * the same parameter in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class EnumerableConverter<TSource, TResult> : ValueConverter<IEnumerable<TSource>, IEnumerable<TResult>>
	{
		private readonly ValueConverter<TSource, TResult> _sourceConverter;

		public EnumerableConverter(ValueConverter<TSource, TResult> sourceConverter)
		{
			_sourceConverter = sourceConverter;
		}

		protected override IEnumerable<TResult> TypedConvert(IEnumerable<TSource> value, object parameter) =>
			value.Select(item => (object)_sourceConverter.Convert(item, parameter)).Cast<TResult>();

		protected override IEnumerable<TSource> TypedConvertBack(IEnumerable<TResult> value, object parameter) =>
			value.Select(item => (object)_sourceConverter.ConvertBack(item, parameter)).Cast<TSource>();
	}
}
