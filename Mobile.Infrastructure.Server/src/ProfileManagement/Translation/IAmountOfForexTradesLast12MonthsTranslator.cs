namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IAmountOfForexTradesLast12MonthsTranslator
    {
        /// <summary>
        /// Maps between the protocol answer and its domain wrapper in both directions.
        /// </summary>
        IAmountOfForexTradesLast12Months ToDomain(ProtoCIDPellaroAmountOfForexTradesLast12Months forexExperienceInYears);

        ProtoCIDPellaroAmountOfForexTradesLast12Months ToProto(IAmountOfForexTradesLast12Months forexExperienceInYears);
    }
}
