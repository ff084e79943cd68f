/*
 * Builds the editor rows for a beam drawing's two anchor points. Each row is bound to the live
 * beam through a getter and a setter closure. The singleton keeps only the injected row factory,
 * and every beam arrives as a method argument.
 */
using System;
using System.Collections.Generic;

using Core.Container.Attributes;

using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings;

/// <summary>
/// A single shared instance is enough because no per-beam state is stored on the factory.
/// </summary>
[Export(InstanceKind.Singleton, "Chart", typeof(IBeamParametersFactory))]
public class BeamParametersFactory : IBeamParametersFactory
{
    private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

    public BeamParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
    {
        _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
    }

    /// <summary>
    /// Yields lazily in on-screen order: header A with the start point's date and price, then
    /// header B with the end point's. Each setter writes the point and then raises
    /// PointsUpdatedFromMainThread so the open editors reload from the drawing.
    /// </summary>
    public IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadBeam mainThreadBeam)
    {
        yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate_A);
        // The getter reads StartPoint each time it is called, so editors see later changes to the
        // point. The date setter takes a nullable value, so null clears the date, while price
        // setters take a plain double.
        yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadBeam, () => mainThreadBeam.StartPoint.DateTime, delegate(DateTime? value)
        {
            // The point is written before the event is raised, so handlers that re-read through
            // the getters see the new value rather than the old one.
            mainThreadBeam.StartPoint.DateTime = value;
            ((IMainThreadDrawing)mainThreadBeam).RaisePointsUpdatedFromMainThread();
        });
        yield return _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadBeam, () => mainThreadBeam.StartPoint.Price, delegate(double value)
        {
            mainThreadBeam.StartPoint.Price = value;
            ((IMainThreadDrawing)mainThreadBeam).RaisePointsUpdatedFromMainThread();
        });
        // The B rows mirror the A rows but read and write EndPoint.
        yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate_B);
        yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadBeam, () => mainThreadBeam.EndPoint.DateTime, delegate(DateTime? value)
        {
            mainThreadBeam.EndPoint.DateTime = value;
            ((IMainThreadDrawing)mainThreadBeam).RaisePointsUpdatedFromMainThread();
        });
        yield return _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadBeam, () => mainThreadBeam.EndPoint.Price, delegate(double value)
        {
            mainThreadBeam.EndPoint.Price = value;
            ((IMainThreadDrawing)mainThreadBeam).RaisePointsUpdatedFromMainThread();
        });
    }
}
