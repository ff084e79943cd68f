/*
 * Same shape as IBusyAsyncOperation, except that TryStartAsync takes an argument of type
 * TParameter.
 */
using Core.Tools.Extensions;
using JetBrains.Annotations;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IBusyAsyncOperationWithParameter<TParameter>
    {
        event Action IsBusyChanged;
        Task<bool> TryStartAsync(TParameter parameter);
        bool IsBusy { get; }
    }
}
