/*
 * Data contract for the ribbon rule inside the user profile rules, with each property bound to the
 * key named in its DataMember attribute. The flags are nullable so an absent value can stay null
 * instead of false.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.CId.Account.InAppRules
{
    [DataContract]
    public record CIdUserProfileRibbonRule
    {
        [DataMember(Name = "enabled")]
        public bool? Enabled { get; set; }
        [DataMember(Name = "closable")]
        public bool? Closable { get; set; }
        [DataMember(Name = "title")]
        public string Title { get; set; }
        [DataMember(Name = "color")]
        public string Color { get; set; }
        [DataMember(Name = "action")]
        public CIdUserProfileRibbonRuleAction Action { get; set; }
    }

    [DataContract]
    public class CIdUserProfileRibbonRuleAction
    {
        /// <summary>
        /// The serialized key is spelled urlinApp, with a lowercase i, unlike the property name.
        /// </summary>
        [DataMember(Name = "urlinApp")]
        public string UrlInApp { get; set; }
        [DataMember(Name = "urlExternal")]
        public string UrlExternal { get; set; }
    }
}
