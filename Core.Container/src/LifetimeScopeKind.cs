/*
 * Two values that tell a root lifetime scope from an inner one.
 */
namespace Core.Container
{
    public enum LifetimeScopeKind
    {
        Root,
        Inner
    }
}
