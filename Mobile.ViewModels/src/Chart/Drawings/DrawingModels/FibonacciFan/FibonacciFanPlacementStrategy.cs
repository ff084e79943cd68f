/*
 * Drives interactive placement of a Fibonacci fan. A prototype is created with its pivot line
 * collapsed at the screen center, and the rendering model's placement state then steps from
 * PlacePointA to PlacePointB to Finished as points are placed. The placement state is the shared
 * state here: MoveCurrentPoint reads it to choose which pivot line marker follows the finger, and
 * PlaceCurrentPoint advances it and moves the selection. The pivot line geometry comes from the
 * three-points line interaction strategy, and the fan levels service recomputes level lines after
 * each move.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
  [Export(typeof(IFibonacciFanPlacementStrategy))]
  public class FibonacciFanPlacementStrategy : DrawingPlacementStrategyBase<IUIThreadFibonacciFan, IFibonacciFanRenderingModel>,
                                               IFibonacciFanPlacementStrategy
  {
    private readonly IFibonacciFanLevelsService _fanLevelsService;
    private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;

    
    public FibonacciFanPlacementStrategy(IFibonacciFanLevelsService fanLevelsService,
                                         IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy)
    {
      _fanLevelsService = fanLevelsService;
      _threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
    }

    
    protected override IFibonacciFanRenderingModel CreatePrototypeRenderingModel(IUIThreadFibonacciFan drawing,
                                                                                Bounds screenBounds,
                                                                                IUIThreadTransformationsProvider transformationsProvider,
                                                                                IThreadSafeChartSymbol threadSafeSymbol)
    {
      // Start and end are both the screen center, so for an 800x1000 screen the pivot line begins
      // as the single point (400,500).
      var middleX = screenBounds.Width / 2;
      var middleY = screenBounds.Height / 2;

      var center = new PixelCoordinates(middleX, middleY);
      var fibonacciFanRenderingModel = CreateRenderingModel(drawing, center, center, threadSafeSymbol, transformationsProvider);
      
      // In the first step the middle marker is selected, matching the marker MoveCurrentPoint
      // drags in PlacePointA.
      fibonacciFanRenderingModel.Select(new SelectedFibonacciFan(BeamSelectedShape.Middle));
      // Replaces the model's default Finished state so placement begins at the first point.
      fibonacciFanRenderingModel.PlacementState = TwoPointsPlacementState.PlacePointA;

      return fibonacciFanRenderingModel;
    }

    
    protected override void MoveCurrentPoint(IFibonacciFanRenderingModel renderingModel, 
                                             PixelCoordinates newCenterCoordinates,
                                             IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                             Bounds screenBounds)
    {
      switch (renderingModel.PlacementState)
      {
        case TwoPointsPlacementState.PlacePointA:
        {
          // In PlacePointA the finger position moves the middle marker; in PlacePointB it moves
          // the end marker. Levels follow in either case.
          _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, renderingModel.PivotLineModel.MiddleMarkerShape,
                                                        newCenterCoordinates);
          _fanLevelsService.AdjustLevels(renderingModel, uiThreadTransformationsProvider);
          break;
        }

        case TwoPointsPlacementState.PlacePointB:
        {
          _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, renderingModel.PivotLineModel.EndMarkerShape,
                                                        newCenterCoordinates);
          _fanLevelsService.AdjustLevels(renderingModel, uiThreadTransformationsProvider);
          break;
        }

        case TwoPointsPlacementState.Finished:
          // Once placement is finished, moves only refresh the levels and leave the pivot line
          // untouched.
          _fanLevelsService.AdjustLevels(renderingModel, uiThreadTransformationsProvider);

          break;

        default:
          // Any state value outside the three handled cases throws.
          throw new ArgumentOutOfRangeException();
      }
    }

    
    /// <summary>
    /// Advances the state machine: A goes to B with the end marker selected, and B goes to Finished
    /// with the selection cleared. Placing again when Finished does nothing.
    /// </summary>
    protected override void PlaceCurrentPoint(IFibonacciFanRenderingModel renderingModel)
    {
      switch (renderingModel.PlacementState)
      {
        case TwoPointsPlacementState.PlacePointA:
          renderingModel.Select(new SelectedFibonacciFan(BeamSelectedShape.End));
          renderingModel.PlacementState = TwoPointsPlacementState.PlacePointB;
          break;

        case TwoPointsPlacementState.PlacePointB:
          renderingModel.Select(SelectedShape.Nothing);
          renderingModel.PlacementState = TwoPointsPlacementState.Finished;
          break;

        case TwoPointsPlacementState.Finished:
          break;

        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    
    protected override bool IsDrawingFinished(IFibonacciFanRenderingModel renderingModel)
    {
      return renderingModel.PlacementState is TwoPointsPlacementState.Finished;
    }
    
    /// <summary>
    /// Builds the pivot line from the two pixel positions, wraps it with the drawing's id and
    /// symbol, and computes the levels before returning.
    /// </summary>
    private IFibonacciFanRenderingModel CreateRenderingModel(IUIThreadFibonacciFan drawing,
                                                             PixelCoordinates startCoordinates,
                                                             PixelCoordinates endCoordinates,
                                                             IThreadSafeChartSymbol threadSafeSymbol,
                                                             IUIThreadTransformationsProvider transformationsProvider)
    {
      var lineModel = _threePointsLineInteractionStrategy.CreateRenderingModel(startCoordinates,
                                                                               endCoordinates);
      var fibonacciFanRenderingModel = new FibonacciFanRenderingModel(drawing.DrawingId, lineModel, threadSafeSymbol);

      _fanLevelsService.UpdateRenderingModel(fibonacciFanRenderingModel, drawing, transformationsProvider);

      return fibonacciFanRenderingModel;
    }
  }
}
