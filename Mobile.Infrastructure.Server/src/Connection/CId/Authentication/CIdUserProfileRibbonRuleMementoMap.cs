/*
 * Maps the ribbon rule's scalar fields plainly and maps Action through MapAsNullable with an
 * explicit setter, because a rule may have no action.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    using Core.Mapper.Configuration;
    public class CIdUserProfileRibbonRuleMementoMap : ClassMap<CIdUserProfileRibbonRuleMemento>
    {
        public CIdUserProfileRibbonRuleMementoMap()
        {
            Map(x => x.Enabled);
            Map(x => x.Closable);
            Map(x => x.Title);
            Map(x => x.Color);
            MapAsNullable(nameof(CIdUserProfileRibbonRuleMemento.Action), x => x.Action, (t, value) => { t.Action = value;});
        }
    }
}
