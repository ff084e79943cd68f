/*
 * Immutable span broken into years, months, days, hours, minutes and seconds, compared field by
 * field and shown as at most three nonzero parts, from largest to smallest unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.ValueSources.Orders
{
    public class TimeDistance
    {
        /// <summary>
        /// Cached text; the fields are get-only, so it never needs rebuilding.
        /// </summary>
        private string _toString;

        private const int MaxValuesInValuesInToString = 3;

        public TimeDistance(int years, int months, int days, int hours, int minutes, int seconds)
        {
            Years = years;
            Months = months;
            Days = days;
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
        }

        public int Days { get; }

        public int Hours { get; }

        public int Minutes { get; }

        public int Months { get; }

        public int Seconds { get; }

        public int Years { get; }

        /// <summary>
        /// Unit suffixes in display order, where "M" is months and "m" is minutes.
        /// </summary>
        private IEnumerable<Tuple<string, int>> ToStringParts
        {
            get
            {
                yield return Tuple.Create("Y", Years);
                yield return Tuple.Create("M", Months);
                yield return Tuple.Create("d", Days);
                yield return Tuple.Create("h", Hours);
                yield return Tuple.Create("m", Minutes);
                yield return Tuple.Create("s", Seconds);
            }
        }

        /// <summary>
        /// Called by Equals(object) after the type check, so other is never null there.
        /// </summary>
        protected bool Equals(TimeDistance other)
        {
            return Years == other.Years
                   && Months == other.Months
                   && Days == other.Days
                   && Hours == other.Hours
                   && Minutes == other.Minutes
                   && Seconds == other.Seconds;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact runtime type must match, so an instance of a derived type never equals a
            // base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((TimeDistance)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each field is mixed in by multiplying by 397 and XOR-ing; unchecked lets the
                // products wrap instead of throwing.
                int hashCode = Years;
                hashCode = (hashCode * 397) ^ Months;
                hashCode = (hashCode * 397) ^ Days;
                hashCode = (hashCode * 397) ^ Hours;
                hashCode = (hashCode * 397) ^ Minutes;
                hashCode = (hashCode * 397) ^ Seconds;
                return hashCode;
            }
        }

        public override string ToString()
        {
            if (_toString != null)
            {
                return _toString;
            }
            // Zero parts are skipped before the cap of three applies: 0, 1, 0, 5, 30, 0 gives "1M
            // 5h 30m", and 1, 2, 3, 4, 5, 6 gives "1Y 2M 3d" with the smaller units dropped.
            _toString = ToStringParts
                .Where(tuple => tuple.Item2 != 0)
                .Take(MaxValuesInValuesInToString)
                .Select(tuple => tuple.Item2 + tuple.Item1)
                .JoinToString(" ");
            return _toString;
        }
    }
}
