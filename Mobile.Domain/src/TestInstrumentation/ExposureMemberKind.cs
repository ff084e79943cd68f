/*
 * Kinds of exposed member; the only kind defined is a property.
 */
namespace Mobile.Domain.TestInstrumentation
{
    public enum ExposureMemberKind
    {
        Property
    }
}
