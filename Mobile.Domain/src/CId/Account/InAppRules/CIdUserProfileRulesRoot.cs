/*
 * Wraps the profile rules object so data-contract serialization reads and writes it under a
 * "rules" key.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.CId.Account.InAppRules;

[DataContract]
public record CIdUserProfileRulesRoot
{
	[DataMember(Name = "rules")]
	public CIdUserProfileRules Rules { get; set; }
}
