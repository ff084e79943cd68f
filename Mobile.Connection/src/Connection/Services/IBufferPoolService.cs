/*
 * Rents a pooled buffer of a requested length.
 */
namespace Mobile.Connection.Connection.Services
{
    public interface IBufferPoolService
    {
        IBuffer Rent(int length);
    }
}
