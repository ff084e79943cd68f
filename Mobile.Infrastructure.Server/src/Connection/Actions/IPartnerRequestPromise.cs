/*
 * A marker interface with no members; implementers need provide nothing.
 */
namespace Mobile.Infrastructure.Server.Connection.Actions
{
    public interface IPartnerRequestPromise
    {
    }
}
