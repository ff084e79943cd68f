using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// D is the middle of BC. X is where the median starts: at A for Andrews, halfway from A to B
	/// in price only for Schiff, and halfway from A to B in both for the modified Schiff.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IPitchforkPixelCoordinatesCalculator))]
	public sealed class PitchforkPixelCoordinatesCalculator : IPitchforkPixelCoordinatesCalculator
	{
		public PixelCoordinates CalculateXCoordinates(PitchforkType pitchforkType, PixelCoordinates aCoordinates, PixelCoordinates bCoordinates)
		{
			switch (pitchforkType)
			{
				case PitchforkType.Andrews:
					return aCoordinates;
				case PitchforkType.Schiff:
					return new PixelCoordinates(aCoordinates.X, (aCoordinates.Y + bCoordinates.Y) / 2);
				case PitchforkType.ModifiedSchiff:
					return new PixelCoordinates((aCoordinates.X + bCoordinates.X) / 2, (aCoordinates.Y + bCoordinates.Y) / 2);
				default:
					throw new ArgumentOutOfRangeException(nameof(pitchforkType), pitchforkType, null);
			}
		}

		public PixelCoordinates CalculateDCoordinates(PixelCoordinates bCoordinates, PixelCoordinates cCoordinates)
		{
			return new PixelCoordinates((bCoordinates.X + cCoordinates.X) / 2, (bCoordinates.Y + cCoordinates.Y) / 2);
		}
	}
}
