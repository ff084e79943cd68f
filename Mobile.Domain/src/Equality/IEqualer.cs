/*
 * Compares two values for equality. T is contravariant, so an equaler for a base type also serves
 * its derived types.
 */
namespace Mobile.Domain.Equality
{
    public interface IEqualer<in T>
    {
        bool AreEqual(T x, T y);
    }
}
