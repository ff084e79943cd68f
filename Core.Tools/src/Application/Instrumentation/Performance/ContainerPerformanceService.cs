/*
 * Hooks a container's creation events into startup measuring. Before an instance is created, a
 * Container-kind measure named after its type is opened on StartupPerformanceService. After
 * creation, a stop by that same type name closes it. A lock-guarded set keeps each container
 * attached at most once, so handlers are never subscribed twice or unsubscribed when they were
 * never added.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.EventArgs;

namespace Core.Tools.Application.Instrumentation.Performance
{
    /// <summary>
    /// While startup is measured, every instance a container creates gets a Container measure in
    /// StartupPerformanceService, nested as the creations nest.
    /// </summary>
    public static class ContainerPerformanceService
    {
        private static readonly object _lock = new object();
        private static readonly HashSet<IContainer> _attachedContainers = new HashSet<IContainer>();

        public static void AttachIfNeeded(IContainer container)
        {
            lock (_lock)
            {
                // Add returns false for a container that is already attached. Only the membership
                // check is locked; the event subscriptions happen after the lock is released.
                if (!_attachedContainers.Add(container))
                {
                    return;
                }
            }

            container.WillCreateInstance += OnWillCreateInstance;
            container.DidCreateInstance += OnDidCreateInstance;
        }

        public static void DetachMeasurementFromContainerActivations(IContainer container)
        {
            lock (_lock)
            {
                // Remove returns false for a container that was never attached, which keeps -=
                // from running without a matching +=.
                if (!_attachedContainers.Remove(container))
                {
                    return;
                }
            }

            container.WillCreateInstance -= OnWillCreateInstance;
            container.DidCreateInstance -= OnDidCreateInstance;
        }

        private static void OnWillCreateInstance(WillCreateInstanceEventArgs args)
        {
            StartupPerformanceService.Instance.MeasureInternal(args.Type.Name, PerformanceEventLevel.Info, PerformanceEventKind.Container);
        }

        private static void OnDidCreateInstance(Type type)
        {
            // Stops by the type's short name, pairing with the measure OnWillCreateInstance opened
            // for the same type.
            StartupPerformanceService.Instance.StopCurrentWithName(type.Name);
        }
    }
}
