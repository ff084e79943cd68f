/*
 * Converts annual income values both ways between the protobuf type and the domain IAnnualIncome
 * wrapper.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IAnnualIncomeTranslator
    {
        IAnnualIncome ToDomain(ProtoCIDPellaroAnnualIncome proto);

        ProtoCIDPellaroAnnualIncome ToProto(IAnnualIncome value);
    }
}
