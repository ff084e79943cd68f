/*
 * A channel drawing with two anchor points read from points A and B of its JSON. Its Distance,
 * ExtendToInfinity and ShowAngle are kept in the parameters JSON. Distance is exposed as a double
 * but stored as a decimal, so it is converted on every read and write. Rotate moves both anchors
 * and raises one points-updated notification.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
	public class MainThreadEquidistantPriceChannel :
		MainThreadDrawingWithLinesBase<EquidistantChannelDrawingJson, EquidistantChannelDrawingParametersJson>,
		IMainThreadEquidistantPriceChannel
	{
		public MainThreadEquidistantPriceChannel(EquidistantChannelDrawingJson drawingJson, string originalDrawingId)
			: base(drawingJson, originalDrawingId)
		{
			StartPoint = new PointWithJson(DrawingJson.Points.NotNull().PointA.NotNull());
			EndPoint = new PointWithJson(DrawingJson.Points.NotNull().PointB.NotNull());
		}

		public void Rotate(RotationDirection rotationDirection)
		{
			// The new coordinates are written to both points before the single notification, so
			// listeners never see only one point moved.
			var (newP1, newP2) = RotationDirectionExtensions.Rotate(rotationDirection, StartPoint, EndPoint);

			StartPoint.DateTime = newP1.DateTime;
			StartPoint.Price = newP1.Price;
			EndPoint.DateTime = newP2.DateTime;
			EndPoint.Price = newP2.Price;

			RaisePointsUpdatedFromMainThread();
		}

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public double Distance
		{
			get { return Parameters.Distance.ToDouble(); }
			set
			{
				// The value is converted before the comparison, so a double that maps to the
				// stored decimal skips the write. Unlike the two flags below, a distance change
				// raises no settings notification.
				var distance = value.ToDecimal();
				if (Parameters.Distance == distance)
				{
					return;
				}

				Parameters.Distance = distance;
			}
		}

		public bool ExtendToInfinity
		{
			get { return Parameters.Infinity; }
			set
			{
				// An unchanged value returns early, so no settings notification is raised.
				if (Parameters.Infinity == value)
				{
					return;
				}
				Parameters.Infinity = value;
				RaiseSettingsChanged();
			}
		}

		public bool ShowAngle
		{
			get { return Parameters.ShowAngle; }
			set
			{
				if (Parameters.ShowAngle == value)
				{
					return;
				}

				Parameters.ShowAngle = value;
				RaiseSettingsChanged();
			}
		}
	}
}
