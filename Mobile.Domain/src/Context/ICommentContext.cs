/*
 * A context holding a string comment; it adds no members.
 */
namespace Mobile.Domain.Context
{
    public interface ICommentContext : IContext<string>
    {
    }
}
