/*
 * UI-thread side of a drawing, holding identity, lock state, type, style values, magnet type, a
 * prototype flag and the selected shape; points and selected shape each have one event for
 * UI-thread listeners and one for main-thread listeners, each with a matching Raise method, while
 * settings have a single event.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;
using System;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadDrawing
    {
        string DrawingId { get; }
        bool IsLocked { get; set; }
        string OriginalDrawingId { get; }

        UIThreadDrawingType DrawingType { get; }

        Argb Argb { get; set; }

        int LineWidth { get; set; }

        int LineDash { get; set; }

        MagnetType MagnetType { get; set; }

        bool IsPrototype { get; }

        SelectedShape SelectedShape { get; set; }

        event Action<IUIThreadDrawing> PointsChangedForUiThread;
        event Action<IUIThreadDrawing> PointsChangedForMainThread;

        event Action<IUIThreadDrawing> SelectedShapeChangedForUiThread;
        event Action<IUIThreadDrawing> SelectedShapeChangedForMainThread;
        
        event Action<IUIThreadDrawing> SettingsChanged;

        void RaiseSettingsChanged();
        void RaiseSelectedShapeChangedFromUIThread();
        void RaiseSelectedShapeChangedFromMainThread();
        void RaisePointsChangedFromUIThread();
        void RaisePointsChangedFromMainThread();
        /// <summary>
        /// Clearing is the only way this interface offers to change OriginalDrawingId, which has no
        /// setter.
        /// </summary>
        void NullifyOriginalDrawingId();
    }
}
