/*
 * Sends a referral request over a given CId connection and reports whether data is still pending.
 */
namespace Mobile.Infrastructure.Server.Connections.CId
{
    using Domain.CId;
    using System.Threading.Tasks;

    public interface ICreateReferralService
    {
        bool HasPendingData { get; }

        Task SendRequest(ICIdConnection connection);
    }
}
