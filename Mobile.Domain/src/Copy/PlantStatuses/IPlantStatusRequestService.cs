/*
 * Requests plant statuses one at a time or as a batch; it is also an IReadyStatusProvider.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy;
using Mobile.Domain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.PlantStatuses
{
    public interface IPlantStatusRequestService : IReadyStatusProvider
    {
        Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The params array comes after the token, so plant ids can be passed inline. The result
        /// maps string keys to statuses and is nullable.
        /// </summary>
        Task<Dictionary<string, PlantStatus>?> GetPlantStatusesAsync(IPublicCancellationToken cancellationToken, params string[] plantIds);
    }
}
