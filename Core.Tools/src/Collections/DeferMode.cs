/*
 * Names three deferral choices: never defer, always defer, or defer only if many.
 */
namespace Core.Tools.Collections
{
    public enum DeferMode
    {
        NoDefer,
        AlwaysDefer,
        DeferIfMany
    }
}
