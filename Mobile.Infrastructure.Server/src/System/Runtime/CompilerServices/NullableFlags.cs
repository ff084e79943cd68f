/*
 * Adds a flags field to each of the two partial nullable-metadata attribute classes.
 */
namespace System.Runtime.CompilerServices
{
    internal sealed partial class NullableAttribute
    {
        public readonly byte[] NullableFlags;
    }

    internal sealed partial class NullableContextAttribute
    {
        public readonly byte Flag;
    }
}
