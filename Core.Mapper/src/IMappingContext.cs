using System;

namespace Core.Mapper
{
    /// <summary>
    /// What member maps need from the mapper running them: nested objects and value conversion.
    /// </summary>
    internal interface IMappingContext
    {
        bool CanMap(Type type);

        IObjectStorage StoreObject(object source);

        object RestoreObject(Type type, IObjectStorage storage);

        object CreateObject(Type type);

        object ConvertFromStorage(object value, Type targetType);
    }
}
