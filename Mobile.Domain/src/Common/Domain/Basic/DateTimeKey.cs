using System;

namespace Common.Domain.Basic
{
    /// <summary>
    /// Open time of a bar plus an offset that tells apart bars opened at the same time (several
    /// renko or range bars made from one quote).
    /// </summary>
    public readonly struct DateTimeKey : IEquatable<DateTimeKey>, IComparable<DateTimeKey>
    {
        public static readonly DateTimeKey MinValue = new DateTimeKey(DateTime.MinValue, 0);

        public DateTimeKey(DateTime dateTime, int offset)
        {
            DateTime = dateTime;
            Offset = offset;
        }

        public DateTime DateTime { get; }

        public int Offset { get; }

        public static implicit operator DateTime(DateTimeKey key) => key.DateTime;

        public static bool operator ==(DateTimeKey left, DateTimeKey right) => left.Equals(right);

        public static bool operator !=(DateTimeKey left, DateTimeKey right) => !left.Equals(right);

        public bool Equals(DateTimeKey other) => DateTime == other.DateTime && Offset == other.Offset;

        public override bool Equals(object obj) => obj is DateTimeKey other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(DateTime, Offset);

        public int CompareTo(DateTimeKey other)
        {
            int result = DateTime.CompareTo(other.DateTime);
            return result != 0 ? result : Offset.CompareTo(other.Offset);
        }

        public override string ToString() => Offset == 0 ? DateTime.ToString("O") : $"{DateTime:O}+{Offset}";
    }
}
