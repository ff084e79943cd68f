/*
 * Represents a size as a kind plus a decimal value, with an optional lot size that is used only to
 * convert a volume into lots. Instances are immutable, and every factory and operator builds a new
 * object. Arithmetic and ordering go through CheckSameKind, which throws on null operands as well
 * as on mixed kinds. Equality and hashing use only Kind and Value, so two volumes with different
 * lot sizes compare equal.
 */
using System;
using System.Globalization;

namespace Mobile.Domain.Sizes
{
    /// <summary>
    /// An order or position size. A volume size also knows the symbol's lot size, so it can be shown in
    /// lots (Quantity = Volume / LotSize); a lot size of 0 means it is not known. Sizes of different kinds
    /// cannot be added, subtracted or compared.
    /// </summary>
    public sealed class Size : IEquatable<Size>, IComparable<Size>
    {
        private Size(DomainSizeKind kind, decimal value, decimal lotSize)
        {
            Kind = kind;
            Value = value;
            LotSize = lotSize;
        }

        public DomainSizeKind Kind { get; }

        /// <summary>
        /// The volume or the stake, whichever this size holds.
        /// </summary>
        public decimal Value { get; }

        public bool IsZero => Value == 0m;

        public decimal LotSize { get; }

        public decimal Volume => Kind == DomainSizeKind.Volume ? Value : 0m;

        /// <summary>
        /// Any kind other than Volume reports its value as the stake, and a volume reports a stake
        /// of 0.
        /// </summary>
        public decimal Stake => Kind == DomainSizeKind.Volume ? 0m : Value;

        /// <summary>
        /// The size in lots; without a known lot size it is the volume itself.
        /// </summary>
        public decimal Quantity => Kind == DomainSizeKind.Volume && LotSize != 0 ? Value / LotSize : Value;

        public static Size FromVolume(decimal volume, decimal lotSize = 0)
        {
            return new Size(DomainSizeKind.Volume, volume, lotSize);
        }

        public static Size FromQuantity(decimal quantity, decimal lotSize)
        {
            // For example, 2 lots at a lot size of 100000 give a volume of 200000; with a lot size
            // of 0 the volume is 0.
            return new Size(DomainSizeKind.Volume, quantity * lotSize, lotSize);
        }

        public static Size FromStake(decimal stake)
        {
            // A stake never carries a lot size.
            return new Size(DomainSizeKind.Stake, stake, 0);
        }

        public Size Abs()
        {
            // Kind and lot size are kept, and only the sign of the value can change.
            return new Size(Kind, Math.Abs(Value), LotSize);
        }

        public static Size operator +(Size left, Size right)
        {
            CheckSameKind(left, right);
            // The result keeps the left lot size unless it is unknown (0), in which case it takes
            // the right one; for example, lot sizes of 0 and 100000 give 100000.
            return new Size(left.Kind, left.Value + right.Value, left.LotSize != 0 ? left.LotSize : right.LotSize);
        }

        public static Size operator -(Size left, Size right)
        {
            CheckSameKind(left, right);
            return new Size(left.Kind, left.Value - right.Value, left.LotSize != 0 ? left.LotSize : right.LotSize);
        }

        public static bool operator <(Size left, Size right)
        {
            // The ordering operators throw on null or mixed-kind operands, whereas == treats two
            // nulls as equal and mixed kinds as unequal without throwing.
            return left.CompareTo(right) < 0;
        }

        public static bool operator >(Size left, Size right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator <=(Size left, Size right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >=(Size left, Size right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator ==(Size left, Size right)
        {
            // Goes through object.Equals, so two nulls are equal and null never equals an
            // instance.
            return Equals(left, right);
        }

        public static bool operator !=(Size left, Size right)
        {
            return !Equals(left, right);
        }

        public int CompareTo(Size other)
        {
            CheckSameKind(this, other);
            // The lot size plays no part in ordering.
            return Value.CompareTo(other.Value);
        }

        public bool Equals(Size other)
        {
            return !ReferenceEquals(other, null) && Kind == other.Kind && Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Size);
        }

        public override int GetHashCode()
        {
            // Mixes only Kind and Value so that the hash agrees with Equals; decimal gives the
            // same hash for 1.0 and 1.00, which equality also treats as the same.
            return ((int)Kind * 397) ^ Value.GetHashCode();
        }

        public override string ToString()
        {
            // The invariant culture keeps the decimal point the same whatever the device locale,
            // producing text such as "Volume 1.5".
            return Kind + " " + Value.ToString(CultureInfo.InvariantCulture);
        }

        private static void CheckSameKind(Size left, Size right)
        {
            // The null checks run before the Kind comparison, which would otherwise dereference
            // null, and they name the first operand that is null.
            if (left == null || right == null)
                throw new ArgumentNullException(left == null ? nameof(left) : nameof(right));
            if (left.Kind != right.Kind)
                throw new InvalidOperationException("Cannot operate with different kind of sizes");
        }
    }
}
