/*
 * Pairs the target URL with the parameter sequence for one upload. The Uri constructor throws
 * UriFormatException for a malformed URL string, and the parameters are kept exactly as given.
 */
using System;
using System.Collections.Generic;
using Mobile.Infrastructure.Api.UploadingParameters;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal class CBraltarReportParameters : IUploadParameters
    {
        public CBraltarReportParameters(string cBraltarUrl, IEnumerable<IUploadParameter> parameters)
        {
            Url = new Uri(cBraltarUrl);
            Parameters = parameters;
        }

        public Uri Url { get; }

        public IEnumerable<IUploadParameter> Parameters { get; }
    }
}
