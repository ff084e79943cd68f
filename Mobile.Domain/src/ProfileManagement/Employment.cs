/*
 * Employment statuses numbered 1 to 4 with EnumMember names for serialization; no member has value
 * 0, which is the default value of the enum.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement
{
    [DataContract]
    public enum Employment
    {
        [EnumMember(Value = "Employed")]
        Employed = 1,
        [EnumMember(Value = "SelfEmployed")]
        SelfEmployed = 2,
        [EnumMember(Value = "Retired")]
        Retired =3,
        [EnumMember(Value = "Unemployed")]
        Unemployed =4
    }
}
