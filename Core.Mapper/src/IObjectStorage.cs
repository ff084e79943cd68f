namespace Core.Mapper
{
    /// <summary>
    /// Named values an object is stored as. A name that was never set reads as null.
    /// </summary>
    public interface IObjectStorage
    {
        object GetData(string name);

        void SetData(string name, object value);
    }
}
