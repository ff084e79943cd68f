/*
 * Builds one fixed proxy configuration when constructed and exposes it through a read-only
 * property. The constructor assembles a timestamp, an empty path and ten proxy entries, then wraps
 * them in a ProxyConfiguration. Each entry has a display name, a host, a null optional TimeSpan, a
 * false flag and one or more environment pairs. Demo entries carry one pair and live entries carry
 * seven. Nothing is read at runtime, so any change to the list means editing this constructor.
 */
using System;
using Mobile.Domain.Connection;

namespace Mobile.miriNex
{
    public sealed class ProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        public ProxyListsBuildConfiguration()
        {
            // The timestamp is built from a raw tick count, so it is the same on every run.
            var timestamp = new DateTime(638628719615850000);
            var path = "";
            
            // The first two entries have an empty address string and rely on the host alone, while
            // the other eight pair an address with a host. Every live entry lists the same seven
            // environment pairs, which share the first value and number the second.
            var bPAProxies = new IProxyInfo[]
            {
                new ProxyInfo("", default(TimeSpan?), "Beijing-1", "cn-demo-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("demo", "demo") }),
                new ProxyInfo("", default(TimeSpan?), "Beijing-2", "cn-live-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("live", "live2"), new ProxyEnvironment("live", "live3"), new ProxyEnvironment("live", "live4"), new ProxyEnvironment("live", "live5"), new ProxyEnvironment("live", "live6"), new ProxyEnvironment("live", "live7") }),
                new ProxyInfo("203.0.113.11", default(TimeSpan?), "London-01", "demo-uk-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("demo", "demo") }),
                new ProxyInfo("203.0.113.12", default(TimeSpan?), "NY-01", "demo-us-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("demo", "demo") }),
                new ProxyInfo("203.0.113.13", default(TimeSpan?), "London-02", "demo-uk-02.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("demo", "demo") }),
                new ProxyInfo("203.0.113.14", default(TimeSpan?), "NY-02", "demo-us-02.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("demo", "demo") }),
                new ProxyInfo("203.0.113.15", default(TimeSpan?), "London-03", "live-uk-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("live", "live2"), new ProxyEnvironment("live", "live3"), new ProxyEnvironment("live", "live4"), new ProxyEnvironment("live", "live5"), new ProxyEnvironment("live", "live6"), new ProxyEnvironment("live", "live7") }),
                new ProxyInfo("203.0.113.16", default(TimeSpan?), "NY-03", "live-us-01.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("live", "live2"), new ProxyEnvironment("live", "live3"), new ProxyEnvironment("live", "live4"), new ProxyEnvironment("live", "live5"), new ProxyEnvironment("live", "live6"), new ProxyEnvironment("live", "live7") }),
                new ProxyInfo("203.0.113.17", default(TimeSpan?), "London-04", "live-uk-02.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("live", "live2"), new ProxyEnvironment("live", "live3"), new ProxyEnvironment("live", "live4"), new ProxyEnvironment("live", "live5"), new ProxyEnvironment("live", "live6"), new ProxyEnvironment("live", "live7") }),
                new ProxyInfo("203.0.113.18", default(TimeSpan?), "NY-04", "live-us-02.proxy.example", false, new ProxyEnvironment[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("live", "live2"), new ProxyEnvironment("live", "live3"), new ProxyEnvironment("live", "live4"), new ProxyEnvironment("live", "live5"), new ProxyEnvironment("live", "live6"), new ProxyEnvironment("live", "live7") })
            };            

            // Assigned once here, so the getter-only property keeps the same instance for the
            // object's lifetime.
            NewBPAConfiguration = new ProxyConfiguration(timestamp, path, bPAProxies);
        }
        
        public IProxyConfiguration NewBPAConfiguration { get; }
    }
}
