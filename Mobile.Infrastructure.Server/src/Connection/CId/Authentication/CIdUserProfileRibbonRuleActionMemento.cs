/*
 * Holds the two URLs of a ribbon rule action as mutable properties.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdUserProfileRibbonRuleActionMemento
    {
        public string UrlInApp { get; set; }
        public string UrlExternal { get; set; }
    }
}
