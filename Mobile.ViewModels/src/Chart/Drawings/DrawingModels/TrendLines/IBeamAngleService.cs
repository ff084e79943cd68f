/*
 * Declares how a beam-like drawing's text shape is created from start and end pixel points and
 * then repositioned. It can follow a drawing that has a show-angle option, or it can be placed on
 * the end or middle point of a three-point line model.
 */
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IBeamAngleService
	{
		/// <summary>
		/// T must be both a UI-thread drawing and a drawing with a show-angle option, so this one
		/// generic method serves every type that meets both constraints.
		/// </summary>
		void AdjustTextShape<T>([NotNull] ITextShape textShape, [NotNull] T drawingWithAngle)
			where T : IUIThreadDrawing, IDrawingWithShowAngleOption;
		void AdjustTextShapeToEndPoint([NotNull] ITextShape textShape, IThreePointsLineModel sourceLine);
		void AdjustTextShapeToMiddlePoint([NotNull] ITextShape textShape, [NotNull] IThreePointsLineModel sourceLine);
		/// <summary>
		/// The two overloads differ only in the drawing passed in: a UI-thread beam or an
		/// equidistant price channel.
		/// </summary>
		ITextShape CreateTextShape(PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates,
			IUIThreadBeamBase beam);
		ITextShape CreateTextShape(PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates,
			IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel);
	}
}
