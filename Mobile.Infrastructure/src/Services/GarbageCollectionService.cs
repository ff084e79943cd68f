/*
 * Passes forced garbage collection and waiting for pending finalizers straight through to
 * System.GC, behind an injectable interface.
 */
using System;
using GC = System.GC;

namespace Mobile.Infrastructure.Services
{
    using Core.Container.Attributes;

    [Export(InstanceKind.SingleInstancePerApplication, typeof(IGarbageCollectionService))]
    public class GarbageCollectionService : IGarbageCollectionService
    {
        public void CollectGarbage()
        {
            System.GC.Collect();
        }

        public void WaitForPendingFinalizers()
        {
            System.GC.WaitForPendingFinalizers();
        }
    }
}
