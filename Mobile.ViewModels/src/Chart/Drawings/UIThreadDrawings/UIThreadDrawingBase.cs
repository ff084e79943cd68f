/*
 * Base state for drawings held on the UI thread: identity, type, style, lock and selected shape,
 * plus events that route changes. Raising a change from the UI thread notifies UI-side and
 * main-thread listeners, while raising it from the main thread notifies UI-side listeners only, so
 * a change coming from the main thread is not sent back there.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public abstract class UIThreadDrawingBase : IUIThreadDrawing
    {
        /// <summary>
        /// Starts as Nothing until a selection is assigned; assigning it raises no event.
        /// </summary>
        public SelectedShape SelectedShape { get; set; } = SelectedShape.Nothing;
        
        protected UIThreadDrawingBase(string drawingId, string originalDrawingId, UIThreadDrawingType drawingType, bool isPrototype)
        {
            DrawingId = drawingId;
            OriginalDrawingId = originalDrawingId;
            DrawingType = drawingType;
            IsPrototype = isPrototype;
        }
        
        public string DrawingId { get; }
        
        /// <summary>
        /// Set once in the constructor and afterwards changed only by NullifyOriginalDrawingId.
        /// </summary>
        public string OriginalDrawingId { get; private set; }

        public UIThreadDrawingType DrawingType { get; }

        public bool IsLocked { get; set; }

        /// <summary>
        /// Setting the style properties raises nothing by itself; RaiseSettingsChanged is the
        /// separate notification.
        /// </summary>
        public Argb Argb { get; set; }

        public int LineWidth { get; set; }

        public int LineDash { get; set; }

        public MagnetType MagnetType { get; set; }
        
        public bool IsPrototype { get; }

        public event Action<IUIThreadDrawing> SelectedShapeChangedForUiThread;

        /// <summary>
        /// Notifies UI listeners first, then the main-thread listeners that carry the change over.
        /// </summary>
        public void RaiseSelectedShapeChangedFromUIThread() {
            SelectedShapeChangedForUiThread.Raise(this);
            SelectedShapeChangedForMainThread.Raise(this);
        }

        /// <summary>
        /// Leaves out the main-thread event, since the change already came from there.
        /// </summary>
        public void RaiseSelectedShapeChangedFromMainThread() {
            SelectedShapeChangedForUiThread.Raise(this);
        }

        public void RaiseSettingsChanged() {
            SettingsChanged.Raise(this);
        }
        
        public event Action<IUIThreadDrawing> SettingsChanged;

        public event Action<IUIThreadDrawing> SelectedShapeChangedForMainThread;

        public event Action<IUIThreadDrawing> PointsChangedForUiThread;

        public event Action<IUIThreadDrawing> PointsChangedForMainThread;

        public void RaisePointsChangedFromUIThread() {
            PointsChangedForUiThread.Raise(this);
            PointsChangedForMainThread.Raise(this);
        }

        /// <summary>
        /// UI listeners only, for the same reason as the selected-shape counterpart.
        /// </summary>
        public void RaisePointsChangedFromMainThread() {
            PointsChangedForUiThread.Raise(this);
        }

        public void NullifyOriginalDrawingId() {
            OriginalDrawingId = null;
        }
    }

    /// <summary>
    /// Immutable value holding one level's percentage with its own dash, width and color.
    /// </summary>
    public record UIThreadDrawingLevel(double Percentage, int LineDash, int LineWidth, Argb Argb);
}
