using System;

namespace Core.Mapper
{
    /// <summary>
    /// Turns objects into storages and back through the class maps registered for their types.
    /// </summary>
    public interface IClassMapper
    {
        bool CanMap(Type type);

        IObjectStorage Store(object source);

        object Restore(Type type, IObjectStorage storage);
    }
}
