/*
 * Immutable legal entity record that holds an id and the name used for reporting.
 */
namespace Mobile.Domain.Account.LegalEntities
{
    public class LegalEntity : ILegalEntity
    {
        public LegalEntity(long id, string reportingName)
        {
            Id = id;
            ReportingName = reportingName;
        }

        public long Id { get; }
        
        public string ReportingName { get; }
    }
}
