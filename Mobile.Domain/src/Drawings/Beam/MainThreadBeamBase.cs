/*
 * Shared base for two-point line drawings whose JSON holds points A and B with trend-line
 * parameters. The constructor wraps A and B as StartPoint and EndPoint. The ExtendToInfinity and
 * ShowAngle setters write to Parameters and raise a settings-changed notification only when the
 * value actually changes. Rotate replaces both coordinates of both points, then raises one
 * points-updated notification.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.Beam
{
    public abstract class MainThreadBeamBase<TJson> :
		MainThreadDrawingWithLinesBase<TJson, CommonTrendLineParametersJson>, IMainThreadBeam
		where TJson : MultiplePointsDrawingJson<CommonTrendLineParametersJson, Drawing2PointsJson>
	{
		protected MainThreadBeamBase(TJson drawingJson, string originalDrawingId) : base(drawingJson, originalDrawingId)
		{
			StartPoint = new PointWithJson(DrawingJson.Points.NotNull().PointA.NotNull());
			EndPoint = new PointWithJson(DrawingJson.Points.NotNull().PointB.NotNull());
		}

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public bool ExtendToInfinity
		{
			get { return Parameters.Infinity; }
			set
			{
				// Assigning the current value returns early, so no settings notification is raised
				// for a no-op.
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

		public void Rotate(RotationDirection rotationDirection)
		{
			var (newP1, newP2) = RotationDirectionExtensions.Rotate(rotationDirection, StartPoint, EndPoint);

			// All four coordinates are written before the notification, so listeners see both
			// points already rotated.
			StartPoint.DateTime = newP1.DateTime;
			StartPoint.Price = newP1.Price;
			EndPoint.DateTime = newP2.DateTime;
			EndPoint.Price = newP2.Price;

			RaisePointsUpdatedFromMainThread();
		}
	}
}
