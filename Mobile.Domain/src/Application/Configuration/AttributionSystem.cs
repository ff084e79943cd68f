/*
 * Attribution providers; Branch is the only member and so also the default.
 */
namespace Mobile.Domain.Application.Configuration
{
    public enum AttributionSystem
    {
        Branch
    }
}
