using System;

namespace Core.Mapper
{
    /// <summary>
    /// Converts plain stored values back to the member types they are read into. A storage that
    /// went through a file can hold a value in another form than it was stored in (a long for an
    /// int, a string for a Guid).
    /// </summary>
    public interface IMapperRegistry
    {
        object ConvertFromStorage(object value, Type targetType);
    }
}
