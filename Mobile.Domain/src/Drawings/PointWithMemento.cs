/*
 * Exposes a point memento as an IPoint, passing reads and writes of its price and time straight
 * through to that memento, with no events.
 */
using System;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public class PointWithMemento : IPoint
    {
        private readonly PointMemento _memento;

        public PointWithMemento(PointMemento memento)
        {
            _memento = memento;
        }

        public double? Price
        {
            get { return _memento.Price; }
            set
            {
                // Nullable equality treats null as equal to null, so writing the same value, null
                // included, skips the store.
                if (_memento.Price == value)
                    return;

                _memento.Price = value;
            }
        }

        public DateTime? DateTime
        {
            get { return _memento.DateTime; }
            set
            {
                if (_memento.DateTime == value)
                    return;

                _memento.DateTime = value;
            }
        }
    }
}
