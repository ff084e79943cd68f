/*
 * Employment areas with implicit values in declaration order. FinancialServices through Other take
 * 0 to 27, and Administrative through Banking take 28 to 50. Adding a member anywhere but the end
 * shifts every later value.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum EmploymentArea
    {
        FinancialServices,

        Accountancy,

        AdminOrSecretarial,

        Agriculture,

        CateringOrHospitality,

        CreativeOrMedia,

        Consultancy,

        ConstructionsAndRealEstate,

        Education,

        EmergencyServices,

        Energy,

        Engineering,

        HealthOrMedicine,

        HmForces,

        Hr,

        IT,

        Legal,

        LeisureOrEntertainmentOrTourism,

        Manufacturing,

        MarketingOrPrOrAdvertising,

        Pharmaceuticals,

        PropertyOrConstructionsOrTrades,

        Retail,

        Sales,

        SocialCareOrServices,

        Telecommunications,

        TransportOrLogistics,

        Other,

        /// <summary>
        /// Second group of areas, continuing the numbering at 28 after Other.
        /// </summary>
        Administrative,
        Architecture,
        Arts,
        Business,
        Community,
        Cleaning,
        Computers,
        Construction,
        Farming,
        Food,
        Governmen,
        Healthcare,
        Installation,
        Life,
        Management,
        Military,
        Nurses,
        Personal,
        Production,
        Protective,
        Temp,
        Transport,
        Banking
    }
}
