/*
 * Change callback that receives the previous value first and the new value second.
 */
namespace Mobile.Domain.Context
{
    public delegate void DidChangeValueDelegate<in T>(T oldValue, T newValue);
}
