/*
 * Supplies the type that init accessors and records like WhatsNewItem need.
 */
namespace System.Runtime.CompilerServices
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    class IsExternalInit
    {
    }
}
