/*
 * Fetches the bytes of an image for a URI asynchronously, and a token can cancel the request.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Domain.Repositories
{
    public interface IImageRepository
    {
        Task<byte[]> GetImageAsync(string uri, IPublicCancellationToken cancellationToken);
    }
}
