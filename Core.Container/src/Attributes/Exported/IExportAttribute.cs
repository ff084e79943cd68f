using System;
using System.Collections.Generic;

namespace Core.Container.Attributes.Exported
{
    /// <summary>
    /// What an export attribute contributes to the registration of the class it marks. Several
    /// such attributes on one class make one registration.
    /// </summary>
    public interface IExportAttribute
    {
        IEnumerable<Type> ServiceTypes { get; }

        /// <summary>Null when the attribute leaves the lifetime to the others.</summary>
        InstanceKind? ExportedInstanceKind { get; }

        /// <summary>Name of the scope (e.g. "Chart") whose instance is shared, or null.</summary>
        string Contract { get; }

        bool IsExternallyOwned { get; }
    }
}
