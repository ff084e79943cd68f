/*
 * Restore has three outcomes, depending on what is stored and on the nullable flag: a restored
 * object, null, or a fresh empty object.
 */
using System;
using Core.Mapper.Configuration;

namespace Core.Mapper.Dependency
{
    /// <summary>
    /// A member that is itself an object with a class map, stored as a nested storage.
    /// </summary>
    internal class ReferenceMap<T, TRef> : MemberMap<T>
    {
        private readonly Func<T, TRef> _get;
        private readonly Action<T, TRef> _set;
        /// <summary>
        /// When true, restore may set the member to null; when false, restore always leaves it
        /// non-null.
        /// </summary>
        private readonly bool _nullable;

        internal ReferenceMap(string name, Func<T, TRef> get, Action<T, TRef> set, bool nullable)
            : base(name)
        {
            _get = get;
            _set = set;
            _nullable = nullable;
        }

        internal override void Store(T source, IObjectStorage storage, IMappingContext context)
        {
            var value = _get(source);
            storage.SetData(Name, value == null ? null : context.StoreObject(value));
        }

        internal override void Restore(IObjectStorage storage, T target, IMappingContext context)
        {
            var isStored = storage.Contains(Name);
            if (storage.GetData(Name) is IObjectStorage referenceStorage)
            {
                // A stored object always replaces the member with a newly restored instance.
                _set(target, (TRef)context.RestoreObject(typeof(TRef), referenceStorage));
            }
            else if (_nullable)
            {
                // Only an explicitly stored null clears the member; a missing key leaves it
                // unchanged.
                if (isStored)
                {
                    _set(target, default(TRef));
                }
            }
            else if (isStored || _get(target) == null)
            {
                _set(target, (TRef)context.CreateObject(typeof(TRef)));
            }
        }
    }
}
