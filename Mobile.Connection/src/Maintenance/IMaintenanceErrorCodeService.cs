/*
 * Decides from an error code string whether it counts as a maintenance error.
 */
namespace Mobile.Connection.Maintenance
{
    public interface IMaintenanceErrorCodeService
    {
        bool IsMaintenanceErrorCode(string errorCode);
    }
}
