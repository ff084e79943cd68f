/*
 * Pairs a target Uri with the parameters to be written for an upload.
 */
using System.Collections.Generic;
using System;

namespace Mobile.Infrastructure.Api.UploadingParameters
{
    public interface IUploadParameters
    {
        Uri Url { get; }

        IEnumerable<IUploadParameter> Parameters { get; }
    }
}
