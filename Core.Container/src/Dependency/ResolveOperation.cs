using System.Collections.Generic;
using System.Linq;
using Core.Container.Exceptions;
using Core.Container.Storage;

namespace Core.Container.Dependency
{
    /// <summary>
    /// One top-level resolve: holds the per-resolve instances and the chain of instances being
    /// created, to report a circular dependency instead of overflowing the stack.
    /// </summary>
    internal sealed class ResolveOperation
    {
        private readonly Dictionary<InstanceKey, object> _perResolve = new Dictionary<InstanceKey, object>();
        private readonly List<InstanceKey> _chain = new List<InstanceKey>();

        public bool TryGetShared(InstanceKey key, out object instance)
        {
            return _perResolve.TryGetValue(key, out instance);
        }

        public void AddShared(InstanceKey key, object instance)
        {
            _perResolve[key] = instance;
        }

        public void Enter(InstanceKey key)
        {
            if (_chain.Contains(key))
            {
                var path = string.Join(" -> ", _chain.Concat(new[] { key }).Select(k => k.ImplementationType.Name));
                throw new DependencyResolutionException($"Circular dependency: {path}");
            }

            _chain.Add(key);
        }

        public void Exit()
        {
            _chain.RemoveAt(_chain.Count - 1);
        }
    }
}
