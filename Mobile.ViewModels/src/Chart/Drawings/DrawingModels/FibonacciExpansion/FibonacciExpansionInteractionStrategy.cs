/*
 * Links a three-point Fibonacci expansion drawing, whose points A, B and C are price/time pairs,
 * to its on-screen rendering model. It builds the model from the stored points or from a default
 * screen layout, restyles it, hit-tests taps, drags dots or the whole frame, re-projects on
 * transformation changes and writes pixel positions back to price/time. The shared state is the
 * pixel coordinates of the frame's three dot shapes: most methods read or write them, and the
 * levels service recomputes the level lines after any of them changes. Drag methods change only
 * pixels, so UpdateDrawingPoints is the step that carries dot positions back into the drawing.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
  /// <summary>
  /// Exported under the Chart contract name as the expansion interaction strategy; the base class
  /// is given the matching drawing type.
  /// </summary>
  [Export(nameof(Chart), typeof(IFibonacciExpansionInteractionStrategy))]
  public sealed class FibonacciExpansionInteractionStrategy : AbstractRenderingModelInteractionStrategy<IFibonacciExpansionRenderingModel, IUIThreadFibonacciExpansion>,
                                                              IFibonacciExpansionInteractionStrategy
  {
    /// <summary>
    /// Fraction of screen height that sets the default vertical placement of A and B: with height
    /// 1000, A sits at y=600 and B at y=400.
    /// </summary>
    private const double CreateRenderingModelHeightMarginFactor = 0.4;
    /// <summary>
    /// Used only for duplication: it maps the original drawing's A, B and C to pixels and hands
    /// them to the private CreateRenderingModel through the callback.
    /// </summary>
    private readonly IDuplicateThreePointsRenderingModelService _duplicateTwoPointsRenderingModelService;
    private readonly IIsLineTappedService _isLineTappedService;
    private readonly IFibonacciExpansionLevelsService _levelsService;
    private readonly ILineParametersFactory _lineParametersFactory;
    /// <summary>
    /// Tap tolerance for the three dots, converted from 20 scale units to pixels; it also inflates
    /// the model-wide tap bounds check.
    /// </summary>
    private readonly double _maxDotsTapDistanceInPixels = ScaleExtensions.ToPixels(20);
    /// <summary>
    /// Tolerance used with the frame boundary when testing taps on the frame lines.
    /// </summary>
    private readonly double _maxLinesTapDistanceInPixels = ScaleExtensions.ToPixels(20);


    public FibonacciExpansionInteractionStrategy(ILineParametersFactory lineParametersFactory,
                                                 IFibonacciExpansionLevelsService levelsService,
                                                 IIsLineTappedService isLineTappedService,
                                                 IDuplicateThreePointsRenderingModelService duplicateTwoPointsRenderingModelService)
      : base(UIThreadDrawingType.FibonacciExpansion)
    {
      _lineParametersFactory = lineParametersFactory;
      _levelsService = levelsService;
      _duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
      _isLineTappedService = isLineTappedService;
    }


    public override IFibonacciExpansionRenderingModel CreateRenderingModel(IUIThreadFibonacciExpansion drawing,
                                                                           Bounds screenBounds,
                                                                           IUIThreadTransformationsProvider transformationsProvider,
                                                                           IThreadSafeChartSymbol threadSafeSymbol)
    {
      // Stored positions are used only when all six values are present; if any price or time is
      // missing, the default layout below is built instead.
      if (drawing.APoint.DateTime is not null &&
          drawing.APoint.Price is not null &&
          drawing.BPoint.DateTime is not null &&
          drawing.BPoint.Price is not null &&
          drawing.CPoint.DateTime is not null &&
          drawing.CPoint.Price is not null)
      {
        IPoint tappedAPoint = new Point(drawing.APoint.Price.Value, drawing.APoint.DateTime.Value);
        IPoint tappedBPoint = new Point(drawing.BPoint.Price.Value, drawing.BPoint.DateTime.Value);
        IPoint tappedCPoint = new Point(drawing.CPoint.Price.Value, drawing.CPoint.DateTime.Value);

        // Projects each stored price/time point to current screen pixels so the new model appears
        // where the drawing is anchored.
        PixelCoordinates storedAPixelCoordinates = transformationsProvider.GetPixelCoordinates(tappedAPoint);
        PixelCoordinates storedBPixelCoordinates = transformationsProvider.GetPixelCoordinates(tappedBPoint);
        PixelCoordinates storedCPixelCoordinates = transformationsProvider.GetPixelCoordinates(tappedCPoint);

        return CreateRenderingModel(drawing,
                                    storedAPixelCoordinates,
                                    storedBPixelCoordinates,
                                    storedCPixelCoordinates,
                                    threadSafeSymbol,
                                    transformationsProvider,
                                    screenBounds);
      }


      // Default layout for screen 800x1000: middleX=200 and middleY=400, so A=(200,600) and
      // B=(600,400).
      double middleX = screenBounds.Width / 4;
      double middleY = screenBounds.Height * CreateRenderingModelHeightMarginFactor;

      var aPixelCoordinates = new PixelCoordinates(middleX, screenBounds.Height - middleY);
      var bPixelCoordinates = new PixelCoordinates(screenBounds.Width - middleX, middleY);
      // The first dot is A unchanged.
      PixelCoordinates startPixelCoordinates = aPixelCoordinates;
      // The second dot is pulled a quarter of the A-to-B span back toward A: 600-(600-200)/4=500,
      // giving (500,400) at B's height.
      var endPixelCoordinates = new PixelCoordinates(bPixelCoordinates.X - (bPixelCoordinates.X - aPixelCoordinates.X) / 4,
                                                     bPixelCoordinates.Y);
      // C takes B's x and the y halfway between A and B: (600,(400+600)/2)=(600,500).
      var cPixelCoordinates = new PixelCoordinates(bPixelCoordinates.X, (bPixelCoordinates.Y + aPixelCoordinates.Y) / 2);

      return CreateRenderingModel(drawing,
                                  startPixelCoordinates,
                                  endPixelCoordinates,
                                  cPixelCoordinates,
                                  threadSafeSymbol,
                                  transformationsProvider,
                                  screenBounds);
    }
    
    /// <summary>
    /// Position comes from the original drawing's points, while the id, levels and styling come
    /// from the new drawing passed to CreateRenderingModel.
    /// </summary>
    public override IFibonacciExpansionRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadFibonacciExpansion newUIThreadFibonacciExpansion,
                                                                                               IUIThreadFibonacciExpansion originalUIThreadFibonacciExpansion,
                                                                                               Bounds screenBounds,
                                                                                               IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                                                                               IThreadSafeChartSymbol threadSafeSymbol)
    {
      return _duplicateTwoPointsRenderingModelService.Duplicate<IFibonacciExpansionRenderingModel>(uiThreadTransformationsProvider,
          originalUIThreadFibonacciExpansion.APoint,
          originalUIThreadFibonacciExpansion.BPoint,
          originalUIThreadFibonacciExpansion.CPoint,
          (aPixelCoordinates, bPixelCoordinates, cPixelCoordinates) => CreateRenderingModel(newUIThreadFibonacciExpansion,
              aPixelCoordinates,
              bPixelCoordinates,
              cPixelCoordinates,
              threadSafeSymbol,
              uiThreadTransformationsProvider,
              screenBounds));
    }

    public override void UpdateRenderingModel(IFibonacciExpansionRenderingModel renderingModel,
                                              IUIThreadFibonacciExpansion drawing,
                                              IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                              Bounds screenBounds)
    {
      // The pivot line parameters provide the colour that is applied to the frame and to each of
      // its three dots, so they all match.
      LineParameters lineParameters = _lineParametersFactory.CreateForPivotLine(drawing);
      renderingModel.FrameShape.LineParameters = lineParameters;

      Argb argb = lineParameters.Argb;
      renderingModel.FrameShape.Argb = argb;
      renderingModel.FrameShape.ADotShape.Argb = argb;
      renderingModel.FrameShape.BDotShape.Argb = argb;
      renderingModel.FrameShape.CDotShape.Argb = argb;
      // Levels are rebuilt from the drawing after restyling, then the lock and opacity flags are
      // copied.
      _levelsService.UpdateRenderingModel(renderingModel, drawing, uiThreadTransformationsProvider, screenBounds);
      renderingModel.IsLocked = drawing.IsLocked;
      renderingModel.OpacityPercent = drawing.OpacityPercent;
    }

    /// <summary>
    /// Returns the first match in this order: A, B, C, then the frame. A tap near a dot that also
    /// lies on a line selects the dot, and overlapping dots favour A over B over C.
    /// </summary>
    public override IShape GetTappedShape(IFibonacciExpansionRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
    {
      // Quick rejection against the whole model's tap bounds, inflated by the dot tolerance,
      // before the per-shape checks.
      if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
      {
        return null;
      }

      if (renderingModel.FrameShape.ADotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
      {
        return renderingModel.FrameShape.ADotShape;
      }

      if (renderingModel.FrameShape.BDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
      {
        return renderingModel.FrameShape.BDotShape;
      }

      if (renderingModel.FrameShape.CDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
      {
        return renderingModel.FrameShape.CDotShape;
      }

      // The frame needs both a hit on its inflated boundary and a hit from its own line test, so a
      // tap inside the frame's box but away from its lines misses.
      if (renderingModel.FrameShape.Boundary.Contains(pixelCoordinates, _maxLinesTapDistanceInPixels) &&
          renderingModel.FrameShape.IsTapped(pixelCoordinates))
      {
        return renderingModel.FrameShape;
      }

      return null;
    }

    public override void MoveShape(IFibonacciExpansionRenderingModel renderingModel,
                                   IShape shape,
                                   PixelCoordinates newCenterCoordinates,
                                   IUIThreadTransformationsProvider transformationsProvider,
                                   Bounds screenBounds)
    {
      // A frame drag shifts every dot by the same delta: center (100,100) moved to (110,95) gives
      // delta (10,-5), which is added to A, B and C.
      if (ReferenceEquals(shape, renderingModel.FrameShape))
      {
        PixelDelta delta = newCenterCoordinates - renderingModel.FrameShape.CenterPixelCoordinates;

        PixelCoordinates aPixelCoordinates = renderingModel.FrameShape.ADotShape.PixelCoordinates + delta;
        PixelCoordinates bPixelCoordinates = renderingModel.FrameShape.BDotShape.PixelCoordinates + delta;
        PixelCoordinates cPixelCoordinates = renderingModel.FrameShape.CDotShape.PixelCoordinates + delta;

        renderingModel.FrameShape.ADotShape.PixelCoordinates = aPixelCoordinates;
        renderingModel.FrameShape.BDotShape.PixelCoordinates = bPixelCoordinates;
        renderingModel.FrameShape.CDotShape.PixelCoordinates = cPixelCoordinates;
      }
      else if (ReferenceEquals(shape, renderingModel.FrameShape.ADotShape))
      {
        // Dragging a single dot moves only that dot to the new position; a shape that matches no
        // branch leaves the dots unchanged.
        renderingModel.FrameShape.ADotShape.PixelCoordinates = newCenterCoordinates;
      }
      else if (ReferenceEquals(shape, renderingModel.FrameShape.BDotShape))
      {
        renderingModel.FrameShape.BDotShape.PixelCoordinates = newCenterCoordinates;
      }
      else if (ReferenceEquals(shape, renderingModel.FrameShape.CDotShape))
      {
        renderingModel.FrameShape.CDotShape.PixelCoordinates = newCenterCoordinates;
      }
      
      // Levels are recomputed after every move, including the no-match case; the drawing's
      // price/time points stay unchanged until UpdateDrawingPoints runs.
      _levelsService.AdjustLevels(renderingModel, transformationsProvider, screenBounds);
    }

    /// <summary>
    /// Rebuilds the dot pixels from the drawing's stored points after the chart transformation
    /// changes, replacing any dot movement not yet written back.
    /// </summary>
    public override void HandleTransformationChanges(IFibonacciExpansionRenderingModel renderingModel,
                                                     IUIThreadFibonacciExpansion uiThreadFibonacciExpansion,
                                                     IUIThreadTransformationsProvider transformationsProvider,
                                                     Bounds screenBounds)
    {
      PixelCoordinates aPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadFibonacciExpansion.APoint);
      PixelCoordinates bPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadFibonacciExpansion.BPoint);
      PixelCoordinates cPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadFibonacciExpansion.CPoint);

      renderingModel.FrameShape.ADotShape.PixelCoordinates = aPixelCoordinates;
      renderingModel.FrameShape.BDotShape.PixelCoordinates = bPixelCoordinates;
      renderingModel.FrameShape.CDotShape.PixelCoordinates = cPixelCoordinates;

      _levelsService.AdjustLevels(renderingModel, transformationsProvider, screenBounds);
    }

    /// <summary>
    /// Inverse of HandleTransformationChanges: each dot's pixel position is converted back to price
    /// and time and stored on the drawing's A, B and C points.
    /// </summary>
    public override void UpdateDrawingPoints(IFibonacciExpansionRenderingModel renderingModel,
                                             IUIThreadFibonacciExpansion drawing,
                                             IUIThreadTransformationsProvider uiThreadTransformationsProvider)
    {
      IPoint aPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.FrameShape.ADotShape.PixelCoordinates);
      IPoint bPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.FrameShape.BDotShape.PixelCoordinates);
      IPoint cPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.FrameShape.CDotShape.PixelCoordinates);

      drawing.APoint.Price = aPoint.Price;
      drawing.APoint.DateTime = aPoint.DateTime;

      drawing.BPoint.Price = bPoint.Price;
      drawing.BPoint.DateTime = bPoint.DateTime;

      drawing.CPoint.Price = cPoint.Price;
      drawing.CPoint.DateTime = cPoint.DateTime;
    }

    /// <summary>
    /// Shared builder: all three dots can be dragged in both directions, the model takes the
    /// drawing's id, and levels are computed before returning so callers get a complete model.
    /// </summary>
    private IFibonacciExpansionRenderingModel CreateRenderingModel(IUIThreadFibonacciExpansion drawing,
                                                                   PixelCoordinates aPixelCoordinates,
                                                                   PixelCoordinates bPixelCoordinates,
                                                                   PixelCoordinates cPixelCoordinates,
                                                                   IThreadSafeChartSymbol threadSafeSymbol,
                                                                   IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                                                   Bounds screenBounds)
    {
      var frameShape = new ThreePointsPolylineFrameShape(_isLineTappedService,
                                                         new DotShape(aPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
                                                         new DotShape(bPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
                                                         new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally));
      var fibonacciExpansionRenderingModel = new FibonacciExpansionRenderingModel(drawing.DrawingId,
                                                                                  frameShape,
                                                                                  threadSafeSymbol);

      _levelsService.UpdateRenderingModel(fibonacciExpansionRenderingModel, drawing, uiThreadTransformationsProvider, screenBounds);

      return fibonacciExpansionRenderingModel;
    }
  }
}
