/*
 * Maps both URL properties of a ribbon rule action; only UrlExternal is registered under an
 * explicit name, InAppToken, instead of its property name.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    using Core.Mapper.Configuration;
    public class CIdUserProfileRibbonRuleActionMementoMap : ClassMap<CIdUserProfileRibbonRuleActionMemento>
    {
        public CIdUserProfileRibbonRuleActionMementoMap()
        {
            Map(x => x.UrlInApp);
            Map(x => x.UrlExternal, "InAppToken");
        }
    }
}
