using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorViewModel : IViewModel, IDisposable
    {
        bool IsVisible { get; }

        /// <summary>The managed memory in use, formatted for display.</summary>
        string ManagedMemory { get; }
    }
}
