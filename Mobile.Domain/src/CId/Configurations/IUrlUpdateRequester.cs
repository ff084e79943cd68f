/*
 * Declares a request to update the URLs of one UrlType, and an event carrying that type.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using System;

namespace Mobile.Domain.CId.Configurations
{
    public interface IUrlUpdateRequester
    {
        event Action<UrlType> UpdateRequested;
        void RequestUpdate(UrlType urlType);
    }
}
