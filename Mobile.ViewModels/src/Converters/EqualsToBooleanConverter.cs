using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class EqualsToBooleanConverter : ValueConverter<object, bool>
	{
		public static readonly EqualsToBooleanConverter Instance = new EqualsToBooleanConverter(invert: false);
		public static readonly EqualsToBooleanConverter InvertedInstance = new EqualsToBooleanConverter(invert: true);

		private readonly bool _invert;

		private EqualsToBooleanConverter(bool invert = false)
		{
			_invert = invert;
		}

		protected override bool TypedConvert(object value, object parameter)
		{
			// object.Equals handles null and compares by value, but a boxed int 1 does not equal a
			// boxed long 1.
			bool result = object.Equals(value, parameter);
			if (_invert)
			{
				result = !result;
			}
			return result;
		}

		/// <summary>
		/// Only the value that means "equals" (true, or false when inverted) writes the parameter
		/// back; the other leaves the source unchanged.
		/// Several of these bound to one property therefore behave like radio buttons.
		/// </summary>
		protected override object TypedConvertBack(bool value, object parameter) =>
			value == _invert ? BindingConstant.DoNothing : parameter;
	}
}
