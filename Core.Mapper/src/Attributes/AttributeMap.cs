using System;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Core.Mapper.Attributes
{
    /// <summary>
    /// A member stored as a plain value. A name missing from the storage leaves the member as it
    /// is; a stored null is not written into a non-nullable value member.
    /// </summary>
    public class AttributeMap<T, TProp> : MemberMap<T>
    {
        private readonly Func<T, TProp> _get;
        private readonly Action<T, TProp> _set;
        private ITypeConverter _converter;
        private bool _storeAsInt;

        internal AttributeMap(string name, Func<T, TProp> get, Action<T, TProp> set)
            : base(name)
        {
            _get = get;
            _set = set;
        }

        /// <summary>
        /// The value goes through the converter on its way to the storage and back.
        /// </summary>
        public AttributeMap<T, TProp> UseTypeConverter<TConverter>() where TConverter : ITypeConverter, new()
        {
            _converter = new TConverter();
            return this;
        }

        internal AttributeMap<T, TProp> StoreAsInt()
        {
            _storeAsInt = true;
            return this;
        }

        internal override void Store(T source, IObjectStorage storage, IMappingContext context)
        {
            object value = _get(source);
            if (_converter != null)
            {
                value = _converter.ConvertToStorage(value);
            }
            else if (_storeAsInt && value != null)
            {
                value = Convert.ToInt32(value);
            }
            storage.SetData(Name, value);
        }

        internal override void Restore(IObjectStorage storage, T target, IMappingContext context)
        {
            if (!storage.Contains(Name))
            {
                return;
            }
            var stored = storage.GetData(Name);
            var value = _converter != null
                ? _converter.ConvertFromStorage(stored)
                : context.ConvertFromStorage(stored, typeof(TProp));
            if (value == null && typeof(TProp).IsValueType && Nullable.GetUnderlyingType(typeof(TProp)) == null)
            {
                return;
            }
            _set(target, (TProp)value);
        }
    }
}
