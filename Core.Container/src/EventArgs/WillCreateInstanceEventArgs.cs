using System;
using Core.Container.Attributes;

namespace Core.Container.EventArgs
{
    public sealed class WillCreateInstanceEventArgs
    {
        public WillCreateInstanceEventArgs(Type type, LifetimeScopeKind lifetimeScopeKind, InstanceKind instanceKind)
        {
            Type = type;
            LifetimeScopeKind = lifetimeScopeKind;
            InstanceKind = instanceKind;
        }

        /// <summary>The implementation type about to be constructed.</summary>
        public Type Type { get; }

        /// <summary>Kind of the scope that will hold the instance.</summary>
        public LifetimeScopeKind LifetimeScopeKind { get; }

        public InstanceKind InstanceKind { get; }
    }
}
