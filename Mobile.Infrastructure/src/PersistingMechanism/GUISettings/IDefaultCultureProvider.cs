/*
 * Returns the default culture as a string.
 */
namespace Mobile.Infrastructure.PersistingMechanism.GUISettings
{
    public interface IDefaultCultureProvider
    {
        string GetDefaultCulture();
    }
}
