/*
 * Converts one item; it is contravariant in the source type and covariant in the result type.
 */
namespace Mobile.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverter<in TSource, out TResult>
    {
        TResult Convert(TSource item);
    }
}
