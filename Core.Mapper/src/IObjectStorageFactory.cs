/*
 * Creates the empty storage that ClassMapper fills for each stored object.
 */
namespace Core.Mapper
{
    public interface IObjectStorageFactory
    {
        IObjectStorage Create();
    }
}
