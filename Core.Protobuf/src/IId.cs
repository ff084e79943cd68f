namespace Core.Protobuf
{
    /// <summary>
    /// A list item that has a unique id, used to merge pages of a chunked list.
    /// </summary>
    public interface IId
    {
        long GetId();
    }
}
