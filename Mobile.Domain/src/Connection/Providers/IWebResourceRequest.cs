/*
 * Empty marker interface for web resource requests; it declares no members.
 */
using System;

namespace Mobile.Domain.Connection.Providers
{
    public interface IWebResourceRequest
    {
    }
}
