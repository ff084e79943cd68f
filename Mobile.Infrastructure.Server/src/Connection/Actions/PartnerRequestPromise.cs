/*
 * Implements the empty interface without adding any members or state.
 */
namespace Mobile.Infrastructure.Server.Connection.Actions
{
    public class PartnerRequestPromise : IPartnerRequestPromise
    {
    }
}
