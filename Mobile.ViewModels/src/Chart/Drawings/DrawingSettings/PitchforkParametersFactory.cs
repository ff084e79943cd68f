/*
 * Builds the settings rows for a pitchfork's three anchor points, always in the order A, B, C.
 * Each point gets a header, a date-time row and a price row. Every row's getter reads one
 * coordinate of the point. Its setter writes that coordinate and then raises the drawing's
 * main-thread points-updated notification, so subscribers to that event recompute. The sequence is
 * lazy: rows are created only as a caller enumerates it, and each enumeration builds a new set.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    [Export(InstanceKind.Shared, typeof(IPitchforkParametersFactory))]
    public class PitchforkParametersFactory : IPitchforkParametersFactory
    {
        public PitchforkParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
        {
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
        }

        public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadPitchfork mainThreadPitchfork)
        {
            // The header comes first so the two rows after it appear under point A's label.
            yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate_A);

            // Both lambdas read mainThreadPitchfork.PointA each time they run instead of capturing
            // the point. Every read and write therefore targets whichever PointA object the
            // drawing holds at that moment.
            yield return _drawingParameterViewModelFactory
                .CreateDateTimeParameter(mainThreadPitchfork,
                                         () => mainThreadPitchfork.PointA.DateTime,
                                         value =>
                                         {
                                             mainThreadPitchfork.PointA.DateTime = value;
                                             // Raised after the write so listeners recompute from
                                             // the new date. Skipping it would leave dependent
                                             // rows showing stale values.
                                             mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                         });

            // The price row follows the same pattern for PointA.Price and is also passed the
            // drawing.
            yield return _drawingParameterViewModelFactory
                .CreatePriceParameter(mainThreadPitchfork,
                                      () => mainThreadPitchfork.PointA.Price,
                                      value =>
                                      {
                                          mainThreadPitchfork.PointA.Price = value;
                                          mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                      });

            // The same header, date and price triple repeats for point B.
            yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate_B);

            yield return _drawingParameterViewModelFactory
                .CreateDateTimeParameter(mainThreadPitchfork,
                                         () => mainThreadPitchfork.PointB.DateTime,
                                         value =>
                                         {
                                             mainThreadPitchfork.PointB.DateTime = value;
                                             mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                         });

            yield
                return _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadPitchfork,
                                                                              () => mainThreadPitchfork.PointB.Price,
                                                                              value =>
                                                                              {
                                                                                  mainThreadPitchfork.PointB.Price = value;
                                                                                  mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                                                              });

            // The last triple covers point C. After it the sequence ends, giving nine items in
            // all.
            yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinate_C);

            yield return _drawingParameterViewModelFactory
                .CreateDateTimeParameter(mainThreadPitchfork,
                                         () => mainThreadPitchfork.PointC.DateTime,
                                         value =>
                                         {
                                             mainThreadPitchfork.PointC.DateTime = value;
                                             mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                         });

            yield
                return _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadPitchfork,
                                                                              () => mainThreadPitchfork.PointC.Price,
                                                                              value =>
                                                                              {
                                                                                  mainThreadPitchfork.PointC.Price = value;
                                                                                  mainThreadPitchfork.RaisePointsUpdatedFromMainThread();
                                                                              });
        }

        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
    }
}
