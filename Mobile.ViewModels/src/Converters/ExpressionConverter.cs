/*
 * Wraps a delegate as a one-way converter, so a binding can convert through an inline lambda; the
 * binding parameter is ignored.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class ExpressionConverter<TSourceProperty, TOutput> : ValueConverter<TSourceProperty, TOutput>
	{
		private readonly Func<TSourceProperty, TOutput> _convertExpression;

		public ExpressionConverter(Func<TSourceProperty, TOutput> convertExpression)
		{
			_convertExpression = convertExpression;
		}

		protected override TOutput TypedConvert(TSourceProperty value, object parameter) => _convertExpression(value);

		/// <summary>
		/// Any attempt to write back through the binding throws NotSupportedException, so use this
		/// converter only in one-way bindings.
		/// </summary>
		protected override TSourceProperty TypedConvertBack(TOutput value, object parameter) =>
			throw new NotSupportedException($"{nameof(ExpressionConverter<TSourceProperty, TOutput>)} does not support two-way binding");
	}
}
