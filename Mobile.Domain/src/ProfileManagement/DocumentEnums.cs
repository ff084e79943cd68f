/*
 * Defines document review statuses and document types; DocumentType members carry EnumMember
 * values for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement
{
    public enum DocumentStatus
    {
        Pending,
        Approved,
        Expired,
        Insignificant
    }

    [DataContract(Name = "DocumentType")]
    public enum DocumentType
    {
        [EnumMember(Value = "Id")]
        Id, 
        [EnumMember(Value = "Address")]
        Address,
        [EnumMember(Value = "Other")]
        Other,
        /// <summary>
        /// Serialized as text containing spaces, which differs from the member name.
        /// </summary>
        [EnumMember(Value = "Credit or Debit Card")]
        CreditOrDebitCard
    }
}
