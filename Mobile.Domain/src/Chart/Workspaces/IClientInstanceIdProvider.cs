/*
 * Supplies a client instance id as a string.
 */
namespace Mobile.Domain.Chart.Workspaces
{
    public interface IClientInstanceIdProvider
    {
        string ClientInstanceId { get; }
    }
}
