/*
 * Disposable auto-scroll controller contract; Dispose is its only member.
 */
using System;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface IAutoScrollController : IDisposable
    {
    }
}
