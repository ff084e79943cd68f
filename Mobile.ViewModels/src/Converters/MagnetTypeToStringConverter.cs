/*
 * Maps a drawing magnet type to its display name and back, through extension methods in
 * Mobile.ViewModels.Extensions, which decide what an unknown name becomes.
 */
using Core.Binding.Converters;
using Mobile.Domain.Drawings.Magnet;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class MagnetTypeToStringConverter : ValueConverter<MagnetType, string>
	{
		public static readonly MagnetTypeToStringConverter Instance = new MagnetTypeToStringConverter();

		private MagnetTypeToStringConverter()
		{
		}

		protected override string TypedConvert(MagnetType value, object parameter) => value.ToDisplayName();

		protected override MagnetType TypedConvertBack(string value, object parameter) => value.ToMagnetType();
	}
}
