/*
 * Describes how the last-logged-in account memento is stored: the constructor registers each of
 * the memento's twelve properties with its base class map, using one Map call per property.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Persistence.Initialization
{
    public class LastLoggedInUserInformationMementoMap : ClassMap<LastLoggedInUserInformationMemento>
    {
        public LastLoggedInUserInformationMementoMap()
        {
            // The member names are the serialised keys, so renaming a member changes the stored format.
            Map(x => x.AccountName);
            Map(x => x.Login);
            Map(x => x.DepositAssetClassName);
            // EnvironmentType is the nullable enum. It is a separate member from the Environment
            // string that is mapped last.
            Map(x => x.EnvironmentType);
            Map(x => x.IsSwapFree);
            Map(x => x.AccountType);
            Map(x => x.IsLimittedRisk);
            Map(x => x.SharingStatus);
            Map(x => x.BrokerName);
            Map(x => x.BrokerTitle);
            Map(x => x.PlantId);
            Map(x => x.Environment);
        }
    }
}
