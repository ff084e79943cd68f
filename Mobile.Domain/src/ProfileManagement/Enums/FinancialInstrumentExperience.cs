/*
 * Instrument experience answers, with All as 4 and None as 5.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum FinancialInstrumentExperience
    {
        Stocks,

        Currencies,

        Indices,

        Commodities,

        All,

        None
    }
}
