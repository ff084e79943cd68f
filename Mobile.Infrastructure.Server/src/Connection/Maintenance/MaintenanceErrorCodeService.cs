/*
 * Decides whether a server error code means the server is under maintenance, by exact,
 * case-sensitive match against three fixed codes; null or any other code gives false.
 */
namespace Mobile.Infrastructure.Server.Connection.Maintenance
{
    using Core.Container.Attributes;
    using Mobile.Connection.Maintenance;

    [Export(typeof(IMaintenanceErrorCodeService),Kind = InstanceKind.Singleton)]
    public class MaintenanceErrorCodeService : IMaintenanceErrorCodeService
    {
         public bool IsMaintenanceErrorCode(string errorCode)
        {
            return errorCode == "CH_SERVER_NOT_REACHABLE" ||
                   errorCode == "CANT_ROUTE_REQUEST" ||
                   errorCode == "CID_CONNECTION_IS_NOT_POSSIBLE";
        }
    }
}
