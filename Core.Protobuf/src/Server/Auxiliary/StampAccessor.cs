namespace Core.Protobuf.Server.Auxiliary
{
    public interface IStampAccessor<in TItem, out TStamp>
    {
        TStamp GetStamp(TItem item);
    }

    /// <summary>
    /// Reads the stamp of an item that carries its own.
    /// </summary>
    public class StampAccessor<TItem, TStamp> : IStampAccessor<TItem, TStamp> where TItem : IStampable<TStamp>
    {
        public TStamp GetStamp(TItem item) => item.GetCreationStamp();
    }
}
