/*
 * Turns a flag into view opacity: true dims the view to half opacity and false keeps it fully
 * opaque.
 */
namespace Mobile.ViewModels.Converters
{
	using Core.Binding.Converters;

	public class BooleanToUnavailableAlphaConverter : ValueConverter<bool, float>
	{
		private const float AvailableAlpha = 1f;
		private const float UnavailableAlpha = 0.5f;

		public static readonly BooleanToUnavailableAlphaConverter Instance = new BooleanToUnavailableAlphaConverter();

		private BooleanToUnavailableAlphaConverter()
		{
		}

		protected override float TypedConvert(bool value, object parameter) => Convert(value);

		/// <summary>
		/// True means unavailable here, so true gives 0.5 and false gives 1.
		/// </summary>
		public static float Convert(bool value) => value ? UnavailableAlpha : AvailableAlpha;
	}
}
