/*
 * Wraps a drawing memento so that drawing settings are read from it and written straight into it,
 * and reports changes through events. The public setters for magnet type and lock state, and the
 * Set...IncludingLevels methods, write the memento and then raise SettingsChanged. The protected
 * setters write without raising anything. Selection is kept only in this object, not in the
 * memento, and it has separate main-thread and UI-thread setters, each with its own event.
 */
using System;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Persistence.Drawings;
using Core.Tools.Extensions;
using Core.Tools.System;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Has simplest drawing settings. Can process selected shapes
    /// </summary>
    public abstract class MainThreadDrawingBase<TMemento> : IMainThreadDrawing where TMemento : DrawingMemento
    {
        /// <summary>
        /// Holds the memento passed to the constructor. Every property write below changes that
        /// same object, so anyone else holding it sees the new values.
        /// </summary>
        protected TMemento Memento { get; }

        /// <summary>
        /// SymbolName and InstanceId are copied here once, so later changes to those values in the
        /// memento do not reach these properties.
        /// </summary>
        protected MainThreadDrawingBase(TMemento memento, string originalDrawingId)
        {
            Memento = memento;
            OriginalDrawingId = originalDrawingId;
            SymbolName = memento.SymbolName;
            InstanceId = memento.InstanceId;
        }

        public abstract DrawingType DrawingType { get; }

        public string OriginalDrawingId { get; private set; }

        public void NullifyOriginalDrawingId()
        {
            OriginalDrawingId = null;
        }

        /// <summary>
        /// The protected setter raises no event; public callers change this through
        /// SetLineDashIncludingLevels, which does raise one.
        /// </summary>
        public int LineDash
        {
            get { return Memento.LineDash; }
            protected set { Memento.LineDash = value; }
        }

        public int LineWidth
        {
            get { return Memento.LineWidth; }
            protected set { Memento.LineWidth = value; }
        }

        /// <summary>
        /// Converted between the memento's color form and Argb on every get and set.
        /// </summary>
        public Argb Argb
        {
            get { return Memento.Color.ToArgb(); }
            protected set { Memento.Color = value.ToColorMemento(); }
        }

        public MagnetType MagnetType
        {
            get { return Memento.MagnetType; }
            // Raises SettingsChanged even when the new value equals the old one.
            set
            {
                Memento.MagnetType = value;
                RaiseSettingsChanged();
            }
        }

        public bool IsLocked
        {
            get { return Memento.IsLocked; }
            set
            {
                Memento.IsLocked = value;
                RaiseSettingsChanged();
            }
        }

        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        public string InstanceId { get; }

        public string SymbolName { get; }

        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            // The cast to object makes this a reference comparison. Passing the instance already
            // held, such as SelectedShape.Nothing twice, does nothing. An equal but distinct
            // instance still replaces it and raises the event.
            if (SelectedShape == (object) selectedShape) //materialized should be singletone
                return;
            SelectedShape = selectedShape;
            RaiseSelectedShapeChangedFromMainThread();
        }

        /// <summary>
        /// Unlike the main-thread setter, this always assigns and raises, even for the instance
        /// already held.
        /// </summary>
        public void SetSelectedShapeFromUiThread(SelectedShape selectedShape)
        {
            SelectedShape = selectedShape;
            SelectedShapeUpdatedFromUiThread.Raise(this);
        }

        private void RaiseSelectedShapeChangedFromMainThread()
        {
            SelectedShapeChangedFromMainThread.Raise(this);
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
        /// Virtual so derived drawings can extend it; the base version writes the memento and
        /// raises SettingsChanged once.
        /// </summary>
        public virtual void SetArgbIncludingLevels(Argb argb)
        {
            Argb = argb;
            RaiseSettingsChanged();
        }

        public virtual void SetLineDashIncludingLevels(int lineDash)
        {
            LineDash = lineDash;
            RaiseSettingsChanged();
        }

        public virtual void SetLineWidthIncludingLevels(int lineWidth)
        {
            LineWidth = lineWidth;
            RaiseSettingsChanged();
        }

        protected void RaiseSettingsChanged()
        {
            SettingsChanged.Raise(this);
        }
    }
}
