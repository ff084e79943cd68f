/*
 * Describes one export of a class: its service types, its lifetime and an optional contract name,
 * read through the IExportAttribute members. The many constructors all end in Add, AddObject or
 * the two main constructors, and the public properties can add more types or override the lifetime
 * after construction. A class may carry several of these attributes, and subclasses do not inherit
 * them.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes.Exported;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Registers the marked class under the given service types (the class itself when none is
    /// given) with the given lifetime. A contract names the scope whose instance is shared.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class ExportAttribute : Attribute, IExportAttribute
    {
        /// <summary>
        /// Holds only the types given to a constructor; types from the settable properties are
        /// added when ServiceTypes is read.
        /// </summary>
        private readonly List<Type> _types = new List<Type>();
        private readonly string _contract;
        /// <summary>
        /// Null means no kind was given: InstanceKind then reads as Default, while
        /// ExportedInstanceKind reports null.
        /// </summary>
        private InstanceKind? _instanceKind;
        /// <summary>
        /// Null unless IsSingleton was set; once set, it decides the exported lifetime over any
        /// kind.
        /// </summary>
        private bool? _isSingleton;

        public ExportAttribute()
        {
        }

        public ExportAttribute(params Type[] exportedTypes)
        {
            Add(exportedTypes);
        }

        /// <summary>
        /// The (string)null cast passes no contract and makes the call resolve to the constructor
        /// that takes a string contract.
        /// </summary>
        public ExportAttribute(InstanceKind instanceKind, params Type[] contractTypes)
            : this(instanceKind, (string)null, contractTypes)
        {
        }

        public ExportAttribute(InstanceKind kind, Type contractTypes)
            : this(kind, (string)null, new[] { contractTypes })
        {
        }

        /// <summary>
        /// The externallyControlled flag is stored after the delegated constructor has run.
        /// </summary>
        public ExportAttribute(InstanceKind instanceKind, Type[] interfaceTypes, bool externallyControlled = false)
            : this(instanceKind, (string)null, interfaceTypes)
        {
            ExternallyControlled = externallyControlled;
        }

        public ExportAttribute(InstanceKind instanceKind, Type[] exportedTypes, string contract = null)
            : this(instanceKind, contract, exportedTypes)
        {
        }

        /// <summary>
        /// exportAs may be a Type or a Type[]; any other value adds no type.
        /// </summary>
        public ExportAttribute(InstanceKind instanceKind, object exportAs)
            : this(instanceKind, (string)null, exportAs, false)
        {
        }

        public ExportAttribute(InstanceKind kind, string contract, Type contractTypes)
            : this(kind, contract, new[] { contractTypes })
        {
        }

        public ExportAttribute(InstanceKind instanceKind, string contract, params Type[] contractTypes)
        {
            _instanceKind = instanceKind;
            _contract = contract;
            Add(contractTypes);
        }

        public ExportAttribute(InstanceKind instanceKind, string contract, object contracts)
            : this(instanceKind, contract, contracts, false)
        {
        }

        public ExportAttribute(InstanceKind instanceKind, string contract, object exportAs, bool externallyControlled = false)
        {
            ExternallyControlled = externallyControlled;
            _instanceKind = instanceKind;
            _contract = contract;
            AddObject(exportAs);
        }

        public ExportAttribute(Type exportedType, InstanceKind kind)
            : this(kind, (string)null, exportedType)
        {
        }

        public ExportAttribute(Type exportedType1, Type exportedType2, InstanceKind kind)
            : this(kind, (string)null, exportedType1, exportedType2)
        {
        }

        public ExportAttribute(Type exportedType, InstanceKind kind, string contract)
            : this(kind, contract, new[] { exportedType })
        {
        }

        public ExportAttribute(Type exportedType, string contract)
        {
            _contract = contract;
            Add(new[] { exportedType });
        }

        public ExportAttribute(string contract, params Type[] exportedTypes)
        {
            _contract = contract;
            Add(exportedTypes);
        }

        public ExportAttribute(string contract, Type exportedType, InstanceKind kind)
            : this(kind, contract, new[] { exportedType })
        {
        }

        public InstanceKind InstanceKind
        {
            get => _instanceKind ?? InstanceKind.Default;
            set => _instanceKind = value;
        }

        /// <summary>
        /// Kind and InstanceKind read and write the same field.
        /// </summary>
        public InstanceKind Kind
        {
            get => InstanceKind;
            set => _instanceKind = value;
        }

        /// <summary>A service type or an array of service types.</summary>
        public object As { get; set; }

        public Type ExportedType { get; set; }

        public Type ImplementsInterface { get; set; }

        public Type KnownType { get; set; }

        public string ScopeTag { get; set; }

        public string Tag { get; set; }

        /// <summary>The container never disposes the instance.</summary>
        public bool ExternallyControlled { get; set; }

        public bool IsSingleton
        {
            // The true default shows only in this getter; ExportedInstanceKind reads the field, so
            // an unset IsSingleton does not make the export a singleton.
            get => _isSingleton ?? true;
            set => _isSingleton = value;
        }

        IEnumerable<Type> IExportAttribute.ServiceTypes
        {
            get
            {
                // A new list is built on each read, so reading twice does not grow _types. The
                // order is constructor types, then As, ExportedType, ImplementsInterface and
                // KnownType; duplicates are kept, and if nothing was given the list is empty.
                var types = new List<Type>(_types);
                AddTo(types, As);
                AddTo(types, ExportedType);
                AddTo(types, ImplementsInterface);
                AddTo(types, KnownType);
                return types;
            }
        }

        InstanceKind? IExportAttribute.ExportedInstanceKind
        {
            get
            {
                // For example, IsSingleton = false with InstanceKind.Singleton in the constructor
                // exports Transient.
                if (_isSingleton.HasValue)
                {
                    return _isSingleton.Value ? InstanceKind.Singleton : InstanceKind.Transient;
                }

                return _instanceKind;
            }
        }

        /// <summary>
        /// The constructor's contract wins, then ScopeTag, then Tag; the result is null when none
        /// is set.
        /// </summary>
        string IExportAttribute.Contract => _contract ?? ScopeTag ?? Tag;

        bool IExportAttribute.IsExternallyOwned => ExternallyControlled;

        private void Add(Type[] types)
        {
            if (types != null)
            {
                foreach (var type in types)
                {
                    AddTo(_types, type);
                }
            }
        }

        private void AddObject(object types)
        {
            AddTo(_types, types);
        }

        private static void AddTo(List<Type> list, object types)
        {
            // A null Type or null array matches no case and is skipped, as are values of any other
            // type and null entries inside an array.
            switch (types)
            {
                case Type type:
                    list.Add(type);
                    break;
                case Type[] array:
                    foreach (var type in array)
                    {
                        if (type != null)
                        {
                            list.Add(type);
                        }
                    }

                    break;
            }
        }
    }
}
