/*
 * Container for profile rules; the "ribbon" key maps to RibbonRule, which CIdUserProfile then
 * filters.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.CId.Account.InAppRules
{
    [DataContract]
    public record CIdUserProfileRules
    {
        [DataMember(Name = "ribbon")]
        public CIdUserProfileRibbonRule RibbonRule { get; set; }
    }
}
