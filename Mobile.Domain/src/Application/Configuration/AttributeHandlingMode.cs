/*
 * Chooses whether attributes are read by reflection or by generated code.
 */
namespace Mobile.Domain.Application.Configuration
{
    public enum AttributeHandlingMode
    {
        UseSlowReflection,
        UseGeneratedCode
    }
}
