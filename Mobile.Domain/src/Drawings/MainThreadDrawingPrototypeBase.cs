/*
 * Base for prototype drawings, which keep their state in fields instead of a JSON object. It
 * repeats MainThreadDrawingBase's event and selection rules: a main-thread selection change raises
 * only on a new value, while a UI-thread update always raises. OriginalDrawingId is always null,
 * and NullifyOriginalDrawingId does nothing. MagnetType and IsLocked are held in fields, and both
 * setters raise SettingsChanged without comparing against the old value.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingPrototypeBase : IMainThreadDrawing, IMainThreadDrawingPrototype
    {
        /// <summary>
        /// Highest opacity of filled shapes (rectangles, ellipses, triangles, text backgrounds), in percent.
        /// </summary>
        protected const int MaxFillablesOpacityPercent = 60;
        protected const int MaxPercents = 100;

        #region Fields

        /// <summary>
        /// Backing fields for IsLocked and MagnetType. A new prototype starts unlocked.
        /// </summary>
        private bool _isLocked;
        private MagnetType _magnetType;

        #endregion

        #region Properties

        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        #endregion

        #region Constructors

        protected MainThreadDrawingPrototypeBase(string symbolName, string instanceId, MagnetType magnetType)
        {
            // The instance id is supplied by the caller, not generated here.
            InstanceId = instanceId;
            SymbolName = symbolName;

            _magnetType = magnetType;
        }

        #endregion

        #region IMainThreadDrawing implementation

        public string InstanceId { get; }
        /// <summary>
        /// A prototype has no original drawing, so this is always null.
        /// </summary>
        public string OriginalDrawingId => null;
        public string SymbolName { get; }
        public MagnetType MagnetType
        {
            get => _magnetType;
            set
            {
                _magnetType = value;
                RaiseSettingsChanged();
            }
        }

        public abstract DrawingType DrawingType { get; }

        public bool IsLocked
        {
            get => _isLocked;
            set
            {
                _isLocked = value;
                RaiseSettingsChanged();
            }
        }

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            // Same rule as the JSON-backed base: an unchanged shape raises nothing.
            if (SelectedShape == selectedShape)
            {
                return;
            }

            SelectedShape = selectedShape;
            SelectedShapeChangedFromMainThread.Raise(this);
        }

        public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
        {
            // Always raises, even for the same shape.
            SelectedShape = selectedShape;
            SelectedShapeUpdatedFromUiThread.Raise(this);
        }

        /// <summary>
        /// Empty because OriginalDrawingId is already fixed at null.
        /// </summary>
        public void NullifyOriginalDrawingId()
        {
        }

        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        public void RaisePointsUpdatedFromUIThread()
        {
            PointsUpdatedFromUiThread.Raise(this);
        }

        public void RaisePointsUpdatedFromMainThread()
        {
            PointsUpdatedFromMainThread.Raise(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raised by the MagnetType and IsLocked setters and by derived style setters.
        /// </summary>
        protected void RaiseSettingsChanged()
        {
            SettingsChanged.Raise(this);
        }

        #endregion
    }
}
