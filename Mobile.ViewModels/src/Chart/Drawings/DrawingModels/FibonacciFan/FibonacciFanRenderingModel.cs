/*
 * Holds the on-screen state of a Fibonacci fan: its pivot line model, the computed price and time
 * level lines, placement state, lock, opacity and current selection. The redraw bounds cover every
 * level line plus the pivot line, while taps are checked against the pivot line boundary alone.
 * Selection is exclusive: Select first clears the pivot line and its three markers, then marks the
 * one part named by a SelectedFibonacciFan and exposes it as SelectedShape.
 */
using System;
using System.Linq;
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
  public sealed class FibonacciFanRenderingModel : IFibonacciFanRenderingModel
  {
    public FibonacciFanRenderingModel(string instanceId,
                                      IThreePointsLineModel pivotLineModel,
                                      IThreadSafeChartSymbol threadSafeSymbol)
    {
      InstanceId = instanceId;
      PivotLineModel = pivotLineModel;
      ThreadSafeSymbol = threadSafeSymbol;
    }


    /// <summary>
    /// Defaults to Finished, so a model built outside placement counts as complete; the placement
    /// strategy sets PlacePointA explicitly.
    /// </summary>
    public TwoPointsPlacementState PlacementState { get; set; } = TwoPointsPlacementState.Finished;
    /// <summary>
    /// Empty arrays rather than null let RenderingBounds run before the levels service has filled
    /// them.
    /// </summary>
    public ILevelRenderingModel[] PriceLevels { get; set; } = Array.Empty<ILevelRenderingModel>();
    public ILevelRenderingModel[] TimeLevels { get; set; } = Array.Empty<ILevelRenderingModel>();

    #region IRenderingModel

    public string InstanceId { get; }
    public bool IsLocked { get; set; }
    public UIThreadDrawingType DrawingType => UIThreadDrawingType.FibonacciFan;

    /// <summary>
    /// Combines the boundaries of all level lines with the pivot line's boundary; with no levels
    /// the result covers only the pivot line.
    /// </summary>
    public Bounds RenderingBounds =>
      PriceLevels.Select(l => l.LineShape.Boundary)
                 .Concat(TimeLevels.Select(l => l.LineShape.Boundary))
                 .Concat(new[] { PivotLineModel.LineShape.Boundary })
                 .ToArray()
                 .Combine();

    public Bounds TapBounds => PivotLineModel.LineShape.Boundary;

    public IThreePointsLineModel PivotLineModel { get; }
    public IThreadSafeChartSymbol ThreadSafeSymbol { get; }
    public int OpacityPercent { get; set; }
    
    public void Select(SelectedShape selectedShape)
    {
      Deselect();

      // Any other selection type, such as SelectedShape.Nothing, leaves every part deselected and
      // SelectedShape null.
      if (!(selectedShape is SelectedFibonacciFan selectedFibonacciFan))
      {
        return;
      }

      switch (selectedFibonacciFan.Value)
      {
        case BeamSelectedShape.Start:
          PivotLineModel.StartMarkerShape.IsSelected = true;
          SelectedShape = PivotLineModel.StartMarkerShape;
          break;

        case BeamSelectedShape.Middle:
          PivotLineModel.MiddleMarkerShape.IsSelected = true;
          SelectedShape = PivotLineModel.MiddleMarkerShape;
          break;

        case BeamSelectedShape.End:
          PivotLineModel.EndMarkerShape.IsSelected = true;
          SelectedShape = PivotLineModel.EndMarkerShape;
          break;

        case BeamSelectedShape.Line:
          PivotLineModel.LineShape.IsSelected = true;
          SelectedShape = PivotLineModel.LineShape;
          break;

        // An unknown beam part value throws after the earlier deselection has already cleared the
        // model.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    public IShape SelectedShape { get; private set; }

    #endregion

    /// <summary>
    /// Clears the selection flag on the line and on each of its three markers, so at most one part
    /// stays selected after Select.
    /// </summary>
    private void Deselect()
    {
      SelectedShape = null;
      PivotLineModel.LineShape.IsSelected = false;
      PivotLineModel.StartMarkerShape.IsSelected = false;
      PivotLineModel.MiddleMarkerShape.IsSelected = false;
      PivotLineModel.EndMarkerShape.IsSelected = false;
    }
  }
}
