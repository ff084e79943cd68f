/*
 * Asynchronously builds demo or live account-creation settings for a given broker name and plant
 * id, with extended ready status.
 */
using Mobile.Domain.Application.Ready;
using System.Threading.Tasks;

namespace Mobile.Domain.Account
{
    public interface ICreateAccountSettingsFactory : IReadyStatusProviderExtended
    {
        Task<ICreateAccountSettings> CreateDemoAccountSettings(string brokerName, string plantId);
        Task<ICreateAccountSettings> CreateLiveAccountSettings(string brokerName, string plantId);
    }
}
