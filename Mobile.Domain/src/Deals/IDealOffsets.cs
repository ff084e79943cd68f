/*
 * Holds a deal's offsets as two arrays, OffsetBy and Offsetting.
 */
namespace Mobile.Domain.Deals
{
    public interface IDealOffsets
    {
        IOffset[] OffsetBy { get; }

        IOffset[] Offsetting { get; }
    }
}
