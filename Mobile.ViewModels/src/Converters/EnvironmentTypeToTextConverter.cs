/*
 * Labels an account environment as demo or live with localized text.
 */
using Core.Binding.Converters;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public sealed class EnvironmentTypeToTextConverter : ValueConverter<EnvironmentType, string>
	{
		public static readonly EnvironmentTypeToTextConverter Instance = new EnvironmentTypeToTextConverter();

		private EnvironmentTypeToTextConverter()
		{
		}

		protected override string TypedConvert(EnvironmentType value, object a)
		{
			switch (value)
			{
				case EnvironmentType.Demo:
					return MobileStrings.Demo;
				case EnvironmentType.Live:
					return MobileStrings.Live;
			}

			// Any other environment value falls through to an empty label instead of throwing.
			return string.Empty;
		}
	}
}
