/*
 * The base contract of every chart drawing: identity, symbol, type, lock flag, magnet mode and
 * selected shape. Selection and point changes each have a main-thread entry point and a UI-thread
 * entry point, and each has a matching event. SettingsChanged has only one variant.
 * NullifyOriginalDrawingId clears the id that IDrawingFactory.Create takes as input.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;
using System;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawing
    {
        string InstanceId { get; }

        string OriginalDrawingId { get; }

        string SymbolName { get; }

        DrawingType DrawingType { get; }

        bool IsLocked { get; set; }

        SelectedShape SelectedShape { get; }

        MagnetType MagnetType { get; set; }

        void SetSelectedShapeFromMainThread(SelectedShape selectedShape);

        void SetSelectedShapeFromUiThread(SelectedShape selectedShape);

        void NullifyOriginalDrawingId();

        event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;

        event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        event Action<IMainThreadDrawing> SettingsChanged;

        event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;

        event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        void RaisePointsUpdatedFromUIThread();

        void RaisePointsUpdatedFromMainThread();
    }
}
