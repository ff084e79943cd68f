/*
 * Registers each CIdUserProfileMemento property with the mapper. Most use the plain expression
 * form, but the enum and the nested ribbon rule use named calls that take an explicit getter and
 * setter.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Account.InAppRules;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdUserProfileMementoMap : ClassMap<CIdUserProfileMemento>
    {
        public CIdUserProfileMementoMap()
        {
            Map(x => x.SaveAuthToken);
            MapIntEnum<PellaRoStatus>(nameof(CIdUserProfileMemento.PellaRoStatus), x => x.PellaRoStatus,
                (t, value) => { t.PellaRoStatus = value; });
            // The ribbon rule is a nested memento that may be null;
            // CIdUserProfileRibbonRuleMementoMap lays out its own fields.
            MapAsNullable(nameof(CIdUserProfileMemento.CIdUserProfileRibbonRule),
                x => x.CIdUserProfileRibbonRule, (t, value) => { t.CIdUserProfileRibbonRule = value; });
            Map(x => x.UserId);
            Map(x => x.Email);
            Map(x => x.Nickname);
            Map(x => x.AuthToken);
            Map(x => x.IsEmailConfirmed);
            Map(x => x.RegistrationDateInUtc);
            Map(x => x.PreferredLanguage);
            Map(x => x.TimezoneShift);
        }
    }
}
