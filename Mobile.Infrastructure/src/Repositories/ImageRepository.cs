/*
 * Returns image bytes for a uri, downloading them through IDownloadService. Each result is kept
 * behind a weak reference, so repeated requests can reuse it until the garbage collector reclaims
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Connection.Http;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Repositories
{
    [Export(typeof(IImageRepository))]
    public class ImageRepository : IImageRepository
    {
        private readonly IDownloadService _downloadService;
        /// <summary>
        /// Keys are uris and values hold the byte arrays weakly. An entry whose target has been
        /// collected stays in the dictionary until that uri is downloaded again and overwritten.
        /// </summary>
        private readonly Dictionary<string, WeakReference> _imageCollection = new Dictionary<string, WeakReference>();

        public ImageRepository(IDownloadService downloadService)
        {
            _downloadService = downloadService;
        }

        public async Task<byte[]> GetImageAsync(string uri, IPublicCancellationToken cancellationToken)
        {
            if (!_imageCollection.TryGetValue(uri, out var weakReference))
            {
                return await DownloadImageAndAddToCacheAsync(uri, cancellationToken);
            }

            // An entry whose target has been collected is treated like a missing one and triggers
            // a new download.
            if (weakReference.Target == null)
            {
                return await DownloadImageAndAddToCacheAsync(uri, cancellationToken);
            }

            return weakReference.Target as byte[];
        }

        private async Task<byte[]> DownloadImageAndAddToCacheAsync(string uri, IPublicCancellationToken cancellationToken)
        {
            var imageData = await _downloadService.DownloadAsByteArrayAsync(uri, cancellationToken);
            // A null download result is not cached, so the next request for that uri tries again.
            if (imageData != null)
            {
                _imageCollection[uri] = new WeakReference(imageData);
            }

            return imageData;
        }
    }
}
