using System;
using System.Collections.Generic;
using Core.Container.Attributes.Exported;

namespace Core.Container.Attributes.MetadataAttributes
{
    /// <summary>
    /// Adds service types to the registration made by the Export attribute of the same class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ExportTypeAttribute : Attribute, IExportAttribute
    {
        public ExportTypeAttribute(params Type[] serviceTypes)
        {
            ServiceTypes = serviceTypes ?? Type.EmptyTypes;
        }

        public IEnumerable<Type> ServiceTypes { get; }

        InstanceKind? IExportAttribute.ExportedInstanceKind => null;

        string IExportAttribute.Contract => null;

        bool IExportAttribute.IsExternallyOwned => false;
    }
}
