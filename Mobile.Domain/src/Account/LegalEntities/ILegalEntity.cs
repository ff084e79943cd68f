/*
 * Legal entity that has an id and a reporting name.
 */
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Account.LegalEntities
{
    public interface ILegalEntity : IDomainObjectWithId
    {
        string ReportingName { get; }
    }
}
