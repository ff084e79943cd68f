namespace Core.Protobuf
{
    /// <summary>
    /// A list item that carries the stamp (usually its creation time) that pages are cut by.
    /// </summary>
    public interface IStampable<out TStamp>
    {
        TStamp GetCreationStamp();
    }
}
