using System;
using System.Collections.Generic;
using Core.Container.Attributes.Exported;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Export under a category, which names the scope whose instance is shared, as the contract
    /// of <see cref="ExportAttribute"/> does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ExportWithCategoryAttribute : Attribute, IExportAttribute
    {
        public ExportWithCategoryAttribute(string category, params Type[] serviceTypes)
        {
            Category = category;
            ServiceTypes = serviceTypes ?? Type.EmptyTypes;
        }

        public string Category { get; }

        public IEnumerable<Type> ServiceTypes { get; }

        InstanceKind? IExportAttribute.ExportedInstanceKind => null;

        string IExportAttribute.Contract => Category;

        bool IExportAttribute.IsExternallyOwned => false;
    }
}
