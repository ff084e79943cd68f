/*
 * Exposes the current link string and a parameterless change event.
 */
using System;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public interface IFirebaseDynamicLinksProvider
    {
        string Link { get; }
        event Action LinkChanged;
    }
}
