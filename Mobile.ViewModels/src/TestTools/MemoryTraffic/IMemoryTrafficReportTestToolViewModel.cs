/*
 * Disposable contract for the memory traffic report screen, exposing only its title.
 */
using System;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficReportTestToolViewModel : IDisposable
    {
        string Title { get; }
    }
}
