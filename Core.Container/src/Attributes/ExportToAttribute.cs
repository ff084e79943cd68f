using System;
using System.Collections.Generic;
using Core.Container.Attributes.Exported;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Registers the marked class under the given service types, one instance per container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ExportToAttribute : Attribute, IExportAttribute
    {
        public ExportToAttribute(params Type[] serviceTypes)
        {
            ServiceTypes = serviceTypes ?? Type.EmptyTypes;
        }

        public IEnumerable<Type> ServiceTypes { get; }

        InstanceKind? IExportAttribute.ExportedInstanceKind => null;

        string IExportAttribute.Contract => null;

        bool IExportAttribute.IsExternallyOwned => false;
    }
}
