/*
 * Result that tells whether an operation succeeded.
 */
namespace Mobile.Domain.Promises
{
    public interface IPromiseResult
    {
        bool Succeed { get; }
    }
}
