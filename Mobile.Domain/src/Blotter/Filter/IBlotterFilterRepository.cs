/*
 * Declares the store that holds the current blotter filter and sends whole replacements of it to
 * the server. It has readiness, a loading flag and events, so callers can wait for loading to end
 * and react to new filters.
 */
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Blotter.Filter
{
    public interface IBlotterFilterRepository : IReadyStatusProvider
    {
        /// <summary>
        /// LoadingAsync completes once this turns false.
        /// </summary>
        bool IsLoading { get; }

        event Action IsLoadingChanged;

        event Action FilterUpdated;
        void Refresh();
        IBlotterFilter Filter { get; }

        /// <summary>Sends the whole filter; returns whether the server accepted it.</summary>
        Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken);
    }
}
