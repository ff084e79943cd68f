namespace Core.Protobuf.Common
{
    /// <summary>
    /// A list request that asks for the items between two stamps.
    /// </summary>
    public interface IRangeable<in TStamp>
    {
        void SetFrom(TStamp from);
        void SetTo(TStamp to);
    }
}
