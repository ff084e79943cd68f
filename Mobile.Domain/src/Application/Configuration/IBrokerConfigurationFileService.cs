/*
 * Asynchronously loads broker configurations from a file, returned as a pair of configurations and
 * strings, and stores raw JSON text.
 */
using Core.BrokerConfiguration;
using Core.Tools.Cancellation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Domain.Application.Configuration
{
    public interface IBrokerConfigurationFileService
    {
        public Task<(IReadOnlyCollection<IBrokerConfiguration>, IReadOnlyCollection<string>)> 
            LoadFromFileAsync(IPublicCancellationToken publicCancellationToken);

        public Task StoreAsync(string json);
    }
}
