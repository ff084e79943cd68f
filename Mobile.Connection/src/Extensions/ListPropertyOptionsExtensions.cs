/*
 * Reports whether any bit of the flag is set in the options, so for a flag with several bits, one
 * shared bit is enough.
 */
using Core.Protobuf.Common;

namespace Mobile.Connection.Extensions
{
    public static class ListPropertyOptionsExtensions
    {
        public static bool HasBitFlag(this ListPropertyOptions options, ListPropertyOptions flag)
        {
            return (options & flag) != 0;
        }
    }
}
