/*
 * Chooses how registration attributes are handled: local builds use slow reflection and every
 * other build uses generated code.
 */
namespace Mobile.Domain.Application.Configuration
{
    public static class BuildConfigurationExtensions
    {
        public static AttributeHandlingMode RegistrationAttributeHandlingMode(this IBuildConfiguration buildConfiguration)
        {
            if (buildConfiguration.IsLocalBuild)
                return AttributeHandlingMode.UseSlowReflection;
            
            return AttributeHandlingMode.UseGeneratedCode;
        }
    }
}
