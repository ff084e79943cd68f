/*
 * Holds ribbon rule settings. Enabled and Closable are nullable, so an absent flag stays distinct
 * from false, and Action may be null.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdUserProfileRibbonRuleMemento
    {
        public bool? Enabled { get; set; }
        public bool? Closable { get; set; }
        public string Title { get; set; }
        public string Color { get; set; }
        public CIdUserProfileRibbonRuleActionMemento Action { get; set; }
    }
}
