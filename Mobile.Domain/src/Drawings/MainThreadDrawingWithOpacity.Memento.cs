/*
 * Adds an opacity percent, kept in the memento, to a memento-backed drawing. It is bounded from
 * MinOpacity, which is 0, to a MaxOpacity fixed by the derived class's constructor.
 */
using System;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingWithOpacity<TMemento> : MainThreadDrawingBase<TMemento>
        where TMemento : DrawingMementoWithOpacity
    {
        protected MainThreadDrawingWithOpacity(TMemento memento, string originalDrawingId, int maxOpacity) : base(memento,originalDrawingId)
        {
            MaxOpacity = maxOpacity;
        }

        public int OpacityPercent
        {
            get { return Memento.OpacityPercent; }
            set
            {
                // An unchanged value returns before the range check, so it neither throws nor
                // raises SettingsChanged. With MaxOpacity 100, setting 101 throws and leaves the
                // memento as it was.
                if (Memento.OpacityPercent == value)
                    return;
                if (value < MinOpacity || value > MaxOpacity)
                    throw new InvalidOperationException("Invalid opacity percent");

                Memento.OpacityPercent = value;
                RaiseSettingsChanged();
            }
        }

        public int MinOpacity
        {
            get { return 0; }
        }

        public int MaxOpacity { get; }

    }
}
