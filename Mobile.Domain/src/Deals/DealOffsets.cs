/*
 * Holds two arrays of offsets, OffsetBy and Offsetting, stored exactly as given.
 */
namespace Mobile.Domain.Deals
{
    public class DealOffsets : IDealOffsets
    {
        public DealOffsets(IOffset[] offsetBy, IOffset[] offsetting)
        {
            OffsetBy = offsetBy;
            Offsetting = offsetting;
        }

        public IOffset[] OffsetBy { get; }
        public IOffset[] Offsetting { get; }
    }
}
