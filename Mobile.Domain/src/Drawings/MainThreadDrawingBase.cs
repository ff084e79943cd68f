/*
 * Base for drawings handled on the main thread, providing their change events, selection state and
 * original drawing id. The non-generic class owns the events and selection logic. The generic
 * subclass reads identity, symbol, drawing type and lock state from a JSON object. A main-thread
 * selection change raises its event only when the value differs, while a UI-thread update always
 * raises. Derived setters call RaiseSettingsChanged, which is the event the parameter monitor
 * listens to.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingBase : IMainThreadDrawing
    {
        /// <summary>
        /// Highest opacity of filled shapes (rectangles, ellipses, triangles, text backgrounds), in percent.
        /// </summary>
        protected const int MaxFillablesOpacityPercent = 60;
        /// <summary>
        /// Upper bound for percentage values such as opacity.
        /// </summary>
        protected const int MaxPercents = 100;

        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        /// <summary>
        /// Every drawing starts unselected.
        /// </summary>
        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        protected MainThreadDrawingBase(string originalDrawingId)
        {
            OriginalDrawingId = originalDrawingId;
        }

        public string OriginalDrawingId { get; private set; }

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            // Equal values are ignored, so repeated calls with the same shape raise no event.
            if (SelectedShape == selectedShape)
            {
                return;
            }

            SelectedShape = selectedShape;
            RaiseSelectedShapeChangedFromMainThread();
        }

        public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
        {
            // No equality check here: every call raises SelectedShapeUpdatedFromUiThread, even
            // when the shape is unchanged.
            SelectedShape = selectedShape;
            SelectedShapeUpdatedFromUiThread.Raise(this);
        }

        public void RaisePointsUpdatedFromUIThread()
        {
            PointsUpdatedFromUiThread.Raise(this);
        }

        public void RaisePointsUpdatedFromMainThread()
        {
            PointsUpdatedFromMainThread.Raise(this);
        }

        /// <summary>
        /// After this OriginalDrawingId reads null. It is the only way the id changes after
        /// construction.
        /// </summary>
        public void NullifyOriginalDrawingId()
        {
            OriginalDrawingId = null;
        }
        private void RaiseSelectedShapeChangedFromMainThread()
        {
            SelectedShapeChangedFromMainThread.Raise(this);
        }

        /// <summary>
        /// Protected so that derived property setters can announce style changes, which the monitor
        /// then saves as the last-edited parameters.
        /// </summary>
        protected void RaiseSettingsChanged()
        {
            SettingsChanged.Raise(this);
        }

        public abstract string InstanceId { get; }

        public abstract string SymbolName { get; }

        public abstract MagnetType MagnetType { get; set; }

        public abstract DrawingType DrawingType { get; }
        
        public abstract bool IsLocked { get; set; }
    }

    /// <summary>
    /// JSON-backed variant: TJson carries the drawing data plus a Parameters object of type
    /// TParametersJson.
    /// </summary>
    public abstract class MainThreadDrawingBase<TJson, TParametersJson> : MainThreadDrawingBase
        where TJson : DrawingBaseJson<TParametersJson>
        where TParametersJson : class
    {
        protected MainThreadDrawingBase(TJson drawingJson, string originalDrawingId)
            : base(originalDrawingId)
        {
            DrawingJson = drawingJson;
        }

        protected TJson DrawingJson { get; }

        /// <summary>
        /// Data and Parameters are read from the JSON on every access rather than cached.
        /// </summary>
        private DrawingDataJson Data => DrawingJson.Data.NotNull();

        protected TParametersJson Parameters => DrawingJson.Parameters.NotNull();

        public override string InstanceId => Data.DrawingId.NotNull();

        public override string SymbolName => Data.SymbolName;

        /// <summary>
        /// The drawing type comes straight from the JSON's TypeName.
        /// </summary>
        public override DrawingType DrawingType => DrawingJson.TypeName;

        public override bool IsLocked
        {
            get => Data.Locked;
            // The setter writes to the JSON and raises SettingsChanged on every assignment, even
            // when the value is unchanged.
            set
            {
                Data.Locked = value;
                RaiseSettingsChanged();
            }
        }
    }
}
