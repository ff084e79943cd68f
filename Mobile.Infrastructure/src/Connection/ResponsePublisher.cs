/*
 * Dispatches server responses to callbacks registered per response type. Callbacks are stored
 * under an exact Type key, each wrapped together with its command-id signature. PublishResponse
 * looks up the response's runtime type and then each extra type the caller lists. A callback
 * registered for a base type or interface therefore fires only when that type is passed as an
 * additional type. Each transient instance keeps its own registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Callbacks;
using Mobile.Connection.Connection;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Transient, typeof(IResponsePublisher))]
public class ResponsePublisher : IResponsePublisher
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ResponsePublisher));

    private readonly IResponsePublisherPerformanceMonitor _responsePublisherPerformanceMonitor;

    private readonly Dictionary<Type, IList<ICallbackWithCmdIdWrapper>> _registeredCallbacks =
        new();

    public ResponsePublisher(IResponsePublisherPerformanceMonitor responsePublisherPerformanceMonitor)
    {
        _responsePublisherPerformanceMonitor = responsePublisherPerformanceMonitor;
    }

    public void PublishResponse(object response, string cmdId, params Type[] additionalResponseTypes)
    {
        PublishByType(response, response.GetType(), cmdId);
        foreach (var responseType in additionalResponseTypes)
        {
            PublishByType(response, responseType, cmdId);
        }
    }

    public void RegisterCallback<TResponse>(Action<TResponse, string> callback)
    {
        if (!_registeredCallbacks.ContainsKey(typeof(TResponse)))
        {
            _registeredCallbacks.Add(typeof(TResponse), new List<ICallbackWithCmdIdWrapper>());
        }

        var callbackWithCmdIdWrapper = new CallbackWithCmdIdWrapper<TResponse>(callback);
        // Registering the same callback twice adds two wrappers, so it is invoked twice per
        // response.
        _registeredCallbacks[typeof(TResponse)].Add(callbackWithCmdIdWrapper);
    }

    public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
    {
        if (_registeredCallbacks.TryGetValue(typeof(TResponse), out IList<ICallbackWithCmdIdWrapper> callbacks))
        {
            var wrapper = new CallbackWithCmdIdWrapper<TResponse>(callback);
            // List.Remove uses Equals, so removal depends on the new wrapper comparing equal to
            // the stored one. At most one matching entry is removed per call.
            callbacks.Remove(wrapper);
        }
    }

    private void PublishByType(object response, Type responseType, string cmdId)
    {
        if (!_registeredCallbacks.TryGetValue(responseType, out IList<ICallbackWithCmdIdWrapper> callbackWithCmdIdWrappers))
        {
            return;
        }

        // Timing brackets only types that have a registry entry. Types with no entry return before
        // the monitor is called.
        _responsePublisherPerformanceMonitor.BeforeResponseHandled();

        // Iterating over a copy lets a callback register or unregister during dispatch without
        // breaking the enumeration. An exception from one callback is logged and the remaining
        // callbacks still run.
        foreach (ICallbackWithCmdIdWrapper callback in callbackWithCmdIdWrappers.ToArray())
        {
            try
            {
                callback.Invoke(response, cmdId);
            }
            catch (Exception exception)
            {
                _logger.Info(exception);
                _logger.DevError("Can't publish response");
            }
        }

        _responsePublisherPerformanceMonitor.AfterResponseHandled(responseType);
    }
}
