using System;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// A live binding. Setting DataContext points it at a new source; Dispose detaches it.
    /// </summary>
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }
}
