/*
 * Supplies the proxy configuration used for the new BPA proxy list.
 */
using Mobile.miriNex;
using System;

namespace Mobile.Domain.Connection
{
    public interface IProxyListsBuildConfiguration
    {
        IProxyConfiguration NewBPAConfiguration { get; }
    }
}
